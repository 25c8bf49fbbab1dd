/*
 * Encodes and decodes six response messages in the protobuf wire format, with one static Write and
 * one static Read overload per message type, inside a TypeModel subclass. Each Write first checks
 * the exact runtime type. It then emits fields in ascending field-number order and skips null
 * references, zero numbers and empty strings. Nested messages go through the class's other Write
 * overloads inside a length-prefixed sub-item, and any unknown fields kept from an earlier read
 * are written back last. Each Read loops over field headers until none remain, creates the target
 * on the first field, merges nested messages into any existing ones, and keeps unrecognised fields
 * as extension data so a later Write emits them again.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer: ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serialises one message as field 1 (nested bag item), 2 and 3 (varints), 4 (nested message)
    /// and 5 (varint); value must be non-null because its runtime type is read before anything
    /// else.
    /// </summary>
    private static void Write(Cmd.HallRspForPreSalvageItem value, ProtoBuf.ProtoWriter writer)
    {
        // The field layout below covers exactly this class, so a derived instance is rejected
        // instead of being written with its extra members silently dropped.
        if (((object) value).GetType() != typeof (Cmd.HallRspForPreSalvageItem))
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForPreSalvageItem), ((object) value).GetType());
    Cmd.BagItem bagItem = value.bagItem;
    // One token variable is shared by both nested fields; this works because each StartSubItem is
    // closed by its EndSubItem before the next one opens.
    ProtoBuf.SubItemToken token;
      if (bagItem != null)
      {
        // Field 1 with the length-delimited wire type gives the single header byte (1 << 3) | 2 =
        // 0x0A.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        // The writer opens a length-prefixed region here, and EndSubItem fills in the byte count
        // once the nested Write has finished.
        token = ProtoBuf.ProtoWriter.StartSubItem(bagItem, writer);
        CmdSerializer.Write(bagItem, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      int price;
      // Zero is never written, so a reader that sees no field 2 keeps whatever the instance
      // already holds. For example, 300 is written as header 0x10 followed by varint bytes 0xAC
      // 0x02. A negative int32 takes ten varint bytes under the standard encoding.
      if ((price = value.price) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(price, writer);
      }
      int priceType;
      if ((priceType = value.priceType) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(priceType, writer);
      }
    // The message sits at field 4 here, although the other types in this class put it at field 1;
    // field numbers are fixed per type and must match on both sides.
    Cmd.Message msg = value.msg;
      if (msg != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
        CmdSerializer.Write(msg, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      int rawrock;
      if ((rawrock = value.rawrock) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(rawrock, writer);
      }
    // Unknown fields captured by Read's default branch are written back after the known ones, so a
    // decode-then-encode round trip keeps fields this layout does not name.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, writer);
  }

  /// <summary>
  /// Decodes into value, or into a new instance when value is null, and returns the object that
  /// received the fields. A message with no fields at all still yields a non-null instance.
  /// </summary>
  private static Cmd.HallRspForPreSalvageItem Read(Cmd.HallRspForPreSalvageItem value, ProtoBuf.ProtoReader reader)
  {
    int num;
    // ReadFieldHeader returns the field number, or zero once the current stream or sub-item bound
    // is exhausted, which ends the loop.
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          // The instance is created on the first field of any number and registered with the
          // reader through NoteObject before any nested read runs. Every branch repeats this,
          // because any field can arrive first.
          if (value == null)
          {
            value = new Cmd.HallRspForPreSalvageItem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          // The alias keeps the target for the assignment after the nested read, which may itself
          // advance the reader through many fields.
          Cmd.HallRspForPreSalvageItem hallRspForPreSalvageItem1 = value;
          Cmd.BagItem bagItem = value.bagItem;
          // The existing bag item is passed in, so a repeated field 1 merges into the same object
          // rather than replacing it, matching protobuf merge rules. StartSubItem limits the
          // nested Read to the sub-message's length prefix.
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.BagItem bagItemResult = CmdSerializer.Read(bagItem, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          // Only a non-null result is stored, so a nested read that yields nothing leaves the
          // current bag item in place.
          if (bagItemResult != null)
          {
            hallRspForPreSalvageItem1.bagItem = bagItemResult;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSalvageItem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          // A scalar that appears more than once is simply overwritten, so the last occurrence on
          // the wire wins.
          value.price = reader.ReadInt32();
          continue;
        case 3:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSalvageItem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.priceType = reader.ReadInt32();
          continue;
        case 4:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSalvageItem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForPreSalvageItem hallRspForPreSalvageItem2 = value;
          Cmd.Message msg = value.msg;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.Message msgResult = CmdSerializer.Read(msg, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (msgResult != null)
          {
            hallRspForPreSalvageItem2.msg = msgResult;
            continue;
          }
          continue;
        case 5:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSalvageItem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.rawrock = reader.ReadInt32();
          continue;
        // Any field number not listed above, including ones from a newer message layout, is stored
        // on the instance rather than skipped, so Write can emit it again.
        default:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSalvageItem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) value);
          continue;
      }
    }
    // Reached when the loop saw no fields, for example an empty nested message. The caller still
    // gets a registered, default-constructed object.
    if (value == null)
    {
      value = new Cmd.HallRspForPreSalvageItem();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Serialises field 1 (nested message), 2, 4 and 5 (varints) and 3 (a four-byte float); the float
  /// is the only fixed-width field in this class.
  /// </summary>
  private static void Write(Cmd.HallRspForPreSynthesisEq value, ProtoBuf.ProtoWriter writer)
    {
        if (((object) value).GetType() != typeof (Cmd.HallRspForPreSynthesisEq))
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForPreSynthesisEq), ((object) value).GetType());
    Cmd.Message msg = value.msg;
      if (msg != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
        CmdSerializer.Write(msg, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      int normalPrice;
      if ((normalPrice = value.normalPrice) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(normalPrice, writer);
      }
      float normalRate;
      // The float is widened to double only for the zero test. Negative zero compares equal to 0.0
      // and is omitted, while NaN compares unequal and is written.
      if ((double) (normalRate = value.normalRate) != 0.0)
      {
        // Field 3 with the Fixed32 wire type gives header (3 << 3) | 5 = 0x1D, followed by four
        // little-endian bytes. For example, 1.5f (bits 0x3FC00000) becomes 1D 00 00 C0 3F.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, writer);
        ProtoBuf.ProtoWriter.WriteSingle(normalRate, writer);
      }
      int insurancePrice;
      if ((insurancePrice = value.insurancePrice) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(insurancePrice, writer);
      }
      int needStone;
      if ((needStone = value.needStone) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(needStone, writer);
      }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, writer);
  }

  /// <summary>
  /// Same lazy-create and merge loop as the other Read overloads, with the float at field 3 read
  /// back from its four fixed bytes.
  /// </summary>
  private static Cmd.HallRspForPreSynthesisEq Read(Cmd.HallRspForPreSynthesisEq value, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisEq();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForPreSynthesisEq synthesisEq1 = value;
          Cmd.Message msg = value.msg;
          // The nested Read gets the current msg, so a second field 1 on the wire merges into the
          // first.
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.Message msgResult = CmdSerializer.Read(msg, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (msgResult != null)
          {
            synthesisEq1.msg = msgResult;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisEq();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.normalPrice = reader.ReadInt32();
          continue;
        case 3:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisEq();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          // ReadSingle consumes exactly four bytes, so this branch stays aligned only if the
          // sender used the Fixed32 wire type for field 3.
          value.normalRate = reader.ReadSingle();
          continue;
        case 4:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisEq();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.insurancePrice = reader.ReadInt32();
          continue;
        case 5:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisEq();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.needStone = reader.ReadInt32();
          continue;
        default:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisEq();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) value);
          continue;
      }
    }
    if (value == null)
    {
      value = new Cmd.HallRspForPreSynthesisEq();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Serialises field 1 (nested message), field 2 (text) and fields 3 to 5 (varints). Text is the
  /// only string field handled in this class.
  /// </summary>
  private static void Write(Cmd.HallRspForPreSynthesisGem value, ProtoBuf.ProtoWriter writer)
    {
        if (((object) value).GetType() != typeof (Cmd.HallRspForPreSynthesisGem))
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForPreSynthesisGem), ((object) value).GetType());
    Cmd.Message msg = value.msg;
      if (msg != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
        CmdSerializer.Write(msg, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
      string nextAttr;
    // Null and empty text are both omitted, so after a round trip the reader cannot tell which one
    // the sender held; either way field 2 is absent.
    if ((nextAttr = value.nextAttr) != null)
    {
      if (!(nextAttr == ""))
      {
        // Field 2 as a length-delimited string has header 0x12. For example, "ab" becomes 12 02 61
        // 62: the length and then the UTF-8 bytes.
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        ProtoBuf.ProtoWriter.WriteString(nextAttr, writer);
      }
    }
      int price;
      if ((price = value.price) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(price, writer);
      }
      int priceType;
      if ((priceType = value.priceType) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(priceType, writer);
      }
      int needStone;
      if ((needStone = value.needStone) != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(needStone, writer);
      }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, writer);
  }

  /// <summary>
  /// Decodes field 2 as text and fields 3 to 5 as varints; the nested message at field 1 is merged
  /// in the same way as in the other overloads.
  /// </summary>
  private static Cmd.HallRspForPreSynthesisGem Read(Cmd.HallRspForPreSynthesisGem value, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisGem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForPreSynthesisGem synthesisGem1 = value;
          Cmd.Message msg = value.msg;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.Message msgResult = CmdSerializer.Read(msg, reader);
          ProtoBuf.ProtoReader.EndSubItem(token, reader);
          if (msgResult != null)
          {
            synthesisGem1.msg = msgResult;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisGem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForPreSynthesisGem synthesisGem2 = value;
          // The string is read from its own length prefix, so no sub-item token is needed, unlike
          // the nested message fields.
          string str = reader.ReadString();
          // Only a non-null string is assigned; a zero-length field 2 on the wire still assigns
          // the empty string.
          if (str != null)
          {
            synthesisGem2.nextAttr = str;
            continue;
          }
          continue;
        case 3:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisGem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.price = reader.ReadInt32();
          continue;
        case 4:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisGem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.priceType = reader.ReadInt32();
          continue;
        case 5:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisGem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          value.needStone = reader.ReadInt32();
          continue;
        default:
          if (value == null)
          {
            value = new Cmd.HallRspForPreSynthesisGem();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          reader.AppendExtensionData((ProtoBuf.IExtensible) value);
          continue;
      }
    }
    if (value == null)
    {
      value = new Cmd.HallRspForPreSynthesisGem();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Serialises four nested messages at fields 1 to 4, each in its own length-prefixed sub-item and
  /// each skipped when null. There are no scalar fields.
  /// </summary>
  private static void Write(Cmd.HallRspForRecvDisposableReward value, ProtoBuf.ProtoWriter writer)
    {
        if (((object) value).GetType() != typeof (Cmd.HallRspForRecvDisposableReward))
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForRecvDisposableReward), ((object) value).GetType());
    Cmd.Message msg = value.msg;
    ProtoBuf.SubItemToken token;
      if (msg != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
        CmdSerializer.Write(msg, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    // The bag field holds a whole bag-opening response, so its full layout is written here through
    // that type's Write overload.
    Cmd.HallRspForOpenBag bag = value.bag;
      if (bag != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
        CmdSerializer.Write(bag, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    Cmd.Player player = value.player;
      if (player != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
        CmdSerializer.Write(player, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    // infoArr holds a single Cmd.RewardInfo, so it is written as one sub-item at field 4, not as a
    // repeated field.
    Cmd.RewardInfo infoArr = value.infoArr;
      if (infoArr != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(infoArr, writer);
        CmdSerializer.Write(infoArr, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    // Extension data comes last, so replayed unknown fields follow field 4 on the wire.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, writer);
  }

  /// <summary>
  /// Reads up to four nested messages; each branch merges into the matching member already on the
  /// instance.
  /// </summary>
  private static Cmd.HallRspForRecvDisposableReward Read(Cmd.HallRspForRecvDisposableReward value, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvDisposableReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvDisposableReward forRecvDisposableReward1 = value;
          Cmd.Message msg = value.msg;
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.Message msgResult = CmdSerializer.Read(msg, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          if (msgResult != null)
          {
            forRecvDisposableReward1.msg = msgResult;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvDisposableReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvDisposableReward forRecvDisposableReward2 = value;
          // The current bag is handed to the nested Read, so bag contents spread over several
          // field-2 occurrences are combined into one object.
          Cmd.HallRspForOpenBag bag = value.bag;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.HallRspForOpenBag bagResult = CmdSerializer.Read(bag, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (bagResult != null)
          {
            forRecvDisposableReward2.bag = bagResult;
            continue;
          }
          continue;
        case 3:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvDisposableReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvDisposableReward forRecvDisposableReward3 = value;
          Cmd.Player player = value.player;
          ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The player is read inside its own length bound, and EndSubItem restores the outer
          // bound before the loop asks for the next header.
          Cmd.Player playerResult = CmdSerializer.Read(player, reader);
          ProtoBuf.ProtoReader.EndSubItem(token3, reader);
          if (playerResult != null)
          {
            forRecvDisposableReward3.player = playerResult;
            continue;
          }
          continue;
        case 4:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvDisposableReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvDisposableReward forRecvDisposableReward4 = value;
          Cmd.RewardInfo infoArr = value.infoArr;
          ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Like the other nested fields, a repeated field 4 merges into one RewardInfo rather
          // than building a list.
          Cmd.RewardInfo infoArrResult = CmdSerializer.Read(infoArr, reader);
          ProtoBuf.ProtoReader.EndSubItem(token4, reader);
          if (infoArrResult != null)
          {
            forRecvDisposableReward4.infoArr = infoArrResult;
            continue;
          }
          continue;
        default:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvDisposableReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          // Unknown fields land here, including any extra members a sender adds to this response.
          reader.AppendExtensionData((ProtoBuf.IExtensible) value);
          continue;
      }
    }
    if (value == null)
    {
      value = new Cmd.HallRspForRecvDisposableReward();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Uses the same first three nested fields as the disposable-reward response (message, bag,
  /// player) at fields 1 to 3, without a fourth field.
  /// </summary>
  private static void Write(Cmd.HallRspForRecvFirstRechargeReward value, ProtoBuf.ProtoWriter writer)
    {
        if (((object) value).GetType() != typeof (Cmd.HallRspForRecvFirstRechargeReward))
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForRecvFirstRechargeReward), ((object) value).GetType());
    Cmd.Message msg = value.msg;
    // The token is reused for three sequential sub-items; each one must be ended before the next
    // starts, or the length prefixes would nest wrongly.
    ProtoBuf.SubItemToken token;
      if (msg != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
        CmdSerializer.Write(msg, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    Cmd.HallRspForOpenBag bag = value.bag;
      if (bag != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
        CmdSerializer.Write(bag, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    // A null player is simply omitted, so the reader keeps whatever player its instance already
    // holds.
    Cmd.Player player = value.player;
      if (player != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
        CmdSerializer.Write(player, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, writer);
  }

  /// <summary>
  /// Decodes fields 1 to 3 as nested messages. A field 4 sent by a peer using a longer layout ends
  /// up in the default branch as extension data.
  /// </summary>
  private static Cmd.HallRspForRecvFirstRechargeReward Read(Cmd.HallRspForRecvFirstRechargeReward value, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvFirstRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvFirstRechargeReward rewardFirstRecharge1 = value;
          Cmd.Message msg = value.msg;
          // The sub-item token bounds the nested Read to the bytes of field 1, so a nested Read
          // that stops early still leaves the outer loop aligned.
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.Message msgResult = CmdSerializer.Read(msg, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          if (msgResult != null)
          {
            rewardFirstRecharge1.msg = msgResult;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvFirstRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvFirstRechargeReward rewardFirstRecharge2 = value;
          Cmd.HallRspForOpenBag bag = value.bag;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.HallRspForOpenBag bagResult = CmdSerializer.Read(bag, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (bagResult != null)
          {
            rewardFirstRecharge2.bag = bagResult;
            continue;
          }
          continue;
        case 3:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvFirstRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvFirstRechargeReward rewardFirstRecharge3 = value;
          Cmd.Player player = value.player;
          ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The nested Read starts from the current player, so fields missing from this occurrence
          // keep their earlier values.
          Cmd.Player playerResult = CmdSerializer.Read(player, reader);
          ProtoBuf.ProtoReader.EndSubItem(token3, reader);
          if (playerResult != null)
          {
            rewardFirstRecharge3.player = playerResult;
            continue;
          }
          continue;
        default:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvFirstRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          // Unrecognised fields are kept so that writing this instance again reproduces them.
          reader.AppendExtensionData((ProtoBuf.IExtensible) value);
          continue;
      }
    }
    if (value == null)
    {
      value = new Cmd.HallRspForRecvFirstRechargeReward();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }

  /// <summary>
  /// Serialises four nested messages at fields 1 to 4; field 4 carries a full recharge-reward-info
  /// response as a nested message.
  /// </summary>
  private static void Write(Cmd.HallRspForRecvRechargeReward value, ProtoBuf.ProtoWriter writer)
    {
        if (((object) value).GetType() != typeof (Cmd.HallRspForRecvRechargeReward))
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForRecvRechargeReward), ((object) value).GetType());
    Cmd.Message msg = value.msg;
    // One token serves all four sub-items in turn; the order message, bag, player, info sets the
    // field order on the wire.
    ProtoBuf.SubItemToken token;
      if (msg != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
        CmdSerializer.Write(msg, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    Cmd.HallRspForOpenBag bag = value.bag;
      if (bag != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
        CmdSerializer.Write(bag, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    Cmd.Player player = value.player;
      if (player != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
        CmdSerializer.Write(player, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    // The info member is written through its own type's Write overload, which applies that type's
    // own exact-type check and field rules.
    Cmd.HallRspForGetRechargeRewardInfo info = value.info;
      if (info != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
        token = ProtoBuf.ProtoWriter.StartSubItem(info, writer);
        CmdSerializer.Write(info, writer);
        ProtoBuf.ProtoWriter.EndSubItem(token, writer);
      }
    // Any extension data from an earlier read follows the four known fields.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) value, writer);
  }

  /// <summary>
  /// Reads four nested messages; field 4 is decoded with the recharge-reward-info overload and
  /// merged into any info already present.
  /// </summary>
  private static Cmd.HallRspForRecvRechargeReward Read(Cmd.HallRspForRecvRechargeReward value, ProtoBuf.ProtoReader reader)
  {
    int num;
    while ((num = reader.ReadFieldHeader()) > 0)
    {
      switch (num)
      {
        case 1:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvRechargeReward rewardRecharge1 = value;
          Cmd.Message msg = value.msg;
          // StartSubItem reads the length prefix of field 1 and limits the nested Read to that
          // many bytes.
          ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(reader);
          Cmd.Message msgResult = CmdSerializer.Read(msg, reader);
          ProtoBuf.ProtoReader.EndSubItem(token1, reader);
          if (msgResult != null)
          {
            rewardRecharge1.msg = msgResult;
            continue;
          }
          continue;
        case 2:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvRechargeReward rewardRecharge2 = value;
          Cmd.HallRspForOpenBag bag = value.bag;
          ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // Passing the existing bag means that decoding into a reused instance updates its bag in
          // place rather than discarding it.
          Cmd.HallRspForOpenBag bagResult = CmdSerializer.Read(bag, reader);
          ProtoBuf.ProtoReader.EndSubItem(token2, reader);
          if (bagResult != null)
          {
            rewardRecharge2.bag = bagResult;
            continue;
          }
          continue;
        case 3:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvRechargeReward rewardRecharge3 = value;
          Cmd.Player player = value.player;
          ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // The player sub-item is closed before the next header is read, so the outer loop
          // continues exactly after the player bytes.
          Cmd.Player playerResult = CmdSerializer.Read(player, reader);
          ProtoBuf.ProtoReader.EndSubItem(token3, reader);
          if (playerResult != null)
          {
            rewardRecharge3.player = playerResult;
            continue;
          }
          continue;
        case 4:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          Cmd.HallRspForRecvRechargeReward rewardRecharge4 = value;
          Cmd.HallRspForGetRechargeRewardInfo info = value.info;
          ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
          // A null result leaves info untouched, as the check below shows; otherwise the merged
          // object is stored.
          Cmd.HallRspForGetRechargeRewardInfo infoResult = CmdSerializer.Read(info, reader);
          ProtoBuf.ProtoReader.EndSubItem(token4, reader);
          if (infoResult != null)
          {
            rewardRecharge4.info = infoResult;
            continue;
          }
          continue;
        default:
          if (value == null)
          {
            value = new Cmd.HallRspForRecvRechargeReward();
            ProtoBuf.ProtoReader.NoteObject(value, reader);
          }
          // Field numbers above 4, or any not handled above, are kept as extension data on the
          // instance.
          reader.AppendExtensionData((ProtoBuf.IExtensible) value);
          continue;
      }
    }
    // An input with no fields at all still produces a registered, default-constructed response
    // object.
    if (value == null)
    {
      value = new Cmd.HallRspForRecvRechargeReward();
      ProtoBuf.ProtoReader.NoteObject(value, reader);
    }
    return value;
  }
}
