public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes only the fields that differ from their defaults, so a zero permission value is never
    /// sent and reads back as zero because it is absent. Field numbers 1 to 4 are the wire
    /// contract; renumbering breaks compatibility with peers that use the old numbers.
    /// </summary>
    private static void Write(global::Cmd.GuildPermissionRsp instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Exact type match is required. A subclass would carry members this writer knows nothing
        // about, so it is rejected rather than being silently cut down to the base fields.
        if (instance.GetType() != typeof(global::Cmd.GuildPermissionRsp))
        {
            // The expected type is passed first and the runtime type second, and this check runs
            // before any byte of the instance is written.
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildPermissionRsp), instance.GetType());
        }
        // One int local serves all four fields. Each condition reads a property into it once, and
        // that same value is both tested and written.
        int num;
        // Example: cmdId = 5 produces the header byte 0x08, which is field 1 shifted left three
        // bits combined with wire type 0, followed by the varint byte 0x05.
        if ((num = instance.cmdId) != default(int))
        {
            // The header fixes both the field number and the wire type, and WriteInt32 then
            // encodes num under that wire type.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // manage is field 2, so its header byte is 0x10 (2 shifted left by 3, with wire type 0).
        if ((num = instance.manage) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // deputyManage is field 3, so its header byte is 0x18.
        if ((num = instance.deputyManage) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // Example: member = 300 becomes 0x20 0xAC 0x02. The varint holds the low seven bits, 0x2C,
        // with the continuation bit set, followed by the remaining bits, 0x02.
        if ((num = instance.member) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // Unknown fields kept from an earlier read are re-emitted after the known ones. Their
        // position relative to the known fields can differ from the input order.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Merges into the given instance, or creates one if it is null. An empty message still returns
    /// a new object, never null.
    /// </summary>
    private static global::Cmd.GuildPermissionRsp Read(global::Cmd.GuildPermissionRsp instance, global::ProtoBuf.ProtoReader source)
    {
        // num holds the field number of the current header. Its wire type stays in the reader for
        // the ReadInt32 calls to use.
        int num;
        // ReadFieldHeader returns 0 at the end of the message or the current sub-item, which ends
        // the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Dispatch is by field number alone. The order of fields on the wire does not matter,
            // because each case only assigns its own member.
            switch (num)
            {
            case 1:
                if (instance == null)
                {
                    // The new object is registered with the reader before any field is assigned.
                    // Every branch repeats this so that whichever field comes first creates the
                    // instance.
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildPermissionRsp(), source);
                }
                // If a field repeats in the input, the last value wins.
                instance.cmdId = source.ReadInt32();
                // continue goes straight back to ReadFieldHeader; no case falls through into
                // another.
                continue;
            case 2:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildPermissionRsp(), source);
                }
                // Field 2 overwrites manage, so a later copy of field 2 replaces an earlier one.
                instance.manage = source.ReadInt32();
                continue;
            case 3:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildPermissionRsp(), source);
                }
                instance.deputyManage = source.ReadInt32();
                continue;
            case 4:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildPermissionRsp(), source);
                }
                instance.member = source.ReadInt32();
                continue;
            // Any field number other than 1 to 4 lands here, including numbers that are unknown to
            // this type.
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildPermissionRsp(), source);
                }
                // Fields with numbers this type does not know are stored rather than dropped, so
                // the message can be written back out without losing them.
                source.AppendExtensionData(instance);
                continue;
            }
        }
        // This is reached when the input had no fields at all; the result is then an all-default
        // message.
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildPermissionRsp(), source);
        }
        // The caller gets back the object it passed in, now updated, or the object created above
        // when it passed null.
        return instance;
    }
    /// <summary>
    /// Serializes a guild search request, whose only known field is the name as field 1. It uses
    /// the same exact-type check and trailing extension data as the permission writer.
    /// </summary>
    private static void Write(global::Cmd.GuildSearchReq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildSearchReq))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildSearchReq), instance.GetType());
        }
        string val;
        // Both null and empty names are left off the wire. The reader therefore cannot tell an
        // empty search name from an unset one.
        if ((val = instance.name) != null && val != "")
        {
            // Example: the name "ab" is written as 0x0A 0x02 0x61 0x62. These are the header for
            // field 1 with length-delimited wire type 2, the UTF-8 byte count, and then the bytes;
            // the count is of bytes, not characters.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val, dest);
        }
        // Unknown fields kept from an earlier read are written after the name, so they travel on
        // with the request.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the search request in merge style. A name already set on the passed instance survives
    /// when the input has no field 1.
    /// </summary>
    private static global::Cmd.GuildSearchReq Read(global::Cmd.GuildSearchReq instance, global::ProtoBuf.ProtoReader source)
    {
        // For an empty input the loop body never runs, and the instance is created after the loop
        // with no name assigned by this reader.
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSearchReq(), source);
                }
                // obj is only a second reference to instance, so assigning through it changes the
                // same object.
                global::Cmd.GuildSearchReq obj = instance;
                string val;
                // Only a non-null string overwrites the current name.
                if ((val = source.ReadString()) != null)
                {
                    obj.name = val;
                }
                continue;
            }
            // Fields other than 1 are kept through AppendExtensionData, so a round trip keeps
            // them.
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSearchReq(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSearchReq(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the search response: one optional GuildDetail nested as field 1, then any stored
    /// unknown fields. A null detail produces no bytes for field 1.
    /// </summary>
    private static void Write(global::Cmd.GuildSearchRsp instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildSearchRsp))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildSearchRsp), instance.GetType());
        }
        global::Cmd.GuildDetail val;
        if ((val = instance.guildDetail) != null)
        {
            // A nested message is length-delimited, so it uses the String wire type. StartSubItem
            // and EndSubItem must be paired, because the length prefix is settled when the
            // sub-item ends.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // The token ties this sub-item to its EndSubItem. Sub-items nest, so tokens must close
            // in the reverse order of opening.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            // The GuildDetail overload is chosen by the static type of val. It writes into the
            // same dest, inside the open sub-item, so its bytes count toward the length prefix.
            Write(val, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the search response; field 1 is handed to the GuildDetail reader inside a bounded
    /// sub-item.
    /// </summary>
    private static global::Cmd.GuildSearchRsp Read(global::Cmd.GuildSearchRsp instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSearchRsp(), source);
                }
                global::Cmd.GuildSearchRsp obj = instance;
                // The existing detail is passed in so a repeated field 1 merges into the same
                // object instead of replacing it.
                global::Cmd.GuildDetail val = instance.guildDetail;
                // StartSubItem reads the length prefix and limits the reader to that many bytes.
                // The nested Read then sees ReadFieldHeader return 0 when the detail ends.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::Cmd.GuildDetail val2 = Read(val, source);
                // EndSubItem restores the outer limit, and the remaining fields of the response
                // can only be read correctly after it.
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                // Keeps the previous detail if the nested read yields nothing.
                if (val2 != null)
                {
                    // obj and instance are the same object.
                    obj.guildDetail = val2;
                }
                continue;
            }
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSearchRsp(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSearchRsp(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes one guild skill as fields 1 to 6 in this order: two int varints, two floats in
    /// Fixed32 form, then two more int varints.
    /// </summary>
    private static void Write(global::Cmd.GuildSkill instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildSkill))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildSkill), instance.GetType());
        }
        int num;
        if ((num = instance.id) != default(int))
        {
            // id and level share the num local with extraVal and combatPower.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = instance.level) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // A separate float local holds cd and damagePercent, because they are compared against
        // 0.0f rather than against the int 0.
        float num2;
        // -0.0f compares equal to zero and so is not written. NaN compares unequal and is written.
        if ((num2 = instance.cd) != default(float))
        {
            // Floats use Fixed32, so cd and damagePercent always take 4 bytes on the wire whatever
            // their value.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
            // Example: cd = 1.5f writes the header byte 0x1D (field 3, wire type 5), then the four
            // IEEE 754 bytes of 1.5 in little-endian order.
            global::ProtoBuf.ProtoWriter.WriteSingle(num2, dest);
        }
        if ((num2 = instance.damagePercent) != default(float))
        {
            // damagePercent uses header byte 0x25, which is field 4 with wire type 5.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num2, dest);
        }
        // Negative int32 values are sign-extended to a 10-byte varint; for example, -1 costs 10
        // bytes, while 1 costs 1.
        if ((num = instance.extraVal) != default(int))
        {
            // extraVal is field 5, with header byte 0x28.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = instance.combatPower) != default(int))
        {
            // combatPower is field 6, with header byte 0x30.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a guild skill by merging each known field into the instance as it arrives, in whatever
    /// order the fields come.
    /// </summary>
    private static global::Cmd.GuildSkill Read(global::Cmd.GuildSkill instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                instance.id = source.ReadInt32();
                continue;
            case 2:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                instance.level = source.ReadInt32();
                continue;
            case 3:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                // ReadSingle decodes the four-byte value that WriteSingle produced for cd.
                instance.cd = source.ReadSingle();
                continue;
            case 4:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                instance.damagePercent = source.ReadSingle();
                continue;
            case 5:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                // A negative extraVal arrives as a 10-byte varint, and ReadInt32 turns it back
                // into the same negative int.
                instance.extraVal = source.ReadInt32();
                continue;
            case 6:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                instance.combatPower = source.ReadInt32();
                continue;
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkill(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the skill info as fields 1 to 9 in this order: the nested skill, two strings, two int
    /// levels, two int64 costs and two int build levels.
    /// </summary>
    private static void Write(global::Cmd.GuildSkillInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildSkillInfo))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildSkillInfo), instance.GetType());
        }
        global::Cmd.GuildSkill val;
        if ((val = instance.skill) != null)
        {
            // The skill is written as a nested length-delimited message ahead of the plain fields.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            // Calls the GuildSkill writer shown above, so the nested skill gets the same
            // exact-type check and the same skipping of default values.
            Write(val, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        string val2;
        // Empty or null skillDetail and skillName are omitted, just like the search name.
        if ((val2 = instance.skillDetail) != null && val2 != "")
        {
            // skillDetail is field 2, with header byte 0x12 (2 shifted left by 3, wire type 2).
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val2, dest);
        }
        string val3;
        if ((val3 = instance.skillName) != null && val3 != "")
        {
            // skillName is field 3, with header byte 0x1A.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(val3, dest);
        }
        int num;
        // curLv and maxLv are fields 4 and 5, and a level of 0 in either is not written.
        if ((num = instance.curLv) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = instance.maxLv) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        long num2;
        // The upgrade costs are int64 varints, so values above int32 range survive; zero costs are
        // not written.
        if ((num2 = instance.upgradeContribute) != default(long))
        {
            // Example: upgradeContribute = 5,000,000,000 exceeds int.MaxValue but fits a long. It
            // is written after header byte 0x30 as a five-byte varint.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        if ((num2 = instance.upgradeMaterials) != default(long))
        {
            // upgradeMaterials is field 7, with header byte 0x38.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        if ((num = instance.needBuildLevel) != default(int))
        {
            // needBuildLevel is field 8 (header 0x40) and upgradeBuildLevel is field 9 (header
            // 0x48).
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        if ((num = instance.upgradeBuildLevel) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the skill info, passing field 1 to the GuildSkill reader and decoding fields 2 to 9
    /// directly.
    /// </summary>
    private static global::Cmd.GuildSkillInfo Read(global::Cmd.GuildSkillInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            // The braces around cases 1 to 3 give each case its own scope, because each of them
            // declares a local named val.
            case 1:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                global::Cmd.GuildSkillInfo obj = instance;
                // The current skill is reused as the merge target when field 1 appears more than
                // once.
                global::Cmd.GuildSkill val = instance.skill;
                // The length prefix of the nested skill bounds the GuildSkill reader, and that
                // reader's loop ends when the length is used up.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                // When val is null, the GuildSkill reader creates and returns a new skill.
                global::Cmd.GuildSkill val2 = Read(val, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                // With the GuildSkill reader shown above, val2 is never null, because that reader
                // creates an instance even for an empty sub-item.
                if (val2 != null)
                {
                    obj.skill = val2;
                }
                continue;
            }
            case 2:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                // obj4 is just another reference to instance.
                global::Cmd.GuildSkillInfo obj4 = instance;
                string val;
                // A null result leaves the earlier skillDetail in place.
                if ((val = source.ReadString()) != null)
                {
                    obj4.skillDetail = val;
                }
                continue;
            }
            case 3:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                global::Cmd.GuildSkillInfo obj3 = instance;
                // This follows the same pattern as field 2: the value replaces skillName only when
                // it is non-null.
                string val = source.ReadString();
                if (val != null)
                {
                    obj3.skillName = val;
                }
                continue;
            }
            case 4:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                instance.curLv = source.ReadInt32();
                continue;
            case 5:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                instance.maxLv = source.ReadInt32();
                continue;
            case 6:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                // ReadInt64 restores values beyond int32 range that WriteInt64 sent.
                instance.upgradeContribute = source.ReadInt64();
                continue;
            case 7:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                instance.upgradeMaterials = source.ReadInt64();
                continue;
            case 8:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                instance.needBuildLevel = source.ReadInt32();
                continue;
            case 9:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                instance.upgradeBuildLevel = source.ReadInt32();
                continue;
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillInfo(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the skill request, whose only known field is the int type as field 1.
    /// </summary>
    private static void Write(global::Cmd.GuildSkillReq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildSkillReq))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildSkillReq), instance.GetType());
        }
        int num;
        // A type of 0 is not sent, so 0 and "unset" are the same request.
        if ((num = instance.type) != default(int))
        {
            // Example: type = 2 writes 0x08 0x02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the skill request; any field other than 1 is kept as extension data.
    /// </summary>
    private static global::Cmd.GuildSkillReq Read(global::Cmd.GuildSkillReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillReq(), source);
                }
                // If field 1 appears more than once, the last value wins.
                instance.type = source.ReadInt32();
                continue;
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillReq(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillReq(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the skill response: an optional Message as field 1, zero or more skill infos as
    /// repeated field 2, then the guild level and four int64 amounts as fields 3 to 7.
    /// </summary>
    private static void Write(global::Cmd.GuildSkillRsp instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildSkillRsp))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildSkillRsp), instance.GetType());
        }
        global::Cmd.Message val;
        if ((val = instance.msg) != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            // The Message overload writes into the open sub-item, so its bytes count toward this
            // field's length prefix.
            Write(val, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Each list entry is written as its own field-2 record, in list order. A null list writes
        // nothing, and so does an empty one.
        System.Collections.Generic.List<global::Cmd.GuildSkillInfo> val2;
        if ((val2 = instance.guildSkillList) != null)
        {
            System.Collections.Generic.List<global::Cmd.GuildSkillInfo> list = val2;
            // The list is walked with a List<T> enumerator, so adding or removing entries during
            // the write makes it throw InvalidOperationException.
            foreach (global::Cmd.GuildSkillInfo item in list)
            {
                // Every entry gets its own header byte 0x12, so three entries produce three
                // separate length-delimited records.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                // Each entry goes through the GuildSkillInfo writer above, which in turn nests its
                // GuildSkill.
                Write(item, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        int num;
        // guildLevel is field 3, with header byte 0x18, and a level of 0 is not written.
        if ((num = instance.guildLevel) != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        long num2;
        // The four amounts from here on are int64 fields 4 to 7, and each one is skipped when it
        // is zero.
        if ((num2 = instance.upgradeFund) != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        if ((num2 = instance.guildFund) != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        if ((num2 = instance.contribute) != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        if ((num2 = instance.materials) != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads the skill response. Field 1 merges into an existing Message, field 2 gathers skill
    /// infos, and fields 3 to 7 are plain numbers.
    /// </summary>
    private static global::Cmd.GuildSkillRsp Read(global::Cmd.GuildSkillRsp instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                global::Cmd.GuildSkillRsp obj = instance;
                // val starts as the current msg, so a second field 1 merges into it.
                global::Cmd.Message val = instance.msg;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::Cmd.Message val2 = Read(val, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                if (val2 != null)
                {
                    obj.msg = val2;
                }
                continue;
            }
            case 2:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                // Incoming items are appended after any entries already in guildSkillList rather
                // than replacing them.
                global::System.Collections.Generic.List<global::Cmd.GuildSkillInfo> obj5 = instance.guildSkillList ?? new global::System.Collections.Generic.List<global::Cmd.GuildSkillInfo>();
                // The do/while reads every consecutive field-2 record in one pass.
                // TryReadFieldHeader consumes the next header only if it carries the same number,
                // and otherwise leaves it for the outer loop.
                int fieldNumber = source.FieldNumber;
                do
                {
                    global::System.Collections.Generic.List<global::Cmd.GuildSkillInfo> arg = obj5;
                    // Each record has its own length prefix and therefore its own sub-item.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Each entry is read into a fresh object (null target), so entries never merge
                    // with one another.
                    global::Cmd.GuildSkillInfo item = Read((global::Cmd.GuildSkillInfo)null, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // Entries are added in the order they appear on the wire.
                    arg.Add(item);
                }
                while (source.TryReadFieldHeader(fieldNumber));
                // Example: with fields 2, 2, 3 on the wire, the do/while takes both field-2
                // records and the outer loop then handles field 3.
                continue;
            case 3:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                instance.guildLevel = source.ReadInt32();
                continue;
            case 4:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                // upgradeFund through materials (fields 4 to 7) use ReadInt64, matching the
                // WriteInt64 calls in the writer.
                instance.upgradeFund = source.ReadInt64();
                continue;
            case 5:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                instance.guildFund = source.ReadInt64();
                continue;
            case 6:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                instance.contribute = source.ReadInt64();
                continue;
            case 7:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                instance.materials = source.ReadInt64();
                continue;
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildSkillRsp(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes store build info: an int level as field 1 and the id list as repeated, unpacked field
    /// 2.
    /// </summary>
    private static void Write(global::Cmd.GuildStoreBuildInfo instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildStoreBuildInfo))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildStoreBuildInfo), instance.GetType());
        }
        int num;
        // A buildLevel of 0 is not written.
        if ((num = instance.buildLevel) != default(int))
        {
            // Example: buildLevel = 3 writes 0x08 0x03.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        System.Collections.Generic.List<int> val;
        // The ids are written unpacked: one header and one varint per element. A list with three
        // ids therefore produces three field-2 records.
        if ((val = instance.id) != null)
        {
            System.Collections.Generic.List<int> list = val;
            foreach (int item in list)
            {
                // Example: the ids [7, 9] are written as 0x10 0x07 0x10 0x09. A null or empty list
                // writes no field-2 bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(item, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads store build info. Field 2 is accepted both unpacked and packed, so either encoding
    /// yields the same ids.
    /// </summary>
    private static global::Cmd.GuildStoreBuildInfo Read(global::Cmd.GuildStoreBuildInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
            case 1:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildStoreBuildInfo(), source);
                }
                instance.buildLevel = source.ReadInt32();
                continue;
            case 2:
            {
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildStoreBuildInfo(), source);
                }
                global::System.Collections.Generic.List<int> list = instance.id ?? new global::System.Collections.Generic.List<int>();
                // The reader accepts both encodings of field 2. Varint means individual records;
                // the String wire type means a packed block of varints inside one length prefix.
                if (source.WireType != global::ProtoBuf.WireType.String)
                {
                    // The loop condition reuses this number, so only further field-2 records are
                    // drained.
                    int fieldNumber = source.FieldNumber;
                    do
                    {
                        // Consecutive unpacked id records are drained here without returning to
                        // the outer switch.
                        list.Add(source.ReadInt32());
                    }
                    while (source.TryReadFieldHeader(fieldNumber));
                }
                else
                {
                    // Here the sub-item is the packed block itself, bounded by its own length
                    // prefix.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // Reads varints until the packed block's length is used up. An empty block
                    // adds nothing.
                    while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                    {
                        // Example: the packed block 0x12 0x02 0x07 0x09 holds the ids 7 and 9
                        // behind one header byte and one length byte.
                        list.Add(source.ReadInt32());
                    }
                    // Closing the sub-item checks that the packed block was consumed exactly to
                    // its declared length.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                }
                continue;
            }
            default:
                if (instance == null)
                {
                    global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildStoreBuildInfo(), source);
                }
                source.AppendExtensionData(instance);
                continue;
            }
        }
        if (instance == null)
        {
            global::ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.GuildStoreBuildInfo(), source);
        }
        return instance;
    }
    /// <summary>
    /// Writes the store request, whose only known field is the int type as field 1.
    /// </summary>
    private static void Write(global::Cmd.GuildStoreReq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildStoreReq))
        {
            ThrowUnexpectedSubtype(typeof(global::Cmd.GuildStoreReq), instance.GetType());
        }
        int num;
        // As with the skill request, a zero type is indistinguishable from an absent one on the
        // wire.
        if ((num = instance.type) != default(int))
        {
            // Example: type = 1 writes 0x08 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // Stored unknown fields are written after the type, as in every writer here.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
