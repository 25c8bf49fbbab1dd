/*
 * Encodes and decodes several Cmd response messages in the protobuf wire format through static
 * Write and Read overloads on the partial CmdSerializer type model. Each Write checks the exact
 * runtime type, emits only fields that are not zero, null or empty, writes nested messages as
 * length-delimited sub-items by calling the matching Write overload, and then re-emits any
 * retained unknown fields. Each Read loops over field headers until the reader reports the end of
 * the current message, creates its target object on the first field, decodes nested messages
 * through the matching Read overload, and keeps unrecognised fields as extension data. Write and
 * Read for one type dispatch on the same field numbers, so those numbers must stay identical on
 * both sides for data to round-trip.
 */
using System.Collections.Generic;

public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Decodes an RspActivityInfo whose only known field is number 1, a repeated ActivityInfo
  /// sub-message; every other number is kept as extension data. A non-null value is read into as it
  /// is, while null lets the method create the instance. Input with no fields at all still yields a
  /// new, registered instance rather than null.
  /// </summary>
  private static global::Cmd.RspActivityInfo Read(global::Cmd.RspActivityInfo value, global::ProtoBuf.ProtoReader reader)
  {
    int num;
    // ReadFieldHeader returns 0 once the current message or sub-item has no bytes left, which ends
    // the loop; a positive result is the field number that selects the case below.
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          // The target object is created only when the first field arrives, and NoteObject
          // registers it with the reader before any nested content is decoded.
          if (value == null)
          {
            global::Cmd.RspActivityInfo obj3 = new global::Cmd.RspActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj3, reader);
            value = obj3;
          }
          List<global::Cmd.RspActivityInfo.ActivityInfo> activityList = value.activity;
          if (activityList == null)
            activityList = new List<global::Cmd.RspActivityInfo.ActivityInfo>();
          // The field number is kept so the do/while below can consume entries that carry the same
          // number back to back: three consecutive field-1 entries are read in one pass of this
          // case, while a field-1 entry that follows some other field comes back here through the
          // outer loop.
          int fieldNumber = reader.FieldNumber;
          do
          {
            // StartSubItem reads the length prefix and confines the reader to that entry's bytes,
            // so the nested Read stops at the entry's end; EndSubItem must get the same token to
            // step back out, otherwise the outer loop would go on reading inside the entry.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            // Null is passed so every entry is decoded into a new ActivityInfo instead of into an
            // earlier entry.
            global::Cmd.RspActivityInfo.ActivityInfo activityInfo = CmdSerializer.Read((global::Cmd.RspActivityInfo.ActivityInfo) null, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            activityList.Add(activityInfo);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          // In these switches continue and break have the same effect, since both return to the
          // while loop for the next header.
          continue;
        default:
          if (value == null)
          {
            global::Cmd.RspActivityInfo obj = new global::Cmd.RspActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // Unknown field numbers are not dropped: the reader stores the field's data on the
          // object, and the Write side emits it again through ProtoWriter.AppendExtensionData.
          reader.AppendExtensionData(value);
          continue;
      }
    }
    // Reached only when the input held no fields; callers therefore get an instance whose members
    // keep their defaults, never null.
    if (value == null)
    {
      global::Cmd.RspActivityInfo obj = new global::Cmd.RspActivityInfo();
      ProtoBuf.ProtoReader.NoteObject(obj, reader);
      value = obj;
    }
    return value;
  }

  /// <summary>
  /// Writes the ten scalar members of an ActivityInfo as fields 1 to 10 in ascending order,
  /// followed by any retained unknown fields. Zero integers and null or empty strings produce no
  /// bytes, so a reader sees them as absent and the member keeps its default.
  /// </summary>
  private static void Write(global::Cmd.RspActivityInfo.ActivityInfo value, global::ProtoBuf.ProtoWriter writer)
  {
    // Only the exact type is accepted; an instance of a derived type throws through
    // ThrowUnexpectedSubtype, because this method writes only the members listed below.
    if (((object) value).GetType() != typeof (global::Cmd.RspActivityInfo.ActivityInfo))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.RspActivityInfo.ActivityInfo), ((object) value).GetType());
    int iconId = value.iconId;
    // Zero is the only value filtered out, so negative numbers are written too; as a standard
    // int32 varint a negative number takes ten bytes, while iconId 5 becomes the tag byte 0x08
    // (field 1 shifted left three bits, wire type 0) followed by the single byte 0x05.
    if (iconId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(iconId, writer);
    }
    string title = value.title;
    // The title goes out length-delimited: for the title "ab" the output is tag 0x12 ((2 << 3) |
    // 2), a length byte 2, then the two UTF-8 bytes. An empty title is skipped just like a null
    // one, so after reading back the member holds whatever the new object starts with.
    if (!string.IsNullOrEmpty(title))
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(title, writer);
    }
    int activityType = value.activityType;
    // activityType through feeTimes follow the same pattern as iconId, each with the next field
    // number, and their numbers must match cases 3 to 10 in the Read below.
    if (activityType != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(activityType, writer);
    }
    int activityId = value.activityId;
    if (activityId != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(activityId, writer);
    }
    int buttonStatus = value.buttonStatus;
    if (buttonStatus != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(buttonStatus, writer);
    }
    int showLvMin = value.showLvMin;
    if (showLvMin != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(showLvMin, writer);
    }
    int showLvMax = value.showLvMax;
    if (showLvMax != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(showLvMax, writer);
    }
    int useLvMin = value.useLvMin;
    if (useLvMin != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(useLvMin, writer);
    }
    int useLvMax = value.useLvMax;
    if (useLvMax != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(useLvMax, writer);
    }
    int feeTimes = value.feeTimes;
    if (feeTimes != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(feeTimes, writer);
    }
    // Re-emits fields captured by a Read's default case, after all known fields, so unknown data
    // survives a read-then-write round trip.
    ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes fields 1 to 10 into the ActivityInfo members that Write emits under the same numbers;
  /// any other number goes to extension data. Fields absent from the input leave members untouched,
  /// which for a fresh object means defaults and for a passed-in object means its earlier values
  /// stay. A scalar field that occurs twice is simply overwritten, so the last occurrence wins.
  /// </summary>
  private static global::Cmd.RspActivityInfo.ActivityInfo Read(global::Cmd.RspActivityInfo.ActivityInfo value, global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          // Each case repeats the lazy creation because any field may be the first one in the
          // stream.
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.iconId = reader.ReadInt32();
          break;
        case 2:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          string str = reader.ReadString();
          // The string is stored only when ReadString returns non-null, so in that case a title
          // already on a passed-in object is kept.
          if (str != null)
          {
            value.title = str;
            break;
          }
          break;
        case 3:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.activityType = reader.ReadInt32();
          break;
        case 4:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.activityId = reader.ReadInt32();
          break;
        case 5:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.buttonStatus = reader.ReadInt32();
          break;
        case 6:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.showLvMin = reader.ReadInt32();
          break;
        case 7:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.showLvMax = reader.ReadInt32();
          break;
        case 8:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.useLvMin = reader.ReadInt32();
          break;
        case 9:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.useLvMax = reader.ReadInt32();
          break;
        case 10:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.feeTimes = reader.ReadInt32();
          break;
        default:
          if (value == null)
          {
            global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          reader.AppendExtensionData(value);
          break;
      }
    }
    // Same fallback as for RspActivityInfo: an ActivityInfo entry with no fields comes back as a
    // default instance, never null.
    if (value == null)
    {
      global::Cmd.RspActivityInfo.ActivityInfo obj = new global::Cmd.RspActivityInfo.ActivityInfo();
      ProtoBuf.ProtoReader.NoteObject(obj, reader);
      value = obj;
    }
    return value;
  }

  /// <summary>
  /// Writes an RspAddPkLimit: two nested messages, msg as field 1 and player as field 2, then six
  /// integer fields numbered 3 to 8, each left out when null or zero.
  /// </summary>
  private static void Write(global::Cmd.RspAddPkLimit value, global::ProtoBuf.ProtoWriter writer)
  {
    if (((object) value).GetType() != typeof (global::Cmd.RspAddPkLimit))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.RspAddPkLimit), ((object) value).GetType());
    global::Cmd.Message msg = value.msg;
    if (msg != null)
    {
      // The tag comes from WriteFieldHeader with wire type String; StartSubItem then opens the
      // length-delimited frame, the matching Write overload fills it, and EndSubItem with the same
      // token closes it so the length prefix matches the bytes written.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
      // Overload resolution on the static type of msg selects the Message writer; the player
      // branch below does the same for Player.
      CmdSerializer.Write(msg, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    global::Cmd.Player player = value.player;
    if (player != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
      CmdSerializer.Write(player, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    // These integers use wire type Variant, matching the ReadInt32 calls that the Read below makes
    // for fields 3 to 8.
    int challengeAccount = value.challengeAccount;
    if (challengeAccount != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(challengeAccount, writer);
    }
    int challengeLimit = value.challengeLimit;
    if (challengeLimit != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(challengeLimit, writer);
    }
    int price = value.price;
    if (price != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(price, writer);
    }
    int priceType = value.priceType;
    if (priceType != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(priceType, writer);
    }
    int addLimit = value.addLimit;
    if (addLimit != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(addLimit, writer);
    }
    int resetNum = value.resetNum;
    if (resetNum != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(resetNum, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes RspAddPkLimit with the numbers its Write uses: fields 1 and 2 are read into the msg
  /// and player objects the value already holds, 3 to 8 overwrite integer members, and other
  /// numbers become extension data.
  /// </summary>
  private static global::Cmd.RspAddPkLimit Read(global::Cmd.RspAddPkLimit value, global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // The current msg is handed to the nested Read, so a second field-1 entry or a
          // pre-filled object is read into rather than replaced, following protobuf's merge rule
          // for embedded messages.
          global::Cmd.Message message1 = value.msg;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Message message2 = CmdSerializer.Read(message1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          // Only a non-null result is assigned, so the existing msg stays when the nested Read
          // returns null.
          if (message2 != null)
          {
            value.msg = message2;
            break;
          }
          break;
        case 2:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // player is handled exactly like msg: the current object is passed in, the sub-item
          // frame bounds the nested read, and a non-null result is assigned.
          global::Cmd.Player player1 = value.player;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Player player2 = CmdSerializer.Read(player1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (player2 != null)
          {
            value.player = player2;
            break;
          }
          break;
        case 3:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // challengeAccount through resetNum overwrite on each occurrence; a field that Write
          // skipped because it was zero leaves the member at its prior value.
          value.challengeAccount = reader.ReadInt32();
          break;
        case 4:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.challengeLimit = reader.ReadInt32();
          break;
        case 5:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.price = reader.ReadInt32();
          break;
        case 6:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.priceType = reader.ReadInt32();
          break;
        case 7:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.addLimit = reader.ReadInt32();
          break;
        case 8:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.resetNum = reader.ReadInt32();
          break;
        default:
          if (value == null)
          {
            global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null)
    {
      global::Cmd.RspAddPkLimit obj = new global::Cmd.RspAddPkLimit();
      ProtoBuf.ProtoReader.NoteObject(obj, reader);
      value = obj;
    }
    return value;
  }

  /// <summary>
  /// Writes four optional nested messages in field order, msg 1, portal 2, player 3 and bag 4; null
  /// members are left out entirely, so an object with all four null serialises to its extension
  /// data only.
  /// </summary>
  private static void Write(global::Cmd.RspApplyJoinCombat value, global::ProtoBuf.ProtoWriter writer)
  {
    if (((object) value).GetType() != typeof (global::Cmd.RspApplyJoinCombat))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.RspApplyJoinCombat), ((object) value).GetType());
    global::Cmd.Message msg = value.msg;
    if (msg != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
      CmdSerializer.Write(msg, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    global::Cmd.Portal portal = value.portal;
    if (portal != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(portal, writer);
      CmdSerializer.Write(portal, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    global::Cmd.Player player = value.player;
    if (player != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
      CmdSerializer.Write(player, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    // bag, a HallRspForOpenBag, is field 4 here while RspExchangeHonorTreasureBox writes the same
    // type as field 3, so numbers belong to each message and cannot be copied between types.
    global::Cmd.HallRspForOpenBag bag = value.bag;
    if (bag != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
      CmdSerializer.Write(bag, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Reads back the four nested messages written above, each through a StartSubItem/EndSubItem pair
  /// around the matching Read overload, passing in whatever object the member already holds.
  /// </summary>
  private static global::Cmd.RspApplyJoinCombat Read(global::Cmd.RspApplyJoinCombat value, global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            global::Cmd.RspApplyJoinCombat obj = new global::Cmd.RspApplyJoinCombat();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          global::Cmd.Message message1 = value.msg;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Message message2 = CmdSerializer.Read(message1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          if (message2 != null)
          {
            value.msg = message2;
            break;
          }
          break;
        case 2:
          if (value == null)
          {
            global::Cmd.RspApplyJoinCombat obj = new global::Cmd.RspApplyJoinCombat();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // Field 2 is decoded as a Portal, matching the number Write gives portal for this
          // message.
          global::Cmd.Portal portal1 = value.portal;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Portal portal2 = CmdSerializer.Read(portal1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (portal2 != null)
          {
            value.portal = portal2;
            break;
          }
          break;
        case 3:
          if (value == null)
          {
            global::Cmd.RspApplyJoinCombat obj = new global::Cmd.RspApplyJoinCombat();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          global::Cmd.Player player1 = value.player;
          ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Player player2 = CmdSerializer.Read(player1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token3, reader);
          if (player2 != null)
          {
            value.player = player2;
            break;
          }
          break;
        case 4:
          if (value == null)
          {
            global::Cmd.RspApplyJoinCombat obj = new global::Cmd.RspApplyJoinCombat();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // Field 4 is decoded as a HallRspForOpenBag, matching the number Write gives bag for
          // this message.
          global::Cmd.HallRspForOpenBag bag1 = value.bag;
          ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.HallRspForOpenBag bag2 = CmdSerializer.Read(bag1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token4, reader);
          if (bag2 != null)
          {
            value.bag = bag2;
            break;
          }
          break;
        default:
          if (value == null)
          {
            global::Cmd.RspApplyJoinCombat obj = new global::Cmd.RspApplyJoinCombat();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // Any number other than 1 to 4 is kept as extension data, so it is written again after
          // the four known sub-messages.
          reader.AppendExtensionData(value);
          break;
      }
    }
    if (value == null)
    {
      global::Cmd.RspApplyJoinCombat obj = new global::Cmd.RspApplyJoinCombat();
      ProtoBuf.ProtoReader.NoteObject(obj, reader);
      value = obj;
    }
    return value;
  }

  /// <summary>
  /// Writes RspCombatActivity's nine fields: strings 1 and 5, integers 3, 4 and 6, single nested
  /// messages 2, 8 and 9, and the items list as repeated field 7.
  /// </summary>
  private static void Write(global::Cmd.RspCombatActivity value, global::ProtoBuf.ProtoWriter writer)
  {
    if (((object) value).GetType() != typeof (global::Cmd.RspCombatActivity))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.RspCombatActivity), ((object) value).GetType());
    string timeShow = value.timeShow;
    if (!string.IsNullOrEmpty(timeShow))
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(timeShow, writer);
    }
    global::Cmd.Price price = value.price;
    if (price != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(price, writer);
      CmdSerializer.Write(price, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    int nextOpen = value.nextOpen;
    if (nextOpen != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(nextOpen, writer);
    }
    int freeTotal = value.freeTotal;
    if (freeTotal != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(freeTotal, writer);
    }
    string detail = value.detail;
    if (!string.IsNullOrEmpty(detail))
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.ProtoWriter.WriteString(detail, writer);
    }
    int awardCount = value.awardCount;
    if (awardCount != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
      ProtoBuf.ProtoWriter.WriteInt32(awardCount, writer);
    }
    List<global::Cmd.BagItem> items = value.items;
    if (items != null)
    {
      // Each element gets its own field-7 header and sub-item frame, the unpacked form used for
      // message elements; a list of three items yields three consecutive field-7 entries, and a
      // null or empty list writes nothing.
      foreach (global::Cmd.BagItem obj in items)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(obj, writer);
        CmdSerializer.Write(obj, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    }
    global::Cmd.Portal portal = value.portal;
    if (portal != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(portal, writer);
      CmdSerializer.Write(portal, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    // costItems is a single BagItem under field 9, separate from the items list under field 7 even
    // though both go through the BagItem writer.
    global::Cmd.BagItem costItems = value.costItems;
    if (costItems != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(costItems, writer);
      CmdSerializer.Write(costItems, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }

  /// <summary>
  /// Decodes RspCombatActivity with the field numbers of its Write: strings and integers overwrite,
  /// single sub-messages are read into the objects already held, field 7 entries are read as a run
  /// of BagItem sub-items, and other numbers go to extension data.
  /// </summary>
  private static global::Cmd.RspCombatActivity Read(global::Cmd.RspCombatActivity value, global::ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          string str1 = reader.ReadString();
          // As with title, a string is stored only when ReadString returns non-null; detail in
          // case 5 follows the same rule.
          if (str1 != null)
          {
            value.timeShow = str1;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // The existing price is passed to the nested Read, so repeated field-2 entries build up
          // one Price object instead of the last one replacing the rest.
          global::Cmd.Price price1 = value.price;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Price price2 = CmdSerializer.Read(price1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          if (price2 != null)
          {
            value.price = price2;
            continue;
          }
          continue;
        case 3:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.nextOpen = reader.ReadInt32();
          continue;
        case 4:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.freeTotal = reader.ReadInt32();
          continue;
        case 5:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          string str2 = reader.ReadString();
          if (str2 != null)
          {
            value.detail = str2;
            continue;
          }
          continue;
        case 6:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          value.awardCount = reader.ReadInt32();
          continue;
        case 7:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          List<global::Cmd.BagItem> bagItemList = value.items;
          if (bagItemList == null)
            bagItemList = new List<global::Cmd.BagItem>();
          // As with the activity list, consecutive field-7 entries are consumed in one pass, each
          // decoded from null into an independent BagItem.
          int fieldNumber = reader.FieldNumber;
          do
          {
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
            global::Cmd.BagItem bagItem = CmdSerializer.Read((global::Cmd.BagItem) null, reader);
            ProtoBuf.ProtoReader.EndSubItem(token, reader);
            bagItemList.Add(bagItem);
          }
          while (reader.TryReadFieldHeader(fieldNumber));
          continue;
        case 8:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          global::Cmd.Portal portal1 = value.portal;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.Portal portal2 = CmdSerializer.Read(portal1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (portal2 != null)
          {
            value.portal = portal2;
            continue;
          }
          continue;
        case 9:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          // costItems is read into the object the member already holds, unlike the list entries,
          // which always start new.
          global::Cmd.BagItem costItems1 = value.costItems;
          ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
          global::Cmd.BagItem costItems2 = CmdSerializer.Read(costItems1, reader);
          ProtoBuf.ProtoReader.EndSubItem(token3, reader);
          if (costItems2 != null)
          {
            value.costItems = costItems2;
            continue;
          }
          continue;
        default:
          if (value == null)
          {
            global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
            value = obj;
          }
          reader.AppendExtensionData(value);
          continue;
      }
    }
    // Input with no fields still produces a default RspCombatActivity, never null.
    if (value == null)
    {
      global::Cmd.RspCombatActivity obj = new global::Cmd.RspCombatActivity();
      ProtoBuf.ProtoReader.NoteObject(obj, reader);
      value = obj;
    }
    return value;
  }

  /// <summary>
  /// Writes three optional nested messages, msg 1, player 2 and bag 3, then any retained unknown
  /// fields, using the same header-then-frame sequence as the other message writers.
  /// </summary>
  private static void Write(global::Cmd.RspExchangeHonorTreasureBox value, global::ProtoBuf.ProtoWriter writer)
  {
    if (((object) value).GetType() != typeof (global::Cmd.RspExchangeHonorTreasureBox))
      global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.RspExchangeHonorTreasureBox), ((object) value).GetType());
    global::Cmd.Message msg = value.msg;
    if (msg != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
      CmdSerializer.Write(msg, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    global::Cmd.Player player = value.player;
    if (player != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
      CmdSerializer.Write(player, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    global::Cmd.HallRspForOpenBag bag = value.bag;
    if (bag != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
      CmdSerializer.Write(bag, writer);
      ProtoBuf.ProtoWriter.EndSubItem(token, writer);
    }
    // Extension data goes last here as well, so unknown fields follow the three known sub-messages
    // in the output.
    ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
  }
}
