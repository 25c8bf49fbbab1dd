/*
 * Encodes six game command messages into protobuf wire format with protobuf-net's ProtoWriter, and
 * decodes five of them with ProtoReader, as overloads on the CmdSerializer type model. Each Write
 * emits its fields in ascending field-number order, skips zero, null and empty-string values, and
 * then re-emits any unknown fields kept from an earlier read. Each Read loops over field headers
 * until the reader reports none left, creates the target object only when it needs one, and merges
 * into an object passed in. It also keeps unrecognised fields as extension data. Nested messages
 * call back into the matching overload of this same class, so both directions recurse through the
 * message tree inside length-prefixed sub-item framing.
 */
using System;
using System.Collections.Generic;
public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the request as field 1 (serId, varint int64) and field 2 (name, length-delimited
    /// string). For example, serId 5 and name "ab" encode as tag byte 0x08, value 0x05, then tag
    /// 0x12, length 2 and the two UTF-8 bytes.
    /// </summary>
    private static void Write(Cmd.ChangeGuildNameRequest obj, ProtoBuf.ProtoWriter writer)
    {
        // The check is on the exact runtime type, so an instance of a subclass throws instead of
        // being written with this fixed field layout, which would lose whatever the subclass adds.
        if(obj.GetType() != typeof(Cmd.ChangeGuildNameRequest)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChangeGuildNameRequest), obj.GetType());
        long val = obj.serId;
        // Zero is the protobuf default, so it is not written at all. A reader therefore cannot
        // tell an explicit 0 from an absent field. Negative ids are still written, and as an int64
        // varint they take ten bytes.
        if(val != ((long)0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(val, writer);
        }
        string name = obj.name;
        // Null and empty strings are both omitted. A receiver sees either case as a missing field,
        // so on read the name keeps whatever value the target object already had.
        if(name != null && name != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        // Appends the unknown fields this object collected when it was read. Without this step, a
        // message passed through this code would silently drop fields added by a newer schema.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a request, merging into obj when it is not null. Otherwise it builds a new instance
    /// on the first field it sees. Fields that are repeated in the stream overwrite earlier values,
    /// so the last occurrence wins.
    /// </summary>
    private static Cmd.ChangeGuildNameRequest Read(Cmd.ChangeGuildNameRequest obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the input or at the end of the current sub-item.
        // That 0 ends the loop, which also lets the same method read a nested copy of this
        // message.
        while((num = reader.ReadFieldHeader()) > 0) {
            if(num == 1) {
                // The object is created lazily and registered with NoteObject straight away,
                // before any field is stored, so that the reader's object tracking sees the
                // instance that is then filled.
                if(obj == null) {
                    obj = new Cmd.ChangeGuildNameRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.serId = reader.ReadInt64();
            }
            else if(num == 2) {
                if(obj == null) {
                    obj = new Cmd.ChangeGuildNameRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                Cmd.ChangeGuildNameRequest target = obj;
                string name = reader.ReadString();
                // The assignment is guarded, so a null result leaves the current name in place
                // instead of clearing it.
                if(name != null) target.name = name;
            }
            else {
                // Any field number other than 1 or 2 is not decoded. It is stored as extension
                // data on the object so that the matching Write can emit it again unchanged.
                if(obj == null) {
                    obj = new Cmd.ChangeGuildNameRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        // An empty message, or a sub-item with no fields, still yields a registered instance, so
        // callers never receive null from this method.
        if(obj == null) {
            obj = new Cmd.ChangeGuildNameRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes the response as two optional nested messages: field 1 (msg) and field 2 (bag). A null
    /// reference omits the field completely.
    /// </summary>
    private static void Write(Cmd.ChangeGuildNameResponse obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Cmd.ChangeGuildNameResponse)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChangeGuildNameResponse), obj.GetType());
        Cmd.Message msg = obj.msg;
        if(msg != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // StartSubItem and EndSubItem must bracket the nested Write in this order. They
            // produce the length prefix that the reader's StartSubItem relies on to know where the
            // nested message stops.
            ProtoBuf.SubItemToken msgToken = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
            CmdSerializer.Write(msg, writer);
            ProtoBuf.ProtoWriter.EndSubItem(msgToken, writer);
        }
        Cmd.HallRspForOpenBag bag = obj.bag;
        if(bag != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken bagToken = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            CmdSerializer.Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(bagToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a response. Each nested field is merged into the sub-object the target already
    /// holds, not into a fresh one.
    /// </summary>
    private static Cmd.ChangeGuildNameResponse Read(Cmd.ChangeGuildNameResponse obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(obj == null) {
                    obj = new Cmd.ChangeGuildNameResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                Cmd.ChangeGuildNameResponse target = obj;
                // The existing msg is passed to the nested Read, which merges into it. A second
                // field-1 occurrence in the stream therefore combines with the first instead of
                // replacing it, following protobuf merge rules for embedded messages.
                Cmd.Message oldMsg = obj.msg;
                // StartSubItem limits the reader to the nested message's length, so the nested
                // Read's header loop ends at that boundary and not at the end of the outer
                // message. EndSubItem then restores the outer limit.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message msg = CmdSerializer.Read(oldMsg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // The nested Read never returns null by the pattern shown here, but the guard
                // keeps a null from overwriting an existing msg.
                if(msg != null) target.msg = msg;
            }
            else if(num == 2) {
                if(obj == null) {
                    obj = new Cmd.ChangeGuildNameResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                Cmd.ChangeGuildNameResponse target = obj;
                // Same merge-into-existing step as field 1, applied to bag through the overload
                // for its type.
                Cmd.HallRspForOpenBag oldBag = obj.bag;
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.HallRspForOpenBag bag = CmdSerializer.Read(oldBag, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if(bag != null) target.bag = bag;
            }
            else {
                if(obj == null) {
                    obj = new Cmd.ChangeGuildNameResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if(obj == null) {
            obj = new Cmd.ChangeGuildNameResponse();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a single optional int32 field, moZunId, as field 1. A zero id produces no field
    /// bytes, only any stored extension data.
    /// </summary>
    private static void Write(Cmd.ChangeToMoZun obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Cmd.ChangeToMoZun)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChangeToMoZun), obj.GetType());
        int val = obj.moZunId;
        if(val != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads field 1 into moZunId, overwriting any earlier value, and keeps every other field
    /// number as extension data.
    /// </summary>
    private static Cmd.ChangeToMoZun Read(Cmd.ChangeToMoZun obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(obj == null) {
                    obj = new Cmd.ChangeToMoZun();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.moZunId = reader.ReadInt32();
            }
            else {
                if(obj == null) {
                    obj = new Cmd.ChangeToMoZun();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if(obj == null) {
            obj = new Cmd.ChangeToMoZun();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes one int32 flag-like field, success, as field 1. A value of 0 is omitted, so a reader
    /// cannot tell 0 from a missing field.
    /// </summary>
    private static void Write(Cmd.ChangeToMoZunSuccess obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Cmd.ChangeToMoZunSuccess)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChangeToMoZunSuccess), obj.GetType());
        int val = obj.success;
        if(val != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(val, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the Write above: field 1 sets success, anything else is preserved as extension data,
    /// and the result is never null.
    /// </summary>
    private static Cmd.ChangeToMoZunSuccess Read(Cmd.ChangeToMoZunSuccess obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(obj == null) {
                    obj = new Cmd.ChangeToMoZunSuccess();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.success = reader.ReadInt32();
            }
            else {
                if(obj == null) {
                    obj = new Cmd.ChangeToMoZunSuccess();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                reader.AppendExtensionData(obj);
            }
        }
        if(obj == null) {
            obj = new Cmd.ChangeToMoZunSuccess();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a character snapshot of 24 fields in field-number order. Scalars are varints skipped
    /// at zero. Position, guild info and the radio sub-message are nested messages skipped when
    /// null. Equipment and skills are repeated nested messages.
    /// </summary>
    private static void Write(Cmd.CharacterShow obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Cmd.CharacterShow)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.CharacterShow), obj.GetType());
        long val = obj.cid;
        if(val != ((long)0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(val, writer);
        }
        // A repeated message field is written unpacked: every element gets its own field-2 header
        // and length-prefixed body. A null list and an empty list both produce no bytes.
        List<Cmd.EquipmentShow> eqShow = obj.eqShow;
        if(eqShow != null) {
            List<Cmd.EquipmentShow>.Enumerator enumerator;
            enumerator = eqShow.GetEnumerator();
            while(enumerator.MoveNext()) {
                Cmd.EquipmentShow equipment = enumerator.Current;
                // The header is written inside the loop, once per element. List order is preserved
                // on the wire, and Read appends the elements back in that same order.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(equipment, writer);
                // A null element inside the list is passed straight to the EquipmentShow overload.
                // That overload's first line calls GetType on its argument.
                CmdSerializer.Write(equipment, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        int pid = obj.pid;
        if(pid != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pid, writer);
        }
        Cmd.Position pos = obj.pos;
        if(pos != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(pos, writer);
            CmdSerializer.Write(pos, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        string name = obj.name;
        // As with field 2 of the request, a null or empty name is not sent.
        if(name != null && name != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int pLv = obj.p_lv;
        if(pLv != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pLv, writer);
        }
        long honor = obj.honor;
        if(honor != ((long)0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(honor, writer);
        }
        int status = obj.status;
        if(status != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(status, writer);
        }
        int acBilling = obj.acBilling;
        if(acBilling != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(acBilling, writer);
        }
        // teamId is int64, unlike most scalars here, and is written with WriteInt64. It must be
        // read back with ReadInt64 to keep the full 64-bit range.
        long teamId = obj.teamId;
        if(teamId != ((long)0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(teamId, writer);
        }
        // Skills follow the same unpacked repeated layout as equipment, under field 11.
        List<Cmd.Skill> eqSkillArr = obj.eqSkillArr;
        if(eqSkillArr != null) {
            List<Cmd.Skill>.Enumerator enumerator;
            enumerator = eqSkillArr.GetEnumerator();
            while(enumerator.MoveNext()) {
                Cmd.Skill skill = enumerator.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(skill, writer);
                CmdSerializer.Write(skill, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        Cmd.GuildInfo guildInfo = obj.guildInfo;
        if(guildInfo != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(guildInfo, writer);
            CmdSerializer.Write(guildInfo, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int vipLv = obj.vip_lv;
        if(vipLv != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(vipLv, writer);
        }
        int maxNormalAttack = obj.maxNormalAttack;
        if(maxNormalAttack != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(maxNormalAttack, writer);
        }
        int currentPkBilling = obj.currentPkBilling;
        if(currentPkBilling != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(currentPkBilling, writer);
        }
        int ac = obj.ac;
        if(ac != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(ac, writer);
        }
        int attackBilling = obj.attackBilling;
        if(attackBilling != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attackBilling, writer);
        }
        long mostGold = obj.mostGold;
        if(mostGold != ((long)0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(mostGold, writer);
        }
        int attack = obj.attack;
        if(attack != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(attack, writer);
        }
        int lvBilling = obj.lvBilling;
        if(lvBilling != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(lvBilling, writer);
        }
        int pkPower = obj.pkPower;
        if(pkPower != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pkPower, writer);
        }
        int currentHeroBilling = obj.currentHeroBilling;
        if(currentHeroBilling != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(currentHeroBilling, writer);
        }
        int isChange = obj.isChange;
        if(isChange != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(isChange, writer);
        }
        // Field numbers above 15 need a two-byte tag. For field 24 with wire type 2, the tag value
        // is 24*8+2 = 194, which is written as varint bytes 0xC2 0x01.
        Cmd.RadioChangeToMoZun radioChangeToMoZun = obj.radioChangeToMoZun;
        if(radioChangeToMoZun != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(radioChangeToMoZun, writer);
            CmdSerializer.Write(radioChangeToMoZun, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Extension data is written last, after all known fields. Unknown fields read earlier
        // therefore come after fields 1 to 24 regardless of where they appeared in the input.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a character snapshot. Field 1 is handled directly. All other numbers go through the
    /// nested chain below, which shares the locals declared at its top.
    /// </summary>
    private static Cmd.CharacterShow Read(Cmd.CharacterShow obj, ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0) {
            if(num == 1) {
                if(obj == null) {
                    obj = new Cmd.CharacterShow();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.cid = reader.ReadInt64();
            }
            else {
                // These locals are declared once and reused by both repeated-field branches and by
                // the nested-message branches.
                List<Cmd.EquipmentShow> eqShow;
                int fieldNumber;
                ProtoBuf.SubItemToken token;
                if(num == 2) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // The list starts from whatever eqShow the target already holds. When that
                    // list is null, a new list is used for this branch.
                    eqShow = obj.eqShow;
                    if(eqShow == null) eqShow = new List<Cmd.EquipmentShow>();
                    // FieldNumber records the header just read (2 here), so the loop below can
                    // keep consuming headers only while they repeat that same number.
                    fieldNumber = reader.FieldNumber;
                    // A do-while is used because the first header has already been read by the
                    // outer loop. TryReadFieldHeader then consumes each following header with the
                    // same number and stops at the first different one, which is left for the
                    // outer loop.
                    do {
                        List<Cmd.EquipmentShow> list = eqShow;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element is read with null, so it is always a new instance and never
                        // merged with an existing list entry. Five consecutive field-2 entries
                        // give five Add calls.
                        Cmd.EquipmentShow equipment = CmdSerializer.Read((Cmd.EquipmentShow)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(equipment);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                }
                else if(num == 3) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.pid = reader.ReadInt32();
                }
                else if(num == 4) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    Cmd.CharacterShow target = obj;
                    // Position is merged into the existing pos, like msg and bag in the response
                    // above.
                    Cmd.Position oldPos = obj.pos;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Position pos = CmdSerializer.Read(oldPos, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(pos != null) target.pos = pos;
                }
                else if(num == 5) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    Cmd.CharacterShow target = obj;
                    string name = reader.ReadString();
                    // A null string result leaves the current name in place, as in the request
                    // reader.
                    if(name != null) target.name = name;
                }
                else if(num == 6) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.p_lv = reader.ReadInt32();
                }
                else if(num == 7) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.honor = reader.ReadInt64();
                }
                else if(num == 8) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.status = reader.ReadInt32();
                }
                else if(num == 9) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.acBilling = reader.ReadInt32();
                }
                else if(num == 10) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.teamId = reader.ReadInt64();
                }
                else if(num == 11) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    // Skills use the same do-while pattern as equipment. It starts from the
                    // existing eqSkillArr when there is one, or from a new list when it is null.
                    List<Cmd.Skill> eqSkillArr = obj.eqSkillArr;
                    if(eqSkillArr == null) eqSkillArr = new List<Cmd.Skill>();
                    fieldNumber = reader.FieldNumber;
                    do {
                        List<Cmd.Skill> list = eqSkillArr;
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each skill is decoded inside its own sub-item bounds, so a skill body
                        // cannot read past its own length into the next field-11 element.
                        Cmd.Skill skill = CmdSerializer.Read((Cmd.Skill)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        list.Add(skill);
                    }
                    while(reader.TryReadFieldHeader(fieldNumber));
                }
                else if(num == 12) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    Cmd.CharacterShow target = obj;
                    // Guild info merges into the existing instance through the nested Read, so
                    // fields that are absent from the stream keep their old values.
                    Cmd.GuildInfo oldGuildInfo = obj.guildInfo;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.GuildInfo guildInfo = CmdSerializer.Read(oldGuildInfo, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(guildInfo != null) target.guildInfo = guildInfo;
                }
                else if(num == 13) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.vip_lv = reader.ReadInt32();
                }
                else if(num == 14) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.maxNormalAttack = reader.ReadInt32();
                }
                else if(num == 15) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.currentPkBilling = reader.ReadInt32();
                }
                else if(num == 16) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.ac = reader.ReadInt32();
                }
                else if(num == 17) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.attackBilling = reader.ReadInt32();
                }
                else if(num == 18) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.mostGold = reader.ReadInt64();
                }
                else if(num == 19) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.attack = reader.ReadInt32();
                }
                else if(num == 20) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.lvBilling = reader.ReadInt32();
                }
                else if(num == 21) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.pkPower = reader.ReadInt32();
                }
                else if(num == 22) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.currentHeroBilling = reader.ReadInt32();
                }
                else if(num == 23) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    obj.isChange = reader.ReadInt32();
                }
                else if(num == 24) {
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    Cmd.CharacterShow target = obj;
                    // The radio sub-message follows the same merge pattern as position and guild
                    // info.
                    Cmd.RadioChangeToMoZun oldRadioChangeToMoZun = obj.radioChangeToMoZun;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.RadioChangeToMoZun radioChangeToMoZun = CmdSerializer.Read(oldRadioChangeToMoZun, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if(radioChangeToMoZun != null) target.radioChangeToMoZun = radioChangeToMoZun;
                }
                else {
                    // Field numbers other than 1 to 24 are kept as extension data and are emitted
                    // again by the Write for this type.
                    if(obj == null) {
                        obj = new Cmd.CharacterShow();
                        ProtoBuf.ProtoReader.NoteObject(obj, reader);
                    }
                    reader.AppendExtensionData(obj);
                }
            }
        }
        // A snapshot with no fields still comes back as a new registered CharacterShow instead of
        // null.
        if(obj == null) {
            obj = new Cmd.CharacterShow();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a contact-list style entry with eight scalar or string fields: cid (int64), pid,
    /// name, plv, vlv, sceneName, offline and relation. Each field is omitted when it holds its
    /// default.
    /// </summary>
    private static void Write(Cmd.CharAttention obj, ProtoBuf.ProtoWriter writer)
    {
        if(obj.GetType() != typeof(Cmd.CharAttention)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.CharAttention), obj.GetType());
        long val = obj.cid;
        if(val != ((long)0)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(val, writer);
        }
        int pid = obj.pid;
        if(pid != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pid, writer);
        }
        string name = obj.name;
        // Null and empty names are treated alike here, as in the other messages of this file.
        if(name != null && name != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(name, writer);
        }
        int plv = obj.plv;
        if(plv != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(plv, writer);
        }
        int vlv = obj.vlv;
        if(vlv != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(vlv, writer);
        }
        string sceneName = obj.sceneName;
        // sceneName gets the same null-or-empty skip, so a reader sees an absent field for both.
        if(sceneName != null && sceneName != "") {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(sceneName, writer);
        }
        int offline = obj.offline;
        // offline and relation are int32 varints. A value of 0 for either is indistinguishable on
        // the wire from the field being absent.
        if(offline != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(offline, writer);
        }
        int relation = obj.relation;
        if(relation != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(relation, writer);
        }
        // Any unknown fields collected on this object are written after field 8, keeping the
        // output in order after the known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
