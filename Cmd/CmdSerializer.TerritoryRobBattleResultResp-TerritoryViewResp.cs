/*
 * Converts a group of territory messages to and from the protobuf wire format through
 * protobuf-net's ProtoReader and ProtoWriter, with one Read or Write overload per message type,
 * chosen by parameter type. Each Write checks the exact runtime type and emits the non-default
 * fields in ascending field-number order, then re-emits any preserved unknown fields. Each Read
 * loops over field headers until the current message or sub-item ends, creates the instance
 * lazily, and dispatches on the field number; unrecognised numbers are kept as extension data.
 * Nested messages are length-delimited, so they are wrapped in a StartSubItem/EndSubItem pair
 * around the matching overload. The only state shared between calls is the reader or writer passed
 * along.
 */
#pragma warning disable CS1591, CS0612, NullableHackInternal
using global::System;

    public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Fills a TerritoryRobBattleResultResp from the reader, or merges into the instance passed
        /// in. Field 1 is a nested Message, 2 is a repeated TerritoryMsg, 3 is a nested Player, 4
        /// is result (varint int32) and 5 is coolTime (varint int64). The return value is never
        /// null, even when the input holds no fields.
        /// </summary>
        private static global::Cmd.TerritoryRobBattleResultResp Read(global::Cmd.TerritoryRobBattleResultResp instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item. Inside a
            // nested call this stops at the sub-item boundary and not at the end of the whole
            // stream.
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (fieldNumber)
                {
                    default:
                        // The instance is created only when the first field arrives, and only if
                        // the caller did not supply one. NoteObject registers the new object with
                        // the reader before any of its fields are filled.
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
                        // An unrecognised field number is stored in the object's extension data
                        // instead of being dropped. The matching Write appends it again, so
                        // unknown fields survive a read/write round trip.
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                        break;
                    case 1:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
                        global::Cmd.TerritoryRobBattleResultResp messageTarget = instance;
                        // The current value is passed to the nested Read so that a repeated field
                        // 1 merges into the same Message instead of replacing it. The field is
                        // only assigned when the nested Read returns non-null.
                        global::Cmd.Message oldMessage = instance.message;
                        // StartSubItem limits the reader to the length-prefixed body of this
                        // field. EndSubItem must be called with the same token afterwards, or the
                        // outer loop would resume at the wrong position.
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Message newMessage = Read(oldMessage, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newMessage != null)
                            messageTarget.message = newMessage;
                        break;
                    case 2:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
                        System.Collections.Generic.List<global::Cmd.TerritoryMsg> territoryMsg = instance.territoryMsg;
                        if (territoryMsg == null)
                            territoryMsg = new global::System.Collections.Generic.List<global::Cmd.TerritoryMsg>();
                        // The field number is captured so the loop below keeps consuming further
                        // headers only while they repeat this same number.
                        int field = reader.FieldNumber;
                        do
                        {
                            global::Cmd.TerritoryMsg item;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Null is passed, so every element is a fresh TerritoryMsg and is
                            // never merged with a previous element.
                            item = Read((global::Cmd.TerritoryMsg)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            territoryMsg.Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    case 3:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
                        global::Cmd.TerritoryRobBattleResultResp playerTarget = instance;
                        global::Cmd.Player oldPlayer = instance.player;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Player newPlayer = Read(oldPlayer, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newPlayer != null)
                            playerTarget.player = newPlayer;
                        break;
                    case 4:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
                        // A later occurrence of the same field overwrites the earlier value, so
                        // the last one on the wire wins.
                        instance.result = reader.ReadInt32();
                        break;
                    case 5:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
                        instance.coolTime = reader.ReadInt64();
                        break;
                }
            }
            // Covers an empty body, where the loop never ran. The caller still receives a new,
            // registered instance with default values.
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobBattleResultResp)(instance = new global::Cmd.TerritoryRobBattleResultResp()), reader);
            return instance;
        }

        /// <summary>
        /// Writes TerritoryRobReq as lordCid (field 1, int64), roomLevel (field 2) and tId (field
        /// 3), all varints. This numbering differs from TerritoryViewReq, which carries the same
        /// three names under different numbers.
        /// </summary>
        private static void Write(global::Cmd.TerritoryRobReq instance, global::ProtoBuf.ProtoWriter writer)
        {
            // Only the exact type is accepted. A subclass instance makes ThrowUnexpectedSubtype
            // throw instead of being written with only the base fields.
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritoryRobReq))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritoryRobReq), ((object)instance).GetType());
            long lordCid = instance.lordCid;
            // A zero value is omitted from the output entirely. A reader merging into an existing
            // object therefore leaves that field unchanged instead of resetting it to zero.
            if (lordCid != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(lordCid, writer);
            }
            int roomLevel = instance.roomLevel;
            if (roomLevel != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(roomLevel, writer);
            }
            int tId = instance.tId;
            if (tId != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(tId, writer);
            }
            // Extension data goes after the known fields, so any unknown fields captured by Read
            // are written back at the end of the message.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Reads TerritoryRobReq fields 1 to 3 by the same numbering as its Write. Any other number
        /// is stored in extension data, and an empty input yields a new default instance.
        /// </summary>
        private static global::Cmd.TerritoryRobReq Read(global::Cmd.TerritoryRobReq instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobReq)(instance = new global::Cmd.TerritoryRobReq()), reader);
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                        break;
                    case 1:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobReq)(instance = new global::Cmd.TerritoryRobReq()), reader);
                        // ReadInt64 matches the WriteInt64 varint used for lordCid. Reading this
                        // field with ReadInt32 would not match how the value was written.
                        instance.lordCid = reader.ReadInt64();
                        break;
                    case 2:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobReq)(instance = new global::Cmd.TerritoryRobReq()), reader);
                        instance.roomLevel = reader.ReadInt32();
                        break;
                    case 3:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobReq)(instance = new global::Cmd.TerritoryRobReq()), reader);
                        instance.tId = reader.ReadInt32();
                        break;
                }
            }
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobReq)(instance = new global::Cmd.TerritoryRobReq()), reader);
            return instance;
        }

        /// <summary>
        /// Writes TerritoryRobResp as: msg (field 1), player (field 2), the territoryMsg list
        /// (field 3), isFight (field 4), lordCid (field 5) and coolTime (field 6). Player and the
        /// list use different numbers here than in TerritoryRobBattleResultResp, so the two layouts
        /// must not be mixed up.
        /// </summary>
        private static void Write(global::Cmd.TerritoryRobResp instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritoryRobResp))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritoryRobResp), ((object)instance).GetType());
            global::Cmd.Message message = instance.msg;
            if (message != null)
            {
                // WireType.String is the length-delimited wire type, which protobuf uses for both
                // strings and nested messages.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-delimited body for the nested message. The token
                // lets EndSubItem finish that body once the nested Write returns.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)message, writer);
                Write(message, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Cmd.Player player = instance.player;
            if (player != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, writer);
                Write(player, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            System.Collections.Generic.List<global::Cmd.TerritoryMsg> territoryMsg = instance.territoryMsg;
            // A null list and an empty list both produce no bytes for field 3.
            if (territoryMsg != null)
            {
                System.Collections.Generic.List<global::Cmd.TerritoryMsg> values = territoryMsg;
                // Each element gets its own field-3 header and sub-item, so a list of n entries
                // produces n separate occurrences of field 3. The Read side's do/while gathers
                // these occurrences back together.
                foreach (global::Cmd.TerritoryMsg item in values)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            bool isFight = instance.isFight;
            // Only true is written. A false value produces no bytes, and a reader then keeps
            // whatever isFight already held, which is false on a new instance.
            if (isFight)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(isFight, writer);
            }
            long lordCid = instance.lordCid;
            if (lordCid != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(lordCid, writer);
            }
            long coolTime = instance.coolTime;
            if (coolTime != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(coolTime, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Reads TerritoryRobResp using the field numbering of its Write: 1 msg, 2 player, 3
        /// repeated TerritoryMsg, 4 isFight, 5 lordCid and 6 coolTime.
        /// </summary>
        private static global::Cmd.TerritoryRobResp Read(global::Cmd.TerritoryRobResp instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (fieldNumber)
                {
                    default:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                        break;
                    case 1:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        global::Cmd.TerritoryRobResp messageTarget = instance;
                        // Merges into the existing msg, because the nested Read receives the
                        // current value.
                        global::Cmd.Message oldMessage = instance.msg;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Message newMessage = Read(oldMessage, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newMessage != null)
                            messageTarget.msg = newMessage;
                        break;
                    case 2:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        global::Cmd.TerritoryRobResp playerTarget = instance;
                        global::Cmd.Player oldPlayer = instance.player;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Player newPlayer = Read(oldPlayer, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newPlayer != null)
                            playerTarget.player = newPlayer;
                        break;
                    case 3:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        System.Collections.Generic.List<global::Cmd.TerritoryMsg> territoryMsg = instance.territoryMsg;
                        if (territoryMsg == null)
                            territoryMsg = new global::System.Collections.Generic.List<global::Cmd.TerritoryMsg>();
                        // Same repeated-field pattern as in TerritoryRobBattleResultResp.
                        // Consecutive field-3 headers are consumed here, and each element is read
                        // into a fresh object.
                        int field = reader.FieldNumber;
                        do
                        {
                            global::Cmd.TerritoryMsg item;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            item = Read((global::Cmd.TerritoryMsg)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            territoryMsg.Add(item);
                        }
                        while (reader.TryReadFieldHeader(field));
                        break;
                    case 4:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        // ReadBoolean reads a varint, which matches the WriteBoolean used for
                        // field 4.
                        instance.isFight = reader.ReadBoolean();
                        break;
                    case 5:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        instance.lordCid = reader.ReadInt64();
                        break;
                    case 6:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
                        instance.coolTime = reader.ReadInt64();
                        break;
                }
            }
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRobResp)(instance = new global::Cmd.TerritoryRobResp()), reader);
            return instance;
        }

        /// <summary>
        /// Writes TerritoryRule, whose only known field is content (field 1).
        /// </summary>
        private static void Write(global::Cmd.TerritoryRule instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritoryRule))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritoryRule), ((object)instance).GetType());
            string content = instance.content;
            // Null and "" are both skipped, so the reader cannot tell an empty string from an
            // absent one, and either case leaves content at its default.
            if (content != null && content != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(content, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        private static global::Cmd.TerritoryRule Read(global::Cmd.TerritoryRule instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRule)(instance = new global::Cmd.TerritoryRule()), reader);
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                        break;
                    case 1:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRule)(instance = new global::Cmd.TerritoryRule()), reader);
                        global::Cmd.TerritoryRule target = instance;
                        // The value is assigned only when ReadString returns non-null, so the
                        // existing content is otherwise kept.
                        string content = reader.ReadString();
                        if (content != null)
                            target.content = content;
                        break;
                }
            }
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryRule)(instance = new global::Cmd.TerritoryRule()), reader);
            return instance;
        }

        /// <summary>
        /// Writes TerritorySeachResp: message (field 1), isSearch (field 2), a single TerritoryMsg
        /// (field 3, not a list here), player (field 4) and searchGold (field 5, int32).
        /// </summary>
        private static void Write(global::Cmd.TerritorySeachResp instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritorySeachResp))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritorySeachResp), ((object)instance).GetType());
            global::Cmd.Message message = instance.message;
            if (message != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)message, writer);
                Write(message, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            bool isSearch = instance.isSearch;
            if (isSearch)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteBoolean(isSearch, writer);
            }
            global::Cmd.TerritoryMsg territoryMsg = instance.territoryMsg;
            if (territoryMsg != null)
            {
                // Unlike the list in TerritoryRobResp, field 3 here holds at most one nested
                // TerritoryMsg.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)territoryMsg, writer);
                Write(territoryMsg, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::Cmd.Player player = instance.player;
            if (player != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, writer);
                Write(player, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int searchGold = instance.searchGold;
            if (searchGold != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(searchGold, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Reads TerritorySeachResp. Nested fields 1, 3 and 4 merge into any objects already
        /// present, and scalar fields overwrite.
        /// </summary>
        private static global::Cmd.TerritorySeachResp Read(global::Cmd.TerritorySeachResp instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (fieldNumber)
                {
                    default:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                        break;
                    case 1:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
                        global::Cmd.TerritorySeachResp messageTarget = instance;
                        global::Cmd.Message oldMessage = instance.message;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Message newMessage = Read(oldMessage, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newMessage != null)
                            messageTarget.message = newMessage;
                        break;
                    case 2:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
                        instance.isSearch = reader.ReadBoolean();
                        break;
                    case 3:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
                        global::Cmd.TerritorySeachResp territoryTarget = instance;
                        global::Cmd.TerritoryMsg oldTerritory = instance.territoryMsg;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current territoryMsg is passed in, so a second field-3 occurrence
                        // merges into the first instead of replacing it. This differs from the
                        // repeated TerritoryMsg reads above, which always start from null.
                        global::Cmd.TerritoryMsg newTerritory = Read(oldTerritory, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newTerritory != null)
                            territoryTarget.territoryMsg = newTerritory;
                        break;
                    case 4:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
                        global::Cmd.TerritorySeachResp playerTarget = instance;
                        global::Cmd.Player oldPlayer = instance.player;
                        token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Player newPlayer = Read(oldPlayer, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (newPlayer != null)
                            playerTarget.player = newPlayer;
                        break;
                    case 5:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
                        instance.searchGold = reader.ReadInt32();
                        break;
                }
            }
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySeachResp)(instance = new global::Cmd.TerritorySeachResp()), reader);
            return instance;
        }

        /// <summary>
        /// TerritorySearchReq has no known fields, so only the extension data captured by Read is
        /// written after the type check.
        /// </summary>
        private static void Write(global::Cmd.TerritorySearchReq instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritorySearchReq))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritorySearchReq), ((object)instance).GetType());
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        private static global::Cmd.TerritorySearchReq Read(global::Cmd.TerritorySearchReq instance, global::ProtoBuf.ProtoReader reader)
        {
            // Every field header read here is unknown, so the whole body is kept as extension data
            // on a lazily created instance.
            while (reader.ReadFieldHeader() > 0)
            {
                if (instance == null)
                    global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySearchReq)(instance = new global::Cmd.TerritorySearchReq()), reader);
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
            }
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritorySearchReq)(instance = new global::Cmd.TerritorySearchReq()), reader);
            return instance;
        }

        /// <summary>
        /// Writes TerritoryViewReq: roomLevel (field 1), lordCid (field 2, int64) and tId (field
        /// 3). The field numbers of roomLevel and lordCid are swapped compared with
        /// TerritoryRobReq.
        /// </summary>
        private static void Write(global::Cmd.TerritoryViewReq instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritoryViewReq))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritoryViewReq), ((object)instance).GetType());
            int roomLevel = instance.roomLevel;
            if (roomLevel != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(roomLevel, writer);
            }
            long lordCid = instance.lordCid;
            if (lordCid != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(lordCid, writer);
            }
            int tId = instance.tId;
            if (tId != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(tId, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Reads TerritoryViewReq using its own numbering: 1 roomLevel (int32), 2 lordCid (int64)
        /// and 3 tId (int32).
        /// </summary>
        private static global::Cmd.TerritoryViewReq Read(global::Cmd.TerritoryViewReq instance, global::ProtoBuf.ProtoReader reader)
        {
            int fieldNumber;
            while ((fieldNumber = reader.ReadFieldHeader()) > 0)
            {
                switch (fieldNumber)
                {
                    default:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryViewReq)(instance = new global::Cmd.TerritoryViewReq()), reader);
                        reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
                        break;
                    case 1:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryViewReq)(instance = new global::Cmd.TerritoryViewReq()), reader);
                        instance.roomLevel = reader.ReadInt32();
                        break;
                    case 2:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryViewReq)(instance = new global::Cmd.TerritoryViewReq()), reader);
                        // Field 2 is lordCid here, not roomLevel as in TerritoryRobReq. The int64
                        // read matches the int64 write.
                        instance.lordCid = reader.ReadInt64();
                        break;
                    case 3:
                        if (instance == null)
                            global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryViewReq)(instance = new global::Cmd.TerritoryViewReq()), reader);
                        instance.tId = reader.ReadInt32();
                        break;
                }
            }
            if (instance == null)
                global::ProtoBuf.ProtoReader.NoteObject((global::Cmd.TerritoryViewReq)(instance = new global::Cmd.TerritoryViewReq()), reader);
            return instance;
        }

        /// <summary>
        /// Writes TerritoryViewResp with fourteen known fields in ascending order. Field 1 is the
        /// nested msg, and fields 3, 5, 7 and 11 are strings. Field 14 is the nested player, and
        /// all others are int32 or int64 varints. Each field is omitted when it holds its default
        /// (null, "", or 0), and unknown fields follow at the end.
        /// </summary>
        private static void Write(global::Cmd.TerritoryViewResp instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)((object)instance).GetType() != (object)typeof(global::Cmd.TerritoryViewResp))
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.TerritoryViewResp), ((object)instance).GetType());
            global::Cmd.Message message = instance.msg;
            if (message != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)message, writer);
                Write(message, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            long lordCid = instance.lordCid;
            if (lordCid != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(lordCid, writer);
            }
            string name = instance.name;
            // Applies the same rule as the other string fields: null and "" are both left out, so
            // an empty name is not sent.
            if (name != null && name != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(name, writer);
            }
            long robTime = instance.robTime;
            // robTime is written only when non-zero. Zero cannot be sent explicitly, so it reaches
            // the reader as an absent field.
            if (robTime != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(robTime, writer);
            }
            string lordName = instance.lordName;
            if (lordName != null && lordName != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(lordName, writer);
            }
            long protectTime = instance.protectTime;
            if (protectTime != 0L)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt64(protectTime, writer);
            }
            string outputDes = instance.outputDes;
            if (outputDes != null && outputDes != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(outputDes, writer);
            }
            int robResource = instance.robResource;
            if (robResource != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(robResource, writer);
            }
            int battle = instance.battle;
            if (battle != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(battle, writer);
            }
            int guildGold = instance.guildGold;
            if (guildGold != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(guildGold, writer);
            }
            string guildName = instance.guildName;
            if (guildName != null && guildName != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(guildName, writer);
            }
            // robPay (field 12) and robPayType (field 13) are written independently. Either one
            // can be present without the other, depending on which is non-zero.
            int robPay = instance.robPay;
            if (robPay != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(robPay, writer);
            }
            int robPayType = instance.robPayType;
            if (robPayType != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(robPayType, writer);
            }
            // player comes last at field 14, after all scalar fields. A reader dispatches by
            // number, so this position in the output does not affect decoding.
            global::Cmd.Player player = instance.player;
            if (player != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, writer);
                Write(player, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }
    }

#pragma warning restore CS1591, CS0612, NullableHackInternal
