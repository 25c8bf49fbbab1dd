public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    
    /// <summary>
    /// Writes a Player as the body of a protobuf message. Each set field becomes a header plus a
    /// value, in ascending field order from 1 to 36. A field still at its default (zero, null, or
    /// an empty string) is left out, so a reader sees it as absent and keeps whatever value it
    /// already holds. The caller writes the enclosing header and length through StartSubItem and
    /// EndSubItem, as this method does for its own nested messages.
    /// </summary>
    private static void Write(global::Cmd.Player obj, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact Player type is accepted. An instance of a subclass makes
        // ThrowUnexpectedSubtype throw, because this method writes only Player's own fields.
        if ((object) obj.GetType() != typeof(global::Cmd.Player))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.Player), obj.GetType());
        // Zero is skipped, so a cid of 0 produces no bytes. A cid of 5 becomes header byte 0x08
        // (field 1 shifted left three bits, wire type 0 for varint) followed by 0x05.
        if(obj.cid != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.cid, writer);
        }
        // This is a repeated field that is not packed: each element of equipArr gets its own
        // field-2 header, so three items give three separate length-delimited entries. A null list
        // writes nothing, the same as an empty one.
        if(obj.equipArr != null)
        foreach(var __i in obj.equipArr)
        {
            // The header byte here is (2 << 3) | 2 = 0x12. Wire type 2 marks a payload that is
            // prefixed by its length.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
            // StartSubItem and EndSubItem must pair around the nested Write so the length prefix
            // covers exactly the bytes the element produced. The token __t links the two calls,
            // and the token is kept per element.
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(__i, writer);
            // Overload resolution on the element's static type picks the matching Write for each
            // nested message type, so the recursion ends at messages made only of scalars.
            Write(__i, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        // The skill list follows the same one-header-per-element pattern as equipArr, under field
        // 3.
        if(obj.skill != null)
        foreach(var __i in obj.skill)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(__i, writer);
            Write(__i, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        // int32 values are written as varints too. A negative pid would take ten bytes, because
        // protobuf sign-extends an int32 to 64 bits before encoding it.
        if(obj.pid != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.pid, writer);
        }
        // The nested message is written only when attr is non-null. It is bracketed the same way
        // as a list element, but only once.
        if(obj.attr != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(obj.attr, writer);
            Write(obj.attr, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        if(obj.pos != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(obj.pos, writer);
            Write(obj.pos, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        // Strings are skipped when null or empty, so "" and null both arrive as absent and the
        // receiver cannot tell them apart.
        if(obj.name != null && obj.name != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.name, writer);
        }
        // All remaining scalars up to field 36 follow one rule: skip the default, otherwise write
        // a header plus a varint. The header byte for field 8 is (8 << 3) | 0 = 0x40.
        if(obj.p_lv != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.p_lv, writer);
        }
        // The long fields (cid, honor, gold, money, bindMoney, exploit) use WriteInt64. The
        // reading side must use ReadInt64 for the same field numbers.
        if(obj.honor != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.honor, writer);
        }
        if(obj.curr_exp != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.curr_exp, writer);
        }
        if(obj.next_exp != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.next_exp, writer);
        }
        if(obj.portrait != null && obj.portrait != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(obj.portrait, writer);
        }
        if(obj.gold != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.gold, writer);
        }
        if(obj.money != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.money, writer);
        }
        if(obj.bag_capacity != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.bag_capacity, writer);
        }
        // Field 16 is the first field whose header needs two bytes: (16 << 3) | 0 = 128 is written
        // as 0x80 0x01. Fields 1 to 15 fit their header into one byte.
        if(obj.storage_capacity != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.storage_capacity, writer);
        }
        // The guildInfo header is (17 << 3) | 2 = 138, encoded as 0x8A 0x01, followed by the
        // length and the nested body.
        if(obj.guildInfo != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(obj.guildInfo, writer);
            Write(obj.guildInfo, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        if(obj.maxNormalAttack != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.maxNormalAttack, writer);
        }
        if(obj.vipLv != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.vipLv, writer);
        }
        if(obj.teamId != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.teamId, writer);
        }
        if(obj.currentPkBilling != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.currentPkBilling, writer);
        }
        // rewardCounter is another single nested message, written only when it is non-null and
        // bracketed like attr and pos.
        if(obj.rewardCounter != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(obj.rewardCounter, writer);
            Write(obj.rewardCounter, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        if(obj.skillRemainUpNum != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.skillRemainUpNum, writer);
        }
        if(obj.acBilling != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.acBilling, writer);
        }
        if(obj.attackBilling != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.attackBilling, writer);
        }
        if(obj.bindMoney != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.bindMoney, writer);
        }
        if(obj.actionPoint != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.actionPoint, writer);
        }
        if(obj.maxActionPoint != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.maxActionPoint, writer);
        }
        if(obj.lvBilling != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.lvBilling, writer);
        }
        if(obj.friendShip != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.friendShip, writer);
        }
        if(obj.livenessPoint != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.livenessPoint, writer);
        }
        if(obj.stone != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.stone, writer);
        }
        if(obj.ablePromotion != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.ablePromotion, writer);
        }
        if(obj.currentHeroBilling != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(34, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.currentHeroBilling, writer);
        }
        if(obj.combatPower != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(35, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.combatPower, writer);
        }
        // Field 36 is the last field. Its header is (36 << 3) | 0 = 288, encoded as 0xA0 0x02.
        if(obj.exploit != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(36, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(obj.exploit, writer);
        }
        // Unknown fields captured while reading into this object are appended after the known
        // ones. This lets data under field numbers this code does not handle survive a read
        // followed by a write.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    
    /// <summary>
    /// Reads Player fields until ReadFieldHeader returns 0, which marks the end of the current
    /// message or sub-item. If obj is passed in, fields merge into it: a scalar present in the
    /// stream overwrites the old value, and an absent one keeps it. If obj is null, a new Player is
    /// created on the first field, or at the end if there are no fields. Fields may arrive in any
    /// order and may repeat; a repeated scalar ends with its last value.
    /// </summary>
    private static global::Cmd.Player Read(global::Cmd.Player obj, global::ProtoBuf.ProtoReader reader)
    {
        // Each case ends with continue, which returns to the while condition to fetch the next
        // header. The switch therefore handles one field, or one run of list entries, per pass.
        int num;while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
        case 1:
            // The object is created lazily and registered with the reader through NoteObject
            // before any field is stored. Every case repeats this check because any field number
            // can come first.
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.cid = reader.ReadInt64();
            continue;
        case 2:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // When obj already holds an equipArr list, decoded items are appended after its
            // existing entries rather than replacing them.
            var __a_equipArr = obj.equipArr ?? new global::System.Collections.Generic.List<global::Cmd.BagItem>();
            {
                // __id remembers the current field number (2), so the loop below can tell whether
                // the next entry belongs to the same list.
                var __id = reader.FieldNumber;
                do 
                {
                    // StartSubItem limits the reader to this element's bytes, and EndSubItem
                    // restores the outer message's bounds. The returned token must be passed back
                    // unchanged.
                    var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
                    // Passing null asks for a fresh BagItem for each element rather than merging
                    // into an existing one.
                    var __item = Read((global::Cmd.BagItem) null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                    __a_equipArr.Add(__item);
                } 
                while (reader.TryReadFieldHeader(__id));
                continue;
            }
        case 3:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // The skill list is handled the same way as equipArr: appended to an existing list,
            // read in runs of adjacent field-3 entries.
            var __a_skill = obj.skill ?? new global::System.Collections.Generic.List<global::Cmd.Skill>();
            {
                var __id = reader.FieldNumber;
                do 
                {
                    var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
                    // Each Skill element is read into a fresh object, with the reader bounded to
                    // that element's bytes.
                    var __item = Read((global::Cmd.Skill) null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                    __a_skill.Add(__item);
                } 
                while (reader.TryReadFieldHeader(__id));
                continue;
            }
        case 4:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // A scalar is overwritten each time its field appears. The matching Write never sends
            // a zero, so when merging, a pid of 0 on the writing side leaves the reader's value
            // unchanged.
            obj.pid = reader.ReadInt32();
            continue;
        case 5:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // The current attr, which may be null, is passed in so the nested reader can fill the
            // object already present instead of always starting from nothing.
            var __value_attr = obj.attr;
            {
                var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var __effective = Read(__value_attr, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                // Only a non-null result is assigned, so this case never clears an attr that is
                // already set.
                if (__effective != null)
                    obj.attr = __effective;
                continue;
            }
        case 6:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // pos is merged the same way as attr: the current value goes in, and the result is
            // stored only if it is non-null.
            var __value_pos = obj.pos;
            {
                var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var __effective = Read(__value_pos, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                if (__effective != null)
                    obj.pos = __effective;
                continue;
            }
        case 7:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // A null result leaves name as it was. An empty string read from the stream does
            // overwrite it, though the matching Write never sends one.
            var __value_name = reader.ReadString();
            if (__value_name != null)
                obj.name = __value_name;
            continue;
        case 8:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.p_lv = reader.ReadInt32();
            continue;
        case 9:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // The reader's method must match the writer's width: the long fields use ReadInt64, as
            // WriteInt64 wrote them.
            obj.honor = reader.ReadInt64();
            continue;
        case 10:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.curr_exp = reader.ReadInt32();
            continue;
        case 11:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.next_exp = reader.ReadInt32();
            continue;
        case 12:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // portrait follows the same rule as name: only a non-null string replaces the current
            // value.
            var __value_portrait = reader.ReadString();
            if (__value_portrait != null)
                obj.portrait = __value_portrait;
            continue;
        case 13:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.gold = reader.ReadInt64();
            continue;
        case 14:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.money = reader.ReadInt64();
            continue;
        case 15:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.bag_capacity = reader.ReadInt32();
            continue;
        case 16:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.storage_capacity = reader.ReadInt32();
            continue;
        case 17:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // guildInfo is merged like attr: the existing object goes in, and the result is stored
            // only if it is non-null.
            var __value_guildInfo = obj.guildInfo;
            {
                var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var __effective = Read(__value_guildInfo, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                if (__effective != null)
                    obj.guildInfo = __effective;
                continue;
            }
        case 18:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.maxNormalAttack = reader.ReadInt32();
            continue;
        case 19:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.vipLv = reader.ReadInt32();
            continue;
        case 20:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.teamId = reader.ReadInt32();
            continue;
        case 21:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.currentPkBilling = reader.ReadInt32();
            continue;
        case 22:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            // rewardCounter is merged the same way. Two field-22 entries in one stream both pass
            // through Read with the value left by the first.
            var __value_rewardCounter = obj.rewardCounter;
            {
                var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var __effective = Read(__value_rewardCounter, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                if (__effective != null)
                    obj.rewardCounter = __effective;
                continue;
            }
        case 23:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.skillRemainUpNum = reader.ReadInt32();
            continue;
        case 24:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.acBilling = reader.ReadInt32();
            continue;
        case 25:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.attackBilling = reader.ReadInt32();
            continue;
        case 26:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.bindMoney = reader.ReadInt64();
            continue;
        case 27:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.actionPoint = reader.ReadInt32();
            continue;
        case 28:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.maxActionPoint = reader.ReadInt32();
            continue;
        case 29:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.lvBilling = reader.ReadInt32();
            continue;
        case 30:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.friendShip = reader.ReadInt32();
            continue;
        case 31:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.livenessPoint = reader.ReadInt32();
            continue;
        case 32:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.stone = reader.ReadInt32();
            continue;
        case 33:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.ablePromotion = reader.ReadInt32();
            continue;
        case 34:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.currentHeroBilling = reader.ReadInt32();
            continue;
        case 35:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.combatPower = reader.ReadInt32();
            continue;
        case 36:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            obj.exploit = reader.ReadInt64();
            continue;
        // Any other field number is kept on obj as extension data rather than skipped. The Write
        // method replays it later through AppendExtensionData.
        default:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader); };
            reader.AppendExtensionData(obj);
            continue;
        }
        // A message with no fields still returns a new Player rather than null. Callers and the
        // non-null checks in the merge cases therefore always get an object.
        if ((object) obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.Player(), reader);
        return obj;
    }
    
    
    /// <summary>
    /// Writes a PlayerArtifact, which carries only the artifactUnit list under field 1, with one
    /// length-delimited entry per unit, followed by any stored extension data.
    /// </summary>
    private static void Write(global::Cmd.PlayerArtifact obj, global::ProtoBuf.ProtoWriter writer)
    {
        // As with Player, a subclass instance is rejected by ThrowUnexpectedSubtype before
        // anything is written.
        if ((object) obj.GetType() != typeof(global::Cmd.PlayerArtifact))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PlayerArtifact), obj.GetType());
        // A null list writes nothing, so the whole message body can be empty when no units and no
        // extension data exist.
        if(obj.artifactUnit != null)
        foreach(var __i in obj.artifactUnit)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(__i, writer);
            Write(__i, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    
    /// <summary>
    /// Reads a PlayerArtifact: field-1 entries are collected as ArtifactUnit items, and any other
    /// field is kept as extension data. Reading stops when ReadFieldHeader returns 0.
    /// </summary>
    private static global::Cmd.PlayerArtifact Read(global::Cmd.PlayerArtifact obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
        case 1:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerArtifact(), reader); };
            // An existing artifactUnit list on obj receives the new units after its current
            // entries.
            var __a_artifactUnit = obj.artifactUnit ?? new global::System.Collections.Generic.List<global::Cmd.ArtifactUnit>();
            {
                var __id = reader.FieldNumber;
                do 
                {
                    var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
                    // Each unit starts from null, so every entry yields its own ArtifactUnit.
                    var __item = Read((global::Cmd.ArtifactUnit) null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                    __a_artifactUnit.Add(__item);
                } 
                while (reader.TryReadFieldHeader(__id));
                continue;
            }
        default:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerArtifact(), reader); };
            reader.AppendExtensionData(obj);
            continue;
        }
        // An empty stream still yields a PlayerArtifact instead of null.
        if ((object) obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerArtifact(), reader);
        return obj;
    }
    
    
    /// <summary>
    /// Writes a PlayerMails as the emailInfo list under field 1 followed by capacity under field 2.
    /// The fields appear in that order, then any extension data.
    /// </summary>
    private static void Write(global::Cmd.PlayerMails obj, global::ProtoBuf.ProtoWriter writer)
    {
        if ((object) obj.GetType() != typeof(global::Cmd.PlayerMails))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PlayerMails), obj.GetType());
        // Each EmailInfo entry gets its own field-1 header (0x0A), and its body is bracketed by
        // StartSubItem and EndSubItem.
        if(obj.emailInfo != null)
        foreach(var __i in obj.emailInfo)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(__i, writer);
            Write(__i, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        // A capacity of 0 is omitted. A capacity of 50 is written as header 0x10 ((2 << 3) | 0)
        // followed by 0x32.
        if(obj.capacity != default(int))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(obj.capacity, writer);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    
    
    /// <summary>
    /// Reads a PlayerMails, merging into obj when one is given. Email entries are appended,
    /// capacity is overwritten when present, and unknown fields go to extension data.
    /// </summary>
    private static global::Cmd.PlayerMails Read(global::Cmd.PlayerMails obj, global::ProtoBuf.ProtoReader reader)
    {
        int num;while ((num = reader.ReadFieldHeader()) > 0) switch (num) {
        case 1:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerMails(), reader); };
            // If obj already holds an emailInfo list, the decoded entries are added after its
            // existing ones.
            var __a_emailInfo = obj.emailInfo ?? new global::System.Collections.Generic.List<global::Cmd.EmailInfo>();
            {
                var __id = reader.FieldNumber;
                do 
                {
                    var __analyzer = global::ProtoBuf.ProtoReader.StartSubItem(reader); 
                    var __item = Read((global::Cmd.EmailInfo) null, reader);
                    global::ProtoBuf.ProtoReader.EndSubItem(__analyzer, reader);
                    __a_emailInfo.Add(__item);
                } 
                while (reader.TryReadFieldHeader(__id));
                continue;
            }
        case 2:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerMails(), reader); };
            // When merging, capacity keeps its prior value unless field 2 is present, because the
            // writer skips 0.
            obj.capacity = reader.ReadInt32();
            continue;
        default:
            if((object) obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerMails(), reader); };
            reader.AppendExtensionData(obj);
            continue;
        }
        // A message with no fields still produces an empty PlayerMails.
        if ((object) obj == null) global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.PlayerMails(), reader);
        return obj;
    }
    
    
    /// <summary>
    /// Writes a PlayerMoZuns: each element of moZunUnits goes out as its own length-delimited
    /// field-1 entry, followed by any stored extension data.
    /// </summary>
    private static void Write(global::Cmd.PlayerMoZuns obj, global::ProtoBuf.ProtoWriter writer)
    {
        // A subclass instance is rejected before anything is written, as in the other writers.
        if ((object) obj.GetType() != typeof(global::Cmd.PlayerMoZuns))
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PlayerMoZuns), obj.GetType());
        // A null moZunUnits list writes no entries.
        if(obj.moZunUnits != null)
        foreach(var __i in obj.moZunUnits)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
            var __t = global::ProtoBuf.ProtoWriter.StartSubItem(__i, writer);
            Write(__i, writer);
            global::ProtoBuf.ProtoWriter.EndSubItem(__t, writer);
        }
        // Extension data captured on this object is emitted last, after the known list entries.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
