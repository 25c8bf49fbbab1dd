/*
 * Converts several Cmd message types to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader, with one Write and one Read overload per type inside the
 * CmdSerializer type model. Each Write checks the exact runtime type, then emits fields in
 * ascending field-number order, skipping scalars that equal their default. Nested messages go to
 * the matching Write overload between StartSubItem and EndSubItem, and any stored extension data
 * is appended last. Each Read loops over field headers until the current message ends, creates the
 * instance lazily, merges nested messages into existing ones and keeps unknown fields as extension
 * data, so they survive a later Write.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Writes the three scalar fields of a BattlRefreshTowerHp as varints, emitting only those that
    /// are non-zero; a message whose fields are all zero produces no field bytes of its own.
    /// </summary>
    private static void Write(Cmd.BattlRefreshTowerHp message, ProtoWriter writer)
    {
        // Only the exact type is accepted: a derived instance would have fields this method does
        // not know, so ThrowUnexpectedSubtype aborts instead of writing a partial message.
        if (message.GetType() != typeof(Cmd.BattlRefreshTowerHp))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BattlRefreshTowerHp), message.GetType());
        }
        int towerHp = message.towerHp;
        // Zero is the protobuf default, so leaving it out keeps the output small and still reads
        // back as zero into a fresh instance. Reading into an existing instance will not reset a
        // stale non-zero value, because no field arrives.
        if (towerHp != 0)
        {
            // The header combines field number and wire type as (number << 3) | type; for field 1
            // with Variant (type 0) that is the single byte 0x08.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(towerHp, writer);
        }
        int towerId = message.towerId;
        if (towerId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(towerId, writer);
        }
        long cid = message.cid;
        // cid is a 64-bit value and is written with WriteInt64, so values beyond the int range
        // keep all their bits.
        if (cid != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(cid, writer);
        }
        // Re-emits any fields that an earlier Read did not recognise and stored on the message,
        // after the known fields.
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BattlRefreshTowerHp from the reader's current position. If message is non-null the
    /// fields read are merged into it; otherwise an instance is created when the first field (or
    /// the end of input) is reached.
    /// </summary>
    private static Cmd.BattlRefreshTowerHp Read(Cmd.BattlRefreshTowerHp message, ProtoReader reader)
    {
        int fieldNumber;
        // ReadFieldHeader returns 0 when the current message or sub-item has no more data, which
        // ends the loop; any positive value is the field number of the next entry.
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                // The instance is created on first use and registered with the reader through
                // NoteObject before any value is stored into it.
                if (message == null)
                {
                    object created = (message = new Cmd.BattlRefreshTowerHp());
                    ProtoReader.NoteObject(created, reader);
                }
                // If field 1 appears more than once, each occurrence overwrites the previous one,
                // so the last value in the stream wins.
                message.towerHp = reader.ReadInt32();
                continue;
            case 2:
                if (message == null)
                {
                    object created = (message = new Cmd.BattlRefreshTowerHp());
                    ProtoReader.NoteObject(created, reader);
                }
                message.towerId = reader.ReadInt32();
                continue;
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.BattlRefreshTowerHp());
                    ProtoReader.NoteObject(created, reader);
                }
                message.cid = reader.ReadInt64();
                continue;
            }
            // Reached only for field numbers without a case above; the field's data is stored as
            // extension data on the message so that a later Write can reproduce it.
            if (message == null)
            {
                object created = (message = new Cmd.BattlRefreshTowerHp());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        // Guarantees a non-null result: an empty input, such as the output of Write for an
        // all-zero message, still yields a new instance with default values.
        if (message == null)
        {
            object created = (message = new Cmd.BattlRefreshTowerHp());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BeHitInfo: cid as a varint, the two Position values as length-delimited nested
    /// messages and duration as a 4-byte float.
    /// </summary>
    private static void Write(Cmd.BeHitInfo message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BeHitInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BeHitInfo), message.GetType());
        }
        long cid = message.cid;
        if (cid != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(cid, writer);
        }
        Cmd.Position srcPos = message.srcPos;
        // A null position is skipped entirely, so the reader sees no field 2 and leaves srcPos as
        // it was.
        if (srcPos != null)
        {
            // Nested messages use the length-delimited wire type (2), giving the header byte (2 <<
            // 3) | 2 = 0x12 for field 2.
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            // The token from StartSubItem must be passed to the matching EndSubItem after the
            // nested Write, so the writer can complete the nested message's length prefix; the
            // calls must stay paired and in this order.
            SubItemToken token = ProtoWriter.StartSubItem(srcPos, writer);
            // Dispatches to the Write overload for Cmd.Position, which applies the same rules to
            // the nested fields.
            Write(srcPos, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Position desPos = message.desPos;
        if (desPos != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token2 = ProtoWriter.StartSubItem(desPos, writer);
            Write(desPos, writer);
            ProtoWriter.EndSubItem(token2, writer);
        }
        float duration = message.duration;
        // Float comparison: -0f equals 0f and is therefore not written, while NaN is never equal
        // to 0f and is written.
        if (duration != 0f)
        {
            // Fixed32 writes the float as exactly 4 bytes regardless of its value; the header byte
            // for field 4 is (4 << 3) | 5 = 0x25.
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(duration, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BeHitInfo, merging nested positions into any Position objects the target already
    /// holds instead of always replacing them.
    /// </summary>
    private static Cmd.BeHitInfo Read(Cmd.BeHitInfo message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BeHitInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.cid = reader.ReadInt64();
                continue;
            case 2:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.BeHitInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                // Takes a local reference to the target so the merged result can be assigned after
                // the nested read finishes.
                Cmd.BeHitInfo target = message;
                // Passing the existing srcPos lets the nested Read update it in place; when it is
                // null, the nested Read creates a new Position.
                Cmd.Position existing = message.srcPos;
                // StartSubItem reads the length prefix and limits the reader to that many bytes,
                // so the nested Read's header loop stops at the end of the position rather than
                // the end of the whole stream.
                SubItemToken token = ProtoReader.StartSubItem(reader);
                Cmd.Position srcPos = Read(existing, reader);
                // EndSubItem returns the reader to the enclosing message's scope; it must follow
                // the nested Read using the same token.
                ProtoReader.EndSubItem(token, reader);
                // Assigns only a non-null result, so an existing position is never replaced with
                // null.
                if (srcPos != null)
                {
                    target.srcPos = srcPos;
                }
                continue;
            }
            case 3:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.BeHitInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                Cmd.BeHitInfo target = message;
                Cmd.Position existing = message.desPos;
                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                // Same merge-into-existing pattern as field 2, applied to the destination
                // position.
                Cmd.Position desPos = Read(existing, reader);
                ProtoReader.EndSubItem(token2, reader);
                if (desPos != null)
                {
                    target.desPos = desPos;
                }
                continue;
            }
            case 4:
                if (message == null)
                {
                    object created = (message = new Cmd.BeHitInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                // Field 4 is read as a 4-byte single, matching the Fixed32 wire type used by
                // Write.
                message.duration = reader.ReadSingle();
                continue;
            }
            if (message == null)
            {
                object created = (message = new Cmd.BeHitInfo());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.BeHitInfo());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BossHurtInfo: rank, damage and damagePercent as varints, name as a string, and each
    /// reward as its own nested BagItem message.
    /// </summary>
    private static void Write(Cmd.BossHurtInfo message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BossHurtInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BossHurtInfo), message.GetType());
        }
        int rank = message.rank;
        if (rank != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(rank, writer);
        }
        string text = message.name;
        // Both null and the empty string are treated as absent and not written, so a reader leaves
        // name as it was in either case.
        if (text != null && !(text == ""))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        long damage = message.damage;
        if (damage != 0L)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt64(damage, writer);
        }
        long damagePercent = message.damagePercent;
        if (damagePercent != 0L)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt64(damagePercent, writer);
        }
        System.Collections.Generic.List<Cmd.BagItem> rewards = message.rewards;
        // A null list writes nothing; an empty list also writes nothing, because the loop has no
        // items.
        if (rewards != null)
        {
            System.Collections.Generic.List<Cmd.BagItem> list = rewards;
            // A repeated field is written unpacked: every element gets its own field-5 header and
            // length prefix, so three rewards produce three separate field-5 entries in list
            // order.
            foreach (Cmd.BagItem item in list)
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                SubItemToken token = ProtoWriter.StartSubItem(item, writer);
                // Dispatches to the BagItem overload of Write for the element's own fields.
                Write(item, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BossHurtInfo; repeated field 5 is read in runs of consecutive entries and added to
    /// a reward list.
    /// </summary>
    private static Cmd.BossHurtInfo Read(Cmd.BossHurtInfo message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BossHurtInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.rank = reader.ReadInt32();
                continue;
            case 2:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.BossHurtInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                Cmd.BossHurtInfo bossHurtInfo = message;
                // A length-delimited UTF-8 string; if field 2 appears twice, the later value
                // replaces the earlier one.
                string text = reader.ReadString();
                if (text != null)
                {
                    bossHurtInfo.name = text;
                }
                continue;
            }
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.BossHurtInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.damage = reader.ReadInt64();
                continue;
            case 4:
                if (message == null)
                {
                    object created = (message = new Cmd.BossHurtInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.damagePercent = reader.ReadInt64();
                continue;
            case 5:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.BossHurtInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                // Starts from the message's current rewards list so that entries already present
                // are kept and new ones are appended after them.
                System.Collections.Generic.List<Cmd.BagItem> list = message.rewards;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Cmd.BagItem>();
                }
                // Remembers the field number of the current run, so that the loop below can keep
                // consuming consecutive entries with this same number.
                int repeatedField = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<Cmd.BagItem> target = list;
                    SubItemToken token = ProtoReader.StartSubItem(reader);
                    // Null is passed as the target, so each element is decoded into a newly
                    // created BagItem rather than merged into an earlier one.
                    Cmd.BagItem item = Read((Cmd.BagItem)null, reader);
                    ProtoReader.EndSubItem(token, reader);
                    // Elements are added in stream order; a duplicate BagItem is added again, not
                    // merged.
                    target.Add(item);
                }
                while (reader.TryReadFieldHeader(repeatedField));
                continue;
            }
            }
            if (message == null)
            {
                object created = (message = new Cmd.BossHurtInfo());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.BossHurtInfo());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BuffState: id as a varint and left_time and showNum as 4-byte floats, each omitted
    /// when equal to zero.
    /// </summary>
    private static void Write(Cmd.BuffState message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BuffState))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BuffState), message.GetType());
        }
        int id = message.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        float leftTime = message.left_time;
        // left_time of exactly zero (or -0f) is not written, so a reader merging into an existing
        // instance keeps its old remaining time.
        if (leftTime != 0f)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(leftTime, writer);
        }
        float showNum = message.showNum;
        if (showNum != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(showNum, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BuffState; fields 2 and 3 are read with ReadSingle to match the Fixed32 encoding
    /// used when writing.
    /// </summary>
    private static Cmd.BuffState Read(Cmd.BuffState message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BuffState());
                    ProtoReader.NoteObject(created, reader);
                }
                message.id = reader.ReadInt32();
                continue;
            case 2:
                if (message == null)
                {
                    object created = (message = new Cmd.BuffState());
                    ProtoReader.NoteObject(created, reader);
                }
                message.left_time = reader.ReadSingle();
                continue;
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.BuffState());
                    ProtoReader.NoteObject(created, reader);
                }
                message.showNum = reader.ReadSingle();
                continue;
            }
            if (message == null)
            {
                object created = (message = new Cmd.BuffState());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.BuffState());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a Bulletin: content as a string and five integers as varints, skipping each value
    /// that is zero, null or empty.
    /// </summary>
    private static void Write(Cmd.Bulletin message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.Bulletin))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.Bulletin), message.GetType());
        }
        int id = message.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        string text = message.content;
        // Null and "" are both treated as absent; only non-empty content produces a field-2 entry.
        if (text != null && !(text == ""))
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(text, writer);
        }
        // Fields 3 to 6 follow the same omit-when-zero rule, so a bulletin with maxLoop, interval
        // and priority all zero produces only fields 1, 2 and 6 at most.
        int maxLoop = message.maxLoop;
        if (maxLoop != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(maxLoop, writer);
        }
        int interval = message.interval;
        if (interval != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(interval, writer);
        }
        int priority = message.priority;
        if (priority != 0)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteInt32(priority, writer);
        }
        int typeId = message.typeId;
        if (typeId != 0)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
            ProtoWriter.WriteInt32(typeId, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a Bulletin, accepting its fields in any order and overwriting each with the last
    /// occurrence.
    /// </summary>
    private static Cmd.Bulletin Read(Cmd.Bulletin message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.Bulletin());
                    ProtoReader.NoteObject(created, reader);
                }
                message.id = reader.ReadInt32();
                continue;
            case 2:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.Bulletin());
                    ProtoReader.NoteObject(created, reader);
                }
                Cmd.Bulletin bulletin = message;
                // An absent content field leaves content unchanged; only a string actually read
                // from the stream is assigned.
                string text = reader.ReadString();
                if (text != null)
                {
                    bulletin.content = text;
                }
                continue;
            }
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.Bulletin());
                    ProtoReader.NoteObject(created, reader);
                }
                message.maxLoop = reader.ReadInt32();
                continue;
            case 4:
                if (message == null)
                {
                    object created = (message = new Cmd.Bulletin());
                    ProtoReader.NoteObject(created, reader);
                }
                message.interval = reader.ReadInt32();
                continue;
            case 5:
                if (message == null)
                {
                    object created = (message = new Cmd.Bulletin());
                    ProtoReader.NoteObject(created, reader);
                }
                message.priority = reader.ReadInt32();
                continue;
            case 6:
                if (message == null)
                {
                    object created = (message = new Cmd.Bulletin());
                    ProtoReader.NoteObject(created, reader);
                }
                message.typeId = reader.ReadInt32();
                continue;
            }
            if (message == null)
            {
                object created = (message = new Cmd.Bulletin());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.Bulletin());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BulletInfo: three scalars, one 4-byte float and two nested BulletVector3 messages
    /// for pos and size.
    /// </summary>
    private static void Write(Cmd.BulletInfo message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BulletInfo))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BulletInfo), message.GetType());
        }
        int type = message.type;
        if (type != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(type, writer);
        }
        long cid = message.cid;
        if (cid != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt64(cid, writer);
        }
        int actionId = message.actionId;
        if (actionId != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(actionId, writer);
        }
        float duration = message.duration;
        if (duration != 0f)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(duration, writer);
        }
        Cmd.BulletVector3 pos = message.pos;
        // A null pos is skipped; otherwise it is written as a length-delimited field 5 wrapping
        // the vector's own fields.
        if (pos != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
            SubItemToken token = ProtoWriter.StartSubItem(pos, writer);
            // Dispatches to the BulletVector3 overload below, which may write zero bytes for a
            // vector at the origin, leaving an empty but present field 5.
            Write(pos, writer);
            ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.BulletVector3 size = message.size;
        if (size != null)
        {
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            SubItemToken token2 = ProtoWriter.StartSubItem(size, writer);
            Write(size, writer);
            ProtoWriter.EndSubItem(token2, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BulletInfo, merging incoming pos and size data into the vectors the target already
    /// holds.
    /// </summary>
    private static Cmd.BulletInfo Read(Cmd.BulletInfo message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.type = reader.ReadInt32();
                continue;
            case 2:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.cid = reader.ReadInt64();
                continue;
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.actionId = reader.ReadInt32();
                continue;
            case 4:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                message.duration = reader.ReadSingle();
                continue;
            case 5:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.BulletInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                Cmd.BulletInfo target = message;
                Cmd.BulletVector3 existing = message.pos;
                SubItemToken token = ProtoReader.StartSubItem(reader);
                // The existing vector is updated in place: a nested message carrying only x
                // changes x and leaves y and z as they were.
                Cmd.BulletVector3 pos = Read(existing, reader);
                ProtoReader.EndSubItem(token, reader);
                if (pos != null)
                {
                    target.pos = pos;
                }
                continue;
            }
            case 6:
            {
                if (message == null)
                {
                    object created = (message = new Cmd.BulletInfo());
                    ProtoReader.NoteObject(created, reader);
                }
                Cmd.BulletInfo target = message;
                Cmd.BulletVector3 existing = message.size;
                SubItemToken token2 = ProtoReader.StartSubItem(reader);
                // Same merge rule as field 5; size is replaced only when the nested Read returns a
                // non-null vector.
                Cmd.BulletVector3 size = Read(existing, reader);
                ProtoReader.EndSubItem(token2, reader);
                if (size != null)
                {
                    target.size = size;
                }
                continue;
            }
            }
            if (message == null)
            {
                object created = (message = new Cmd.BulletInfo());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.BulletInfo());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BulletVector3 as up to three Fixed32 floats; each coordinate equal to zero is left
    /// out, so (0, 2.5, 0) writes only field 2.
    /// </summary>
    private static void Write(Cmd.BulletVector3 message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BulletVector3))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BulletVector3), message.GetType());
        }
        float x = message.x;
        if (x != 0f)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(x, writer);
        }
        float y = message.y;
        if (y != 0f)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(y, writer);
        }
        float z = message.z;
        if (z != 0f)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
            ProtoWriter.WriteSingle(z, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BulletVector3; coordinates missing from the input keep their current values, or
    /// their defaults when a new vector is created.
    /// </summary>
    private static Cmd.BulletVector3 Read(Cmd.BulletVector3 message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletVector3());
                    ProtoReader.NoteObject(created, reader);
                }
                message.x = reader.ReadSingle();
                continue;
            case 2:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletVector3());
                    ProtoReader.NoteObject(created, reader);
                }
                message.y = reader.ReadSingle();
                continue;
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.BulletVector3());
                    ProtoReader.NoteObject(created, reader);
                }
                message.z = reader.ReadSingle();
                continue;
            }
            if (message == null)
            {
                object created = (message = new Cmd.BulletVector3());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.BulletVector3());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BuyHookTime, whose single field is written unconditionally, unlike the other
    /// overloads here.
    /// </summary>
    private static void Write(Cmd.BuyHookTime message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BuyHookTime))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BuyHookTime), message.GetType());
        }
        int value = message.itemid;
        // Because there is no zero check, an itemid of 0 still produces the header byte 0x08
        // followed by the varint 0x00, so the field is always present on the wire.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(value, writer);
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BuyHookTime; any field other than 1 is kept as extension data.
    /// </summary>
    private static Cmd.BuyHookTime Read(Cmd.BuyHookTime message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BuyHookTime());
                    ProtoReader.NoteObject(created, reader);
                }
                message.itemid = reader.ReadInt32();
                continue;
            }
            if (message == null)
            {
                object created = (message = new Cmd.BuyHookTime());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        if (message == null)
        {
            object created = (message = new Cmd.BuyHookTime());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }

    /// <summary>
    /// Writes a BuyPromotionRequest with its three integer fields as varints, each omitted when
    /// zero.
    /// </summary>
    private static void Write(Cmd.BuyPromotionRequest message, ProtoWriter writer)
    {
        if (message.GetType() != typeof(Cmd.BuyPromotionRequest))
        {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BuyPromotionRequest), message.GetType());
        }
        int id = message.id;
        if (id != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(id, writer);
        }
        int goodsId = message.goods_id;
        if (goodsId != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(goodsId, writer);
        }
        int amount = message.amount;
        if (amount != 0)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
            ProtoWriter.WriteInt32(amount, writer);
        }
        ProtoWriter.AppendExtensionData(message, writer);
    }

    /// <summary>
    /// Decodes a BuyPromotionRequest, using the same lazy creation, last-value-wins and
    /// extension-data handling as the other Read overloads.
    /// </summary>
    private static Cmd.BuyPromotionRequest Read(Cmd.BuyPromotionRequest message, ProtoReader reader)
    {
        int fieldNumber;
        while ((fieldNumber = reader.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
            case 1:
                if (message == null)
                {
                    object created = (message = new Cmd.BuyPromotionRequest());
                    ProtoReader.NoteObject(created, reader);
                }
                message.id = reader.ReadInt32();
                continue;
            case 2:
                if (message == null)
                {
                    object created = (message = new Cmd.BuyPromotionRequest());
                    ProtoReader.NoteObject(created, reader);
                }
                message.goods_id = reader.ReadInt32();
                continue;
            case 3:
                if (message == null)
                {
                    object created = (message = new Cmd.BuyPromotionRequest());
                    ProtoReader.NoteObject(created, reader);
                }
                message.amount = reader.ReadInt32();
                continue;
            }
            if (message == null)
            {
                object created = (message = new Cmd.BuyPromotionRequest());
                ProtoReader.NoteObject(created, reader);
            }
            reader.AppendExtensionData(message);
        }
        // Ensures that an empty input still yields a BuyPromotionRequest with all three fields at
        // zero instead of null.
        if (message == null)
        {
            object created = (message = new Cmd.BuyPromotionRequest());
            ProtoReader.NoteObject(created, reader);
        }
        return message;
    }
}
