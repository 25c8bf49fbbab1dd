/*
 * Converts several battle-related message types to and from the protocol buffer wire format,
 * inside a partial serializer class derived from the protobuf-net TypeModel. Each type has a Write
 * overload and a Read overload. Write emits the type's non-default fields in field-number order
 * and then appends any unknown data kept from an earlier read. Read loops over field headers until
 * the reader reports none left, and fills an instance that it creates when first needed. Nested
 * messages and lists of messages are handled by calling the matching overload between StartSubItem
 * and EndSubItem, so each Write and Read pair must agree on field numbers and wire types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Reads one skill record. Fields 1 to 5 are each a varint decoded as a 32-bit integer into id,
    /// range, limit, cd and rsp, and a repeated field overwrites its earlier value. The list
    /// readers below pass null, so the object is created only when the first header arrives, or
    /// after the loop if there is none.
    /// </summary>
    private static global::Cmd.BattleSkill Read(global::Cmd.BattleSkill instance, ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader returns zero at the end of the current sub-item or stream, so this loop
        // stops at the message boundary set by the caller's StartSubItem.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    // Creating the object lazily and handing it to NoteObject before filling it
                    // registers it with the reader for protobuf-net's reference tracking; every
                    // case repeats this guard because any field may come first.
                    if (instance == null)
                    {
                        Cmd.BattleSkill battleSkill = new Cmd.BattleSkill();
                        ProtoReader.NoteObject(battleSkill, source);
                        instance = battleSkill;
                    }
                    // A sender that omits zero values never sends this field for id 0, so in that
                    // case id keeps its default.
                    instance.id = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        Cmd.BattleSkill battleSkill2 = new Cmd.BattleSkill();
                        ProtoReader.NoteObject(battleSkill2, source);
                        instance = battleSkill2;
                    }
                    instance.range = source.ReadInt32();
                    continue;
                case 3:
                    if (instance == null)
                    {
                        Cmd.BattleSkill battleSkill3 = new Cmd.BattleSkill();
                        ProtoReader.NoteObject(battleSkill3, source);
                        instance = battleSkill3;
                    }
                    instance.limit = source.ReadInt32();
                    continue;
                case 4:
                    if (instance == null)
                    {
                        Cmd.BattleSkill battleSkill4 = new Cmd.BattleSkill();
                        ProtoReader.NoteObject(battleSkill4, source);
                        instance = battleSkill4;
                    }
                    instance.cd = source.ReadInt32();
                    continue;
                case 5:
                    if (instance == null)
                    {
                        Cmd.BattleSkill battleSkill5 = new Cmd.BattleSkill();
                        ProtoReader.NoteObject(battleSkill5, source);
                        instance = battleSkill5;
                    }
                    instance.rsp = source.ReadInt32();
                    continue;
            }
            // Reached only for field numbers not handled above. The bytes are kept as extension
            // data so that a later Write of this instance can emit them again through
            // AppendExtensionData.
            if (instance == null)
            {
                Cmd.BattleSkill battleSkill6 = new Cmd.BattleSkill();
                ProtoReader.NoteObject(battleSkill6, source);
                instance = battleSkill6;
            }

            // AppendExtensionData consumes and stores the whole unknown field, so the loop resumes
            // at the next header instead of failing on data it does not recognize.
            source.AppendExtensionData(instance);
        }

        // An empty message has no headers at all, so without this fallback the method would return
        // null instead of an object with default values.
        if (instance == null)
        {
            Cmd.BattleSkill battleSkill7 = new Cmd.BattleSkill();
            ProtoReader.NoteObject(battleSkill7, source);
            instance = battleSkill7;
        }
        return instance;
    }

    /// <summary>
    /// Writes the skills list as repeated field 1, one length-delimited entry per skill, and writes
    /// nothing for a null or empty list. For example, two skills produce two separate headers, each
    /// 0x0A (field 1 shifted left by three, ORed with wire type 2), and each is followed by its own
    /// length and body.
    /// </summary>
    private static void Write(global::Cmd.BattleSkillInit instance, ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived class could carry members this layout cannot
        // write, so ThrowUnexpectedSubtype raises an exception rather than dropping them silently.
        if (instance.GetType() != typeof(Cmd.BattleSkillInit))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleSkillInit), instance.GetType());
        }
        List<global::Cmd.BattleSkill> skills = instance.skills;
        if (skills != null)
        {
            List<global::Cmd.BattleSkill> list = skills;
            foreach (Cmd.BattleSkill item in list)
            {
                // The header must be written before StartSubItem, which reserves room for the
                // length prefix that EndSubItem fills in once the nested Write has produced the
                // body.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                // Each token is closed right after its own nested Write, so sub-items are closed
                // in the reverse order they were opened.
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        // Unknown fields captured by an earlier Read are written last, after all known fields.
        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads repeated field 1 as a run of skills. Each entry is parsed by the BattleSkill reader
    /// above with a null starting instance, so each entry becomes a new object.
    /// </summary>
    private static global::Cmd.BattleSkillInit Read(global::Cmd.BattleSkillInit instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        Cmd.BattleSkillInit battleSkillInit = new Cmd.BattleSkillInit();
                        ProtoReader.NoteObject(battleSkillInit, source);
                        instance = battleSkillInit;
                    }
                    List<global::Cmd.BattleSkill> skills = instance.skills;
                    if (skills == null)
                    {
                        skills = new List<Cmd.BattleSkill>();
                    }
                    // The current field number is saved so that the do-while below can keep
                    // consuming consecutive entries of the same field without going back to the
                    // outer switch.
                    int num = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only if it has the same field
                    // number. Any other header is left for the outer loop, so entries separated by
                    // other fields are still read, in a later pass through the switch.
                    do
                    {
                        List<global::Cmd.BattleSkill> destination = skills;
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read sees its fields end where ReadFieldHeader
                        // returns zero. EndSubItem then checks the boundary and restores the outer
                        // limit.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Cmd.BattleSkill item = Read((Cmd.BattleSkill)null, source);
                        ProtoReader.EndSubItem(token, source);
                        destination.Add(item);
                    }
                    while (source.TryReadFieldHeader(num));
                    continue;
                }
            }
            if (instance == null)
            {
                Cmd.BattleSkillInit battleSkillInit2 = new Cmd.BattleSkillInit();
                ProtoReader.NoteObject(battleSkillInit2, source);
                instance = battleSkillInit2;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleSkillInit battleSkillInit3 = new Cmd.BattleSkillInit();
            ProtoReader.NoteObject(battleSkillInit3, source);
            instance = battleSkillInit3;
        }
        return instance;
    }

    /// <summary>
    /// Writes attackerCid as field 1 and sid as field 2, both as varints, followed by the
    /// skillStatus list as repeated field 3. Zero values are omitted: sid 5 produces the bytes 0x10
    /// 0x05, while sid 0 writes nothing and the reader leaves the field at its default.
    /// </summary>
    private static void Write(global::Cmd.BattleSkillStates instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleSkillStates))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleSkillStates), instance.GetType());
        }
        long attackerCid = instance.attackerCid;
        if (attackerCid != 0)
        {
            // This is plain varint encoding, so a negative attackerCid takes ten bytes on the
            // wire, while a positive value below 128 takes one.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(attackerCid, dest);
        }
        int sid = instance.sid;
        if (sid != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(sid, dest);
        }
        List<global::Cmd.SkillState> skillStatus = instance.skillStatus;
        if (skillStatus != null)
        {
            List<global::Cmd.SkillState> list = skillStatus;
            foreach (Cmd.SkillState item in list)
            {
                // Each state gets its own field 3 header; the list is never written packed because
                // its items are messages.
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reverses the Write above. Field 1 is read as a 64-bit varint, field 2 as a 32-bit varint,
    /// and field 3 goes through the same sub-item loop used for skills.
    /// </summary>
    private static global::Cmd.BattleSkillStates Read(global::Cmd.BattleSkillStates instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleSkillStates battleSkillStates = new Cmd.BattleSkillStates();
                        ProtoReader.NoteObject(battleSkillStates, source);
                        instance = battleSkillStates;
                    }
                    // The width here must match the WriteInt64 that the writer uses for field 1.
                    instance.attackerCid = source.ReadInt64();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        Cmd.BattleSkillStates battleSkillStates2 = new Cmd.BattleSkillStates();
                        ProtoReader.NoteObject(battleSkillStates2, source);
                        instance = battleSkillStates2;
                    }
                    // sid is read as a 32-bit varint, matching the WriteInt32 used for field 2.
                    instance.sid = source.ReadInt32();
                    continue;
                case 3:
                {
                    if (instance == null)
                    {
                        Cmd.BattleSkillStates battleSkillStates3 = new Cmd.BattleSkillStates();
                        ProtoReader.NoteObject(battleSkillStates3, source);
                        instance = battleSkillStates3;
                    }
                    List<global::Cmd.SkillState> skillStatus = instance.skillStatus;
                    if (skillStatus == null)
                    {
                        skillStatus = new List<Cmd.SkillState>();
                    }
                    int num = source.FieldNumber;
                    do
                    {
                        List<global::Cmd.SkillState> destination = skillStatus;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Casting null selects the SkillState overload of Read at compile time;
                        // without the cast the call would be ambiguous among the many Read
                        // overloads in this class.
                        Cmd.SkillState item = Read((Cmd.SkillState)null, source);
                        ProtoReader.EndSubItem(token, source);
                        destination.Add(item);
                    }
                    while (source.TryReadFieldHeader(num));
                    continue;
                }
            }
            if (instance == null)
            {
                Cmd.BattleSkillStates battleSkillStates4 = new Cmd.BattleSkillStates();
                ProtoReader.NoteObject(battleSkillStates4, source);
                instance = battleSkillStates4;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleSkillStates battleSkillStates5 = new Cmd.BattleSkillStates();
            ProtoReader.NoteObject(battleSkillStates5, source);
            instance = battleSkillStates5;
        }
        return instance;
    }

    /// <summary>
    /// Writes the single start value as varint field 1 and skips it when zero, so start 0
    /// serializes to no bytes apart from any extension data.
    /// </summary>
    private static void Write(global::Cmd.BattleTeamBattleStart instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleTeamBattleStart))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleTeamBattleStart), instance.GetType());
        }
        int start = instance.start;
        if (start != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(start, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads field 1 into start and keeps any other field as extension data. Input with no fields
    /// still yields a new instance with start at its default.
    /// </summary>
    private static global::Cmd.BattleTeamBattleStart Read(global::Cmd.BattleTeamBattleStart instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleTeamBattleStart battleTeamBattleStart = new Cmd.BattleTeamBattleStart();
                        ProtoReader.NoteObject(battleTeamBattleStart, source);
                        instance = battleTeamBattleStart;
                    }
                    instance.start = source.ReadInt32();
                    continue;
            }
            if (instance == null)
            {
                Cmd.BattleTeamBattleStart battleTeamBattleStart2 = new Cmd.BattleTeamBattleStart();
                ProtoReader.NoteObject(battleTeamBattleStart2, source);
                instance = battleTeamBattleStart2;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleTeamBattleStart battleTeamBattleStart3 = new Cmd.BattleTeamBattleStart();
            ProtoReader.NoteObject(battleTeamBattleStart3, source);
            instance = battleTeamBattleStart3;
        }
        return instance;
    }

    /// <summary>
    /// Writes cid as varint field 1 when it is nonzero. For example, cid 300 becomes header 0x08
    /// followed by the two varint bytes 0xAC 0x02.
    /// </summary>
    private static void Write(global::Cmd.BattleTryToJoin instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleTryToJoin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleTryToJoin), instance.GetType());
        }
        long cid = instance.cid;
        if (cid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(cid, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads cid from field 1 with ReadInt64 to match the writer; if the field occurs more than
    /// once, the last value wins.
    /// </summary>
    private static global::Cmd.BattleTryToJoin Read(global::Cmd.BattleTryToJoin instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleTryToJoin battleTryToJoin = new Cmd.BattleTryToJoin();
                        ProtoReader.NoteObject(battleTryToJoin, source);
                        instance = battleTryToJoin;
                    }
                    instance.cid = source.ReadInt64();
                    continue;
            }
            if (instance == null)
            {
                Cmd.BattleTryToJoin battleTryToJoin2 = new Cmd.BattleTryToJoin();
                ProtoReader.NoteObject(battleTryToJoin2, source);
                instance = battleTryToJoin2;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleTryToJoin battleTryToJoin3 = new Cmd.BattleTryToJoin();
            ProtoReader.NoteObject(battleTryToJoin3, source);
            instance = battleTryToJoin3;
        }
        return instance;
    }

    /// <summary>
    /// Writes action as varint field 1 only when it is nonzero. In the standard int32 encoding a
    /// negative action is sign-extended to a ten-byte varint.
    /// </summary>
    private static void Write(global::Cmd.BattleUsePotion instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleUsePotion))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleUsePotion), instance.GetType());
        }
        int action = instance.action;
        if (action != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(action, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads action from field 1 and creates the instance on first use, like the other readers
    /// here.
    /// </summary>
    private static global::Cmd.BattleUsePotion Read(global::Cmd.BattleUsePotion instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleUsePotion battleUsePotion = new Cmd.BattleUsePotion();
                        ProtoReader.NoteObject(battleUsePotion, source);
                        instance = battleUsePotion;
                    }
                    instance.action = source.ReadInt32();
                    continue;
            }
            if (instance == null)
            {
                Cmd.BattleUsePotion battleUsePotion2 = new Cmd.BattleUsePotion();
                ProtoReader.NoteObject(battleUsePotion2, source);
                instance = battleUsePotion2;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleUsePotion battleUsePotion3 = new Cmd.BattleUsePotion();
            ProtoReader.NoteObject(battleUsePotion3, source);
            instance = battleUsePotion3;
        }
        return instance;
    }

    /// <summary>
    /// Writes leader_cid as field 1, each character_list entry as a length-delimited field 2, and
    /// each update_info value as its own unpacked varint field 3. For update_info holding 1 and 2,
    /// the field 3 bytes are 0x18 0x01 0x18 0x02.
    /// </summary>
    private static void Write(global::Cmd.BattleWaitingList instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleWaitingList))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleWaitingList), instance.GetType());
        }
        long leader_cid = instance.leader_cid;
        if (leader_cid != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(leader_cid, dest);
        }
        List<global::Cmd.CharacterShow> character_list = instance.character_list;
        if (character_list != null)
        {
            List<global::Cmd.CharacterShow> list = character_list;
            foreach (Cmd.CharacterShow item in list)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                // Each character entry is written by the CharacterShow overload of Write inside
                // its own length-prefixed span.
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<int> update_info = instance.update_info;
        if (update_info != null)
        {
            List<int> list2 = update_info;
            // One header per value means the packed form is never produced here, although the
            // reader below accepts both forms.
            foreach (int item2 in list2)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
                ProtoWriter.WriteInt32(item2, dest);
            }
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads the same three fields. Field 3 is the only field in this file whose reader checks the
    /// wire type, because repeated integers may arrive either packed or one per header.
    /// </summary>
    private static global::Cmd.BattleWaitingList Read(global::Cmd.BattleWaitingList instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleWaitingList battleWaitingList = new Cmd.BattleWaitingList();
                        ProtoReader.NoteObject(battleWaitingList, source);
                        instance = battleWaitingList;
                    }
                    instance.leader_cid = source.ReadInt64();
                    continue;
                case 2:
                {
                    if (instance == null)
                    {
                        Cmd.BattleWaitingList battleWaitingList2 = new Cmd.BattleWaitingList();
                        ProtoReader.NoteObject(battleWaitingList2, source);
                        instance = battleWaitingList2;
                    }
                    List<global::Cmd.CharacterShow> character_list = instance.character_list;
                    if (character_list == null)
                    {
                        character_list = new List<Cmd.CharacterShow>();
                    }
                    int num = source.FieldNumber;
                    do
                    {
                        List<global::Cmd.CharacterShow> destination = character_list;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        Cmd.CharacterShow item = Read((Cmd.CharacterShow)null, source);
                        ProtoReader.EndSubItem(token, source);
                        destination.Add(item);
                    }
                    while (source.TryReadFieldHeader(num));
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        Cmd.BattleWaitingList battleWaitingList3 = new Cmd.BattleWaitingList();
                        ProtoReader.NoteObject(battleWaitingList3, source);
                        instance = battleWaitingList3;
                    }
                    List<int> update_info = instance.update_info;
                    if (update_info == null)
                    {
                        update_info = new List<int>();
                    }
                    // A wire type other than String means the sender wrote one varint per header,
                    // as the Write above does. Those values are collected by the same do-while
                    // pattern used for message lists.
                    if (source.WireType != WireType.String)
                    {
                        int num2 = source.FieldNumber;
                        do
                        {
                            // Each value came with its own header, so TryReadFieldHeader consumes
                            // the next value's header before the next ReadInt32.
                            update_info.Add(source.ReadInt32());
                        }
                        while (source.TryReadFieldHeader(num2));
                    }
                    else
                    {
                        // Wire type String means a packed run: a single length prefix followed by
                        // back-to-back varints. For 0x1A 0x02 0x01 0x02 the loop reads 1 and 2,
                        // and HasSubValue then returns false at the end of the two-byte span.
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            update_info.Add(source.ReadInt32());
                        }

                        // EndSubItem restores the outer read limit; without it the reader would
                        // stay confined to the packed span.
                        ProtoReader.EndSubItem(token2, source);
                    }
                    continue;
                }
            }
            if (instance == null)
            {
                Cmd.BattleWaitingList battleWaitingList4 = new Cmd.BattleWaitingList();
                ProtoReader.NoteObject(battleWaitingList4, source);
                instance = battleWaitingList4;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleWaitingList battleWaitingList5 = new Cmd.BattleWaitingList();
            ProtoReader.NoteObject(battleWaitingList5, source);
            instance = battleWaitingList5;
        }
        return instance;
    }

    /// <summary>
    /// Writes senceInfo entries as repeated field 1 and lordInfo entries as repeated field 2, each
    /// as a nested message produced by the matching Write overload below. All senceInfo entries are
    /// written before any lordInfo entry, although the reader accepts them in any order.
    /// </summary>
    private static void Write(global::Cmd.BattleWorldRatingInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleWorldRatingInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleWorldRatingInfo), instance.GetType());
        }
        List<global::Cmd.BattleWorldRatingInfo.SenceInfo> senceInfo = instance.senceInfo;
        if (senceInfo != null)
        {
            List<global::Cmd.BattleWorldRatingInfo.SenceInfo> list = senceInfo;
            foreach (Cmd.BattleWorldRatingInfo.SenceInfo item in list)
            {
                // Field 1 uses wire type String because each entry is a nested message, which
                // gives the header byte 0x0A.
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                SubItemToken token = ProtoWriter.StartSubItem(item, dest);
                Write(item, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        List<global::Cmd.BattleWorldRatingInfo.LordInfo> lordInfo = instance.lordInfo;
        if (lordInfo != null)
        {
            List<global::Cmd.BattleWorldRatingInfo.LordInfo> list2 = lordInfo;
            foreach (Cmd.BattleWorldRatingInfo.LordInfo item2 in list2)
            {
                // Field 2 with wire type String gives the header byte 0x12.
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken token2 = ProtoWriter.StartSubItem(item2, dest);
                Write(item2, dest);
                ProtoWriter.EndSubItem(token2, dest);
            }
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads repeated fields 1 and 2 with the same per-entry sub-item loop. Because
    /// TryReadFieldHeader stops at a header with a different number, interleaved senceInfo and
    /// lordInfo entries are handled by alternating passes through the switch.
    /// </summary>
    private static global::Cmd.BattleWorldRatingInfo Read(global::Cmd.BattleWorldRatingInfo instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo battleWorldRatingInfo = new Cmd.BattleWorldRatingInfo();
                        ProtoReader.NoteObject(battleWorldRatingInfo, source);
                        instance = battleWorldRatingInfo;
                    }
                    List<global::Cmd.BattleWorldRatingInfo.SenceInfo> senceInfo = instance.senceInfo;
                    if (senceInfo == null)
                    {
                        senceInfo = new List<Cmd.BattleWorldRatingInfo.SenceInfo>();
                    }
                    int num = source.FieldNumber;
                    do
                    {
                        List<global::Cmd.BattleWorldRatingInfo.SenceInfo> destination = senceInfo;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes the SenceInfo reader below create a new object for
                        // this entry instead of reusing one.
                        Cmd.BattleWorldRatingInfo.SenceInfo item = Read((Cmd.BattleWorldRatingInfo.SenceInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        destination.Add(item);
                    }
                    while (source.TryReadFieldHeader(num));
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo battleWorldRatingInfo2 = new Cmd.BattleWorldRatingInfo();
                        ProtoReader.NoteObject(battleWorldRatingInfo2, source);
                        instance = battleWorldRatingInfo2;
                    }
                    List<global::Cmd.BattleWorldRatingInfo.LordInfo> lordInfo = instance.lordInfo;
                    if (lordInfo == null)
                    {
                        lordInfo = new List<Cmd.BattleWorldRatingInfo.LordInfo>();
                    }
                    int num2 = source.FieldNumber;
                    do
                    {
                        List<global::Cmd.BattleWorldRatingInfo.LordInfo> destination2 = lordInfo;
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        Cmd.BattleWorldRatingInfo.LordInfo item2 = Read((Cmd.BattleWorldRatingInfo.LordInfo)null, source);
                        ProtoReader.EndSubItem(token2, source);
                        destination2.Add(item2);
                    }
                    while (source.TryReadFieldHeader(num2));
                    continue;
                }
            }
            if (instance == null)
            {
                Cmd.BattleWorldRatingInfo battleWorldRatingInfo3 = new Cmd.BattleWorldRatingInfo();
                ProtoReader.NoteObject(battleWorldRatingInfo3, source);
                instance = battleWorldRatingInfo3;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleWorldRatingInfo battleWorldRatingInfo4 = new Cmd.BattleWorldRatingInfo();
            ProtoReader.NoteObject(battleWorldRatingInfo4, source);
            instance = battleWorldRatingInfo4;
        }
        return instance;
    }

    /// <summary>
    /// Writes six fields in number order: gateId, lordCid, lordName, lordStars, lordTimes and
    /// totalStars. Each is skipped at its default, which is zero for numbers and null or empty for
    /// the name, so a record with only gateId 3 set encodes as 0x08 0x03.
    /// </summary>
    private static void Write(global::Cmd.BattleWorldRatingInfo.LordInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleWorldRatingInfo.LordInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleWorldRatingInfo.LordInfo), instance.GetType());
        }
        int gateId = instance.gateId;
        if (gateId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(gateId, dest);
        }
        long lordCid = instance.lordCid;
        if (lordCid != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(lordCid, dest);
        }
        string lordName = instance.lordName;
        // Both null and the empty string count as absent, so a reader cannot tell an empty name
        // from a missing one.
        if (lordName != null && lordName != "")
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            // WriteString emits the UTF-8 byte length as a varint followed by the bytes, which
            // matches wire type String.
            ProtoWriter.WriteString(lordName, dest);
        }
        int lordStars = instance.lordStars;
        if (lordStars != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(lordStars, dest);
        }
        int lordTimes = instance.lordTimes;
        if (lordTimes != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(lordTimes, dest);
        }
        int totalStars = instance.totalStars;
        if (totalStars != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(totalStars, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Fills a LordInfo from fields 1 to 6. Field 2 is read as a 64-bit varint to match the writer,
    /// and the other numeric fields are read as 32-bit.
    /// </summary>
    private static global::Cmd.BattleWorldRatingInfo.LordInfo Read(global::Cmd.BattleWorldRatingInfo.LordInfo instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.LordInfo lordInfo = new Cmd.BattleWorldRatingInfo.LordInfo();
                        ProtoReader.NoteObject(lordInfo, source);
                        instance = lordInfo;
                    }
                    instance.gateId = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.LordInfo lordInfo2 = new Cmd.BattleWorldRatingInfo.LordInfo();
                        ProtoReader.NoteObject(lordInfo2, source);
                        instance = lordInfo2;
                    }
                    instance.lordCid = source.ReadInt64();
                    continue;
                case 3:
                {
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.LordInfo lordInfo3 = new Cmd.BattleWorldRatingInfo.LordInfo();
                        ProtoReader.NoteObject(lordInfo3, source);
                        instance = lordInfo3;
                    }
                    string lordName = source.ReadString();
                    // The name is assigned only when ReadString returns a value, so a null result
                    // leaves the current name unchanged.
                    if (lordName != null)
                    {
                        instance.lordName = lordName;
                    }
                    continue;
                }
                case 4:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.LordInfo lordInfo4 = new Cmd.BattleWorldRatingInfo.LordInfo();
                        ProtoReader.NoteObject(lordInfo4, source);
                        instance = lordInfo4;
                    }
                    instance.lordStars = source.ReadInt32();
                    continue;
                case 5:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.LordInfo lordInfo5 = new Cmd.BattleWorldRatingInfo.LordInfo();
                        ProtoReader.NoteObject(lordInfo5, source);
                        instance = lordInfo5;
                    }
                    instance.lordTimes = source.ReadInt32();
                    continue;
                case 6:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.LordInfo lordInfo6 = new Cmd.BattleWorldRatingInfo.LordInfo();
                        ProtoReader.NoteObject(lordInfo6, source);
                        instance = lordInfo6;
                    }
                    instance.totalStars = source.ReadInt32();
                    continue;
            }
            if (instance == null)
            {
                Cmd.BattleWorldRatingInfo.LordInfo lordInfo7 = new Cmd.BattleWorldRatingInfo.LordInfo();
                ProtoReader.NoteObject(lordInfo7, source);
                instance = lordInfo7;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleWorldRatingInfo.LordInfo lordInfo8 = new Cmd.BattleWorldRatingInfo.LordInfo();
            ProtoReader.NoteObject(lordInfo8, source);
            instance = lordInfo8;
        }
        return instance;
    }

    /// <summary>
    /// Writes gateId as field 1 and limitLevel as field 2, both as varints and both omitted when
    /// zero.
    /// </summary>
    private static void Write(global::Cmd.BattleWorldRatingInfo.SenceInfo instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(Cmd.BattleWorldRatingInfo.SenceInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleWorldRatingInfo.SenceInfo), instance.GetType());
        }
        int gateId = instance.gateId;
        if (gateId != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(gateId, dest);
        }
        int limitLevel = instance.limitLevel;
        if (limitLevel != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(limitLevel, dest);
        }

        ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads gateId and limitLevel back from fields 1 and 2. When both are absent, the fallback
    /// after the loop still returns a new object with its default values.
    /// </summary>
    private static global::Cmd.BattleWorldRatingInfo.SenceInfo Read(global::Cmd.BattleWorldRatingInfo.SenceInfo instance, ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.SenceInfo senceInfo = new Cmd.BattleWorldRatingInfo.SenceInfo();
                        ProtoReader.NoteObject(senceInfo, source);
                        instance = senceInfo;
                    }
                    instance.gateId = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null)
                    {
                        Cmd.BattleWorldRatingInfo.SenceInfo senceInfo2 = new Cmd.BattleWorldRatingInfo.SenceInfo();
                        ProtoReader.NoteObject(senceInfo2, source);
                        instance = senceInfo2;
                    }
                    instance.limitLevel = source.ReadInt32();
                    continue;
            }
            if (instance == null)
            {
                Cmd.BattleWorldRatingInfo.SenceInfo senceInfo3 = new Cmd.BattleWorldRatingInfo.SenceInfo();
                ProtoReader.NoteObject(senceInfo3, source);
                instance = senceInfo3;
            }

            source.AppendExtensionData(instance);
        }

        if (instance == null)
        {
            Cmd.BattleWorldRatingInfo.SenceInfo senceInfo4 = new Cmd.BattleWorldRatingInfo.SenceInfo();
            ProtoReader.NoteObject(senceInfo4, source);
            instance = senceInfo4;
        }
        return instance;
    }
}
