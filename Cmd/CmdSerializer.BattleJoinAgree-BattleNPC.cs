/*
 * Hand-written protobuf-net read and write routines for the battle messages, held as static
 * overloads on a TypeModel subclass and chosen by the compile-time type of the argument. Each
 * Write rejects subclasses, emits fields in ascending number only when they differ from zero, null
 * or the empty string, then appends any unknown fields kept in the extension store. Each Read
 * loops over field headers until the reader reports the end of the current message, creating the
 * target lazily, merging into an instance passed in, and storing unrecognized numbers as extension
 * data. Nested messages are bracketed by StartSubItem and EndSubItem on both sides so their length
 * prefix is written and enforced.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Takes an instance to merge into, or null; only fields present in the stream change it. For
    /// bytes 08 2A the loop reads header 1, sets cid to 42, then receives 0 and stops.
    /// </summary>
    private static Cmd.BattleJoinAgree Read(Cmd.BattleJoinAgree value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is built on the first field only, so a caller-supplied instance is
            // reused rather than replaced.
            if (value == null)
            {
                value = new Cmd.BattleJoinAgree();
                // NoteObject registers the new instance with the reader right after construction,
                // before any field is assigned to it.
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.cid = reader.ReadInt64();
                    break;
                default:
                    // Unknown field numbers are consumed into the extension store instead of being
                    // dropped, so a later Write can replay them.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        // An empty payload never enters the loop; this still yields a default instance, so the
        // method does not return null.
        if (value == null)
        {
            value = new Cmd.BattleJoinAgree();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleJoinTeam value, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; a derived instance throws here instead of being written
        // without its extra members.
        if (value.GetType() != typeof(Cmd.BattleJoinTeam))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleJoinTeam), value.GetType());
        }
        // Each value is compared to zero before writing, matching the DefaultValue attributes:
        // scene_id 5, d_lv 0, mode 2 encodes as 08 05 18 02, with field 2 absent.
        int sceneId = value.scene_id;
        if (sceneId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(sceneId, writer);
        }
        int difficulty = value.d_lv;
        if (difficulty != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            // A negative int32 is sign-extended as a varint, so d_lv of -1 costs ten bytes after
            // the header.
            global::ProtoBuf.ProtoWriter.WriteInt32(difficulty, writer);
        }
        int mode = value.mode;
        if (mode != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(mode, writer);
        }
        // Unknown fields captured by Read go after the known ones, so a message passed through
        // keeps fields this code does not model.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleJoinTeam Read(Cmd.BattleJoinTeam value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleJoinTeam();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    // A scalar field that appears twice is overwritten, so the last occurrence in
                    // the stream wins.
                    value.scene_id = reader.ReadInt32();
                    break;
                case 2:
                    value.d_lv = reader.ReadInt32();
                    break;
                case 3:
                    value.mode = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleJoinTeam();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleKick value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleKick))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleKick), value.GetType());
        }
        long kickCid = value.kick_cid;
        // A kick_cid of 0 is treated as unset, leaving the body empty apart from extension data.
        if (kickCid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(kickCid, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleKick Read(Cmd.BattleKick value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleKick();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    // The same merge rule applies: an instance passed in keeps its value unless
                    // field 1 is present.
                    value.kick_cid = reader.ReadInt64();
                    break;
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleKick();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleKickAsk value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleKickAsk))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleKickAsk), value.GetType());
        }
        Cmd.CharacterShow show = value.characterShow;
        if (show != null)
        {
            // WireType.String is the length-delimited type used for nested messages; the header
            // byte for field 1 is 0x0A.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            // StartSubItem reserves the length prefix and EndSubItem fills it in after the nested
            // body is written; the token must reach the matching EndSubItem or the prefix stays
            // wrong.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(show, writer);
            // Overload resolution picks the CharacterShow Write, so that type's own rules apply
            // inside the sub-item.
            Write(show, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleKickAsk Read(Cmd.BattleKickAsk value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleKickAsk();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes, so the nested Read stops at the end of the sub-message, not the outer
                    // one.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Passing the current characterShow lets a repeated field 1 merge into the
                    // existing object instead of replacing it.
                    Cmd.CharacterShow show = Read(value.characterShow, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The property is set only for a non-null result, so an existing value is
                    // never cleared by this step.
                    if (show != null)
                    {
                        value.characterShow = show;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleKickAsk();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleKickNotice value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleKickNotice))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleKickNotice), value.GetType());
        }
        // One token variable serves both sub-items; each StartSubItem is closed by its EndSubItem
        // before the next opens, so they never overlap.
        global::ProtoBuf.SubItemToken token;
        Cmd.CharacterShow show = value.characterShow;
        if (show != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(show, writer);
            Write(show, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Message message = value.msg;
        if (message != null)
        {
            // Field 2 with the length-delimited wire type has the header byte 0x12.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleKickNotice Read(Cmd.BattleKickNotice value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleKickNotice();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            // As in Write, the token is reused per case, and each StartSubItem is closed before
            // the loop reads the next header.
            global::ProtoBuf.SubItemToken token;
            switch (field)
            {
                case 1:
                {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.CharacterShow show = Read(value.characterShow, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (show != null)
                    {
                        value.characterShow = show;
                    }
                    break;
                }
                case 2:
                {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The existing msg is passed in, so a second field 2 merges into the first
                    // rather than discarding it.
                    Cmd.Message message = Read(value.msg, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (message != null)
                    {
                        value.msg = message;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleKickNotice();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleLaunchKick value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleLaunchKick))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleLaunchKick), value.GetType());
        }
        // Same encoding as BattleJoinAgree.cid: cid 42 becomes 08 2A, and 0 writes nothing.
        long cid = value.cid;
        if (cid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleLaunchKick Read(Cmd.BattleLaunchKick value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleLaunchKick();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    // Reads a varint long; any other header for this class goes to extension data
                    // in the default case.
                    value.cid = reader.ReadInt64();
                    break;
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleLaunchKick();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleLeaveTeam value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleLeaveTeam))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleLeaveTeam), value.GetType());
        }
        int leave = value.leave;
        // leave is a plain int32 varint, so only nonzero values, negative ones included, reach the
        // wire.
        if (leave != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(leave, writer);
        }
        Cmd.Message message = value.msg;
        if (message != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            // The Message overload writes the nested body between the length bracket, the same way
            // characterShow is handled above.
            Write(message, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleLeaveTeam Read(Cmd.BattleLeaveTeam value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleLeaveTeam();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.leave = reader.ReadInt32();
                    break;
                case 2:
                {
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Merging applies to msg as well: fields of a second field 2 overwrite only
                    // the Message members they carry.
                    Cmd.Message message = Read(value.msg, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (message != null)
                    {
                        value.msg = message;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleLeaveTeam();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleMove value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleMove))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleMove), value.GetType());
        }
        // cid is field 1 and pos field 2, so with pos null and cid 42 the body is just 08 2A.
        long cid = value.cid;
        if (cid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        Cmd.Position position = value.pos;
        if (position != null)
        {
            // Position is a nested message, so it uses a length-delimited header and a sub-item
            // bracket like the other class-typed fields.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(position, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleMove Read(Cmd.BattleMove value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleMove();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.cid = reader.ReadInt64();
                    break;
                case 2:
                {
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Position is read inside its own length bound and merged into the current pos
                    // when the field repeats.
                    Cmd.Position position = Read(value.pos, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (position != null)
                    {
                        value.pos = position;
                    }
                    break;
                }
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleMove();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleMoveBySkill value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleMoveBySkill))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleMoveBySkill), value.GetType());
        }
        long cid = value.cid;
        if (cid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        Cmd.Position position = value.pos;
        if (position != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(position, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // sid is field 3, written after the nested position so fields stay in ascending order; its
        // header byte is 0x18.
        int skillId = value.sid;
        if (skillId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(skillId, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    private static Cmd.BattleMoveBySkill Read(Cmd.BattleMoveBySkill value, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleMoveBySkill();
                global::ProtoBuf.ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    value.cid = reader.ReadInt64();
                    break;
                case 2:
                {
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Position position = Read(value.pos, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (position != null)
                    {
                        value.pos = position;
                    }
                    break;
                }
                case 3:
                    // A field 3 may arrive before or after field 2; the switch takes fields in any
                    // order the stream supplies.
                    value.sid = reader.ReadInt32();
                    break;
                default:
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleMoveBySkill();
            global::ProtoBuf.ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    private static void Write(Cmd.BattleNPC value, global::ProtoBuf.ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleNPC))
        {
            ThrowUnexpectedSubtype(typeof(Cmd.BattleNPC), value.GetType());
        }
        // BattleNPC writes up to eighteen fields in ascending number, each skipped at its default,
        // so a default instance yields only extension data.
        long cid = value.cid;
        if (cid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        long hp = value.hp;
        if (hp != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(hp, writer);
        }
        Cmd.Position position = value.pos;
        if (position != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(position, writer);
            Write(position, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Floats use Fixed32, four little-endian bytes whatever the value, with header 0x25 for
        // field 4; since -0f equals 0f, negative zero is omitted too.
        float hitRate = value.hit_rate;
        if (hitRate != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(hitRate, writer);
        }
        float speed = value.speed;
        if (speed != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(speed, writer);
        }
        int ctype = value.ctype;
        if (ctype != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(ctype, writer);
        }
        // IsNullOrEmpty leaves both a null and an empty name off the wire, so a reader cannot tell
        // them apart.
        string name = value.name;
        if (!string.IsNullOrEmpty(name))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int teamId = value.teamId;
        if (teamId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(teamId, writer);
        }
        // Each element becomes its own field-9 entry rather than one packed block, and zeros are
        // included: [3, 7] becomes 48 03 48 07, while a null or empty list writes nothing.
        global::System.Collections.Generic.List<int> immunities = value.immunityArr;
        if (immunities != null)
        {
            foreach (int immunity in immunities)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(immunity, writer);
            }
        }
        int npcType = value.npcType;
        if (npcType != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(npcType, writer);
        }
        int meshId = value.meshId;
        if (meshId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(meshId, writer);
        }
        int matId = value.matId;
        if (matId != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(matId, writer);
        }
        int isSuper = value.isSuper;
        if (isSuper != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(isSuper, writer);
        }
        int showMethod = value.showMethod;
        if (showMethod != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(showMethod, writer);
        }
        int selfBombSkill = value.selfBombSkill;
        if (selfBombSkill != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(selfBombSkill, writer);
        }
        int bornTime = value.bornTime;
        // From field 16 on, the header needs two varint bytes: field 16 as a varint is 0x80 0x01.
        if (bornTime != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(bornTime, writer);
        }
        // maxHp is a long like hp, so values past the int range survive; negative ones still take
        // ten bytes.
        long maxHp = value.maxHp;
        if (maxHp != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(maxHp, writer);
        }
        int level = value.level;
        if (level != 0)
        {
            // Field 18 with the varint type has the header 0x90 0x01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
        }
        // Extension data comes last, after field 18, so replayed unknown fields may carry lower
        // numbers than the known ones before them.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
