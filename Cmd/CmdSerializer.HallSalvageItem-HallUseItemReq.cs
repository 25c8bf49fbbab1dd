public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Fills a HallSalvageItem from the reader. If _this is non-null, the values read are merged
    /// into that instance. If it is null, an instance is created lazily the first time any field
    /// arrives, so an empty message still yields a new object. The same lazy-creation pattern is
    /// used by every Read in this class.
    /// </summary>
    static Cmd.HallSalvageItem Read(Cmd.HallSalvageItem _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Each header sets the wire type that the following Read call consumes, so a header
        // must never be read without its value.
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    // Each case creates the instance before storing into it, because the incoming
                    // _this may be null. NoteObject registers the new instance with the reader as
                    // soon as it exists, before any field is assigned.
                    if (_this == null)
                    {
                        global::Cmd.HallSalvageItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSalvageItem()), reader);
                        _this = variant;
                    }
                    // Field 1 uses varint encoding. A later occurrence of field 1 in the same
                    // stream overwrites the earlier value, so the last one wins.
                    _this.serId = reader.ReadInt64();
                    break;
                // A field number that is not recognised still forces the instance to exist,
                // because it must be carried somewhere.
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSalvageItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSalvageItem()), reader);
                        _this = variant;
                    }
                    // Unknown fields are kept as extension data on the object rather than skipped.
                    // The Write methods re-emit them through AppendExtensionData, so the fields
                    // survive a read-write round trip.
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    break;
            }
        // Reached when the message had no fields at all, for example a zero-length body. Without
        // this step the caller would receive null instead of an empty instance.
        if (_this == null)
        {
            global::Cmd.HallSalvageItem variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSalvageItem()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes fields in ascending field-number order, then appends any preserved unknown fields. A
    /// field holding 0 is omitted entirely, so on read it is never assigned and keeps whatever
    /// value the instance was constructed with.
    /// </summary>
    static void Write(Cmd.HallSaveCleanAttr _this, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A derived instance could carry state this method does
        // not know about, so it is rejected by ThrowUnexpectedSubtype instead of being written
        // partially.
        if (_this.GetType() != typeof(Cmd.HallSaveCleanAttr))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSaveCleanAttr), _this.GetType());
        long serId;
        // Skipping zero follows protobuf's default-value omission. With fromSerId = 5 the output
        // is 08 05: tag (1<<3)|0 = 0x08, then varint 5.
        if ((serId = _this.fromSerId) != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(serId, writer);
        }
        int from;
        if ((from = _this.from) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(from, writer);
        }
        // Runs last, so extension bytes kept by Read follow the known fields. The reader does not
        // depend on field order, so this placement does not change how a message is decoded.
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 fills fromSerId and field 2 fills from. The arms use continue where the
    /// HallSalvageItem reader uses break; both leave the switch and return to the header loop, so
    /// they behave the same.
    /// </summary>
    static Cmd.HallSaveCleanAttr Read(Cmd.HallSaveCleanAttr _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSaveCleanAttr variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSaveCleanAttr()), reader);
                        _this = variant;
                    }
                    _this.fromSerId = reader.ReadInt64();
                    continue;
                case 2:
                    if (_this == null)
                    {
                        global::Cmd.HallSaveCleanAttr variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSaveCleanAttr()), reader);
                        _this = variant;
                    }
                    _this.from = reader.ReadInt32();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSaveCleanAttr variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSaveCleanAttr()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSaveCleanAttr variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSaveCleanAttr()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Unlike the zero-skipping writers, this one always emits field 1, even when serId is 0. A
    /// zero id therefore costs two bytes, 08 00, and is present on the wire.
    /// </summary>
    static void Write(Cmd.HallSellItem _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSellItem))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSellItem), _this.GetType());
        var serId = _this.serId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(serId, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Mirrors the writer: field 1 is read as a varint int64, and anything else goes into extension
    /// data.
    /// </summary>
    static Cmd.HallSellItem Read(Cmd.HallSellItem _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSellItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSellItem()), reader);
                        _this = variant;
                    }
                    _this.serId = reader.ReadInt64();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSellItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSellItem()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSellItem variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSellItem()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes each list element as its own field-1 entry, each with its own tag. This is the
    /// unpacked encoding. A null list writes nothing, and so does an empty list. For the list [5,
    /// 7] the bytes are 08 05 08 07.
    /// </summary>
    static void Write(Cmd.HallSellMultiItem _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSellMultiItem))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSellMultiItem), _this.GetType());
        var serId = _this.serId;
        if (serId != null)
        {
            var enumerator = serId.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var value = enumerator.Current;
                // Negative values are valid here. As plain varints, though, they take ten bytes
                // each, because WriteInt64 does not zigzag-encode.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(value, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is repeated. The reader accepts both the unpacked form produced by Write above and
    /// the packed form, in which a single length-delimited block holds all values.
    /// </summary>
    static Cmd.HallSellMultiItem Read(Cmd.HallSellMultiItem _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSellMultiItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSellMultiItem()), reader);
                        _this = variant;
                    }
                    // Starts from the list already on the object if one exists, so values read now
                    // follow the existing elements rather than replacing them.
                    var serId = _this.serId;
                    if (serId == null)
                        serId = new System.Collections.Generic.List<long>();
                    // The wire type of the header just read selects the encoding. String here
                    // means length-delimited, the packed form: for [5, 7] the bytes are 0A 02 05
                    // 07, while unpacked they are 08 05 08 07.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        // Unpacked path. The first value belongs to the header already consumed.
                        // After that, TryReadFieldHeader consumes the next header only if it
                        // carries the same field number. A run of consecutive elements is
                        // therefore gathered in one pass, and any other header is left for the
                        // outer loop.
                        var @int = reader.FieldNumber;
                        do
                        { serId.Add(reader.ReadInt64()); } while (reader.TryReadFieldHeader(@int));
                    }
                    else
                    {
                        // Packed path. StartSubItem reads the length prefix and limits the reader
                        // to that many bytes. HasSubValue stays true while bytes remain in the
                        // block. Each value is read as a varint.
                        var modelNombre = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            serId.Add(reader.ReadInt64());
                        // EndSubItem closes the block and restores the outer limit. It must be
                        // paired with the token returned by StartSubItem, and it must run even
                        // when the block held zero values.
                        ProtoBuf.ProtoReader.EndSubItem(modelNombre, reader);
                    }
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSellMultiItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSellMultiItem()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSellMultiItem variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSellMultiItem()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// One optional field. A skillId of 0 is not written, so a reader cannot tell "0" apart from
    /// "not sent".
    /// </summary>
    static void Write(Cmd.HallSkillLevelUp _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSkillLevelUp))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSkillLevelUp), _this.GetType());
        int skillId;
        if ((skillId = _this.skillId) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(skillId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is read into skillId as int32. Other fields are preserved as extension data.
    /// </summary>
    static Cmd.HallSkillLevelUp Read(Cmd.HallSkillLevelUp _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillLevelUp variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillLevelUp()), reader);
                        _this = variant;
                    }
                    _this.skillId = reader.ReadInt32();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillLevelUp variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillLevelUp()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSkillLevelUp variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillLevelUp()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes cid as field 1, and only when it is non-zero. A cid of 300 encodes as 08 AC 02,
    /// because varint splits 300 into the 7-bit groups 0x2C and 0x02.
    /// </summary>
    static void Write(Cmd.HallSkillList _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSkillList))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSkillList), _this.GetType());
        long cid;
        if ((cid = _this.cid) != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is read into cid. When the stream is empty, the post-loop step returns a fresh
    /// instance.
    /// </summary>
    static Cmd.HallSkillList Read(Cmd.HallSkillList _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillList variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillList()), reader);
                        _this = variant;
                    }
                    _this.cid = reader.ReadInt64();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillList variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillList()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSkillList variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillList()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Two optional int32 fields: skillId goes to field 1 and keyId to field 2. Each is skipped
    /// independently when it is 0. skillId = 4 with keyId = 0 yields just 08 04.
    /// </summary>
    static void Write(Cmd.HallSkillSetKey _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSkillSetKey))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSkillSetKey), _this.GetType());
        int skillId;
        if ((skillId = _this.skillId) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(skillId, writer);
        }
        int keyId;
        // Field 2 uses tag (2<<3)|0 = 0x10, so keyId = 3 adds 10 03.
        if ((keyId = _this.keyId) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(keyId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Reads fields 1 and 2 in whatever order they arrive. A field that is absent leaves its member
    /// untouched, which matters when merging into a non-null _this.
    /// </summary>
    static Cmd.HallSkillSetKey Read(Cmd.HallSkillSetKey _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillSetKey variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillSetKey()), reader);
                        _this = variant;
                    }
                    _this.skillId = reader.ReadInt32();
                    continue;
                case 2:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillSetKey variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillSetKey()), reader);
                        _this = variant;
                    }
                    _this.keyId = reader.ReadInt32();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSkillSetKey variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillSetKey()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSkillSetKey variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSkillSetKey()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes target as field 1 unconditionally, so 0 is sent as 08 00. AppendExtensionData
    /// follows.
    /// </summary>
    static void Write(Cmd.HallSortStorageBag _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSortStorageBag))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSortStorageBag), _this.GetType());
        var target = _this.target;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(target, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is read into target. Unknown fields are kept.
    /// </summary>
    static Cmd.HallSortStorageBag Read(Cmd.HallSortStorageBag _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSortStorageBag variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSortStorageBag()), reader);
                        _this = variant;
                    }
                    _this.target = reader.ReadInt32();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSortStorageBag variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSortStorageBag()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSortStorageBag variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSortStorageBag()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Six optional fields in order: srcSerId (1), srcIndex (2), targetSerId (3), targetIndex (4),
    /// source (5) and target (6). Every one of them is skipped when it is 0.
    /// </summary>
    static void Write(Cmd.HallStorageBagSwapItem _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallStorageBagSwapItem))
            ThrowUnexpectedSubtype(typeof(Cmd.HallStorageBagSwapItem), _this.GetType());
        long srcSerId;
        if ((srcSerId = _this.srcSerId) != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(srcSerId, writer);
        }
        int srcIndex;
        // Because zero is omitted, an index of 0 is never transmitted. A receiver sees a missing
        // field 2 and keeps its constructed value.
        if ((srcIndex = _this.srcIndex) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(srcIndex, writer);
        }
        long targetSerId;
        if ((targetSerId = _this.targetSerId) != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(targetSerId, writer);
        }
        int targetIndex;
        if ((targetIndex = _this.targetIndex) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(targetIndex, writer);
        }
        int source;
        if ((source = _this.source) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(source, writer);
        }
        // Field 6 uses tag (6<<3)|0 = 0x30, so target = 2 is written as 30 02.
        int target;
        if ((target = _this.target) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(target, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Each of the six fields is assigned from its own case. The int64 ids (fields 1 and 3) and the
    /// int32 indices and codes (fields 2, 4, 5 and 6) must keep matching the widths used by Write.
    /// </summary>
    static Cmd.HallStorageBagSwapItem Read(Cmd.HallStorageBagSwapItem _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    _this.srcSerId = reader.ReadInt64();
                    continue;
                case 2:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    _this.srcIndex = reader.ReadInt32();
                    continue;
                case 3:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    _this.targetSerId = reader.ReadInt64();
                    continue;
                case 4:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    _this.targetIndex = reader.ReadInt32();
                    continue;
                case 5:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    _this.source = reader.ReadInt32();
                    continue;
                case 6:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    _this.target = reader.ReadInt32();
                    continue;
                // Any field number above 6, or any other unlisted number, lands here and is kept
                // as extension data.
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallStorageBagSwapItem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallStorageBagSwapItem variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallStorageBagSwapItem()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes mode as field 1 when it is non-zero, then each element of serIdArr as an unpacked
    /// field-2 entry. mode = 1 with serIdArr = [9, 10] gives 08 01 10 09 10 0A.
    /// </summary>
    static void Write(Cmd.HallSynthesisEq _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSynthesisEq))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSynthesisEq), _this.GetType());
        int mode;
        if ((mode = _this.mode) != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(mode, writer);
        }
        var serIdArr = _this.serIdArr;
        if (serIdArr != null)
        {
            var enumerator = serIdArr.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var value = enumerator.Current;
                // Each element gets its own field-2 header, even for consecutive values. No packed
                // block is produced.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt64(value, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is mode. Field 2 is the repeated serIdArr and is accepted in either unpacked or
    /// packed encoding, as in the HallSellMultiItem reader.
    /// </summary>
    static Cmd.HallSynthesisEq Read(Cmd.HallSynthesisEq _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSynthesisEq variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisEq()), reader);
                        _this = variant;
                    }
                    _this.mode = reader.ReadInt32();
                    continue;
                case 2:
                    if (_this == null)
                    {
                        global::Cmd.HallSynthesisEq variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisEq()), reader);
                        _this = variant;
                    }
                    var serIdArr = _this.serIdArr;
                    if (serIdArr == null)
                        serIdArr = new System.Collections.Generic.List<long>();
                    // A packed field 2 arrives with tag 0x12, which is (2<<3)|2, and so takes the
                    // sub-item branch. An unpacked one arrives with tag 0x10 and takes the
                    // repeated-header branch.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        var @int = reader.FieldNumber;
                        do
                        { serIdArr.Add(reader.ReadInt64()); } while (reader.TryReadFieldHeader(@int));
                    }
                    else
                    {
                        // The sub-item token must reach EndSubItem unchanged. Skipping that call
                        // would leave the reader limited to this block.
                        var modelNombre0 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            serIdArr.Add(reader.ReadInt64());
                        ProtoBuf.ProtoReader.EndSubItem(modelNombre0, reader);
                    }
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSynthesisEq variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisEq()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSynthesisEq variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisEq()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes serId as field 1 every time, including 0, in the same way as HallSellItem.
    /// </summary>
    static void Write(Cmd.HallSynthesisGem _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallSynthesisGem))
            ThrowUnexpectedSubtype(typeof(Cmd.HallSynthesisGem), _this.GetType());
        var serId = _this.serId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(serId, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is read into serId as int64. Other fields go to extension data.
    /// </summary>
    static Cmd.HallSynthesisGem Read(Cmd.HallSynthesisGem _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallSynthesisGem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisGem()), reader);
                        _this = variant;
                    }
                    _this.serId = reader.ReadInt64();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallSynthesisGem variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisGem()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallSynthesisGem variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallSynthesisGem()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Each CharacterShow in character_arr is written as a separate length-delimited field-1 entry.
    /// Embedded messages cannot be packed, so every element gets its own header with wire type
    /// String, tag 0x0A.
    /// </summary>
    static void Write(Cmd.HallUpdateOthers _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallUpdateOthers))
            ThrowUnexpectedSubtype(typeof(Cmd.HallUpdateOthers), _this.GetType());
        var character_arr = _this.character_arr;
        if (character_arr != null)
        {
            var enumerator = character_arr.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var value = enumerator.Current;
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem opens a length-prefixed block, and EndSubItem fills in the length
                // once the nested body is complete. The pair must stay balanced.
                var model = ProtoBuf.ProtoWriter.StartSubItem((object)value, writer);
                // The call resolves to the CharacterShow overload through the element's static
                // type.
                Write(value, writer);
                ProtoBuf.ProtoWriter.EndSubItem(model, writer);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Repeated field 1 holds CharacterShow messages. There is only a one-by-one path, because a
    /// length-delimited element is always its own block.
    /// </summary>
    static Cmd.HallUpdateOthers Read(Cmd.HallUpdateOthers _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallUpdateOthers variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUpdateOthers()), reader);
                        _this = variant;
                    }
                    var character_arr = _this.character_arr;
                    if (character_arr == null)
                        character_arr = new System.Collections.Generic.List<global::Cmd.CharacterShow>();
                    // Repeats while the next header is also field 1. Each pass bounds one element
                    // with StartSubItem and EndSubItem.
                    var @int = reader.FieldNumber;
                    do
                    {
                        var @list = character_arr;
                        var model = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Null is passed, so no existing CharacterShow is merged into. Each
                        // element comes from its own Read and is added after its block is closed.
                        var value = Read((global::Cmd.CharacterShow)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(model, reader);
                        @list.Add(value);
                    } while (reader.TryReadFieldHeader(@int));
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallUpdateOthers variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUpdateOthers()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallUpdateOthers variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUpdateOthers()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes player as a nested message under field 1, tag 0x0A, only when it is non-null. A null
    /// player produces no bytes for that field.
    /// </summary>
    static void Write(Cmd.HallUpdateSelf _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallUpdateSelf))
            ThrowUnexpectedSubtype(typeof(Cmd.HallUpdateSelf), _this.GetType());
        Cmd.Player player;
        if ((player = _this.player) != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // The nested Player overload writes the body between StartSubItem and EndSubItem, and
            // the length prefix is filled in at the end.
            var model = ProtoBuf.ProtoWriter.StartSubItem((object)player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(model, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is a nested Player message. Unknown fields are kept.
    /// </summary>
    static Cmd.HallUpdateSelf Read(Cmd.HallUpdateSelf _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallUpdateSelf variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUpdateSelf()), reader);
                        _this = variant;
                    }
                    var value = _this;
                    var player = _this.player;
                    var model = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The current player is handed to the Player overload, so a repeated field 1
                    // can be read into the existing object rather than starting from null.
                    var player1 = Read(player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(model, reader);
                    // The result replaces the field only when the nested Read returned something
                    // non-null.
                    if (player1 != null)
                        value.player = player1;
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallUpdateSelf variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUpdateSelf()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        if (_this == null)
        {
            global::Cmd.HallUpdateSelf variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUpdateSelf()), reader);
            _this = variant;
        }
        return _this;
    }

    /// <summary>
    /// Writes serId as field 1 only when it is non-zero, so a request for id 0 has an empty body
    /// apart from any extension data.
    /// </summary>
    static void Write(Cmd.HallUseItemReq _this, ProtoBuf.ProtoWriter writer)
    {
        if (_this.GetType() != typeof(Cmd.HallUseItemReq))
            ThrowUnexpectedSubtype(typeof(Cmd.HallUseItemReq), _this.GetType());
        long serId;
        if ((serId = _this.serId) != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(serId, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible)_this, writer);
    }
    /// <summary>
    /// Field 1 is read into serId as int64. Other fields are kept as extension data.
    /// </summary>
    static Cmd.HallUseItemReq Read(Cmd.HallUseItemReq _this, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
            switch (num)
            {
                case 1:
                    if (_this == null)
                    {
                        global::Cmd.HallUseItemReq variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUseItemReq()), reader);
                        _this = variant;
                    }
                    _this.serId = reader.ReadInt64();
                    continue;
                default:
                    if (_this == null)
                    {
                        global::Cmd.HallUseItemReq variant;
                        ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUseItemReq()), reader);
                        _this = variant;
                    }
                    reader.AppendExtensionData((ProtoBuf.IExtensible)_this);
                    continue;
            }
        // Ensures that a zero-length request still decodes to an instance and never to null.
        if (_this == null)
        {
            global::Cmd.HallUseItemReq variant;
            ProtoBuf.ProtoReader.NoteObject((object)(variant = new global::Cmd.HallUseItemReq()), reader);
            _this = variant;
        }
        return _this;
    }
};
