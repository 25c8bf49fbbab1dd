/*
 * Encodes and decodes several battle-related message types in the protobuf wire format, using
 * protobuf-net's ProtoReader and ProtoWriter directly. Each Write overload first rejects
 * subclasses of its exact type. It then emits only fields holding non-default values, in ascending
 * field-number order, with nested messages wrapped in length-prefixed sub-items written by the
 * Write overload for the nested type, and it ends by appending stored extension data. Each Read
 * overload loops over field headers until the reader returns 0, creates and registers the target
 * instance only when the caller passed null, and merges nested messages into the object the field
 * already holds. Unrecognised field numbers are kept as extension data, so a later Write sends
 * them back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Decodes into the given instance, or into a new one when instance is null. Only field 1 (msg)
    /// is mapped. Any other field number goes to the extension store, so newer fields survive a
    /// read/write round trip unchanged.
    /// </summary>
    private static global::Cmd.BattleRspForTeamBattleStart Read(global::Cmd.BattleRspForTeamBattleStart instance, ProtoBuf.ProtoReader source)
    {
      int num;
      // ReadFieldHeader returns the next field number and returns 0 at the end of the current
      // message or sub-item. That is why the loop stops exactly at the boundary set by the
      // caller's StartSubItem.
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            // The instance is created lazily and registered with NoteObject before any field is
            // assigned. NoteObject records the new object with the reader before its fields are
            // filled in. This check is repeated in every case because any field may arrive first.
            if (instance == null)
            {
              global::Cmd.BattleRspForTeamBattleStart __typed_instance = new global::Cmd.BattleRspForTeamBattleStart();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            // The owner is held in its own local so the nested read below cannot change which
            // object receives the result.
            global::Cmd.BattleRspForTeamBattleStart __typed_instance_4 = instance;
            global::Cmd.Message __typed_value_4 = instance.msg;
            ProtoBuf.SubItemToken __readFieldToken_4 = ProtoBuf.ProtoReader.StartSubItem(source);
            // The current msg value is passed in, so a second occurrence of field 1 merges into
            // the same Message object instead of replacing it, following protobuf merge rules. A
            // null msg makes the nested Read allocate a new one.
            global::Cmd.Message typed_value_4 = Read(__typed_value_4, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_4, source);
            // A nested Read never returns null after its own trailing null check, so this guard
            // simply keeps the existing reference when nothing new comes back.
            if (typed_value_4 != null)
              __typed_instance_4.msg = typed_value_4;
            continue;
          // Unknown field numbers land here. The instance must exist first because the extension
          // data is stored on it through the IExtensible cast.
          default:
            if (instance == null)
            {
              global::Cmd.BattleRspForTeamBattleStart __typed_instance = new global::Cmd.BattleRspForTeamBattleStart();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            source.AppendExtensionData((ProtoBuf.IExtensible) instance);
            continue;
        }
      }
      // An empty payload never enters the loop, so this final check makes sure the caller still
      // receives a non-null, registered instance with default field values.
      if (instance == null)
      {
        global::Cmd.BattleRspForTeamBattleStart __typed_instance = new global::Cmd.BattleRspForTeamBattleStart();
        ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
        instance = __typed_instance;
      }
      return instance;
    }

    /// <summary>
    /// Serializes a BattleRspForUsePotion using fields 1 to 4: msg, hpChange, bagChange and attr. A
    /// field left at its default produces no bytes at all.
    /// </summary>
    private static void Write(global::Cmd.BattleRspForUsePotion obj, ProtoBuf.ProtoWriter dest)
    {
      // Only the exact type is accepted, and a subclass makes ThrowUnexpectedSubtype throw. obj
      // must not be null, because calling GetType on null throws before anything is written.
      if (((object) obj).GetType() != typeof (global::Cmd.BattleRspForUsePotion))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.BattleRspForUsePotion), ((object) obj).GetType());
      // A null msg is skipped entirely. The reader therefore keeps its prior msg, and cannot tell
      // an absent field from a field that was never set.
      global::Cmd.Message __typed_value_1 = obj.msg;
      if (__typed_value_1 != null)
      {
        // Nested messages use the length-delimited wire type. For field 1 the tag byte is (1 << 3)
        // | 2 = 10.
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        // StartSubItem reserves space for the length prefix, and EndSubItem back-fills it after
        // the nested Write. The three calls must stay paired in this order, or the length will not
        // match the bytes written.
        ProtoBuf.SubItemToken __token_value_1 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_1, dest);
        Write(__typed_value_1, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_1, dest);
      }
      // hpChange is an int64 varint written only when it is non-zero. For example, 0 is omitted
      // and 7 becomes tag 16 followed by one byte 7. A negative value such as -5 takes the full
      // ten-byte varint form.
      long __tmp_hpChange = obj.hpChange;
      if (__tmp_hpChange != 0L)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(__tmp_hpChange, dest);
      }
      // bagChange is written with the HallRspForOpenBag overload, chosen by the static type of
      // this local.
      global::Cmd.HallRspForOpenBag __typed_value_3 = obj.bagChange;
      if (__typed_value_3 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_3 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_3, dest);
        Write(__typed_value_3, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_3, dest);
      }
      global::Cmd.CombatAttr __typed_value_4 = obj.attr;
      if (__typed_value_4 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_4 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_4, dest);
        Write(__typed_value_4, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_4, dest);
      }
      // Extension data captured by an earlier Read is written last, after the known fields. This
      // lets fields unknown to this code pass through unchanged.
      ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
    }

    /// <summary>
    /// Decodes a BattleRspForUsePotion field by field. Scalars overwrite the instance's current
    /// value, and nested messages merge into the existing sub-objects.
    /// </summary>
    private static global::Cmd.BattleRspForUsePotion Read(global::Cmd.BattleRspForUsePotion instance, ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::Cmd.BattleRspForUsePotion __typed_instance = new global::Cmd.BattleRspForUsePotion();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspForUsePotion __typed_instance_1 = instance;
            global::Cmd.Message __typed_value_1 = instance.msg;
            ProtoBuf.SubItemToken __readFieldToken_1 = ProtoBuf.ProtoReader.StartSubItem(source);
            // Passing the current msg in lets the nested Read fill that object in place. With no
            // prior value it returns a newly allocated Message.
            global::Cmd.Message typed_value_1 = Read(__typed_value_1, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_1, source);
            if (typed_value_1 != null)
              __typed_instance_1.msg = typed_value_1;
            continue;
          case 2:
            if (instance == null)
            {
              global::Cmd.BattleRspForUsePotion __typed_instance = new global::Cmd.BattleRspForUsePotion();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            // A repeated field 2 simply overwrites the previous value, so the last occurrence
            // wins.
            instance.hpChange = source.ReadInt64();
            continue;
          case 3:
            if (instance == null)
            {
              global::Cmd.BattleRspForUsePotion __typed_instance = new global::Cmd.BattleRspForUsePotion();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspForUsePotion __typed_instance_3 = instance;
            global::Cmd.HallRspForOpenBag __typed_value_3 = instance.bagChange;
            ProtoBuf.SubItemToken __readFieldToken_3 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.HallRspForOpenBag typed_value_3 = Read(__typed_value_3, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_3, source);
            if (typed_value_3 != null)
              __typed_instance_3.bagChange = typed_value_3;
            continue;
          case 4:
            if (instance == null)
            {
              global::Cmd.BattleRspForUsePotion __typed_instance = new global::Cmd.BattleRspForUsePotion();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspForUsePotion __typed_instance_4 = instance;
            global::Cmd.CombatAttr __typed_value_4 = instance.attr;
            ProtoBuf.SubItemToken __readFieldToken_4 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.CombatAttr typed_value_4 = Read(__typed_value_4, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_4, source);
            if (typed_value_4 != null)
              __typed_instance_4.attr = typed_value_4;
            continue;
          default:
            if (instance == null)
            {
              global::Cmd.BattleRspForUsePotion __typed_instance = new global::Cmd.BattleRspForUsePotion();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            // The same fallback covers unknown field numbers in this message, so fields beyond 4
            // are kept on the instance as extension data.
            source.AppendExtensionData((ProtoBuf.IExtensible) instance);
            continue;
        }
      }
      if (instance == null)
      {
        global::Cmd.BattleRspForUsePotion __typed_instance = new global::Cmd.BattleRspForUsePotion();
        ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
        instance = __typed_instance;
      }
      return instance;
    }

    /// <summary>
    /// Serializes a BattleRspTryToJoin into fields 1 to 5. Every field except targetName is a
    /// nested message written through its own Write overload.
    /// </summary>
    private static void Write(global::Cmd.BattleRspTryToJoin obj, ProtoBuf.ProtoWriter dest)
    {
      if (((object) obj).GetType() != typeof (global::Cmd.BattleRspTryToJoin))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.BattleRspTryToJoin), ((object) obj).GetType());
      global::Cmd.Message __typed_value_1 = obj.msg;
      if (__typed_value_1 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_1 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_1, dest);
        Write(__typed_value_1, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_1, dest);
      }
      global::Cmd.Price __typed_value_2 = obj.price;
      if (__typed_value_2 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_2 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_2, dest);
        Write(__typed_value_2, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_2, dest);
      }
      // targetName is skipped when it is null or empty. A reader therefore leaves its existing
      // name untouched in both cases, so an empty string does not survive a round trip as distinct
      // from null.
      string __tmp_targetName = obj.targetName;
      if (__tmp_targetName != null && __tmp_targetName != "")
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.ProtoWriter.WriteString(__tmp_targetName, dest);
      }
      global::Cmd.Portal __typed_value_4 = obj.portal;
      if (__typed_value_4 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_4 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_4, dest);
        Write(__typed_value_4, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_4, dest);
      }
      global::Cmd.BagItem __typed_value_5 = obj.costItems;
      if (__typed_value_5 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_5 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_5, dest);
        Write(__typed_value_5, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_5, dest);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
    }

    /// <summary>
    /// Decodes a BattleRspTryToJoin using the same lazy-create and merge pattern as the other Read
    /// overloads. Fields 1, 2, 4 and 5 are nested messages, and field 3 is a string.
    /// </summary>
    private static global::Cmd.BattleRspTryToJoin Read(global::Cmd.BattleRspTryToJoin instance, ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspTryToJoin __typed_instance_1 = instance;
            global::Cmd.Message __typed_value_1 = instance.msg;
            ProtoBuf.SubItemToken __readFieldToken_1 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Message typed_value_1 = Read(__typed_value_1, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_1, source);
            if (typed_value_1 != null)
              __typed_instance_1.msg = typed_value_1;
            continue;
          case 2:
            if (instance == null)
            {
              global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspTryToJoin __typed_instance_2 = instance;
            global::Cmd.Price __typed_value_2 = instance.price;
            ProtoBuf.SubItemToken __readFieldToken_2 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Price typed_value_2 = Read(__typed_value_2, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_2, source);
            if (typed_value_2 != null)
              __typed_instance_2.price = typed_value_2;
            continue;
          case 3:
            if (instance == null)
            {
              global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspTryToJoin __typed_instance_3 = instance;
            // ReadString consumes a length-prefixed UTF-8 string. A later occurrence of field 3
            // replaces the earlier one, because strings do not merge.
            string typed_value_3 = source.ReadString();
            // The assignment happens only for a non-null result, so a null read leaves the
            // instance's existing targetName in place.
            if (typed_value_3 != null)
              __typed_instance_3.targetName = typed_value_3;
            continue;
          case 4:
            if (instance == null)
            {
              global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspTryToJoin __typed_instance_4 = instance;
            global::Cmd.Portal __typed_value_4 = instance.portal;
            ProtoBuf.SubItemToken __readFieldToken_4 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Portal typed_value_4 = Read(__typed_value_4, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_4, source);
            if (typed_value_4 != null)
              __typed_instance_4.portal = typed_value_4;
            continue;
          case 5:
            if (instance == null)
            {
              global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRspTryToJoin __typed_instance_5 = instance;
            global::Cmd.BagItem __typed_value_5 = instance.costItems;
            ProtoBuf.SubItemToken __readFieldToken_5 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.BagItem typed_value_5 = Read(__typed_value_5, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_5, source);
            if (typed_value_5 != null)
              __typed_instance_5.costItems = typed_value_5;
            continue;
          default:
            if (instance == null)
            {
              global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            source.AppendExtensionData((ProtoBuf.IExtensible) instance);
            continue;
        }
      }
      if (instance == null)
      {
        global::Cmd.BattleRspTryToJoin __typed_instance = new global::Cmd.BattleRspTryToJoin();
        ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
        instance = __typed_instance;
      }
      return instance;
    }

    /// <summary>
    /// Serializes a BattleRunFarSkill with cid as int64, sid as int32, and two Position
    /// sub-messages, followed by the int32 fields notCanBeBrken (5) and canBreak (6).
    /// </summary>
    private static void Write(global::Cmd.BattleRunFarSkill obj, ProtoBuf.ProtoWriter dest)
    {
      if (((object) obj).GetType() != typeof (global::Cmd.BattleRunFarSkill))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.BattleRunFarSkill), ((object) obj).GetType());
      // cid is written as a plain int64 varint, not zigzag. A value of 1 therefore costs two bytes
      // with its tag, while -1 costs eleven.
      long __tmp_cid = obj.cid;
      if (__tmp_cid != 0L)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(__tmp_cid, dest);
      }
      // sid uses WriteInt32. A negative sid is sign-extended on the wire to a ten-byte varint, as
      // the protobuf int32 encoding requires.
      int __tmp_sid = obj.sid;
      if (__tmp_sid != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_sid, dest);
      }
      global::Cmd.Position __typed_value_3 = obj.srcPos;
      if (__typed_value_3 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_3 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_3, dest);
        Write(__typed_value_3, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_3, dest);
      }
      global::Cmd.Position __typed_value_4 = obj.targetPos;
      if (__typed_value_4 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_4 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_4, dest);
        Write(__typed_value_4, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_4, dest);
      }
      // These two int32 flags are independent fields. Each is omitted when it is 0, so a reader
      // sees 0 as unset and keeps its prior value.
      int __tmp_notCanBeBrken = obj.notCanBeBrken;
      if (__tmp_notCanBeBrken != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_notCanBeBrken, dest);
      }
      int __tmp_canBreak = obj.canBreak;
      if (__tmp_canBreak != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_canBreak, dest);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
    }

    /// <summary>
    /// Decodes a BattleRunFarSkill. Cases 1, 2, 5 and 6 read varints straight into the matching
    /// fields, and cases 3 and 4 merge Position sub-messages.
    /// </summary>
    private static global::Cmd.BattleRunFarSkill Read(global::Cmd.BattleRunFarSkill instance, ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            // ReadInt64 decodes the varint written by WriteInt64. Unlike the int32 fields below,
            // values above 2^31 are kept here.
            instance.cid = source.ReadInt64();
            continue;
          case 2:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            instance.sid = source.ReadInt32();
            continue;
          case 3:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRunFarSkill __typed_instance_3 = instance;
            global::Cmd.Position __typed_value_3 = instance.srcPos;
            ProtoBuf.SubItemToken __readFieldToken_3 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Position typed_value_3 = Read(__typed_value_3, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_3, source);
            if (typed_value_3 != null)
              __typed_instance_3.srcPos = typed_value_3;
            continue;
          case 4:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRunFarSkill __typed_instance_4 = instance;
            global::Cmd.Position __typed_value_4 = instance.targetPos;
            ProtoBuf.SubItemToken __readFieldToken_4 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Position typed_value_4 = Read(__typed_value_4, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_4, source);
            if (typed_value_4 != null)
              __typed_instance_4.targetPos = typed_value_4;
            continue;
          case 5:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            instance.notCanBeBrken = source.ReadInt32();
            continue;
          case 6:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            instance.canBreak = source.ReadInt32();
            continue;
          default:
            if (instance == null)
            {
              global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            source.AppendExtensionData((ProtoBuf.IExtensible) instance);
            continue;
        }
      }
      if (instance == null)
      {
        global::Cmd.BattleRunFarSkill __typed_instance = new global::Cmd.BattleRunFarSkill();
        ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
        instance = __typed_instance;
      }
      return instance;
    }

    /// <summary>
    /// Serializes a BattleRunSkill. This message has no cid: sid takes field 1, the two positions
    /// take fields 2 and 3, and duration takes field 4. Field numbers are therefore shifted by one
    /// compared with BattleRunSkillByOther.
    /// </summary>
    private static void Write(global::Cmd.BattleRunSkill obj, ProtoBuf.ProtoWriter dest)
    {
      if (((object) obj).GetType() != typeof (global::Cmd.BattleRunSkill))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.BattleRunSkill), ((object) obj).GetType());
      int __tmp_sid = obj.sid;
      if (__tmp_sid != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_sid, dest);
      }
      global::Cmd.Position __typed_value_2 = obj.srcPos;
      if (__typed_value_2 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_2 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_2, dest);
        Write(__typed_value_2, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_2, dest);
      }
      global::Cmd.Position __typed_value_3 = obj.targetPos;
      if (__typed_value_3 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_3 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_3, dest);
        Write(__typed_value_3, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_3, dest);
      }
      // The float is widened to double only for the zero test. Both 0.0 and -0.0 compare equal to
      // zero and are skipped, while NaN is not equal to zero and is written.
      float __tmp_duration = obj.duration;
      if ((double) __tmp_duration != 0.0)
      {
        // A float uses the Fixed32 wire type, which is always four little-endian bytes. Its tag
        // for field 4 is (4 << 3) | 5 = 37.
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(__tmp_duration, dest);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
    }

    /// <summary>
    /// Decodes a BattleRunSkill using field numbers 1 to 4, which must stay aligned with the Write
    /// overload above.
    /// </summary>
    private static global::Cmd.BattleRunSkill Read(global::Cmd.BattleRunSkill instance, ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::Cmd.BattleRunSkill __typed_instance = new global::Cmd.BattleRunSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            instance.sid = source.ReadInt32();
            continue;
          case 2:
            if (instance == null)
            {
              global::Cmd.BattleRunSkill __typed_instance = new global::Cmd.BattleRunSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRunSkill __typed_instance_2 = instance;
            global::Cmd.Position __typed_value_2 = instance.srcPos;
            ProtoBuf.SubItemToken __readFieldToken_2 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Position typed_value_2 = Read(__typed_value_2, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_2, source);
            if (typed_value_2 != null)
              __typed_instance_2.srcPos = typed_value_2;
            continue;
          case 3:
            if (instance == null)
            {
              global::Cmd.BattleRunSkill __typed_instance = new global::Cmd.BattleRunSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRunSkill __typed_instance_3 = instance;
            global::Cmd.Position __typed_value_3 = instance.targetPos;
            ProtoBuf.SubItemToken __readFieldToken_3 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Position typed_value_3 = Read(__typed_value_3, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_3, source);
            if (typed_value_3 != null)
              __typed_instance_3.targetPos = typed_value_3;
            continue;
          case 4:
            if (instance == null)
            {
              global::Cmd.BattleRunSkill __typed_instance = new global::Cmd.BattleRunSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            // ReadSingle reads the four fixed bytes. An absent field 4 leaves duration at its
            // current value, which is 0 for a new instance.
            instance.duration = source.ReadSingle();
            continue;
          default:
            if (instance == null)
            {
              global::Cmd.BattleRunSkill __typed_instance = new global::Cmd.BattleRunSkill();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            source.AppendExtensionData((ProtoBuf.IExtensible) instance);
            continue;
        }
      }
      if (instance == null)
      {
        global::Cmd.BattleRunSkill __typed_instance = new global::Cmd.BattleRunSkill();
        ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
        instance = __typed_instance;
      }
      return instance;
    }

    /// <summary>
    /// Serializes a BattleRunSkillByOther: cid in field 1, then the same layout as BattleRunSkill
    /// moved up by one field number, so duration ends up in field 5.
    /// </summary>
    private static void Write(global::Cmd.BattleRunSkillByOther obj, ProtoBuf.ProtoWriter dest)
    {
      if (((object) obj).GetType() != typeof (global::Cmd.BattleRunSkillByOther))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.BattleRunSkillByOther), ((object) obj).GetType());
      long __tmp_cid = obj.cid;
      if (__tmp_cid != 0L)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt64(__tmp_cid, dest);
      }
      int __tmp_sid = obj.sid;
      if (__tmp_sid != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_sid, dest);
      }
      global::Cmd.Position __typed_value_3 = obj.srcPos;
      if (__typed_value_3 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_3 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_3, dest);
        Write(__typed_value_3, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_3, dest);
      }
      global::Cmd.Position __typed_value_4 = obj.targetPos;
      if (__typed_value_4 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_4 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_4, dest);
        Write(__typed_value_4, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_4, dest);
      }
      float __tmp_duration = obj.duration;
      // This uses the same zero test as BattleRunSkill. For example, a duration of 1.5f is written
      // as tag 45 ((5 << 3) | 5) followed by four bytes, while 0f is omitted.
      if ((double) __tmp_duration != 0.0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, dest);
        ProtoBuf.ProtoWriter.WriteSingle(__tmp_duration, dest);
      }
      ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
    }

    /// <summary>
    /// Decodes a BattleRunSkillByOther. Field 1 is cid here, so this payload cannot be read as a
    /// BattleRunSkill without its fields shifting.
    /// </summary>
    private static global::Cmd.BattleRunSkillByOther Read(global::Cmd.BattleRunSkillByOther instance, ProtoBuf.ProtoReader source)
    {
      int num;
      while ((num = source.ReadFieldHeader()) > 0)
      {
        switch (num)
        {
          case 1:
            if (instance == null)
            {
              global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            instance.cid = source.ReadInt64();
            continue;
          case 2:
            if (instance == null)
            {
              global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            instance.sid = source.ReadInt32();
            continue;
          case 3:
            if (instance == null)
            {
              global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRunSkillByOther __typed_instance_3 = instance;
            global::Cmd.Position __typed_value_3 = instance.srcPos;
            ProtoBuf.SubItemToken __readFieldToken_3 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Position typed_value_3 = Read(__typed_value_3, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_3, source);
            if (typed_value_3 != null)
              __typed_instance_3.srcPos = typed_value_3;
            continue;
          case 4:
            if (instance == null)
            {
              global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            global::Cmd.BattleRunSkillByOther __typed_instance_4 = instance;
            global::Cmd.Position __typed_value_4 = instance.targetPos;
            ProtoBuf.SubItemToken __readFieldToken_4 = ProtoBuf.ProtoReader.StartSubItem(source);
            global::Cmd.Position typed_value_4 = Read(__typed_value_4, source);
            ProtoBuf.ProtoReader.EndSubItem(__readFieldToken_4, source);
            if (typed_value_4 != null)
              __typed_instance_4.targetPos = typed_value_4;
            continue;
          case 5:
            if (instance == null)
            {
              global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            // Field 5 carries the float duration. Any other field number past 5 falls to the
            // default branch and is kept as extension data.
            instance.duration = source.ReadSingle();
            continue;
          default:
            if (instance == null)
            {
              global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
              ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
              instance = __typed_instance;
            }
            source.AppendExtensionData((ProtoBuf.IExtensible) instance);
            continue;
        }
      }
      if (instance == null)
      {
        global::Cmd.BattleRunSkillByOther __typed_instance = new global::Cmd.BattleRunSkillByOther();
        ProtoBuf.ProtoReader.NoteObject(__typed_instance, source);
        instance = __typed_instance;
      }
      return instance;
    }

    /// <summary>
    /// Serializes a BattleSenceInfo: five int32 scalars in fields 1 to 5, three repeated nested
    /// lists in fields 6 to 8, and a Message in field 9.
    /// </summary>
    private static void Write(global::Cmd.BattleSenceInfo obj, ProtoBuf.ProtoWriter dest)
    {
      if (((object) obj).GetType() != typeof (global::Cmd.BattleSenceInfo))
        ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (global::Cmd.BattleSenceInfo), ((object) obj).GetType());
      // Each scalar below follows the same rule: it is written as an int32 varint only when it is
      // non-zero. For example, stars = 3 becomes tag 40 followed by byte 3.
      int __tmp_gateId = obj.gateId;
      if (__tmp_gateId != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_gateId, dest);
      }
      int __tmp_totalTimes = obj.totalTimes;
      if (__tmp_totalTimes != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_totalTimes, dest);
      }
      int __tmp_reqHp = obj.reqHp;
      if (__tmp_reqHp != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_reqHp, dest);
      }
      int __tmp_reqTimes = obj.reqTimes;
      if (__tmp_reqTimes != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_reqTimes, dest);
      }
      int __tmp_stars = obj.stars;
      if (__tmp_stars != 0)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
        ProtoBuf.ProtoWriter.WriteInt32(__tmp_stars, dest);
      }
      // A null list writes nothing, and an empty list also writes nothing, so a reader cannot tell
      // the two apart.
      List<global::Cmd.SenceRewardsInfo> __tmp_rewards = obj.rewards;
      if (__tmp_rewards != null)
      {
        // The list is walked with its struct enumerator inside try/finally, so Dispose runs even
        // if a nested Write throws partway through.
        List<global::Cmd.SenceRewardsInfo>.Enumerator __enum_rewards = __tmp_rewards.GetEnumerator();
        try
        {
          while (__enum_rewards.MoveNext())
          {
            global::Cmd.SenceRewardsInfo __typed_value_6 = __enum_rewards.Current;
            // Each element gets its own field-6 header and length prefix rather than one packed
            // block. For example, three rewards produce three separate field-6 records, in list
            // order.
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken __token_value_6 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_6, dest);
            Write(__typed_value_6, dest);
            ProtoBuf.ProtoWriter.EndSubItem(__token_value_6, dest);
          }
        }
        finally
        {
          // Dispose is called on the struct enumerator copy held in this local, which is the same
          // copy MoveNext advanced.
          __enum_rewards.Dispose();
        }
      }
      // copys is written element by element under field 7 in the same way, using the Write
      // overload for the nested CopyDesription type.
      List<global::Cmd.BattleSenceInfo.CopyDesription> __tmp_copys = obj.copys;
      if (__tmp_copys != null)
      {
        List<global::Cmd.BattleSenceInfo.CopyDesription>.Enumerator __enum_copys = __tmp_copys.GetEnumerator();
        try
        {
          while (__enum_copys.MoveNext())
          {
            global::Cmd.BattleSenceInfo.CopyDesription __typed_value_7 = __enum_copys.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken __token_value_7 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_7, dest);
            Write(__typed_value_7, dest);
            ProtoBuf.ProtoWriter.EndSubItem(__token_value_7, dest);
          }
        }
        finally
        {
          __enum_copys.Dispose();
        }
      }
      // gateInfos is repeated as field 8 under the same per-element scheme, one length-prefixed
      // record for each GateInfo in list order.
      List<global::Cmd.BattleSenceInfo.GateInfo> __tmp_gateInfos = obj.gateInfos;
      if (__tmp_gateInfos != null)
      {
        List<global::Cmd.BattleSenceInfo.GateInfo>.Enumerator __enum_gateInfos = __tmp_gateInfos.GetEnumerator();
        try
        {
          while (__enum_gateInfos.MoveNext())
          {
            global::Cmd.BattleSenceInfo.GateInfo __typed_value_8 = __enum_gateInfos.Current;
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken __token_value_8 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_8, dest);
            Write(__typed_value_8, dest);
            ProtoBuf.ProtoWriter.EndSubItem(__token_value_8, dest);
          }
        }
        finally
        {
          __enum_gateInfos.Dispose();
        }
      }
      // msg comes after the lists here as field 9, unlike the response types above where it is
      // field 1.
      global::Cmd.Message __typed_value_9 = obj.msg;
      if (__typed_value_9 != null)
      {
        ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken __token_value_9 = ProtoBuf.ProtoWriter.StartSubItem(__typed_value_9, dest);
        Write(__typed_value_9, dest);
        ProtoBuf.ProtoWriter.EndSubItem(__token_value_9, dest);
      }
      // Extension data is appended after field 9, so unknown fields picked up on read are
      // re-emitted after all known fields.
      ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
    }
}
