/*
 * Converts a set of command messages to and from the protocol buffer wire format through paired
 * static Write and Read overloads on the CmdSerializer type model, chosen by the static type of
 * the instance argument. Each Write checks for an exact runtime type and emits only fields that
 * differ from their zero, null or empty default. It wraps nested messages as length-prefixed
 * sub-items by calling the matching Write overload, and finishes by re-emitting any preserved
 * unknown fields. Each Read loops over field headers until the current message or sub-item ends,
 * creates the instance lazily and registers it with the reader, merges single nested messages into
 * any object already present, and stores unrecognised fields as extension data. Nested calls must
 * be bracketed by StartSubItem and EndSubItem, in that order, so the reader or writer knows where
 * the embedded message's bytes begin and end.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;
public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Reads or merges a SystemRechargeResult. A null instance is created only when the first field
    /// arrives or at the end, so an empty payload still returns a fresh object. A non-null instance
    /// is updated in place, and a later value for a scalar field overwrites an earlier one.
    /// </summary>
    private static global::Cmd.SystemRechargeResult Read(global::Cmd.SystemRechargeResult instance, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the stream or of the enclosing sub-item, which
        // is what ends this loop when the message is nested inside another.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Declared once outside the switch so every nested-message case can reuse the same
            // variable.
            SubItemToken token;
            switch (num)
            {
                case 1:
                    // NoteObject registers the new object with the reader as soon as it exists,
                    // before any nested read runs.
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRechargeResult(), source); }
                    global::Cmd.SystemRechargeResult val = instance;
                    // Passing the current msg lets the nested Read merge into it instead of
                    // replacing it; the call resolves to the Message overload by static type.
                    global::Cmd.Message val2 = instance.msg;
                    // StartSubItem reads the length prefix and limits the reader to those bytes
                    // until EndSubItem; without EndSubItem the reader would stay confined to the
                    // nested message.
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Message val3 = Read(val2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    // Only a non-null result is assigned, so an existing msg is kept if the nested
                    // read returns nothing.
                    if (val3 != null) val.msg = val3;
                    continue;
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRechargeResult(), source); }
                    global::Cmd.SystemRechargeResult val4 = instance;
                    // Same merge pattern for player under field 2, resolving to the Player
                    // overload.
                    global::Cmd.Player val5 = instance.player;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Player val6 = Read(val5, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val6 != null) val4.player = val6;
                    continue;
                case 3:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRechargeResult(), source); }
                    // Field 3 is read as a 64-bit integer, unlike the 32-bit scalars elsewhere in
                    // this file.
                    instance.totalMoney = source.ReadInt64();
                    continue;
            }
            // Any field number not matched above falls through to here and is kept as extension
            // data, so it can be written back later.
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRechargeResult(), source); }
            source.AppendExtensionData(instance);
        }
        // Reached when the payload had no fields at all, for example a zero-length sub-item, so
        // callers get an object rather than null.
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRechargeResult(), source); }
        return instance;
    }
    /// <summary>
    /// Writes a SystemRspForConsumePrice as field 1 msg, field 2 player and field 3 eventId,
    /// skipping each one that is null or zero.
    /// </summary>
    private static void Write(global::Cmd.SystemRspForConsumePrice instance, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check rejects derived classes, because this method knows only the
        // declared fields and would drop anything a subtype adds.
        if (instance.GetType() != typeof(global::Cmd.SystemRspForConsumePrice))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemRspForConsumePrice), instance.GetType());
        }
        global::Cmd.Message val = instance.msg;
        if (val != null)
        {
            // Field 1 with the length-delimited wire type gives the key byte 0x0A, that is (1 <<
            // 3) | 2, ahead of the nested message.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem reserves room for the length prefix, and EndSubItem fills it in once
            // the nested Write has produced the bytes.
            var token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::Cmd.Player val2 = instance.player;
        if (val2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(val2, dest);
            Write(val2, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // A zero eventId is omitted, so reading into an existing instance keeps its old value
        // rather than resetting it to 0.
        int eventId = instance.eventId;
        if (eventId != 0)
        {
            // Field 3 as a variant has key 0x18; a value such as 300 then follows as the two bytes
            // 0xAC 0x02.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(eventId, dest);
        }
        // Appending extension data last replays any unknown fields captured by an earlier Read, so
        // they survive a read-then-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Mirrors the Write above: fields 1 and 2 merge into any existing msg and player, field 3
    /// overwrites eventId, and unknown fields become extension data.
    /// </summary>
    private static global::Cmd.SystemRspForConsumePrice Read(global::Cmd.SystemRspForConsumePrice instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForConsumePrice(), source); }
                    global::Cmd.SystemRspForConsumePrice val = instance;
                    global::Cmd.Message val2 = instance.msg;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Message val3 = Read(val2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val3 != null) val.msg = val3;
                    continue;
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForConsumePrice(), source); }
                    global::Cmd.SystemRspForConsumePrice val4 = instance;
                    global::Cmd.Player val5 = instance.player;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Player val6 = Read(val5, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val6 != null) val4.player = val6;
                    continue;
                case 3:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForConsumePrice(), source); }
                    // If field 3 appears more than once, only the last value read is kept.
                    instance.eventId = source.ReadInt32();
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForConsumePrice(), source); }
            source.AppendExtensionData(instance);
        }
        // Reached only when the message carried no fields, so the result is a new default
        // instance.
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForConsumePrice(), source); }
        return instance;
    }
    /// <summary>
    /// Writes SystemRspForGetFeedbackList with its single content string as field 1.
    /// </summary>
    private static void Write(global::Cmd.SystemRspForGetFeedbackList instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemRspForGetFeedbackList))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemRspForGetFeedbackList), instance.GetType());
        }
        string content = instance.content;
        // Both null and empty content are omitted, so reading the result back leaves content at
        // whatever the target instance already held.
        if (content != null && content != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // WriteString emits the UTF-8 byte length followed by the bytes; for "abc" that is
            // 0x0A 0x03 and then three bytes.
            ProtoBuf.ProtoWriter.WriteString(content, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 into content; every other field number is kept as extension data.
    /// </summary>
    private static global::Cmd.SystemRspForGetFeedbackList Read(global::Cmd.SystemRspForGetFeedbackList instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetFeedbackList(), source); }
                    global::Cmd.SystemRspForGetFeedbackList val = instance;
                    string val2 = source.ReadString();
                    // The null check keeps an existing content if the reader yields nothing.
                    if (val2 != null) val.content = val2;
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetFeedbackList(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetFeedbackList(), source); }
        return instance;
    }
    /// <summary>
    /// Writes SystemRspForGetPcInfo as ten fields in number order: nested messages 1, 2 and 4,
    /// repeated messages 3 and 7, and int32 values 5, 6, 8, 9 and 10.
    /// </summary>
    private static void Write(global::Cmd.SystemRspForGetPcInfo instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemRspForGetPcInfo))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemRspForGetPcInfo), instance.GetType());
        }
        // characterShow, combatAttr and guildDetail are each skipped when null; when present, each
        // holds the nested message's bytes behind a length prefix.
        global::Cmd.CharacterShow val = instance.characterShow;
        if (val != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::Cmd.CombatAttr val2 = instance.combatAttr;
        if (val2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(val2, dest);
            Write(val2, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        List<global::Cmd.BagItem> bodyItem = instance.bodyItem;
        // A null list writes nothing, and an empty list also writes nothing because the loop never
        // runs, so a reader cannot tell the two apart.
        if (bodyItem != null)
        {
            // Each element gets its own field-3 header and sub-item, the unpacked form used for
            // repeated messages; two items produce two separate field-3 records.
            foreach (var bodyItemItem in bodyItem)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(bodyItemItem, dest);
                Write(bodyItemItem, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::Cmd.GuildDetail val3 = instance.guildDetail;
        if (val3 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(val3, dest);
            Write(val3, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // offline, relation, sceneId, difficulty and combatPower share one rule: each is written
        // as a variant int32 only when non-zero, and a negative value takes ten bytes because it
        // is sign-extended to 64 bits.
        int offline = instance.offline;
        if (offline != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(offline, dest);
        }
        int relation = instance.relation;
        if (relation != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(relation, dest);
        }
        // Skills are written the same way as bodyItem, with one field-7 sub-item per element.
        List<global::Cmd.Skill> skill = instance.skill;
        if (skill != null)
        {
            foreach (var skillItem in skill)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                var token = ProtoBuf.ProtoWriter.StartSubItem(skillItem, dest);
                Write(skillItem, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        int sceneId = instance.sceneId;
        if (sceneId != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(sceneId, dest);
        }
        int difficulty = instance.difficulty;
        if (difficulty != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(difficulty, dest);
        }
        int combatPower = instance.combatPower;
        if (combatPower != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(combatPower, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads SystemRspForGetPcInfo, merging nested messages 1, 2 and 4 into existing values and
    /// reading repeated fields 3 and 7 as runs of consecutive entries.
    /// </summary>
    private static global::Cmd.SystemRspForGetPcInfo Read(global::Cmd.SystemRspForGetPcInfo instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    global::Cmd.SystemRspForGetPcInfo val = instance;
                    global::Cmd.CharacterShow val2 = instance.characterShow;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.CharacterShow val3 = Read(val2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val3 != null) val.characterShow = val3;
                    continue;
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    global::Cmd.SystemRspForGetPcInfo val4 = instance;
                    global::Cmd.CombatAttr val5 = instance.combatAttr;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.CombatAttr val6 = Read(val5, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val6 != null) val4.combatAttr = val6;
                    continue;
                case 3:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    List<global::Cmd.BagItem> bodyItem = instance.bodyItem;
                    if (bodyItem == null)
                    {
                        bodyItem = new List<global::Cmd.BagItem>();
                    }
                    // The current field number is remembered so TryReadFieldHeader can keep
                    // consuming entries while the next header repeats it; a different header ends
                    // the run and returns control to the outer loop.
                    int fieldNum2 = source.FieldNumber;
                    do {
                        List<global::Cmd.BagItem> val7 = bodyItem;
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each element is read with a null instance, so the BagItem overload
                        // builds a new object for every entry instead of merging into a previous
                        // one.
                        global::Cmd.BagItem val8 = Read((global::Cmd.BagItem) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        val7.Add(val8);
                    } while (source.TryReadFieldHeader(fieldNum2));
                    continue;
                case 4:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    global::Cmd.SystemRspForGetPcInfo val9 = instance;
                    global::Cmd.GuildDetail val10 = instance.guildDetail;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.GuildDetail val11 = Read(val10, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val11 != null) val9.guildDetail = val11;
                    continue;
                case 5:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    // Scalar fields 5, 6, 8, 9 and 10 simply overwrite their properties with the
                    // last value read.
                    instance.offline = source.ReadInt32();
                    continue;
                case 6:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    instance.relation = source.ReadInt32();
                    continue;
                case 7:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    List<global::Cmd.Skill> skill = instance.skill;
                    if (skill == null)
                    {
                        skill = new List<global::Cmd.Skill>();
                    }
                    // Same run-reading pattern as field 3, applied to skill entries under field 7.
                    int fieldNum4 = source.FieldNumber;
                    do {
                        List<global::Cmd.Skill> val12 = skill;
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Cmd.Skill val13 = Read((global::Cmd.Skill) null, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        val12.Add(val13);
                    } while (source.TryReadFieldHeader(fieldNum4));
                    continue;
                case 8:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    instance.sceneId = source.ReadInt32();
                    continue;
                case 9:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    instance.difficulty = source.ReadInt32();
                    continue;
                case 10:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
                    instance.combatPower = source.ReadInt32();
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetPcInfo(), source); }
        return instance;
    }
    /// <summary>
    /// Writes groups as repeated int32 field 1 in the unpacked form, with one variant header per
    /// value, so [5, 7] becomes 0x08 0x05 0x08 0x07.
    /// </summary>
    private static void Write(global::Cmd.SystemRspForGetQQGroups instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemRspForGetQQGroups))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemRspForGetQQGroups), instance.GetType());
        }
        List<int> groups = instance.groups;
        if (groups != null)
        {
            foreach (var groupsItem in groups)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(groupsItem, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 into groups, accepting both the unpacked form that the Write above produces
    /// and the packed form.
    /// </summary>
    private static global::Cmd.SystemRspForGetQQGroups Read(global::Cmd.SystemRspForGetQQGroups instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetQQGroups(), source); }
                    List<int> groups = instance.groups;
                    if (groups == null)
                    {
                        groups = new List<int>();
                    }
                    // The wire type decides the layout: a variant header means one value per
                    // header, while a length-delimited header means a packed block of values.
                    if (source.WireType != ProtoBuf.WireType.String)
                    {
                        // Unpacked: keep reading while the following header is also field 1, so
                        // 0x08 0x05 0x08 0x07 adds 5 and then 7.
                        int fieldNum3 = source.FieldNumber;
                        do {
                            groups.Add(source.ReadInt32());
                        } while (source.TryReadFieldHeader(fieldNum3));
                    }
                    else
                    {
                        // Packed: the block 0x0A 0x02 0x05 0x07 is entered as a sub-item, and
                        // HasSubValue stops at its end after adding 5 and 7.
                        SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            groups.Add(source.ReadInt32());
                        }
                        // EndSubItem must follow the loop to release the packed block's length
                        // limit before the outer loop reads the next header.
                        ProtoBuf.ProtoReader.EndSubItem(token3, source);
                    }
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetQQGroups(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForGetQQGroups(), source); }
        return instance;
    }
    /// <summary>
    /// Writes SystemRspForSendFeedback with msg under field 1 and a nested
    /// SystemRspForGetFeedbackList under field 2. The nested list goes through the feedback-list
    /// Write above, so its content follows the same empty-string rule.
    /// </summary>
    private static void Write(global::Cmd.SystemRspForSendFeedback instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemRspForSendFeedback))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemRspForSendFeedback), instance.GetType());
        }
        global::Cmd.Message val = instance.msg;
        if (val != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(val, dest);
            Write(val, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::Cmd.SystemRspForGetFeedbackList val2 = instance.list;
        if (val2 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            var token = ProtoBuf.ProtoWriter.StartSubItem(val2, dest);
            Write(val2, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads both nested messages, merging each into the value already on the instance if there is
    /// one.
    /// </summary>
    private static global::Cmd.SystemRspForSendFeedback Read(global::Cmd.SystemRspForSendFeedback instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            SubItemToken token;
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForSendFeedback(), source); }
                    global::Cmd.SystemRspForSendFeedback val = instance;
                    global::Cmd.Message val2 = instance.msg;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Message val3 = Read(val2, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val3 != null) val.msg = val3;
                    continue;
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForSendFeedback(), source); }
                    global::Cmd.SystemRspForSendFeedback val4 = instance;
                    global::Cmd.SystemRspForGetFeedbackList val5 = instance.list;
                    token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Resolves to the SystemRspForGetFeedbackList Read earlier in this class,
                    // which reads only within the sub-item bounds set just before.
                    global::Cmd.SystemRspForGetFeedbackList val6 = Read(val5, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    if (val6 != null) val4.list = val6;
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForSendFeedback(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForSendFeedback(), source); }
        return instance;
    }
    /// <summary>
    /// Writes SystemRspForServerHeartBeat with timeOffset as variant field 1, omitted when zero.
    /// </summary>
    private static void Write(global::Cmd.SystemRspForServerHeartBeat instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemRspForServerHeartBeat))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemRspForServerHeartBeat), instance.GetType());
        }
        int timeOffset = instance.timeOffset;
        if (timeOffset != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(timeOffset, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads timeOffset from field 1; a message with no fields returns an instance whose timeOffset
    /// is left untouched.
    /// </summary>
    private static global::Cmd.SystemRspForServerHeartBeat Read(global::Cmd.SystemRspForServerHeartBeat instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForServerHeartBeat(), source); }
                    instance.timeOffset = source.ReadInt32();
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForServerHeartBeat(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemRspForServerHeartBeat(), source); }
        return instance;
    }
    /// <summary>
    /// Writes SystemSendFeedback with type as variant field 1 when non-zero, and content as string
    /// field 2 when it is neither null nor empty.
    /// </summary>
    private static void Write(global::Cmd.SystemSendFeedback instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemSendFeedback))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemSendFeedback), instance.GetType());
        }
        int type = instance.type;
        if (type != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(type, dest);
        }
        string content = instance.content;
        if (content != null && content != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(content, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads type and content. The field numbers differ from SystemRspForGetFeedbackList, where
    /// content is field 1, so the two layouts are not interchangeable.
    /// </summary>
    private static global::Cmd.SystemSendFeedback Read(global::Cmd.SystemSendFeedback instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemSendFeedback(), source); }
                    instance.type = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemSendFeedback(), source); }
                    global::Cmd.SystemSendFeedback val = instance;
                    string val2 = source.ReadString();
                    if (val2 != null) val.content = val2;
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemSendFeedback(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemSendFeedback(), source); }
        return instance;
    }
    /// <summary>
    /// Writes SystemServerHeartBeat with timeOffset as field 1 and lag as field 2, each skipped
    /// when zero; when both are zero, only extension data, if any, is written.
    /// </summary>
    private static void Write(global::Cmd.SystemServerHeartBeat instance, ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.SystemServerHeartBeat))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemServerHeartBeat), instance.GetType());
        }
        int timeOffset = instance.timeOffset;
        if (timeOffset != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(timeOffset, dest);
        }
        int lag = instance.lag;
        if (lag != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(lag, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads timeOffset and lag by field number, so their order in the stream does not matter, and
    /// any other field is kept as extension data.
    /// </summary>
    private static global::Cmd.SystemServerHeartBeat Read(global::Cmd.SystemServerHeartBeat instance, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemServerHeartBeat(), source); }
                    instance.timeOffset = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemServerHeartBeat(), source); }
                    instance.lag = source.ReadInt32();
                    continue;
            }
            if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemServerHeartBeat(), source); }
            source.AppendExtensionData(instance);
        }
        if (instance == null) { ProtoBuf.ProtoReader.NoteObject(instance = new global::Cmd.SystemServerHeartBeat(), source); }
        return instance;
    }
}
