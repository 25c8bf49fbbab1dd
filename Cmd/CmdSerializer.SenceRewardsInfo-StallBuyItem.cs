/*
 * Converts several Cmd message types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one static Write or Read overload per type. Each Write emits
 * the known fields in ascending field-number order and skips any that equal their default. Nested
 * messages are written as length-delimited sub-items by calling the overload for their type, and
 * stored extension data is appended last. Each Read loops over field headers until the reader
 * reports the end of the current message, creates its target only when needed, registers it with
 * NoteObject, and stores unknown fields as extension data. Every nested read or write has to sit
 * between StartSubItem and EndSubItem so the reader stops at the sub-message boundary and the
 * writer can record its length.
 */
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Builds or fills a SenceRewardsInfo from the current message of source, reading fields until
    /// ReadFieldHeader returns 0. A non-null instance is updated in place, so new fields are merged
    /// over its old values. A null instance is created on the first field, or after the loop if no
    /// field arrives, so the method never returns null.
    /// </summary>
    private static global::Cmd.SenceRewardsInfo Read(global::Cmd.SenceRewardsInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader gives the number of the next field, or 0 at the end of the message or of
        // the enclosing sub-item. Valid field numbers are positive, so the loop runs once per
        // field on the wire, in whatever order the sender used, and handles a field again each
        // time it repeats.
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    // The object is created only when a field arrives and is registered with
                    // NoteObject at once, before any nested message is read, so the reader's
                    // object tracking sees the parent first. The guard repeats in every case
                    // because any field may come first.
                    if (instance == null) {instance = new global::Cmd.SenceRewardsInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // A repeated scalar field overwrites the earlier value, so the last occurrence
                    // on the wire wins. An absent field leaves the value the object already had.
                    instance.reqStars = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) {instance = new global::Cmd.SenceRewardsInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read loop ends at the sub-message boundary and does
                        // not consume the parent's remaining fields. EndSubItem, given the same
                        // token, restores the outer limit and must follow the nested read.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing in the current rewardItem makes a second field-2 entry merge
                        // into the object built by the first instead of replacing it, which is the
                        // protobuf rule for embedded messages. When rewardItem is null, the nested
                        // Read creates a fresh object.
                        var value = Read(instance.rewardItem, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.rewardItem = value;
                        }
                    }
                    break;
                case 3:
                    if (instance == null) {instance = new global::Cmd.SenceRewardsInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.isGot = source.ReadInt32();
                    break;
                default:
                    if (instance == null) {instance = new global::Cmd.SenceRewardsInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Any field number without a case goes to AppendExtensionData, which keeps its
                    // raw bytes on the instance. The matching Write can then emit them again after
                    // the known fields.
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        // An empty message, such as a zero-length sub-item, never enters the loop body, so this
        // final guard returns a new default object rather than null.
        if (instance == null) {instance = new global::Cmd.SenceRewardsInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a ShareReward field by field and skips any field equal to its default, so zero, null
    /// and empty values take no bytes. The caller must pass a non-null instance, because GetType is
    /// called on it first.
    /// </summary>
    private static void Write(global::Cmd.ShareReward instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact ShareReward type passes; a derived type is sent to
        // ThrowUnexpectedSubtype, since this overload writes only the fields listed below.
        if (((object)instance).GetType() != typeof(global::Cmd.ShareReward))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.ShareReward), ((object)instance).GetType());
        }
        {
            // Null and the empty string are both skipped, so the reader gets no field 1 and the
            // title keeps its initial value. A non-empty title is written as header 0x0A, which is
            // (1 << 3) | 2, followed by a length-prefixed UTF-8 string.
            string val = instance.title;
            if (val != default(string))
            {
                if(val != "") {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }

        }
        // A null rewardItem writes nothing. Otherwise it becomes a length-delimited sub-message
        // with header 0x12, which is (2 << 3) | 2, written by the BagItem overload.
        if(instance.rewardItem != default(global::Cmd.BagItem)
        ) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // The token from StartSubItem lets EndSubItem record the byte count of the nested
            // message once Write returns, so the two calls must enclose the nested Write exactly.
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.rewardItem, dest);
            Write(instance.rewardItem, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        {
            // status and rewardId are varints. A status of 300 becomes header 0x18 followed by the
            // bytes 0xAC 0x02, while a status of 0 is left out entirely.
            int val = instance.status;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            // WriteInt32 with plain Variant encoding sign-extends negative values, so a negative
            // rewardId takes ten bytes after its header 0x20.
            int val = instance.rewardId;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        // Extension data captured by Read is appended after the known fields, so unknown fields
        // received earlier survive a read-then-write round trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reverses the ShareReward Write. Fields 1 to 4 fill title, rewardItem, status and rewardId,
    /// and other numbers are kept as extension data. The object is created on demand, and the final
    /// guard means the method never returns null.
    /// </summary>
    private static global::Cmd.ShareReward Read(global::Cmd.ShareReward instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if (instance == null) {instance = new global::Cmd.ShareReward();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // ReadString decodes the length-prefixed UTF-8 bytes. An empty string on
                        // the wire still replaces an earlier title with "", because only null is
                        // filtered out here.
                        var value = source.ReadString();
                        if (value != null)
                        {
                            instance.title = value;
                        }

                    }
                    break;
                case 2:
                    if (instance == null) {instance = new global::Cmd.ShareReward();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing the existing rewardItem makes repeated field-2 entries merge
                        // into one BagItem.
                        var value = Read(instance.rewardItem, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.rewardItem = value;
                        }
                    }
                    break;
                case 3:
                    if (instance == null) {instance = new global::Cmd.ShareReward();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.status = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) {instance = new global::Cmd.ShareReward();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.rewardId = source.ReadInt32();
                    break;
                default:
                    if (instance == null) {instance = new global::Cmd.ShareReward();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) {instance = new global::Cmd.ShareReward();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a Skill with eight known fields. Ints go out as varints and the two floats as
    /// four-byte Fixed32 values. Each buffState entry becomes its own length-delimited field 5.
    /// </summary>
    private static void Write(global::Cmd.Skill instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(global::Cmd.Skill))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.Skill), ((object)instance).GetType());
        }

        {
            int val = instance.id;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            int val = instance.level;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            int val = instance.key;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            // cd is written with header 0x25, which is (4 << 3) | 5, followed by the four IEEE 754
            // bytes in little-endian order, so 1.5f becomes 0x25 00 00 C0 3F. -0.0f equals 0 and
            // is skipped like 0, while NaN is unequal to 0 and is written.
            float val = instance.cd;
            if (val != default(float))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
                global::ProtoBuf.ProtoWriter.WriteSingle(val, dest);
            }

        }
        // A null list and an empty list both write nothing, so the reader cannot tell them apart.
        if(instance.buffState != default(global::System.Collections.Generic.List<global::Cmd.BuffState>)) {
            global::System.Collections.Generic.List<global::Cmd.BuffState> list = instance.buffState;
            foreach(global::Cmd.BuffState item in list)
            {
                // The elements are not packed. Each gets its own header 0x2A, which is (5 << 3) |
                // 2, and its own length prefix, so three buffs produce three separate field-5
                // entries.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        {
            // damagePercent uses the same Fixed32 path as cd, under header 0x35, which is (6 << 3)
            // | 5.
            float val = instance.damagePercent;
            if (val != default(float))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, dest);
                global::ProtoBuf.ProtoWriter.WriteSingle(val, dest);
            }

        }

        {
            int val = instance.extraVal;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            int val = instance.combatPower;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Fills or creates a Skill from the current message, with fields 1 to 8 matching the Skill
    /// Write overload and other field numbers kept as extension data. Like the other Read
    /// overloads, it never returns null.
    /// </summary>
    private static global::Cmd.Skill Read(global::Cmd.Skill instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.id = source.ReadInt32();
                    break;
                case 2:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.level = source.ReadInt32();
                    break;
                case 3:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.key = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // ReadSingle takes the four Fixed32 bytes as a float, which matches how Write
                    // emits cd and damagePercent.
                    instance.cd = source.ReadSingle();
                    break;
                case 5:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // list starts as the object's existing buffState, or as a new empty list
                        // when that is null. Items are appended, so an existing list keeps its
                        // earlier entries.
                        global::System.Collections.Generic.List<global::Cmd.BuffState> list = instance.buffState;
                        if(list == default(global::System.Collections.Generic.List<global::Cmd.BuffState>))
                            list = new global::System.Collections.Generic.List<global::Cmd.BuffState>();

                        // source.FieldNumber holds the number of the header just read, which is 5
                        // here. It is saved so the loop can recognise further elements of the same
                        // field.
                        int _originalFieldNumber_ = source.FieldNumber;
                        // The do/while first reads the element whose header has already been
                        // consumed. TryReadFieldHeader then consumes the next header only if it
                        // has the same field number. Three consecutive field-5 entries are
                        // therefore read in one pass, and a header with a different number is left
                        // for the outer loop.
                        do
                        {
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each element is read from a null instance, so every entry is a
                            // freshly built BuffState and is not merged into an earlier one.
                            var item = Read((global::Cmd.BuffState)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        } while(source.TryReadFieldHeader(_originalFieldNumber_));
                    }
                    break;
                case 6:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.damagePercent = source.ReadSingle();
                    break;
                case 7:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.extraVal = source.ReadInt32();
                    break;
                case 8:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.combatPower = source.ReadInt32();
                    break;
                default:
                    if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) {instance = new global::Cmd.Skill();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a SkillInfo in field order 1 to 11. That covers two Skill sub-messages (skill and
    /// nextLvInfo), a BagItem sub-message, three strings and five int fields.
    /// </summary>
    private static void Write(global::Cmd.SkillInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(global::Cmd.SkillInfo))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.SkillInfo), ((object)instance).GetType());
        }
        // skill reuses the Skill overload, so its floats and buffState entries are nested inside
        // this length-delimited field 1, whose header is 0x0A.
        if(instance.skill != default(global::Cmd.Skill)
        ) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.skill, dest);
            Write(instance.skill, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        {
            // The three string fields share one rule: a null or empty value means the field is
            // left out.
            string val = instance.skillDetail;
            if (val != default(string))
            {
                if(val != "") {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }

        }

        {
            string val = instance.skillName;
            if (val != default(string))
            {
                if(val != "") {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }

        }

        {
            string val = instance.skillFunc;
            if (val != default(string))
            {
                if(val != "") {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(val, dest);
                }
            }

        }

        {
            int val = instance.requireLv;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            int val = instance.requirePrice;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            int val = instance.requirePriceType;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            int val = instance.canReachMaxLv;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }
        // nextLvInfo is encoded the same way as skill, but under field 9 with header 0x4A, which
        // is (9 << 3) | 2.
        if(instance.nextLvInfo != default(global::Cmd.Skill)
        ) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.nextLvInfo, dest);
            Write(instance.nextLvInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.skillBook != default(global::Cmd.BagItem)
        ) {
            // Field 10 gives header 0x52, which is (10 << 3) | 2.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.skillBook, dest);
            Write(instance.skillBook, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        {
            // Field 11 with wire type 0 gives header 0x58. Every field number in this method is at
            // most 15, so each header fits in one byte.
            int val = instance.skillAct;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Fills or creates a SkillInfo. Fields 1, 9 and 10 are nested messages read between
    /// StartSubItem and EndSubItem, fields 2 to 4 are strings and the rest are varints. The method
    /// never returns null.
    /// </summary>
    private static global::Cmd.SkillInfo Read(global::Cmd.SkillInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing skill is passed in, so two field-1 entries merge into one
                        // Skill object.
                        var value = Read(instance.skill, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.skill = value;
                        }
                    }
                    break;
                case 2:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var value = source.ReadString();
                        if (value != null)
                        {
                            instance.skillDetail = value;
                        }

                    }
                    break;
                case 3:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var value = source.ReadString();
                        if (value != null)
                        {
                            instance.skillName = value;
                        }

                    }
                    break;
                case 4:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var value = source.ReadString();
                        if (value != null)
                        {
                            instance.skillFunc = value;
                        }

                    }
                    break;
                case 5:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.requireLv = source.ReadInt32();
                    break;
                case 6:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.requirePrice = source.ReadInt32();
                    break;
                case 7:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.requirePriceType = source.ReadInt32();
                    break;
                case 8:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.canReachMaxLv = source.ReadInt32();
                    break;
                case 9:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // nextLvInfo is read by the same Skill overload as field 1, but into its
                        // own object.
                        var value = Read(instance.nextLvInfo, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.nextLvInfo = value;
                        }
                    }
                    break;
                case 10:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var value = Read(instance.skillBook, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.skillBook = value;
                        }
                    }
                    break;
                case 11:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.skillAct = source.ReadInt32();
                    break;
                default:
                    if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) {instance = new global::Cmd.SkillInfo();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a SkillState. It emits three 64-bit integers and one 32-bit integer as varints, two
    /// floats as Fixed32, two Position sub-messages and a repeated BuffState list under field 9.
    /// </summary>
    private static void Write(global::Cmd.SkillState instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(global::Cmd.SkillState))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.SkillState), ((object)instance).GetType());
        }

        {
            // cid is field 1 with header 0x08. WriteInt64 encodes it as a varint of up to ten
            // bytes.
            long val = instance.cid;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }

        }

        {
            // hpChange goes through WriteInt64 without zigzag encoding. A change of 50 costs one
            // byte (0x32) after header 0x10, while any negative change costs ten bytes.
            long val = instance.hpChange;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }

        }

        {
            int val = instance.criticalHit;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        {
            long val = instance.currHp;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }

        }

        {
            // bloodNum uses header 0x2D, which is (5 << 3) | 5. A value of 0 or -0.0f is left out.
            float val = instance.bloodNum;
            if (val != default(float))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
                global::ProtoBuf.ProtoWriter.WriteSingle(val, dest);
            }

        }
        // srcPos and desPos are separate length-delimited fields 6 and 7, with headers 0x32 and
        // 0x3A, and each is skipped when null.
        if(instance.srcPos != default(global::Cmd.Position)
        ) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.srcPos, dest);
            Write(instance.srcPos, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        if(instance.desPos != default(global::Cmd.Position)
        ) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            var token = global::ProtoBuf.ProtoWriter.StartSubItem(instance.desPos, dest);
            Write(instance.desPos, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }

        {
            // duration uses header 0x45, which is (8 << 3) | 5.
            float val = instance.duration;
            if (val != default(float))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, dest);
                global::ProtoBuf.ProtoWriter.WriteSingle(val, dest);
            }

        }
        // Uses the same unpacked repeated layout as Skill.buffState, but under field 9 with header
        // 0x4A.
        if(instance.buffState != default(global::System.Collections.Generic.List<global::Cmd.BuffState>)) {
            global::System.Collections.Generic.List<global::Cmd.BuffState> list = instance.buffState;
            foreach(global::Cmd.BuffState item in list)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }

        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Fills or creates a SkillState, with fields 1 to 9 matching the SkillState Write overload and
    /// unknown numbers stored as extension data. The method never returns null.
    /// </summary>
    private static global::Cmd.SkillState Read(global::Cmd.SkillState instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch(fieldNumber)
            {
                case 1:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // ReadInt64 decodes a varint of up to ten bytes into the long, matching the
                    // WriteInt64 calls on the writing side.
                    instance.cid = source.ReadInt64();
                    break;
                case 2:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.hpChange = source.ReadInt64();
                    break;
                case 3:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.criticalHit = source.ReadInt32();
                    break;
                case 4:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.currHp = source.ReadInt64();
                    break;
                case 5:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.bloodNum = source.ReadSingle();
                    break;
                case 6:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // srcPos and desPos are merged into their existing Position objects when
                        // present, like other embedded messages here.
                        var value = Read(instance.srcPos, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.srcPos = value;
                        }
                    }
                    break;
                case 7:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var value = Read(instance.desPos, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (value != null)
                        {
                            instance.desPos = value;
                        }
                    }
                    break;
                case 8:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.duration = source.ReadSingle();
                    break;
                case 9:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        global::System.Collections.Generic.List<global::Cmd.BuffState> list = instance.buffState;
                        if(list == default(global::System.Collections.Generic.List<global::Cmd.BuffState>))
                            list = new global::System.Collections.Generic.List<global::Cmd.BuffState>();

                        // As in the Skill reader, consecutive field-9 entries are consumed
                        // together by the do/while. A field-9 entry that comes later, after some
                        // other field, re-enters this case and starts a new pass.
                        int _originalFieldNumber_ = source.FieldNumber;
                        do
                        {
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            var item = Read((global::Cmd.BuffState)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            list.Add(item);
                        } while(source.TryReadFieldHeader(_originalFieldNumber_));
                    }
                    break;
                default:
                    if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    break;
            }
        }
        if (instance == null) {instance = new global::Cmd.SkillState();global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }

    /// <summary>
    /// Writes a StallBuyItem as three 64-bit varints (cid, serId, price) and one 32-bit varint
    /// (priceType), each left out when zero.
    /// </summary>
    private static void Write(global::Cmd.StallBuyItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)instance).GetType() != typeof(global::Cmd.StallBuyItem))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.StallBuyItem), ((object)instance).GetType());
        }

        {
            long val = instance.cid;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }

        }

        {
            // serId is field 2 with header 0x10 and follows the same 64-bit varint path as cid.
            long val = instance.serId;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }

        }

        {
            // A price of 1000 is written as header 0x18 followed by the bytes 0xE8 0x07.
            long val = instance.price;
            if (val != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }

        }

        {
            // priceType is the only 32-bit field here. It is skipped at 0, so a zero priceType
            // looks the same on the wire as an absent one.
            int val = instance.priceType;
            if (val != default(int))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(val, dest);
            }

        }

        // Unknown fields stored on the instance are written after the four known fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
