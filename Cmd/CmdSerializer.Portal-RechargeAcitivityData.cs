/*
 * Converts a set of Cmd message types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader. Each Write overload first checks the exact runtime type. It then
 * emits, in ascending field order, only the fields that hold a non-default value, wraps nested
 * messages and list entries in length-prefixed sub-items, and finishes by appending any kept
 * extension data. Each Read overload loops over field headers until the reader reports none left,
 * creates its target only when needed, fills fields by number and stores unknown numbers as
 * extension data. Nested messages pass through the overload for the field's static type between a
 * StartSubItem and EndSubItem pair, which keeps the reader and writer aligned with each
 * length-prefixed block.
 */
using System;
using System.Collections.Generic;
using Cmd;

public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Merges one Portal message from source into obj and returns it, creating a Portal only when
    /// obj is null; a caller that passes an existing instance gets that same instance back with the
    /// read fields overwritten. Fields 2 to 5 and 9 to 11 are int32 varints, field 8 is an int64,
    /// field 7 a string, and fields 1 and 6 are nested messages.
    /// </summary>
    private static global::Cmd.Portal Read(global::Cmd.Portal obj, global::ProtoBuf.ProtoReader source) {
        int num;
        // ReadFieldHeader yields the next field number and returns 0 at the end of the current
        // message or sub-item, which ends the loop; a header for field 3, for example, gives num 3
        // and the matching case reads its value.
        while ((num = source.ReadFieldHeader()) > 0) {
            global::ProtoBuf.SubItemToken token;
            switch (num) {
                case 1:
                    // Creation waits for the first field so that an existing obj is reused;
                    // NoteObject registers the new instance with the reader before any of its
                    // fields are set.
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    global::Cmd.Portal objValue1_909 = obj;
                    // The current pos is handed to the Position reader so it merges into the
                    // existing object; when pos is null that reader builds a fresh Position.
                    global::Cmd.Position objValue2_909 = obj.pos;
                    // StartSubItem reads the length prefix and limits the reader to this nested
                    // block; EndSubItem must follow with the same token so reading resumes right
                    // after the block.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Position newobjValue_909 = Read(objValue2_909, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // A null result leaves the existing pos in place.
                    if (newobjValue_909 != null) {
                        objValue1_909.pos = newobjValue_909;
                    }
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.res_id = source.ReadInt32();
                    continue;
                case 3:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.type = source.ReadInt32();
                    continue;
                case 4:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.target = source.ReadInt32();
                    continue;
                case 5:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.lv_limit = source.ReadInt32();
                    continue;
                case 6:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    global::Cmd.Portal objValue1_955 = obj;
                    // Same merge pattern as field 1: an existing mapInfo is passed to the MapInfo
                    // reader and updated there rather than replaced.
                    global::Cmd.MapInfo objValue2_955 = obj.mapInfo;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.MapInfo newobjValue_955 = Read(objValue2_955, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_955 != null) {
                        objValue1_955.mapInfo = newobjValue_955;
                    }
                    continue;
                case 7:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    global::Cmd.Portal objValue1_990 = obj;
                    string stringValue_990 = source.ReadString();
                    // Only a non-null string is stored; otherwise key keeps its previous value.
                    if (stringValue_990 != null) {
                        objValue1_990.key = stringValue_990;
                    }
                    continue;
                case 8:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    // targetCid is the only 64-bit field of this message and is read with
                    // ReadInt64 to match its encoding.
                    obj.targetCid = source.ReadInt64();
                    continue;
                case 9:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.status = source.ReadInt32();
                    continue;
                case 10:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.targetDirect = source.ReadInt32();
                    continue;
                case 11:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    obj.difficulty = source.ReadInt32();
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
                    }
                    // Any field number without a case, such as 12, is kept in obj's extension data
                    // so it can be written out again; the cast requires the message type to
                    // implement IExtensible and throws InvalidCastException if it does not.
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    // break leaves only the switch, so the while loop moves on to the next field
                    // header.
                    break;
            }
        }
        // Reached when the message carried no fields and obj was null, so an empty message still
        // yields a new default Portal rather than null.
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Portal(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes a Position as fields 1 and 2, each a 32-bit float on the Fixed32 wire type, which
    /// takes four bytes after its one-byte header.
    /// </summary>
    private static void Write(global::Cmd.Position obj, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact Position type is accepted; a derived type could carry fields this writer
        // cannot emit, so ThrowUnexpectedSubtype is raised for it.
        if (obj.GetType() != typeof(global::Cmd.Position)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.Position), obj.GetType());
        }
        float x__bitSingleValue = obj.x;
        // Zero is skipped, so x = 0 writes nothing and a reader leaves x at the value it already
        // had; -0.0f also compares equal to zero and is skipped, while NaN compares unequal and is
        // written.
        if (x__bitSingleValue != default(float)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(x__bitSingleValue, dest);
        }
        float y__bitSingleValue = obj.y;
        if (y__bitSingleValue != default(float)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(y__bitSingleValue, dest);
        }
        // Fields kept from earlier reads under unknown numbers are appended after the known ones,
        // so they survive a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads x and y as floats into obj, creating a Position when obj is null; the Portal reader
    /// calls this with its current pos so coordinates are merged into that object.
    /// </summary>
    private static global::Cmd.Position Read(global::Cmd.Position obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Position(), source);
                    }
                    // A field absent from the stream, such as x after the writer skipped a zero,
                    // leaves obj.x at whatever it already held.
                    obj.x = source.ReadSingle();
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Position(), source);
                    }
                    obj.y = source.ReadSingle();
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Position(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        // An empty Position block read with no prior object still produces a new instance here.
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Position(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes price as an int64 varint on field 1 and priceType as an int32 varint on field 2; each
    /// is left out when it is zero.
    /// </summary>
    private static void Write(global::Cmd.Price obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Cmd.Price)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.Price), obj.GetType());
        }
        long price__bitInt64Value = obj.price;
        if (price__bitInt64Value != default(long)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, dest);
            // Varints grow with magnitude under standard protobuf rules: price = 300 takes two
            // bytes, while a negative value such as -1 takes the full ten.
            global::ProtoBuf.ProtoWriter.WriteInt64(price__bitInt64Value, dest);
        }
        int priceType__bitInt32Value = obj.priceType;
        if (priceType__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, dest);
            // An int32 varint is sign-extended to 64 bits, so priceType = -1 also costs ten bytes
            // while small positive values take one.
            global::ProtoBuf.ProtoWriter.WriteInt32(priceType__bitInt32Value, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads a Price into obj, creating one when obj is null; field 1 must be read as int64 and
    /// field 2 as int32 to match the writer.
    /// </summary>
    private static global::Cmd.Price Read(global::Cmd.Price obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Price(), source);
                    }
                    // If field 1 appears twice, the later value wins because each occurrence
                    // assigns directly.
                    obj.price = source.ReadInt64();
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Price(), source);
                    }
                    obj.priceType = source.ReadInt32();
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Price(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Price(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes five scalar fields in ascending field order: charId as an int64 on field 1, then four
    /// int32 varints on fields 2 to 5; each field equal to zero is omitted, so an all-zero instance
    /// writes nothing but any extension data.
    /// </summary>
    private static void Write(global::Cmd.RadioChangeToMoZun obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Cmd.RadioChangeToMoZun)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RadioChangeToMoZun), obj.GetType());
        }
        long charId__bitInt64Value = obj.charId;
        if (charId__bitInt64Value != default(long)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(charId__bitInt64Value, dest);
        }
        int moZunId__bitInt32Value = obj.moZunId;
        if (moZunId__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(moZunId__bitInt32Value, dest);
        }
        int monsterId__bitInt32Value = obj.monsterId;
        if (monsterId__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(monsterId__bitInt32Value, dest);
        }
        int miZunModel__bitInt32Value = obj.miZunModel;
        if (miZunModel__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(miZunModel__bitInt32Value, dest);
        }
        int mozunMap__bitInt32Value = obj.mozunMap;
        if (mozunMap__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(mozunMap__bitInt32Value, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads the five scalar fields into obj in whatever order they arrive; a missing field keeps
    /// the value obj already had, or the constructor default for a new instance.
    /// </summary>
    private static global::Cmd.RadioChangeToMoZun Read(global::Cmd.RadioChangeToMoZun obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
                    }
                    // charId is the only 64-bit field here and is read with ReadInt64 to match the
                    // writer.
                    obj.charId = source.ReadInt64();
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
                    }
                    obj.moZunId = source.ReadInt32();
                    continue;
                case 3:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
                    }
                    obj.monsterId = source.ReadInt32();
                    continue;
                case 4:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
                    }
                    obj.miZunModel = source.ReadInt32();
                    continue;
                case 5:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
                    }
                    obj.mozunMap = source.ReadInt32();
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RadioChangeToMoZun(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes up to four nested messages, msg, player, bag and rechargeReward, on fields 1 to 4; a
    /// null reference is skipped, so the reader leaves that field unchanged.
    /// </summary>
    private static void Write(global::Cmd.ReceiveDayRechargeRewardRsp obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Cmd.ReceiveDayRechargeRewardRsp)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ReceiveDayRechargeRewardRsp), obj.GetType());
        }
        global::Cmd.Message msg = obj.msg;
        if (msg != null) {
            // WireType.String marks a length-delimited block: StartSubItem reserves room for the
            // length, the nested overload writes the body, and EndSubItem fills in the length, so
            // the three calls must stay paired and in this order.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_909 = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, dest);
            // The overload chosen is the one for Message, the static type of msg, so the nested
            // body uses that type's own field numbers.
            Write(msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_909, dest);
        }
        // player is field 2 here but field 3 in ReceiveRechargeActivityRewardRsp, where bag takes
        // field 2; keep each message's numbering when editing either one.
        global::Cmd.Player player = obj.player;
        if (player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_924 = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, dest);
            Write(player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_924, dest);
        }
        global::Cmd.HallRspForOpenBag bag = obj.bag;
        if (bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_943 = global::ProtoBuf.ProtoWriter.StartSubItem((object)bag, dest);
            Write(bag, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_943, dest);
        }
        global::Cmd.RewardInfo rechargeReward = obj.rechargeReward;
        if (rechargeReward != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_958 = global::ProtoBuf.ProtoWriter.StartSubItem((object)rechargeReward, dest);
            Write(rechargeReward, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_958, dest);
        }
        // Extension data goes last, after all four known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads the four nested messages into obj, merging each into its current value, so reading
    /// into a response that already holds a player updates that player rather than replacing it.
    /// </summary>
    private static global::Cmd.ReceiveDayRechargeRewardRsp Read(global::Cmd.ReceiveDayRechargeRewardRsp obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            global::ProtoBuf.SubItemToken token;
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveDayRechargeRewardRsp(), source);
                    }
                    global::Cmd.ReceiveDayRechargeRewardRsp objValue1_909 = obj;
                    global::Cmd.Message objValue2_909 = obj.msg;
                    // The nested reader stays inside this block until EndSubItem, so a fault
                    // inside Message parsing cannot run on into the next field of this response.
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Message newobjValue_909 = Read(objValue2_909, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_909 != null) {
                        objValue1_909.msg = newobjValue_909;
                    }
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveDayRechargeRewardRsp(), source);
                    }
                    global::Cmd.ReceiveDayRechargeRewardRsp objValue1_948 = obj;
                    global::Cmd.Player objValue2_948 = obj.player;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Player newobjValue_948 = Read(objValue2_948, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_948 != null) {
                        objValue1_948.player = newobjValue_948;
                    }
                    continue;
                case 3:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveDayRechargeRewardRsp(), source);
                    }
                    global::Cmd.ReceiveDayRechargeRewardRsp objValue1_987 = obj;
                    global::Cmd.HallRspForOpenBag objValue2_987 = obj.bag;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // bag is field 3 in this response, read with the HallRspForOpenBag overload.
                    global::Cmd.HallRspForOpenBag newobjValue_987 = Read(objValue2_987, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_987 != null) {
                        objValue1_987.bag = newobjValue_987;
                    }
                    continue;
                case 4:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveDayRechargeRewardRsp(), source);
                    }
                    global::Cmd.ReceiveDayRechargeRewardRsp objValue1_1026 = obj;
                    global::Cmd.RewardInfo objValue2_1026 = obj.rechargeReward;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // rechargeReward uses the RewardInfo overload, the same type used for entries
                    // of Info.rewardInfoArr.
                    global::Cmd.RewardInfo newobjValue_1026 = Read(objValue2_1026, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_1026 != null) {
                        objValue1_1026.rechargeReward = newobjValue_1026;
                    }
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveDayRechargeRewardRsp(), source);
                    }
                    // An unknown number, such as field 5, is kept as extension data and written
                    // back out by the matching Write.
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveDayRechargeRewardRsp(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes actId, rewardId, rewardType and typeValue as int32 varints on fields 1 to 4, each
    /// skipped when zero; for example actId = 7 with the rest zero writes the one-byte header for
    /// field 1 and the byte 7, two bytes in all.
    /// </summary>
    private static void Write(global::Cmd.ReceiveRechargeActivityRewardReq obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Cmd.ReceiveRechargeActivityRewardReq)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ReceiveRechargeActivityRewardReq), obj.GetType());
        }
        int actId__bitInt32Value = obj.actId;
        if (actId__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(actId__bitInt32Value, dest);
        }
        int rewardId__bitInt32Value = obj.rewardId;
        if (rewardId__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(rewardId__bitInt32Value, dest);
        }
        int rewardType__bitInt32Value = obj.rewardType;
        if (rewardType__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(rewardType__bitInt32Value, dest);
        }
        int typeValue__bitInt32Value = obj.typeValue;
        if (typeValue__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(typeValue__bitInt32Value, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads the four int32 fields into obj, creating it when null; fields may come in any order.
    /// </summary>
    private static global::Cmd.ReceiveRechargeActivityRewardReq Read(global::Cmd.ReceiveRechargeActivityRewardReq obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardReq(), source);
                    }
                    // After a round trip a zero cannot be told apart from an absent field, since
                    // the writer never emits zero.
                    obj.actId = source.ReadInt32();
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardReq(), source);
                    }
                    obj.rewardId = source.ReadInt32();
                    continue;
                case 3:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardReq(), source);
                    }
                    obj.rewardType = source.ReadInt32();
                    continue;
                case 4:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardReq(), source);
                    }
                    obj.typeValue = source.ReadInt32();
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardReq(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardReq(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes msg, bag and player as nested messages on fields 1, 2 and 3, each skipped when null.
    /// </summary>
    private static void Write(global::Cmd.ReceiveRechargeActivityRewardRsp obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Cmd.ReceiveRechargeActivityRewardRsp)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ReceiveRechargeActivityRewardRsp), obj.GetType());
        }
        global::Cmd.Message msg = obj.msg;
        if (msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_909 = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, dest);
            Write(msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_909, dest);
        }
        global::Cmd.HallRspForOpenBag bag = obj.bag;
        if (bag != null) {
            // bag is field 2 and player field 3 in this message, the reverse of
            // ReceiveDayRechargeRewardRsp.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_924 = global::ProtoBuf.ProtoWriter.StartSubItem((object)bag, dest);
            Write(bag, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_924, dest);
        }
        global::Cmd.Player player = obj.player;
        if (player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token_939 = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, dest);
            Write(player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token_939, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads msg, bag and player into obj, merging each into the nested object it already holds.
    /// </summary>
    private static global::Cmd.ReceiveRechargeActivityRewardRsp Read(global::Cmd.ReceiveRechargeActivityRewardRsp obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            global::ProtoBuf.SubItemToken token;
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardRsp(), source);
                    }
                    global::Cmd.ReceiveRechargeActivityRewardRsp objValue1_909 = obj;
                    global::Cmd.Message objValue2_909 = obj.msg;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Message newobjValue_909 = Read(objValue2_909, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_909 != null) {
                        objValue1_909.msg = newobjValue_909;
                    }
                    continue;
                case 2:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardRsp(), source);
                    }
                    global::Cmd.ReceiveRechargeActivityRewardRsp objValue1_948 = obj;
                    global::Cmd.HallRspForOpenBag objValue2_948 = obj.bag;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Field 2 is bag in this message, so it must be read with the
                    // HallRspForOpenBag overload and not the Player one.
                    global::Cmd.HallRspForOpenBag newobjValue_948 = Read(objValue2_948, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_948 != null) {
                        objValue1_948.bag = newobjValue_948;
                    }
                    continue;
                case 3:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardRsp(), source);
                    }
                    global::Cmd.ReceiveRechargeActivityRewardRsp objValue1_987 = obj;
                    global::Cmd.Player objValue2_987 = obj.player;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Player newobjValue_987 = Read(objValue2_987, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (newobjValue_987 != null) {
                        objValue1_987.player = newobjValue_987;
                    }
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardRsp(), source);
                    }
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ReceiveRechargeActivityRewardRsp(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes each Info in acitivityInfoArr as its own field-1 block, in list order; a null or
    /// empty list writes no field 1 at all.
    /// </summary>
    private static void Write(global::Cmd.RechargeAcitivityData obj, global::ProtoBuf.ProtoWriter dest) {
        if (obj.GetType() != typeof(global::Cmd.RechargeAcitivityData)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RechargeAcitivityData), obj.GetType());
        }
        global::System.Collections.Generic.List<global::Cmd.RechargeAcitivityData.Info> acitivityInfoArr = obj.acitivityInfoArr;
        if (acitivityInfoArr != null) {
            // The List enumerator throws InvalidOperationException if the list is changed while it
            // is being written.
            global::System.Collections.Generic.List<global::Cmd.RechargeAcitivityData.Info>.Enumerator en = acitivityInfoArr.GetEnumerator();
            while (en.MoveNext()) {
                global::Cmd.RechargeAcitivityData.Info item_909 = en.Current;
                // The header is repeated for every entry because nested messages are not packed;
                // three entries give three field-1 blocks.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_909 = global::ProtoBuf.ProtoWriter.StartSubItem((object)item_909, dest);
                Write(item_909, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_909, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
    /// <summary>
    /// Reads the repeated Info entries of field 1 and keeps any other field number as extension
    /// data.
    /// </summary>
    private static global::Cmd.RechargeAcitivityData Read(global::Cmd.RechargeAcitivityData obj, global::ProtoBuf.ProtoReader source) {
        int num;
        while ((num = source.ReadFieldHeader()) > 0) {
            switch (num) {
                case 1:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RechargeAcitivityData(), source);
                    }
                    // An existing list is reused, so reading into an object that already has
                    // entries appends to them instead of replacing them.
                    global::System.Collections.Generic.List<global::Cmd.RechargeAcitivityData.Info> acitivityInfoArr_909 = obj.acitivityInfoArr;
                    if (acitivityInfoArr_909 == null) {
                        acitivityInfoArr_909 = new global::System.Collections.Generic.List<global::Cmd.RechargeAcitivityData.Info>();
                    }
                    // FieldNumber holds the number of the header just read, here 1, which the loop
                    // below uses to keep taking entries while the next header has that same
                    // number.
                    int field = source.FieldNumber;
                    do {
                        global::System.Collections.Generic.List<global::Cmd.RechargeAcitivityData.Info> list = acitivityInfoArr_909;
                        global::ProtoBuf.SubItemToken token_909 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes each entry a fresh Info, so consecutive entries never
                        // merge into one another.
                        global::Cmd.RechargeAcitivityData.Info item_909 = Read((global::Cmd.RechargeAcitivityData.Info)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token_909, source);
                        list.Add(item_909);
                    } while (source.TryReadFieldHeader(field));
                    continue;
                default:
                    if (obj == null) {
                        global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RechargeAcitivityData(), source);
                    }
                    // Unknown fields between or after the list entries are kept as extension data.
                    source.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
                    break;
            }
        }
        if (obj == null) {
            global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.RechargeAcitivityData(), source);
        }
        return obj;
    }
    /// <summary>
    /// Writes actId, actType and canRecvCount as int32 varints on fields 1 to 3, actTitle as a
    /// length-delimited UTF-8 string on field 4, and each RewardInfo in rewardInfoArr as a separate
    /// field-5 block.
    /// </summary>
    private static void Write(global::Cmd.RechargeAcitivityData.Info obj, global::ProtoBuf.ProtoWriter dest) {
        // Only the exact Info type is accepted here, the same exact-type rule as every other
        // writer.
        if (obj.GetType() != typeof(global::Cmd.RechargeAcitivityData.Info)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RechargeAcitivityData.Info), obj.GetType());
        }
        int actId__bitInt32Value = obj.actId;
        if (actId__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(actId__bitInt32Value, dest);
        }
        int actType__bitInt32Value = obj.actType;
        if (actType__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(actType__bitInt32Value, dest);
        }
        int canRecvCount__bitInt32Value = obj.canRecvCount;
        if (canRecvCount__bitInt32Value != default(int)) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(canRecvCount__bitInt32Value, dest);
        }
        string actTitle__bitStringValue = obj.actTitle;
        // Both null and the empty string are skipped, so a reader cannot tell them apart; a title
        // of "A" writes the field-4 header, a length byte of 1 and one byte of text, three bytes
        // in all.
        if (actTitle__bitStringValue != null && actTitle__bitStringValue != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader( 4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(actTitle__bitStringValue, dest);
        }
        // Reward entries follow the title so field numbers stay ascending; a null or empty list
        // writes no field 5.
        global::System.Collections.Generic.List<global::Cmd.RewardInfo> rewardInfoArr = obj.rewardInfoArr;
        if (rewardInfoArr != null) {
            global::System.Collections.Generic.List<global::Cmd.RewardInfo>.Enumerator en = rewardInfoArr.GetEnumerator();
            while (en.MoveNext()) {
                global::Cmd.RewardInfo item_1223 = en.Current;
                // Each reward gets its own field-5 header and length-prefixed block, written by
                // the RewardInfo overload.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader( 5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token_1223 = global::ProtoBuf.ProtoWriter.StartSubItem((object)item_1223, dest);
                Write(item_1223, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token_1223, dest);
            }
        }
        // Extension data kept on this Info is written after all known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, dest);
    }
}
