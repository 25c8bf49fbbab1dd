/*
 * Converts four message types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one Write/Read overload pair per type. Each Write checks that
 * the object is exactly the declared type. It then emits every non-default field in ascending
 * field-number order and finally replays any unknown fields kept from an earlier read. Each Read
 * loops over field headers until the current message ends. It creates the target object lazily, or
 * merges into the one passed in, and stores unrecognised fields as extension data. Nested and
 * repeated messages call the matching overload between StartSubItem and EndSubItem, so each nested
 * value travels as its own length-delimited span.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using global::System;

public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes a MissionInfo as a flat run of tagged fields. Zero ints, zero longs, null or empty
    /// strings and null lists are skipped entirely, so a reader sees them as absent rather than as
    /// explicit zeros.
    /// </summary>
    private static void Write(global::Cmd.MissionInfo obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact MissionInfo type is accepted; a derived instance is rejected through
        // ThrowUnexpectedSubtype. obj must not be null, because GetType on a null reference throws
        // before any byte is written.
        if (((object)obj).GetType() != typeof(global::Cmd.MissionInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.MissionInfo), obj.GetType());
        {
            int tmp = obj.id;
            // A default value of 0 produces no output. With id = 300 the bytes are tag 0x08 ((1 <<
            // 3) | 0 for varint), then 0xAC 0x02 as the varint of 300. Under standard protobuf
            // varint rules a negative int32 takes ten bytes.
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.name;
            // Null and "" are treated alike and both omit the field. After a round trip, an empty
            // name therefore reads back as whatever the target object already held. For "ab" the
            // output is tag 0x12 ((2 << 3) | 2), length 0x02, then the UTF-8 bytes.
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            string tmp = obj.desc;
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            int tmp = obj.type;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.kind;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // cid is the only 64-bit field in this message and is written as an Int64 varint.
            // Large or negative values can take up to ten bytes.
            long tmp = obj.cid;
            if(tmp != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
            }
        }
        {
            int tmp = obj.targetScene;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.talkType;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.state;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.difficulty;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = obj.steps;
            if(tmp != null)
            {
                // The cast fixes the collection to List<MissionStep>; any other runtime collection
                // type would throw InvalidCastException here.
                var lst = (global::System.Collections.Generic.List<global::Cmd.MissionInfo.MissionStep>)tmp;
                foreach(var item in lst)
                {
                    // Each element gets its own header with tag byte 90 ((11 << 3) | 2), so the
                    // list is written unpacked as repeated entries. An empty list writes nothing,
                    // and a null element would throw inside the nested Write.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem opens a length-delimited span for the element. EndSubItem below
                    // closes it with the token, so the length covers exactly the bytes the
                    // recursive Write emits.
                    var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    // Overload resolution picks the MissionStep Write further down in this class.
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        {
            var tmp = obj.difficultyInfo;
            if(tmp != null)
            {
                // Same scheme as the steps list, but elements are DifficultyInfo values written
                // under field 12 (tag byte 98). The DifficultyInfo overload itself lives outside
                // this part of the class.
                var lst = (global::System.Collections.Generic.List<global::Cmd.DifficultyInfo>)tmp;
                foreach(var item in lst)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                    var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
                }
            }
        }
        // Appends the unknown fields that Read stored through the default case. Fields this code
        // does not know are therefore written back after all known fields instead of being lost.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Returns the object passed in after merging the stream into it, or a new MissionInfo if obj
    /// was null. The result is never null: even an empty message yields a fresh instance. Scalar
    /// fields present in the stream overwrite the existing values, and absent fields keep them.
    /// </summary>
    private static global::Cmd.MissionInfo Read(global::Cmd.MissionInfo obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader yields the next field number and returns 0 when the current message or
        // sub-item span is exhausted, which ends the loop. A field that appears twice is assigned
        // twice, so the last occurrence wins.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    // The object is created on the first field seen. NoteObject registers it with
                    // the reader before any member is assigned. This same guard is repeated in
                    // every case because any field may arrive first.
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.id = source.ReadInt32();
                    break;
                }
                case 2: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    var tmp = source.ReadString();
                    // The null check means only a string actually returned by the reader replaces
                    // the current name. An empty string in the stream does overwrite it.
                    if(tmp != null) obj.name = tmp;
                    break;
                }
                case 3: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    var tmp = source.ReadString();
                    if(tmp != null) obj.desc = tmp;
                    break;
                }
                case 4: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.type = source.ReadInt32();
                    break;
                }
                case 5: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.kind = source.ReadInt32();
                    break;
                }
                case 6: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.cid = source.ReadInt64();
                    break;
                }
                case 7: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.targetScene = source.ReadInt32();
                    break;
                }
                case 8: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.talkType = source.ReadInt32();
                    break;
                }
                case 9: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.state = source.ReadInt32();
                    break;
                }
                case 10: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    obj.difficulty = source.ReadInt32();
                    break;
                }
                case 11: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    // Appends to the existing steps list, so reading into an object that already
                    // has steps adds to them rather than replacing them.
                    var tmp = obj.steps;
                    if(tmp == null) tmp = new global::System.Collections.Generic.List<global::Cmd.MissionInfo.MissionStep>();
                    // Remembers the field number, here 11, so that the loop below can detect a run
                    // of consecutive entries for the same repeated field.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null forces a brand-new MissionStep for each element instead of
                        // merging into an existing one.
                        var newItem = Read((global::Cmd.MissionInfo.MissionStep)null, source);
                        // EndSubItem must follow the nested Read so that the reader returns to the
                        // parent message exactly at the end of the element's span.
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        tmp.Add(newItem);
                    }
                    while(source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 12: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    var tmp = obj.difficultyInfo;
                    if(tmp == null) tmp = new global::System.Collections.Generic.List<global::Cmd.DifficultyInfo>();
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each DifficultyInfo element is read fresh through its own overload,
                        // which lives outside this part of the class, and then added in stream
                        // order.
                        var newItem = Read((global::Cmd.DifficultyInfo)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        tmp.Add(newItem);
                    }
                    while(source.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
                    // Unknown field numbers are stored on the object as extension data. This keeps
                    // them for the trailing AppendExtensionData in Write and lets the loop
                    // continue with the next header.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Reached when the stream held no fields at all. The caller still gets a registered,
        // default-valued object.
        if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo(), source);
        return obj;
    }
    /// <summary>
    /// Writes a MissionStep as up to three nested messages under fields 1 to 3. Each one is omitted
    /// when its reference is null, and the order is fixed by field number.
    /// </summary>
    private static void Write(global::Cmd.MissionInfo.MissionStep obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Same exact-type rule as the MissionInfo writer. A null step, such as a null entry in
        // MissionInfo.steps, fails here through GetType.
        if (((object)obj).GetType() != typeof(global::Cmd.MissionInfo.MissionStep)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.MissionInfo.MissionStep), obj.GetType());
        {
            var tmp = obj.talk;
            if(tmp != null)
            {
                // Tag byte 0x0A ((1 << 3) | 2): the nested value is length-delimited, with its
                // length filled in by EndSubItem once the recursive Write finishes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // The overload is chosen by talk's static type and lives outside this part of the
                // class.
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        {
            var tmp = obj.npc;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        {
            var tmp = obj.guide;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        // Carries forward any unknown fields previously read into this step.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a MissionStep and merges into obj when one is given. MissionInfo's reader always
    /// passes null, so each list element starts from a new instance.
    /// </summary>
    private static global::Cmd.MissionInfo.MissionStep Read(global::Cmd.MissionInfo.MissionStep obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.MissionStep(), source);
                    // The current value is handed to the nested Read, so a repeated field 1 merges
                    // into the existing sub-object rather than replacing it.
                    var tmp = obj.talk;
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newItem = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        // The null check keeps the existing reference when the nested Read yields
                        // nothing. Since the merge target was passed in, the assignment normally
                        // stores either the same object or a newly created one.
                        if(newItem != null) obj.talk = newItem;
                    }
                    break;
                }
                case 2: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.MissionStep(), source);
                    // Same merge-into-existing pattern as field 1, applied to npc under field 2.
                    var tmp = obj.npc;
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newItem = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        if(newItem != null) obj.npc = newItem;
                    }
                    break;
                }
                case 3: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.MissionStep(), source);
                    // Same merge pattern for guide under field 3. The nested Read overload is
                    // picked by guide's static type.
                    var tmp = obj.guide;
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newItem = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        if(newItem != null) obj.guide = newItem;
                    }
                    break;
                }
                default: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.MissionStep(), source);
                    // Unrecognised fields inside a step are kept on the step, not on the enclosing
                    // MissionInfo.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // An empty sub-item span still yields a non-null step, so the list add in MissionInfo's
        // reader never receives null from this path.
        if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.MissionStep(), source);
        return obj;
    }
    /// <summary>
    /// Writes a TaskGuide with a single int field. When id is 0 the sub-message body holds nothing
    /// but any stored unknown fields.
    /// </summary>
    private static void Write(global::Cmd.MissionInfo.TaskGuide obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Exact-type check as in the other writers. Subclasses are refused rather than silently
        // trimmed to TaskGuide's fields.
        if (((object)obj).GetType() != typeof(global::Cmd.MissionInfo.TaskGuide)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.MissionInfo.TaskGuide), obj.GetType());
        {
            int tmp = obj.id;
            if(tmp != default(int))
            {
                // Tag byte 0x08, the same as MissionInfo.id, because field numbers are scoped per
                // message and not globally.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a TaskGuide, merging into obj if given. It returns a new instance when the span is
    /// empty or obj was null.
    /// </summary>
    private static global::Cmd.MissionInfo.TaskGuide Read(global::Cmd.MissionInfo.TaskGuide obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.TaskGuide(), source);
                    // Each occurrence of field 1 overwrites id, so the last value in the stream
                    // wins.
                    obj.id = source.ReadInt32();
                    break;
                }
                default: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.TaskGuide(), source);
                    // Keeps unknown fields so that TaskGuide's Write can emit them again.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MissionInfo.TaskGuide(), source);
        return obj;
    }
    /// <summary>
    /// Writes a MoZunUnit as up to 22 fields, mixing int varints, strings and two nested messages.
    /// Each field is skipped at its default value.
    /// </summary>
    private static void Write(global::Cmd.MoZunUnit obj, global::ProtoBuf.ProtoWriter dest)
    {
        // obj must be exactly MoZunUnit and not null.
        if (((object)obj).GetType() != typeof(global::Cmd.MoZunUnit)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.MoZunUnit), obj.GetType());
        {
            // Tags for fields 1 to 15 fit in one byte. From field 16 onward the tag needs two
            // varint bytes, for example field 16 as varint becomes 128, encoded as 0x80 0x01.
            int tmp = obj.moZunId;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.moZunName;
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunMonster;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunModel;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // The member is spelled mozunMap, with a lower-case z. It maps to field 5.
            int tmp = obj.mozunMap;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunQuality;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunOrder;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // isHas is an int rather than a bool, so any non-zero value is written as is. Only 0
            // is omitted.
            int tmp = obj.isHas;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.isAttack;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunAttack;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunSkillId;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.skillTitle;
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            string tmp = obj.skillDescribe;
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            string tmp = obj.mozunAttrDes;
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunPieceId;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunPieceNum;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = obj.msg;
            if(tmp != null)
            {
                // Field 17 as length-delimited gives tag value 138 ((17 << 3) | 2). That is above
                // 127, so it is encoded in two bytes, 0x8A 0x01.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // Dispatches on msg's static type to a Write overload that lives outside this part
                // of the class.
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        {
            var tmp = obj.bag;
            if(tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                var tok = (global::ProtoBuf.SubItemToken)global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // Same sub-item handling for bag under field 18. A null bag writes nothing and
                // leaves the reader's existing bag untouched.
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
            }
        }
        {
            // time is a 32-bit int written as a varint under field 19. A zero time is
            // indistinguishable from an absent one on the wire.
            int tmp = obj.time;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            string tmp = obj.moZunUnlockDescribe;
            if(tmp != null && tmp != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunChangeCostId;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            int tmp = obj.moZunChangeCostNum;
            if(tmp != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        // Unknown fields saved by Read are replayed last, after field 22.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a MoZunUnit, merging into obj when given. Scalars and strings present in the stream
    /// replace values, and msg and bag merge into their existing instances.
    /// </summary>
    private static global::Cmd.MoZunUnit Read(global::Cmd.MoZunUnit obj, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // The loop runs to the end of the message. Fields may arrive in any order, and each case
        // handles its own field independently.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1: {
                    // Lazy creation guard, the same as in the other readers. The first field of
                    // any number creates and registers the object.
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunId = source.ReadInt32();
                    break;
                }
                case 2: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    var tmp = source.ReadString();
                    if(tmp != null) obj.moZunName = tmp;
                    break;
                }
                case 3: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunMonster = source.ReadInt32();
                    break;
                }
                case 4: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunModel = source.ReadInt32();
                    break;
                }
                case 5: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.mozunMap = source.ReadInt32();
                    break;
                }
                case 6: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunQuality = source.ReadInt32();
                    break;
                }
                case 7: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunOrder = source.ReadInt32();
                    break;
                }
                case 8: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.isHas = source.ReadInt32();
                    break;
                }
                case 9: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.isAttack = source.ReadInt32();
                    break;
                }
                case 10: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunAttack = source.ReadInt32();
                    break;
                }
                case 11: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunSkillId = source.ReadInt32();
                    break;
                }
                case 12: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    // skillTitle is replaced only by a non-null string from the reader; the field
                    // being absent keeps the old title.
                    var tmp = source.ReadString();
                    if(tmp != null) obj.skillTitle = tmp;
                    break;
                }
                case 13: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    var tmp = source.ReadString();
                    if(tmp != null) obj.skillDescribe = tmp;
                    break;
                }
                case 14: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    var tmp = source.ReadString();
                    if(tmp != null) obj.mozunAttrDes = tmp;
                    break;
                }
                case 15: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunPieceId = source.ReadInt32();
                    break;
                }
                case 16: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunPieceNum = source.ReadInt32();
                    break;
                }
                case 17: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    // The existing msg is passed as the merge target, so a second field 17 in the
                    // stream combines with the first instead of discarding it.
                    var tmp = obj.msg;
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The overload is selected by msg's static type and lives outside this
                        // part of the class.
                        var newItem = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        // Only a non-null result replaces msg, so the current reference survives
                        // if the nested Read returns null.
                        if(newItem != null) obj.msg = newItem;
                    }
                    break;
                }
                case 18: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    var tmp = obj.bag;
                    {
                        var tok = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var newItem = Read(tmp, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tok, source);
                        // Same merge rule for bag under field 18.
                        if(newItem != null) obj.bag = newItem;
                    }
                    break;
                }
                // Assigned directly, with no null check needed because the value is an int.
                case 19: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.time = source.ReadInt32();
                    break;
                }
                case 20: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    var tmp = source.ReadString();
                    // The unlock description follows the same null-guarded assignment as the other
                    // string fields.
                    if(tmp != null) obj.moZunUnlockDescribe = tmp;
                    break;
                }
                case 21: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunChangeCostId = source.ReadInt32();
                    break;
                }
                case 22: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    obj.moZunChangeCostNum = source.ReadInt32();
                    break;
                }
                default: {
                    if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
                    // Unrecognised fields, for example numbers above 22, are stored as extension
                    // data, and the loop moves on.
                    source.AppendExtensionData(obj);
                    break;
                }
            }
        }
        // Guarantees a non-null MoZunUnit even when the stream or sub-item span contained no
        // fields.
        if((object)obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.MoZunUnit(), source);
        return obj;
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
