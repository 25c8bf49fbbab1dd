/*
 * Converts seven hall response message types to and from the protobuf wire format as static
 * Write/Read pairs on the partial TypeModel class. Each Write checks the exact runtime type, emits
 * only fields that are set, in ascending field-number order, and finishes by re-emitting any
 * preserved unknown fields. Each Read loops over field headers until the current message ends,
 * creating the target object the first time it needs one. Nested Message, HallRspForOpenBag,
 * Player and SkillInfo values go through the class's overloads for those types, bracketed by
 * StartSubItem/EndSubItem so each is length-delimited. Field numbers differ between types, so a
 * Write and its Read must be changed together.
 */
using Cmd;
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer: TypeModel
{
    /// <summary>
    /// Writes msg as field 1, bag as field 2 and player as field 3, each as a length-delimited
    /// sub-message; a null reference is skipped entirely, so the reader later sees no header for
    /// it.
    /// </summary>
    private static void Write(HallRspForRecvReward value, ProtoWriter writer)
    {
        // Only an instance whose runtime type is exactly HallRspForRecvReward is accepted; a
        // derived instance throws instead of being silently written with the base layout and
        // losing its extra data.
        if(value.GetType() != typeof(HallRspForRecvReward))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForRecvReward), value.GetType());
        Message msg;
        {
            // The field is read into a local once, so the null check and the write both see the
            // same reference.
            if((msg = value.msg) != null)
            {
                // The tag is (field number << 3) | wire type, and String is wire type 2, so field
                // 1 goes out as the single byte 0x0A.
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                // The token returned here must be handed back to EndSubItem after the nested bytes
                // are written; the pair is what lets the writer fill in the nested message's
                // length once it is known.
                var token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        HallRspForOpenBag bag;
        {
            if((bag = value.bag) != null)
            {
                // Field 2 with wire type 2 gives the tag byte (2 << 3) | 2 = 0x12.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(bag, writer);
                Write(bag, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Player player;
        {
            if((player = value.player) != null)
            {
                // Field 3 with wire type 2 gives the tag byte (3 << 3) | 2 = 0x1A.
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Writes back fields that Read stored as extension data because it did not recognise their
        // numbers, so an unchanged message passed through keeps them; this must stay last so known
        // fields keep their ascending order.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Merges fields from the reader into value, or into a new HallRspForRecvReward when value is
    /// null, and returns the object that was filled. Fields may arrive in any order or repeat; for
    /// a repeated sub-message field the last non-null result read is the one kept.
    /// </summary>
    private static HallRspForRecvReward Read(HallRspForRecvReward value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop; any header above 0 is dispatched by its field number.
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    {
                        // The object is created lazily on the first field so a caller-supplied
                        // instance is filled in place rather than replaced.
                        if(value == null)
                        {
                            var created = new HallRspForRecvReward();
                            // Registers the new instance with the reader before nested data is
                            // read into it, which protobuf-net uses for its object reference
                            // tracking.
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        // Opens the length-delimited region of the nested message; the nested Read
                        // stops at its end, and EndSubItem must then be called with the same token
                        // to return to the outer message.
                        var token = ProtoReader.StartSubItem(reader);
                        // The current msg is passed in, so a second field-1 entry is handed the
                        // object produced by the first rather than null.
                        var msg = Read(value.msg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        // A null result leaves the existing msg in place instead of clearing it.
                        if(msg != null)
                        {
                            target.msg = msg;
                        }
                    }
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForRecvReward();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var bag = Read(value.bag, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(bag != null)
                        {
                            target.bag = bag;
                        }
                    }
                    break;
                case 3:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForRecvReward();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var player = Read(value.player, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(player != null)
                        {
                            target.player = player;
                        }
                    }
                    break;
                default:
                    // Unknown field numbers still force the object into existence, because the
                    // unread data needs an instance to be kept on.
                    if(value == null)
                    {
                        var created = new HallRspForRecvReward();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Stores the unrecognised field's raw data on the object so the matching Write
                    // can emit it again later.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        // With an empty payload the loop never runs, so this still returns a fresh object; the
        // method does not return null.
        if(value == null)
        {
            var created = new HallRspForRecvReward();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Uses the same layout as HallRspForRecvReward: msg as field 1, bag as field 2, player as
    /// field 3, all length-delimited and skipped when null.
    /// </summary>
    private static void Write(HallRspForSalvageItem value, ProtoWriter writer)
    {
        if(value.GetType() != typeof(HallRspForSalvageItem))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForSalvageItem), value.GetType());
        Message msg;
        {
            if((msg = value.msg) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        HallRspForOpenBag bag;
        {
            if((bag = value.bag) != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(bag, writer);
                Write(bag, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Player player;
        {
            if((player = value.player) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unknown fields collected by Read are re-emitted after the known fields 1 to 3.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Mirrors the HallRspForRecvReward reader for this type: fields 1 to 3 fill msg, bag and
    /// player, anything else becomes extension data, and an empty payload yields a new instance.
    /// </summary>
    private static HallRspForSalvageItem Read(HallRspForSalvageItem value, ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSalvageItem();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var msg = Read(value.msg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(msg != null)
                        {
                            target.msg = msg;
                        }
                    }
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSalvageItem();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var bag = Read(value.bag, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(bag != null)
                        {
                            target.bag = bag;
                        }
                    }
                    break;
                case 3:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSalvageItem();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        // player is passed in, so repeated field-3 entries all reach the same
                        // nested object's reader.
                        var player = Read(value.player, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(player != null)
                        {
                            target.player = player;
                        }
                    }
                    break;
                default:
                    if(value == null)
                    {
                        var created = new HallRspForSalvageItem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Kept so a round trip through this type does not drop fields it has no case
                    // for.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if(value == null)
        {
            var created = new HallRspForSalvageItem();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Shares the three-field layout of the two types above, msg 1, bag 2 and player 3, so bytes
    /// written by any of these three Write methods carry the same field numbers.
    /// </summary>
    private static void Write(HallRspForSaveCleanAttr value, ProtoWriter writer)
    {
        if(value.GetType() != typeof(HallRspForSaveCleanAttr))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForSaveCleanAttr), value.GetType());
        Message msg;
        {
            if((msg = value.msg) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        HallRspForOpenBag bag;
        {
            if((bag = value.bag) != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(bag, writer);
                Write(bag, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Player player;
        {
            if((player = value.player) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads fields 1 to 3 into msg, bag and player; a missing field simply leaves that member as
    /// the new object's initial value.
    /// </summary>
    private static HallRspForSaveCleanAttr Read(HallRspForSaveCleanAttr value, ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSaveCleanAttr();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var msg = Read(value.msg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(msg != null)
                        {
                            target.msg = msg;
                        }
                    }
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSaveCleanAttr();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var bag = Read(value.bag, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(bag != null)
                        {
                            target.bag = bag;
                        }
                    }
                    break;
                case 3:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSaveCleanAttr();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var player = Read(value.player, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(player != null)
                        {
                            target.player = player;
                        }
                    }
                    break;
                default:
                    if(value == null)
                    {
                        var created = new HallRspForSaveCleanAttr();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Unknown fields are kept on the object for the Write method to emit again.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if(value == null)
        {
            var created = new HallRspForSaveCleanAttr();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Unlike the types above, the scalar price takes field 1, which moves msg to 2, bag to 3 and
    /// player to 4; the Read below uses the same numbers and must stay in step with this method.
    /// </summary>
    private static void Write(HallRspForSellItem value, ProtoWriter writer)
    {
        if(value.GetType() != typeof(HallRspForSellItem))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForSellItem), value.GetType());
        {
            long price;
            // A price of 0 is not written at all, so a message with price 0 and nothing else set
            // has no field-1 bytes, and Read leaves price at whatever the new object starts with.
            if((price = value.price) != 0L)
            {
                // Variant is wire type 0, so the tag for field 1 is the byte 0x08.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
                // Written as a varint: 250 becomes the two bytes 0xFA 0x01, while any negative
                // price takes the full 10 bytes because the 64-bit two's-complement value is
                // encoded.
                ProtoWriter.WriteInt64(price, writer);
            }
        }
        Message msg;
        {
            if((msg = value.msg) != null)
            {
                // Field 2 with wire type 2 gives the tag byte 0x12.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        HallRspForOpenBag bag;
        {
            if((bag = value.bag) != null)
            {
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(bag, writer);
                Write(bag, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Player player;
        {
            if((player = value.player) != null)
            {
                // Field 4 with wire type 2 gives the tag byte (4 << 3) | 2 = 0x22.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Field 1 is the scalar price and fields 2 to 4 are the nested msg, bag and player, matching
    /// the numbering used by the writer above.
    /// </summary>
    private static HallRspForSellItem Read(HallRspForSellItem value, ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    // The scalar case has no extra block scope because it only needs the lazily
                    // created object, not a sub-item token.
                    if(value == null)
                    {
                        var created = new HallRspForSellItem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Each field-1 entry overwrites price, so if it appears more than once the
                    // last value read wins.
                    value.price = reader.ReadInt64();
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSellItem();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        // As in the other readers, the existing msg is passed in and only a
                        // non-null result replaces it.
                        var msg = Read(value.msg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(msg != null)
                        {
                            target.msg = msg;
                        }
                    }
                    break;
                case 3:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSellItem();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var bag = Read(value.bag, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(bag != null)
                        {
                            target.bag = bag;
                        }
                    }
                    break;
                case 4:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSellItem();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var player = Read(value.player, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(player != null)
                        {
                            target.player = player;
                        }
                    }
                    break;
                default:
                    if(value == null)
                    {
                        var created = new HallRspForSellItem();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if(value == null)
        {
            var created = new HallRspForSellItem();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes msg as field 1, player as field 2, skillInfo as field 3 and bag as field 4; the order
    /// of player and bag differs from the reward and item types, so numbers cannot be copied
    /// between them.
    /// </summary>
    private static void Write(HallRspForSkillLevelUp value, ProtoWriter writer)
    {
        if(value.GetType() != typeof(HallRspForSkillLevelUp))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForSkillLevelUp), value.GetType());
        Message msg;
        {
            if((msg = value.msg) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Player player;
        {
            if((player = value.player) != null)
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        SkillInfo skillInfo;
        {
            if((skillInfo = value.skillInfo) != null)
            {
                // Field 3 with wire type 2 gives the tag byte 0x1A; the SkillInfo itself is
                // encoded by that type's own Write overload inside this length-delimited region.
                ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(skillInfo, writer);
                Write(skillInfo, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        HallRspForOpenBag bag;
        {
            if((bag = value.bag) != null)
            {
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(bag, writer);
                Write(bag, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads fields 1 to 4 into msg, player, skillInfo and bag using the same numbering as the
    /// writer above.
    /// </summary>
    private static HallRspForSkillLevelUp Read(HallRspForSkillLevelUp value, ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillLevelUp();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var msg = Read(value.msg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(msg != null)
                        {
                            target.msg = msg;
                        }
                    }
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillLevelUp();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        var player = Read(value.player, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(player != null)
                        {
                            target.player = player;
                        }
                    }
                    break;
                case 3:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillLevelUp();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        // The existing skillInfo is passed to the nested reader, and a null result
                        // leaves it unchanged.
                        var skillInfo = Read(value.skillInfo, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(skillInfo != null)
                        {
                            target.skillInfo = skillInfo;
                        }
                    }
                    break;
                case 4:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillLevelUp();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        // bag arrives as field 4 here, not field 2 or 3 as in the other types.
                        var bag = Read(value.bag, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(bag != null)
                        {
                            target.bag = bag;
                        }
                    }
                    break;
                default:
                    if(value == null)
                    {
                        var created = new HallRspForSkillLevelUp();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Unknown fields are preserved on the object for the Write method to emit
                    // again.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if(value == null)
        {
            var created = new HallRspForSkillLevelUp();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// Writes list as repeated field 1 and passiveList as repeated field 2, one length-delimited
    /// entry per element; there is no packed form for sub-messages.
    /// </summary>
    private static void Write(HallRspForSkillList value, ProtoWriter writer)
    {
        if(value.GetType() != typeof(HallRspForSkillList))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForSkillList), value.GetType());
        {
            List<SkillInfo> list;
            if((list = value.list) != null)
            {
                // Each element gets its own header and length, so a list of three items produces
                // three separate field-1 entries, and an empty or null list produces none.
                foreach(var item in list)
                {
                    // Field 1 with wire type 2 gives the tag byte 0x0A before every element.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                    var token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        {
            List<SkillInfo> passiveList;
            if((passiveList = value.passiveList) != null)
            {
                // passiveList is written only after every element of list, so on the wire all
                // field-1 entries precede all field-2 entries.
                foreach(var item in passiveList)
                {
                    // Field 2 with wire type 2 gives the tag byte 0x12 before every element.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                    var token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
        }
        // Extension data goes after both repeated fields.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Collects repeated SkillInfo entries for field 1 and field 2, then returns the object, or a
    /// new one when the payload is empty.
    /// </summary>
    private static HallRspForSkillList Read(HallRspForSkillList value, ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillList();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        {
                            // Works on the list currently held by the object and creates a new
                            // list when there is none.
                            var list = value.list;
                            if(list == null)
                                list = new List<SkillInfo>();
                            // Remembers the field number just read so the loop below can keep
                            // consuming entries for this field.
                            int fieldNumber = reader.FieldNumber;
                            // A do-while is used because the header for the first element was
                            // already read by the outer loop.
                            do
                            {
                                var target = list;
                                var token = ProtoReader.StartSubItem(reader);
                                // Each element is read into a fresh SkillInfo, since
                                // default(SkillInfo) passes null to the nested reader.
                                var item = Read(default(SkillInfo), reader);
                                ProtoReader.EndSubItem(token, reader);
                                // Elements are added in wire order; entries whose nested bytes are
                                // empty still go through the nested reader.
                                target.Add(item);
                            }
                            while(reader.TryReadFieldHeader(fieldNumber));
                        }
                    }
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillList();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        {
                            var passiveList = value.passiveList;
                            if(passiveList == null)
                                passiveList = new List<SkillInfo>();
                            // Same batching as for field 1: consecutive field-2 headers are
                            // consumed here, and the first header with a different number is left
                            // for the outer loop.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                var target = passiveList;
                                var token = ProtoReader.StartSubItem(reader);
                                // Passes null so each passive entry is read into its own new
                                // SkillInfo.
                                var item = Read(default(SkillInfo), reader);
                                ProtoReader.EndSubItem(token, reader);
                                target.Add(item);
                            }
                            while(reader.TryReadFieldHeader(fieldNumber));
                        }
                    }
                    break;
                default:
                    if(value == null)
                    {
                        var created = new HallRspForSkillList();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    // Field numbers other than 1 and 2 are stored on the object as extension data.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if(value == null)
        {
            var created = new HallRspForSkillList();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
    /// <summary>
    /// The smallest layout in this file: msg as field 1 and player as field 2, both skipped when
    /// null.
    /// </summary>
    private static void Write(HallRspForSkillSetKey value, ProtoWriter writer)
    {
        if(value.GetType() != typeof(HallRspForSkillSetKey))
            TypeModel.ThrowUnexpectedSubtype(typeof(HallRspForSkillSetKey), value.GetType());
        Message msg;
        {
            if((msg = value.msg) != null)
            {
                ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        Player player;
        {
            if((player = value.player) != null)
            {
                // Field 2 with wire type 2 gives the tag byte 0x12, the same number that bag uses
                // in the reward and item types.
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                var token = ProtoWriter.StartSubItem(player, writer);
                Write(player, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Re-emits unknown fields that Read kept for this object.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads msg from field 1 and player from field 2; any other field number is kept as extension
    /// data.
    /// </summary>
    private static HallRspForSkillSetKey Read(HallRspForSkillSetKey value, ProtoReader reader)
    {
        int field;
        while((field = reader.ReadFieldHeader()) > 0)
        {
            switch(field)
            {
                case 1:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillSetKey();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        // The existing msg is passed in, and only a non-null result is assigned
                        // back.
                        var msg = Read(value.msg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(msg != null)
                        {
                            target.msg = msg;
                        }
                    }
                    break;
                case 2:
                    {
                        if(value == null)
                        {
                            var created = new HallRspForSkillSetKey();
                            ProtoReader.NoteObject(created, reader);
                            value = created;
                        }
                        var target = value;
                        var token = ProtoReader.StartSubItem(reader);
                        // player is field 2 here, so data written by a type that uses field 2 for
                        // bag would be routed to the Player reader instead.
                        var player = Read(value.player, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if(player != null)
                        {
                            target.player = player;
                        }
                    }
                    break;
                default:
                    if(value == null)
                    {
                        var created = new HallRspForSkillSetKey();
                        ProtoReader.NoteObject(created, reader);
                        value = created;
                    }
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        // An empty payload still produces a new instance, so the caller never receives null from
        // this method.
        if(value == null)
        {
            var created = new HallRspForSkillSetKey();
            ProtoReader.NoteObject(created, reader);
            value = created;
        }
        return value;
    }
}
