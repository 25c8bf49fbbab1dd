/*
 * Encodes and decodes a set of protobuf messages, with one static Write and one static Read per
 * message type, overloaded by parameter type so a nested call such as Write(msg, writer) resolves
 * at compile time to the overload for that field's declared type. Each Write emits the known
 * fields in ascending field-number order and skips fields that hold a default value (null, empty
 * string, 0 or false), then appends any unknown fields kept from an earlier read. Each Read loops
 * over field headers, fills or merges into the object it is given, and keeps unrecognised fields
 * as extension data. Nested messages are wrapped in StartSubItem and EndSubItem pairs, so the
 * library writes and checks the length prefix around each nested body.
 */
using Cmd;
public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads an Info message into obj, merging into the given instance or creating one on the first
    /// field when obj is null; scalar fields are overwritten and the result is never null.
    /// </summary>
    private static Cmd.RechargeAcitivityData.Info Read(Cmd.RechargeAcitivityData.Info obj, global::ProtoBuf.ProtoReader reader) {
        global::ProtoBuf.SubItemToken token;
        int field;
        // ReadFieldHeader returns a positive field number for each field and 0 when the current
        // message or sub-item ends, which stops the loop. Fields may arrive in any order, and a
        // scalar field that appears twice is handled twice, so its last value wins.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1:
                // Creation waits until the first field is seen, and NoteObject registers the new
                // instance with the reader before any of its contents are read. Each case repeats
                // this step because any field can arrive first.
                if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                obj.actId = reader.ReadInt32();
                break;
            case 2:
                if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                obj.actType = reader.ReadInt32();
                break;
            case 3:
                if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                obj.canRecvCount = reader.ReadInt32();
                break;
            case 4:
                if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var title = reader.ReadString();
                // A null from ReadString leaves the existing actTitle in place rather than
                // clearing it.
                if (title != null) obj.actTitle = title;
                break;
            case 5:
                if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var rewards = obj.rewardInfoArr;
                if (rewards == null) {
                    rewards = new global::System.Collections.Generic.List<global::Cmd.RewardInfo>();
                }
                // The current field number is kept so the loop below can consume a run of
                // consecutive field 5 entries in one pass. TryReadFieldHeader advances only when
                // the next header carries this same number; otherwise it leaves the header for the
                // outer switch. For example, with three adjacent reward entries followed by field
                // 1, the loop body runs three times and the outer loop then reads field 1.
                var fieldNumber = reader.FieldNumber;
                do {
                    var list = rewards;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing null makes the element reader build a fresh RewardInfo for every
                    // entry, so entries never merge into one another. StartSubItem and EndSubItem
                    // limit this read to the entry's length-delimited bytes.
                    var item = Read((global::Cmd.RewardInfo)null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            default:
                if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // Unknown field numbers are not dropped. The raw field is stored in obj's
                // extension data, so a later Write of the same object can replay it through
                // AppendExtensionData.
                reader.AppendExtensionData(obj);
                break;
        }
        // Input with no field headers at all still yields a new instance, so zero-length input
        // produces a non-null default object.
        if (obj == null) { obj = new global::Cmd.RechargeAcitivityData.Info(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a RefreshCarnivalResult as fields 1 to 3 followed by stored extension data. obj must
    /// be non-null, because GetType is called on it before anything else.
    /// </summary>
    private static void Write(global::Cmd.RefreshCarnivalResult obj, global::ProtoBuf.ProtoWriter writer) {
        // Only the exact type is accepted, and an instance of a subclass makes
        // ThrowUnexpectedSubtype throw. The fields written below are only those declared for
        // RefreshCarnivalResult.
        if (((object) obj).GetType() != typeof(global::Cmd.RefreshCarnivalResult)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RefreshCarnivalResult), ((object) obj).GetType());
        global::ProtoBuf.SubItemToken token;
        var msg = obj.msg;
        if (msg != null) {
            // Nested messages use the length-delimited wire type. StartSubItem and EndSubItem wrap
            // the nested Write so the byte length is emitted ahead of the nested content. A null
            // msg writes nothing, and the reader then leaves its msg untouched.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        var player = obj.player;
        if (player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        var itemInfos = obj.itemInfos;
        if (itemInfos != null) {
            // Each element gets its own field 3 header and length prefix, which is the layout that
            // the reader's do/while run loop consumes. A null list and an empty list both produce
            // no bytes for this field.
            foreach (global::Cmd.CarnivalItemInfo item in itemInfos) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields captured by an earlier Read are written after the known ones, so field
        // numbers this code does not handle survive a read-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a RefreshCarnivalResult, merging into obj when one is passed in. The nested msg and
    /// player are read into their existing instances instead of being replaced outright.
    /// </summary>
    private static Cmd.RefreshCarnivalResult Read(Cmd.RefreshCarnivalResult obj, global::ProtoBuf.ProtoReader reader) {
        global::ProtoBuf.SubItemToken token;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1:
                if (obj == null) { obj = new global::Cmd.RefreshCarnivalResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var msg = obj.msg;
                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                // The current msg, which may be null, is handed to the nested Read so an existing
                // instance is filled in place. The null check below keeps the old reference if the
                // nested reader returns null.
                var readMsg = Read(msg, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (readMsg != null) msg = readMsg;
                obj.msg = msg;
                break;
            case 2:
                if (obj == null) { obj = new global::Cmd.RefreshCarnivalResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var player = obj.player;
                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var readPlayer = Read(player, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (readPlayer != null) player = readPlayer;
                obj.player = player;
                break;
            case 3:
                if (obj == null) { obj = new global::Cmd.RefreshCarnivalResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var itemInfos = obj.itemInfos;
                if (itemInfos == null) {
                    itemInfos = new global::System.Collections.Generic.List<global::Cmd.CarnivalItemInfo>();
                }
                // This uses the same run-reading pattern as field 5 of Info. Consecutive field 3
                // entries are read in one pass, each into a new CarnivalItemInfo, and appended in
                // wire order.
                var fieldNumber = reader.FieldNumber;
                do {
                    var list = itemInfos;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var item = Read((global::Cmd.CarnivalItemInfo)null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(item);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            default:
                if (obj == null) { obj = new global::Cmd.RefreshCarnivalResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::Cmd.RefreshCarnivalResult(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes RequestInviteCode, whose only known field is inviteCode at number 1, followed by
    /// extension data.
    /// </summary>
    private static void Write(global::Cmd.RequestInviteCode obj, global::ProtoBuf.ProtoWriter writer) {
        if (((object) obj).GetType() != typeof(global::Cmd.RequestInviteCode)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RequestInviteCode), ((object) obj).GetType());
        var inviteCode = obj.inviteCode;
        // Null and the empty string are both treated as the default and omitted, so the reader
        // sees no field 1 and leaves inviteCode as the receiving object already holds it.
        if (inviteCode != null && inviteCode != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(inviteCode, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static Cmd.RequestInviteCode Read(Cmd.RequestInviteCode obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1:
                if (obj == null) { obj = new global::Cmd.RequestInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var inviteCode = obj.inviteCode;
                var readCode = reader.ReadString();
                // A null result from ReadString keeps the existing value; otherwise the string
                // that was read replaces it.
                if (readCode != null) inviteCode = readCode;
                obj.inviteCode = inviteCode;
                break;
            default:
                if (obj == null) { obj = new global::Cmd.RequestInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::Cmd.RequestInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes RequestInviteShareList with cid as field 1 and channelId as field 2, skipping each
    /// one when it holds its default value.
    /// </summary>
    private static void Write(global::Cmd.RequestInviteShareList obj, global::ProtoBuf.ProtoWriter writer) {
        if (((object) obj).GetType() != typeof(global::Cmd.RequestInviteShareList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RequestInviteShareList), ((object) obj).GetType());
        var cid = obj.cid;
        // Zero is skipped as the default, and non-zero values use varint encoding. For example,
        // cid = 300 is written as header byte 0x08 followed by 0xAC 0x02, while any negative cid
        // takes ten bytes.
        if (cid != 0L) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        var channelId = obj.channelId;
        if (channelId != null && channelId != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(channelId, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static Cmd.RequestInviteShareList Read(Cmd.RequestInviteShareList obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1:
                if (obj == null) { obj = new global::Cmd.RequestInviteShareList(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // Each occurrence of field 1 overwrites cid, so when the field appears more than
                // once the last value wins.
                obj.cid = reader.ReadInt64();
                break;
            case 2:
                if (obj == null) { obj = new global::Cmd.RequestInviteShareList(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var channelId = obj.channelId;
                var readChannel = reader.ReadString();
                if (readChannel != null) channelId = readChannel;
                obj.channelId = channelId;
                break;
            default:
                if (obj == null) { obj = new global::Cmd.RequestInviteShareList(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::Cmd.RequestInviteShareList(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// RequestShareCode has no known fields, so its encoded body is only the extension data stored
    /// on the object. With none stored, it encodes to zero bytes.
    /// </summary>
    private static void Write(global::Cmd.RequestShareCode obj, global::ProtoBuf.ProtoWriter writer) {
        if (((object) obj).GetType() != typeof(global::Cmd.RequestShareCode)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RequestShareCode), ((object) obj).GetType());
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static Cmd.RequestShareCode Read(Cmd.RequestShareCode obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        // With no known fields, every header falls to the default branch and is kept as extension
        // data; the switch exists only to route headers there.
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            default:
                if (obj == null) { obj = new global::Cmd.RequestShareCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::Cmd.RequestShareCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    private static void Write(global::Cmd.RequestShareReward obj, global::ProtoBuf.ProtoWriter writer) {
        if (((object) obj).GetType() != typeof(global::Cmd.RequestShareReward)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RequestShareReward), ((object) obj).GetType());
        var rewardId = obj.rewardId;
        // A rewardId of 0 is omitted, so on the wire it cannot be told apart from an unset value,
        // and the reader leaves the field at its current value. For example, rewardId = 5 is
        // written as 0x08 0x05.
        if (rewardId != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(rewardId, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    private static Cmd.RequestShareReward Read(Cmd.RequestShareReward obj, global::ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1:
                if (obj == null) { obj = new global::Cmd.RequestShareReward(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // Each occurrence of field 1 overwrites rewardId, so the last value wins.
                obj.rewardId = reader.ReadInt32();
                break;
            default:
                if (obj == null) { obj = new global::Cmd.RequestShareReward(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::Cmd.RequestShareReward(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes ResponseInviteCode fields 1 to 5 in numeric order: nested message, bool, repeated
    /// inviterName, nested bag and nested player.
    /// </summary>
    private static void Write(global::Cmd.ResponseInviteCode obj, global::ProtoBuf.ProtoWriter writer) {
        if (((object) obj).GetType() != typeof(global::Cmd.ResponseInviteCode)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ResponseInviteCode), ((object) obj).GetType());
        global::ProtoBuf.SubItemToken token;
        var message = obj.message;
        if (message != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        var isVaild = obj.isVaild;
        // False is the default and is omitted. True writes header 0x10, which is (2 << 3) | 0 for
        // field 2 as a varint, followed by the byte 0x01.
        if (isVaild) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isVaild, writer);
        }
        var inviterNames = obj.inviterName;
        if (inviterNames != null) {
            // Each InviterName becomes a separate field 3 entry with its own length prefix; a null
            // list writes nothing.
            foreach (global::Cmd.InviterName inviter in inviterNames) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(inviter, writer);
                Write(inviter, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        var bag = obj.bag;
        if (bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        var player = obj.player;
        if (player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads ResponseInviteCode. message, bag and player are merged into their existing instances
    /// as in RefreshCarnivalResult, and inviterName entries are read in runs of consecutive field 3
    /// headers.
    /// </summary>
    private static Cmd.ResponseInviteCode Read(Cmd.ResponseInviteCode obj, global::ProtoBuf.ProtoReader reader) {
        global::ProtoBuf.SubItemToken token;
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) switch (field) {
            case 1:
                if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var message = obj.message;
                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var readMessage = Read(message, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (readMessage != null) message = readMessage;
                obj.message = message;
                break;
            case 2:
                if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                // ReadBoolean decodes the varint, and a later occurrence of field 2 overwrites an
                // earlier one.
                obj.isVaild = reader.ReadBoolean();
                break;
            case 3:
                if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var inviterNames = obj.inviterName;
                if (inviterNames == null) {
                    inviterNames = new global::System.Collections.Generic.List<global::Cmd.InviterName>();
                }
                // Consecutive field 3 entries are consumed here, each as a fresh InviterName read
                // inside its own sub-item bounds. A non-adjacent field 3 later in the stream
                // re-enters this case through the outer switch.
                var fieldNumber = reader.FieldNumber;
                do {
                    var list = inviterNames;
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    var inviter = Read((global::Cmd.InviterName)null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list.Add(inviter);
                } while (reader.TryReadFieldHeader(fieldNumber));
                break;
            case 4:
                if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var bag = obj.bag;
                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var readBag = Read(bag, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (readBag != null) bag = readBag;
                obj.bag = bag;
                break;
            case 5:
                if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                var player = obj.player;
                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var readPlayer = Read(player, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (readPlayer != null) player = readPlayer;
                obj.player = player;
                break;
            default:
                if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                reader.AppendExtensionData(obj);
                break;
        }
        if (obj == null) { obj = new global::Cmd.ResponseInviteCode(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes ResponseInviteShareList as fields 1 to 15 in ascending order, skipping each field
    /// that holds its default value. The two repeated lists at fields 3 and 4 are written with one
    /// header per element.
    /// </summary>
    private static void Write(global::Cmd.ResponseInviteShareList obj, global::ProtoBuf.ProtoWriter writer) {
        if (((object) obj).GetType() != typeof(global::Cmd.ResponseInviteShareList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ResponseInviteShareList), ((object) obj).GetType());
        global::ProtoBuf.SubItemToken token;
        var isVaild = obj.isVaild;
        if (isVaild) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteBoolean(isVaild, writer);
        }
        var giftContent = obj.giftContent;
        if (giftContent != null && giftContent != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(giftContent, writer);
        }
        var inviterNames = obj.inviterName;
        if (inviterNames != null) {
            foreach (global::Cmd.InviterName inviter in inviterNames) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(inviter, writer);
                Write(inviter, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        var rewards = obj.reward;
        if (rewards != null) {
            // Each ShareReward in reward is written as its own field 4 entry with a length prefix;
            // a null list contributes no bytes.
            foreach (global::Cmd.ShareReward reward in rewards) {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                token = global::ProtoBuf.ProtoWriter.StartSubItem(reward, writer);
                Write(reward, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // String fields use wire type 2. For inviteCode at field 5 the header byte is (5 << 3) | 2
        // = 0x2A, followed by the byte length as a varint and then the string bytes.
        var inviteCode = obj.inviteCode;
        if (inviteCode != null && inviteCode != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(inviteCode, writer);
        }
        var currentNum = obj.currentNum;
        // currentNum and maxNum are written as independent fields, and nothing here checks one
        // against the other. Each is omitted when zero.
        if (currentNum != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(currentNum, writer);
        }
        var maxNum = obj.maxNum;
        if (maxNum != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(maxNum, writer);
        }
        var shareRewardContent1 = obj.shareRewardContent1;
        if (shareRewardContent1 != null && shareRewardContent1 != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(shareRewardContent1, writer);
        }
        var shareRewardContent2 = obj.shareRewardContent2;
        if (shareRewardContent2 != null && shareRewardContent2 != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(shareRewardContent2, writer);
        }
        var shareRewardContent3 = obj.shareRewardContent3;
        if (shareRewardContent3 != null && shareRewardContent3 != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(shareRewardContent3, writer);
        }
        var fbShareContent = obj.fbShareContent;
        // fbShareContent at field 11 gets header byte (11 << 3) | 2 = 0x5A. As with the other
        // strings, both null and the empty string are omitted.
        if (fbShareContent != null && fbShareContent != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(fbShareContent, writer);
        }
        var appDownUrl = obj.appDownUrl;
        if (appDownUrl != null && appDownUrl != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(appDownUrl, writer);
        }
        var iconDownUrl = obj.iconDownUrl;
        if (iconDownUrl != null && iconDownUrl != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(iconDownUrl, writer);
        }
        var fbShareTitle = obj.fbShareTitle;
        if (fbShareTitle != null && fbShareTitle != "") {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(fbShareTitle, writer);
        }
        var fbShareSubhead = obj.fbShareSubhead;
        if (fbShareSubhead != null && fbShareSubhead != "") {
            // Field 15 gives header (15 << 3) | 2 = 0x7A, which is the largest field number whose
            // header still fits in one byte; any field numbered 16 or above would need a two-byte
            // header.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(fbShareSubhead, writer);
        }
        // Stored extension data is written last, after every known field, so a message read and
        // rewritten keeps its unknown fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
