/*
 * Converts a set of battle response messages to and from the protobuf wire format, using per-type
 * Read and Write overloads on a TypeModel subclass. For each nested field, overload resolution on
 * the field's static type picks which overload runs. Each Write emits populated fields in
 * ascending field order, wraps every nested message in a length-delimited sub-item, and ends by
 * appending any extension data the object carries. Each Read loops over field headers until the
 * reader reports zero, creates its target only when the first field arrives, merges nested
 * messages into instances already present, and stores unrecognised fields as extension data for a
 * later Write to pass through. Every StartSubItem must be paired with an EndSubItem on the same
 * token, in nesting order.
 */
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Reads a party info response from the current message scope. The value may be null or an
    /// existing instance to merge into. The returned object is never null, because an empty scope
    /// still yields a fresh instance.
    /// </summary>
    private static Cmd.BattleRspForGetPartyInfo Read(Cmd.BattleRspForGetPartyInfo value, ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop; positive values are field numbers.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            // The instance is created only once a field actually arrives. NoteObject registers it
            // with the reader right away, before any nested fields are read into it.
            if (value == null)
            {
                value = new Cmd.BattleRspForGetPartyInfo();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    // The token marks the length-delimited scope of the nested message. The nested
                    // Read stops at that scope's end, and EndSubItem then returns the reader to
                    // this level.
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Passing the current msg lets a repeated field 1 merge into the message
                    // already read rather than replace it, as protobuf merge rules require.
                    Cmd.Message msg = Read(value.msg, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Assigning only a non-null result keeps any earlier msg in place.
                    if (msg != null)
                    {
                        value.msg = msg;
                    }
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Portal on field 2 follows the same merge-then-assign rule as msg.
                    Cmd.Portal portal = Read(value.portal, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (portal != null)
                    {
                        value.portal = portal;
                    }
                    break;
                }
                default:
                    // Unknown field numbers are kept on the object rather than dropped, so a Write
                    // that appends extension data can pass them through.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        // Reached when the scope held no fields at all, for example a zero-length sub-item. An
        // empty message is still a valid message and gets a fresh instance.
        if (value == null)
        {
            value = new Cmd.BattleRspForGetPartyInfo();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes an invite info response as up to four length-delimited fields: msg 1, portal 2,
    /// player 3, bag 4. A null member is omitted entirely rather than written empty.
    /// </summary>
    private static void Write(Cmd.BattleRspForInviteInfo value, ProtoWriter writer)
    {
        // Only the exact type is accepted. This writer handles no subtype members, so
        // ThrowUnexpectedSubtype raises an exception instead of writing the object as the base
        // type.
        if (value.GetType() != typeof(Cmd.BattleRspForInviteInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForInviteInfo), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            // WireType.String is the protobuf length-delimited wire type used for nested messages.
            // For field 1 the tag byte is (1 << 3) | 2 = 0x0A.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem opens the length-prefixed scope and EndSubItem closes it, so the nested
            // message's length is settled by the time the scope ends. Start, nested Write and end
            // must stay in this order.
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Portal portal = value.portal;
        if (portal != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(portal, writer);
            Write(portal, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            // Field 4 gives tag (4 << 3) | 2 = 34. Field numbers are fixed per type and must match
            // the cases in the matching Read below.
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        // Extension data goes last, after all known fields, and carries back out any unknown
        // fields a Read stored on this object.
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Mirror of the writer above: cases 1 to 4 read msg, portal, player and bag with the same
    /// numbers, each merged into the member already on value.
    /// </summary>
    private static Cmd.BattleRspForInviteInfo Read(Cmd.BattleRspForInviteInfo value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForInviteInfo();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Message msg = Read(value.msg, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (msg != null)
                    {
                        value.msg = msg;
                    }
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Portal portal = Read(value.portal, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (portal != null)
                    {
                        value.portal = portal;
                    }
                    break;
                }
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Player player = Read(value.player, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (player != null)
                    {
                        value.player = player;
                    }
                    break;
                }
                case 4:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.HallRspForOpenBag bag = Read(value.bag, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (bag != null)
                    {
                        value.bag = bag;
                    }
                    break;
                }
                default:
                    // Field numbers above 4, or any number this type does not define, end up here.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        // Reached only if the scope had no fields, so the caller gets an empty instance rather
        // than null.
        if (value == null)
        {
            value = new Cmd.BattleRspForInviteInfo();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes an invite-to-join response, which has only msg as field 1. With msg null, only
    /// extension data (if any) is written, which can give an empty message.
    /// </summary>
    private static void Write(Cmd.BattleRspForInviteToJoin value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForInviteToJoin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForInviteToJoin), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Single-field form of the read loop: an if replaces the switch because only field 1 is known,
    /// and everything else goes to extension data.
    /// </summary>
    private static Cmd.BattleRspForInviteToJoin Read(Cmd.BattleRspForInviteToJoin value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForInviteToJoin();
                ProtoReader.NoteObject(value, reader);
            }
            if (field == 1)
            {
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Cmd.Message msg = Read(value.msg, reader);
                ProtoReader.EndSubItem(token, reader);
                if (msg != null)
                {
                    value.msg = msg;
                }
            }
            else
            {
                // Any field other than 1 is retained on the object rather than discarded.
                reader.AppendExtensionData(value);
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleRspForInviteToJoin();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes an item pick-up response. Unlike the others here, field 1 is the scalar id and msg
    /// moves to field 2, with player on 3 and bag on 4.
    /// </summary>
    private static void Write(Cmd.BattleRspForItemPickUp value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForItemPickUp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForItemPickUp), value.GetType());
        }
        long id = value.id;
        // Zero is the protobuf default and is left off the wire, so a reader sees no field 1 and
        // id keeps the value a new instance starts with. Any non-zero id is written, including
        // negative ones.
        if (id != 0L)
        {
            // Variant is the varint wire type, so the tag for field 1 is (1 << 3) | 0 = 8.
            // WriteInt64 encodes a negative id in two's complement over ten bytes; for example, -1
            // becomes nine 0xFF bytes followed by 0x01.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(id, writer);
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the item pick-up response, with id as a scalar varint on field 1 and three nested
    /// messages on fields 2 to 4.
    /// </summary>
    private static Cmd.BattleRspForItemPickUp Read(Cmd.BattleRspForItemPickUp value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForItemPickUp();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                    // A scalar is simply overwritten, so if field 1 repeats, the last id read
                    // wins. Nested members are merged instead.
                    value.id = reader.ReadInt64();
                    break;
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Message msg = Read(value.msg, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (msg != null)
                    {
                        value.msg = msg;
                    }
                    break;
                }
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Player player = Read(value.player, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (player != null)
                    {
                        value.player = player;
                    }
                    break;
                }
                case 4:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.HallRspForOpenBag bag = Read(value.bag, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (bag != null)
                    {
                        value.bag = bag;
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
            value = new Cmd.BattleRspForItemPickUp();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes a kick response carrying only msg on field 1, followed by any extension data.
    /// </summary>
    private static void Write(Cmd.BattleRspForKick value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForKick))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForKick), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads a kick response. Field 1 merges into msg, every other field is kept as extension data,
    /// and an empty scope still returns a new instance.
    /// </summary>
    private static Cmd.BattleRspForKick Read(Cmd.BattleRspForKick value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForKick();
                ProtoReader.NoteObject(value, reader);
            }
            if (field == 1)
            {
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Cmd.Message msg = Read(value.msg, reader);
                ProtoReader.EndSubItem(token, reader);
                if (msg != null)
                {
                    value.msg = msg;
                }
            }
            else
            {
                reader.AppendExtensionData(value);
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleRspForKick();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Same one-field layout as the kick response: msg on field 1 when set, then extension data.
    /// </summary>
    private static void Write(Cmd.BattleRspForLaunchKick value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForLaunchKick))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForLaunchKick), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the launch-kick response with the single-field loop. The result is non-null even when
    /// no fields arrive.
    /// </summary>
    private static Cmd.BattleRspForLaunchKick Read(Cmd.BattleRspForLaunchKick value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForLaunchKick();
                ProtoReader.NoteObject(value, reader);
            }
            if (field == 1)
            {
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Cmd.Message msg = Read(value.msg, reader);
                ProtoReader.EndSubItem(token, reader);
                if (msg != null)
                {
                    value.msg = msg;
                }
            }
            else
            {
                reader.AppendExtensionData(value);
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleRspForLaunchKick();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes the prepare-to-battle response, again only msg on field 1 plus extension data.
    /// </summary>
    private static void Write(Cmd.BattleRspForPrepareToBattle value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForPrepareToBattle))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForPrepareToBattle), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads the prepare-to-battle response. Creation is deferred to the first field and forced
    /// after the loop if none came.
    /// </summary>
    private static Cmd.BattleRspForPrepareToBattle Read(Cmd.BattleRspForPrepareToBattle value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForPrepareToBattle();
                ProtoReader.NoteObject(value, reader);
            }
            if (field == 1)
            {
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Cmd.Message msg = Read(value.msg, reader);
                ProtoReader.EndSubItem(token, reader);
                if (msg != null)
                {
                    value.msg = msg;
                }
            }
            else
            {
                reader.AppendExtensionData(value);
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleRspForPrepareToBattle();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes a reborn response: msg on field 1 and player on field 2, each only when non-null.
    /// </summary>
    private static void Write(Cmd.BattleRspForReborn value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForReborn))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForReborn), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads a reborn response. Here player is field 2, not 3 as in the invite info and pick-up
    /// responses, so cases cannot be copied between types unchanged.
    /// </summary>
    private static Cmd.BattleRspForReborn Read(Cmd.BattleRspForReborn value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForReborn();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Message msg = Read(value.msg, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (msg != null)
                    {
                        value.msg = msg;
                    }
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Player player = Read(value.player, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (player != null)
                    {
                        value.player = player;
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
            value = new Cmd.BattleRspForReborn();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes a rewards response: msg 1, bag 2, player 3, then the rewards list as repeated field
    /// 4. Here bag precedes player, the reverse of the invite info layout.
    /// </summary>
    private static void Write(Cmd.BattleRspForReqRewards value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForReqRewards))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForReqRewards), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        List<Cmd.SenceRewardsInfo> rewards = value.rewards;
        // A null list writes nothing, and so does an empty one, since the loop body never runs. A
        // reader cannot tell the two apart.
        if (rewards != null)
        {
            foreach (Cmd.SenceRewardsInfo reward in rewards)
            {
                // Every element carries its own field 4 header and length prefix, the unpacked
                // form of a repeated message field. For example, three rewards produce three
                // separate field 4 entries in list order.
                ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(reward, writer);
                Write(reward, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads a rewards response. Fields 1 to 3 merge into nested members, and field 4 collects the
    /// repeated reward entries.
    /// </summary>
    private static Cmd.BattleRspForReqRewards Read(Cmd.BattleRspForReqRewards value, ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            if (value == null)
            {
                value = new Cmd.BattleRspForReqRewards();
                ProtoReader.NoteObject(value, reader);
            }
            switch (field)
            {
                case 1:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Message msg = Read(value.msg, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (msg != null)
                    {
                        value.msg = msg;
                    }
                    break;
                }
                case 2:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.HallRspForOpenBag bag = Read(value.bag, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (bag != null)
                    {
                        value.bag = bag;
                    }
                    break;
                }
                case 3:
                {
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    Cmd.Player player = Read(value.player, reader);
                    ProtoReader.EndSubItem(token, reader);
                    if (player != null)
                    {
                        value.player = player;
                    }
                    break;
                }
                case 4:
                {
                    List<Cmd.SenceRewardsInfo> rewards = value.rewards ?? new List<Cmd.SenceRewardsInfo>();
                    // The outer loop has already consumed the first element's header, hence the
                    // do-while. The field number is saved so the loop can read consecutive entries
                    // of the same field without going back through the switch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(reader);
                        // Each element is read from null, so every entry becomes its own new
                        // object instead of merging into a previous one.
                        Cmd.SenceRewardsInfo reward = Read((Cmd.SenceRewardsInfo)null, reader);
                        ProtoReader.EndSubItem(token, reader);
                        rewards.Add(reward);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    break;
                }
                default:
                    // Unknown fields are stored as extension data, which the Write above appends
                    // after the list.
                    reader.AppendExtensionData(value);
                    break;
            }
        }
        if (value == null)
        {
            value = new Cmd.BattleRspForReqRewards();
            ProtoReader.NoteObject(value, reader);
        }
        return value;
    }

    /// <summary>
    /// Writes a team battle start response with only msg on field 1, then extension data. As
    /// elsewhere, any subclass of the type is rejected before anything is written.
    /// </summary>
    private static void Write(Cmd.BattleRspForTeamBattleStart value, ProtoWriter writer)
    {
        if (value.GetType() != typeof(Cmd.BattleRspForTeamBattleStart))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattleRspForTeamBattleStart), value.GetType());
        }
        Cmd.Message msg = value.msg;
        if (msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            // Closing the sub-item before AppendExtensionData keeps the extension bytes at this
            // message's level rather than inside msg.
            ProtoWriter.EndSubItem(token, writer);
        }
        ProtoWriter.AppendExtensionData(value, writer);
    }
}
