public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a BattleNPC from the current message or sub-item. A non-null obj is updated
    /// in place, and fields missing from the input keep their values. A null obj is created on the
    /// first header it meets. Field numbers 1 to 18 are decoded by position, and any other number
    /// is kept as extension data. The returned object is never null.
    /// </summary>
    private static global::Cmd.BattleNPC Read(global::Cmd.BattleNPC obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or at the end of the sub-item opened
        // by the caller, so the loop stops at the message boundary and not at the end of the whole
        // buffer.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Every case repeats this lazy creation so that a null obj becomes an object
                    // only when real input arrives. NoteObject registers the new instance with the
                    // reader right away, before any nested reads.
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // Scalars are plain assignments, so if field 1 appears twice the later value
                    // wins, as protobuf merging expects.
                    obj.cid = reader.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.hp = reader.ReadInt64();
                    break;
                case 3:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // Field 3 is a length-delimited nested message. StartSubItem limits the reader
                    // to its length, and EndSubItem checks that all of it was consumed and
                    // restores the outer limit, so the two calls must stay paired around the Read.
                    global::ProtoBuf.SubItemToken posToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current pos is passed in. This follows the pattern of the Read overloads
                    // in this file, where a non-null argument is filled rather than replaced, so a
                    // repeated field 3 can build on earlier data.
                    global::Cmd.Position item76 = Read(obj.pos, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(posToken, reader);
                    // The null check keeps the existing pos if the nested Read yields nothing.
                    if (item76 != null) obj.pos = item76;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // hit_rate and speed are floats read with ReadSingle, which decodes a 4-byte
                    // fixed32 value rather than a varint.
                    obj.hit_rate = reader.ReadSingle();
                    break;
                case 5:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.speed = reader.ReadSingle();
                    break;
                case 6:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.ctype = reader.ReadInt32();
                    break;
                case 7:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    string item2 = reader.ReadString();
                    // A null string from the reader leaves the existing name untouched instead of
                    // clearing it.
                    if (item2 != null) obj.name = item2;
                    break;
                case 8:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.teamId = reader.ReadInt32();
                    break;
                case 9:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    // immunityArr is a repeated int32. The existing list is reused when present,
                    // and a new one is made only when it is null.
                    global::System.Collections.Generic.List<int> item5 = obj.immunityArr;
                    if (item5 == null) item5 = new global::System.Collections.Generic.List<int>();
                    // Repeated ints can arrive in either form. For the values 3 and 7, the
                    // unpacked form is 0x48 03 0x48 07, with each value under its own varint
                    // header (9<<3|0). The packed form is 0x4A 02 03 07, one length-delimited
                    // header (9<<3|2) with a length of 2 and the raw varints. Only the packed form
                    // uses wire type String.
                    if (reader.WireType != global::ProtoBuf.WireType.String)
                    {
                        int fieldNumber = reader.FieldNumber;
                        // The first value belongs to the header already read. TryReadFieldHeader
                        // consumes the next header only if it carries the same field number, so a
                        // run of adjacent values is read in one pass, and any other header is left
                        // for the outer loop.
                        do item5.Add(reader.ReadInt32());
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    else
                    { // packed values
                        // In packed form the values sit inside one length-prefixed block.
                        // HasSubValue returns false at the end of that block, so a block of zero
                        // length adds nothing.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, reader))
                        item5.Add(reader.ReadInt32());
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    break;
                case 10:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.npcType = reader.ReadInt32();
                    break;
                case 11:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.meshId = reader.ReadInt32();
                    break;
                case 12:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.matId = reader.ReadInt32();
                    break;
                case 13:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.isSuper = reader.ReadInt32();
                    break;
                case 14:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.showMethod = reader.ReadInt32();
                    break;
                case 15:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.selfBombSkill = reader.ReadInt32();
                    break;
                case 16:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.bornTime = reader.ReadInt32();
                    break;
                case 17:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.maxHp = reader.ReadInt64();
                    break;
                case 18:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.level = reader.ReadInt32();
                    break;
                // Unknown field numbers are not skipped. AppendExtensionData stores their raw
                // bytes on obj so they can be written back out later.
                default:
                    if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // Empty input still returns a new, registered BattleNPC, so callers never receive null.
        if (obj == null) { obj = new global::Cmd.BattleNPC(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a BattleNpcResInit as a sequence of field-1 sub-messages, one for each entry of
    /// npcResInfo, followed by any stored extension data. obj must be non-null, because GetType is
    /// called on it first.
    /// </summary>
    private static void Write(global::Cmd.BattleNpcResInit obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance throws through
        // ThrowUnexpectedSubtype, because this method knows only the base fields and would drop
        // the rest.
        if (obj.GetType() != typeof(global::Cmd.BattleNpcResInit)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleNpcResInit), obj.GetType());
        global::System.Collections.Generic.List<global::Cmd.BattleNpcResInit.BattleNPCResInfo> item1 = obj.npcResInfo;
        // A null or empty npcResInfo writes nothing for field 1, and a reader sees the same result
        // in both cases.
        if (item1 != null) foreach (global::Cmd.BattleNpcResInit.BattleNPCResInfo item in item1)
        {
            // Messages cannot be packed, so each element gets its own header. Field 1 with wire
            // type String encodes as the byte 0x0A.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // StartSubItem and EndSubItem surround the nested Write so the writer can emit the
            // element's byte length as the prefix that length-delimited wire type String requires.
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        // Unknown fields captured by the matching Read are emitted after the known ones, which
        // keeps them through a read-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a BattleNpcResInit by collecting each field-1 sub-message as a BattleNPCResInfo.
    /// Unknown fields go to extension data, and a new object is returned when obj is null or the
    /// input is empty.
    /// </summary>
    private static global::Cmd.BattleNpcResInit Read(global::Cmd.BattleNpcResInit obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattleNpcResInit(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::System.Collections.Generic.List<global::Cmd.BattleNpcResInit.BattleNPCResInfo> item59 = obj.npcResInfo;
                    if (item59 == null) item59 = new global::System.Collections.Generic.List<global::Cmd.BattleNpcResInit.BattleNPCResInfo>();
                    // The field number is saved so that TryReadFieldHeader below can recognise
                    // further elements of the same repeated field.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // null is passed so every element is decoded into a new instance. The
                        // BattleNPCResInfo Read shown here never returns null, so no null entries
                        // are added.
                        global::Cmd.BattleNpcResInit.BattleNPCResInfo info = Read((global::Cmd.BattleNpcResInit.BattleNPCResInfo)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        item59.Add(info);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattleNpcResInit(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattleNpcResInit(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Unlike the other writers here, this one writes all three fields even when they are zero. For
    /// example, meshID 0, matID 2 and count 1 encode as 08 00 10 02 18 01. A zero therefore always
    /// reaches the wire explicitly.
    /// </summary>
    private static void Write(global::Cmd.BattleNpcResInit.BattleNPCResInfo obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattleNpcResInit.BattleNPCResInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleNpcResInit.BattleNPCResInfo), obj.GetType());
        int item1 = obj.meshID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(item1, writer);
        int item2 = obj.matID;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(item2, writer);
        int item = obj.count;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes the three int32 fields of a resource entry. A repeated field number overwrites the
    /// earlier value, and unknown numbers are kept as extension data.
    /// </summary>
    private static global::Cmd.BattleNpcResInit.BattleNPCResInfo Read(global::Cmd.BattleNpcResInit.BattleNPCResInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattleNpcResInit.BattleNPCResInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.meshID = reader.ReadInt32();
                    break;
                case 2:
                    if (obj == null) { obj = new global::Cmd.BattleNpcResInit.BattleNPCResInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.matID = reader.ReadInt32();
                    break;
                case 3:
                    if (obj == null) { obj = new global::Cmd.BattleNpcResInit.BattleNPCResInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.count = reader.ReadInt32();
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattleNpcResInit.BattleNPCResInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        // This final creation guarantees a non-null result, even for a zero-length sub-message,
        // which the list readers depend on when they add entries.
        if (obj == null) { obj = new global::Cmd.BattleNpcResInit.BattleNPCResInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes BattlePcInit with the same shape as BattleNpcResInit: one length-prefixed field-1
    /// sub-message per pcInitInfo entry, skipped entirely when the list is null.
    /// </summary>
    private static void Write(global::Cmd.BattlePcInit obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattlePcInit)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattlePcInit), obj.GetType());
        global::System.Collections.Generic.List<global::Cmd.BattlePcInit.BattlePcInitInfo> item1 = obj.pcInitInfo;
        if (item1 != null) foreach (global::Cmd.BattlePcInit.BattlePcInitInfo item in item1)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a BattlePcInit by decoding each field-1 sub-message into a new BattlePcInitInfo.
    /// Consecutive elements are read together in the inner do-while, and separated elements
    /// re-enter case 1 later.
    /// </summary>
    private static global::Cmd.BattlePcInit Read(global::Cmd.BattlePcInit obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattlePcInit(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::System.Collections.Generic.List<global::Cmd.BattlePcInit.BattlePcInitInfo> item4 = obj.pcInitInfo;
                    if (item4 == null) item4 = new global::System.Collections.Generic.List<global::Cmd.BattlePcInit.BattlePcInitInfo>();
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element starts from null, so its characterShow and combatAttr come
                        // only from that element's own bytes.
                        global::Cmd.BattlePcInit.BattlePcInitInfo info = Read((global::Cmd.BattlePcInit.BattlePcInitInfo)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        item4.Add(info);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattlePcInit(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattlePcInit(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Both nested messages are optional. A null characterShow or combatAttr writes no header at
    /// all, so the reader later leaves that member unset rather than receiving an empty message.
    /// </summary>
    private static void Write(global::Cmd.BattlePcInit.BattlePcInitInfo obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattlePcInit.BattlePcInitInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattlePcInit.BattlePcInitInfo), obj.GetType());
        global::Cmd.CharacterShow item1 = obj.characterShow;
        if (item1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
            Write(item1, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        global::Cmd.CombatAttr item = obj.combatAttr;
        if (item != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
            Write(item, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the two optional nested messages. Each one is handed its current value so that
    /// repeated occurrences of the same field merge rather than replace, and the result is assigned
    /// only when non-null.
    /// </summary>
    private static global::Cmd.BattlePcInit.BattlePcInitInfo Read(global::Cmd.BattlePcInit.BattlePcInitInfo obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattlePcInit.BattlePcInitInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::ProtoBuf.SubItemToken showToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Cmd.CharacterShow characterShow = Read(obj.characterShow, reader);
                    // EndSubItem must run before the assignment below, so the reader is back at
                    // the outer message before the next header is read.
                    global::ProtoBuf.ProtoReader.EndSubItem(showToken, reader);
                    if (characterShow != null) obj.characterShow = characterShow;
                    break;
                case 2:
                    if (obj == null) { obj = new global::Cmd.BattlePcInit.BattlePcInitInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::ProtoBuf.SubItemToken attrToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Cmd.CombatAttr combatAttr = Read(obj.combatAttr, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(attrToken, reader);
                    if (combatAttr != null) obj.combatAttr = combatAttr;
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattlePcInit.BattlePcInitInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattlePcInit.BattlePcInitInfo(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes cid and lv, skipping any field that equals zero. For example, cid 0 and lv 5 encode
    /// as just 10 05, and a reader then leaves cid at its default.
    /// </summary>
    private static void Write(global::Cmd.BattlePcLvUp obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattlePcLvUp)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattlePcLvUp), obj.GetType());
        long item1 = obj.cid;
        if (item1 != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(item1, writer);
        }
        int item = obj.lv;
        if (item != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads cid as int64 and lv as int32. Because zero values are never written, an absent field
    /// here means zero.
    /// </summary>
    private static global::Cmd.BattlePcLvUp Read(global::Cmd.BattlePcLvUp obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattlePcLvUp(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.cid = reader.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { obj = new global::Cmd.BattlePcLvUp(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.lv = reader.ReadInt32();
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattlePcLvUp(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattlePcLvUp(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes a BattlePlayerBeHitted. cid and sid are skipped when zero, srcPos and targetPos are
    /// skipped when null, and each buffStatus entry becomes its own field-5 sub-message. The fields
    /// are written in ascending number order, followed by extension data.
    /// </summary>
    private static void Write(global::Cmd.BattlePlayerBeHitted obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattlePlayerBeHitted)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattlePlayerBeHitted), obj.GetType());
        long item = obj.cid;
        if (item != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(item, writer);
        }
        int item67 = obj.sid;
        if (item67 != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item67, writer);
        }
        // Source and target positions use separate field numbers, 3 and 4. Each is wrapped in its
        // own StartSubItem and EndSubItem pair, so each gets its own length prefix.
        global::Cmd.Position item68 = obj.srcPos;
        if (item68 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item68, writer);
            Write(item68, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        global::Cmd.Position item69 = obj.targetPos;
        if (item69 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item69, writer);
            Write(item69, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        // As with the other lists here, a null buffStatus and an empty one produce the same bytes:
        // none.
        global::System.Collections.Generic.List<global::Cmd.BuffState> item71 = obj.buffStatus;
        if (item71 != null) foreach (global::Cmd.BuffState item72 in item71)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item72, writer);
            Write(item72, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a BattlePlayerBeHitted. The positions merge into any existing instances, the buff
    /// entries are read one sub-message at a time, and unknown fields are kept as extension data.
    /// </summary>
    private static global::Cmd.BattlePlayerBeHitted Read(global::Cmd.BattlePlayerBeHitted obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.cid = reader.ReadInt64();
                    break;
                case 2:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.sid = reader.ReadInt32();
                    break;
                case 3:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::ProtoBuf.SubItemToken srcToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // srcPos and targetPos are read by the same Position overload. Only the field
                    // number decides which member receives the result.
                    global::Cmd.Position item106 = Read(obj.srcPos, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(srcToken, reader);
                    if (item106 != null) obj.srcPos = item106;
                    break;
                case 4:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::ProtoBuf.SubItemToken targetToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    global::Cmd.Position item107 = Read(obj.targetPos, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(targetToken, reader);
                    if (item107 != null) obj.targetPos = item107;
                    break;
                case 5:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::System.Collections.Generic.List<global::Cmd.BuffState> item103 = obj.buffStatus;
                    if (item103 == null) item103 = new global::System.Collections.Generic.List<global::Cmd.BuffState>();
                    // The saved number is 5, so the inner loop gathers adjacent buff entries and
                    // stops at the first header with any other number.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        global::ProtoBuf.SubItemToken buffToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each buff is decoded from null into a new instance, so no state is
                        // shared between entries.
                        global::Cmd.BuffState buff = Read((global::Cmd.BuffState)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(buffToken, reader);
                        item103.Add(buff);
                    }
                    while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattlePlayerBeHitted(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes only isReady. A value of 0 produces an empty message apart from extension data, and
    /// the reader then returns a BattlePlayerReady with isReady still 0.
    /// </summary>
    private static void Write(global::Cmd.BattlePlayerReady obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattlePlayerReady)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattlePlayerReady), obj.GetType());
        int item = obj.isReady;
        if (item != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(item, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads the single isReady field. Empty input yields a new object with isReady left at its
    /// default.
    /// </summary>
    private static global::Cmd.BattlePlayerReady Read(global::Cmd.BattlePlayerReady obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerReady(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    obj.isReady = reader.ReadInt32();
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattlePlayerReady(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattlePlayerReady(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
    /// <summary>
    /// Writes the single nested msg as field 1 (tag byte 0x0A) when it is non-null. Otherwise only
    /// extension data is written.
    /// </summary>
    private static void Write(global::Cmd.BattlePrepareToBattle obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(global::Cmd.BattlePrepareToBattle)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattlePrepareToBattle), obj.GetType());
        global::Cmd.Message item1 = obj.msg;
        if (item1 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var tok = global::ProtoBuf.ProtoWriter.StartSubItem(item1, writer);
            Write(item1, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(tok, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a BattlePrepareToBattle. The field-1 sub-message is merged into the current msg, and
    /// the result is assigned only when it is non-null.
    /// </summary>
    private static global::Cmd.BattlePrepareToBattle Read(global::Cmd.BattlePrepareToBattle obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (obj == null) { obj = new global::Cmd.BattlePrepareToBattle(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    global::ProtoBuf.SubItemToken msgToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The Message overload is called with obj.msg, so a second field 1 in the same
                    // input continues from the first rather than starting over.
                    global::Cmd.Message msg = Read(obj.msg, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(msgToken, reader);
                    if (msg != null) obj.msg = msg;
                    break;
                default:
                    if (obj == null) { obj = new global::Cmd.BattlePrepareToBattle(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
                    reader.AppendExtensionData(obj);
                    break;
            }
        }
        if (obj == null) { obj = new global::Cmd.BattlePrepareToBattle(); global::ProtoBuf.ProtoReader.NoteObject(obj, reader); }
        return obj;
    }
}
