public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializes a ChatReceive. The fields go out in ascending field-number order, and any unknown
    /// fields kept from an earlier read are written last. A field that holds its default value is
    /// left out entirely, so the reader sees the same message whether the field was absent or zero.
    /// </summary>
    private static void Write(global::Cmd.ChatReceive obj, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact ChatReceive type is accepted. A subclass instance throws here, because
        // this writer knows only the fields declared on ChatReceive and would silently drop
        // anything a subtype adds.
        if (obj.GetType() != typeof(global::Cmd.ChatReceive)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatReceive), obj.GetType());
        global::Cmd.CharacterShow tmp3 = obj.characterShow;
        // A null characterShow writes nothing for field 1. The reader then leaves whatever
        // characterShow the target object already had.
        if (tmp3 != null)
        {
            // WireType.String is the length-delimited wire type, which protobuf uses for nested
            // messages as well as text. The key byte is (1 << 3) | 2 = 10.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // StartSubItem and EndSubItem frame the nested message with its length prefix. The two
            // calls must pair around the nested Write, and the token from StartSubItem must be
            // handed back to EndSubItem.
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
            Write(tmp3, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
        }
        int tmp5 = obj.type;
        // A zero type is skipped. A nonzero value such as 3 is written as key byte (2 << 3) | 0 =
        // 16 followed by varint 3, two bytes in all.
        if (tmp5 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp5, dest);
        }
        string tmp6 = obj.msg;
        // Both null and the empty string are treated as "no message" and omitted. Reading such a
        // message back gives "" only if the target already held it; otherwise msg stays at its
        // prior value.
        if (tmp6 != null && tmp6 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp6, dest);
        }
        // Re-emits fields this type does not declare, which Read captured through
        // AppendExtensionData. This lets a message survive a read-then-write round trip without
        // losing data from a newer schema.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Fills obj from the reader, or builds a new ChatReceive when obj is null. Fields may arrive
    /// in any order. A repeated scalar field overwrites the earlier value, so the last occurrence
    /// wins.
    /// </summary>
    private static global::Cmd.ChatReceive Read(global::Cmd.ChatReceive obj, ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item. This ends the
        // loop, and only positive field numbers are dispatched.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    // The instance is created lazily, on the first field, and registered with the
                    // reader through NoteObject. Every case repeats this guard because any field
                    // may be the first to arrive.
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatReceive(), source);
                    ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The existing characterShow is passed in, so the nested Read fills that
                    // instance rather than starting from scratch when obj already carries one.
                    global::Cmd.CharacterShow tmp1 = Read(obj.characterShow, source);
                    ProtoBuf.ProtoReader.EndSubItem(token1, source);
                    // A null result leaves the current value untouched instead of clearing it.
                    if (tmp1 != null) obj.characterShow = tmp1;
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatReceive(), source);
                    obj.type = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatReceive(), source);
                    string tmp79 = source.ReadString();
                    // A null string from the reader does not clear msg. A zero-length string on
                    // the wire is stored as "".
                    if (tmp79 != null) obj.msg = tmp79;
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatReceive(), source);
                    // Unknown field numbers are stored on the object as raw extension data instead
                    // of being skipped. The matching Write puts them back after the known fields.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An input with no fields at all, such as an empty sub-item, still yields a non-null
        // ChatReceive rather than returning null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatReceive(), source);
        return obj;
    }
    /// <summary>
    /// Writes the two nested messages as length-delimited fields 1 and 2. Each is omitted when
    /// null.
    /// </summary>
    private static void Write(global::Cmd.ChatRspForViewItem obj, ProtoBuf.ProtoWriter dest)
    {
        // Throws for any subtype of ChatRspForViewItem, the same exact-type rule as the other
        // writers here.
        if (obj.GetType() != typeof(global::Cmd.ChatRspForViewItem)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatRspForViewItem), obj.GetType());
        global::Cmd.BagItem tmp3 = obj.item;
        if (tmp3 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            // The length prefix for item is settled by EndSubItem once the nested Write has
            // finished. Skipping EndSubItem would leave the sub-message unterminated.
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(tmp3, dest);
            Write(tmp3, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
        }
        global::Cmd.Message tmp5 = obj.msg;
        if (tmp5 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(tmp5, dest);
            Write(tmp5, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Field 1 fills item and field 2 fills msg. When a field appears twice, the second occurrence
    /// is read into the instance produced by the first, because the current value is passed back
    /// in.
    /// </summary>
    private static global::Cmd.ChatRspForViewItem Read(global::Cmd.ChatRspForViewItem obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatRspForViewItem(), source);
                    ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // Reads the BagItem payload bounded by the length prefix that StartSubItem
                    // consumed. Reading stops at the end of that payload, not at the end of the
                    // outer message.
                    global::Cmd.BagItem tmp1 = Read(obj.item, source);
                    ProtoBuf.ProtoReader.EndSubItem(token1, source);
                    // A null nested result keeps the previous item rather than overwriting it with
                    // null.
                    if (tmp1 != null) obj.item = tmp1;
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatRspForViewItem(), source);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The Message sub-item is handled the same way as item: bracketed by start and
                    // end tokens, and assigned only when non-null.
                    global::Cmd.Message tmp2 = Read(obj.msg, source);
                    ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    if (tmp2 != null) obj.msg = tmp2;
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatRspForViewItem(), source);
                    // Preserves unrecognised fields for the round trip through Write.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // Guarantees a non-null result even when the payload carried no fields.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatRspForViewItem(), source);
        return obj;
    }
    /// <summary>
    /// Writes destCid, type and msg as fields 1, 2 and 3. The two numbers are skipped when zero and
    /// the text is skipped when null or empty.
    /// </summary>
    private static void Write(global::Cmd.ChatSend obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Cmd.ChatSend)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatSend), obj.GetType());
        long tmp3 = obj.destCid;
        // A destCid of 0 is not sent, so a receiver cannot tell 0 from an absent value.
        if (tmp3 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            // WriteInt64 uses plain varint encoding. A negative destCid therefore costs ten bytes
            // on the wire, while small positive values take one or two.
            ProtoBuf.ProtoWriter.WriteInt64(tmp3, dest);
        }
        int tmp6 = obj.type;
        if (tmp6 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
        }
        string tmp8 = obj.msg;
        // Empty text is treated like null and produces no field 3, whose key byte would be (3 <<
        // 3) | 2 = 26.
        if (tmp8 != null && tmp8 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp8, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads fields 1 to 3 into a ChatSend, creating one on the first field when obj is null.
    /// Numeric fields overwrite the earlier value on repeat.
    /// </summary>
    private static global::Cmd.ChatSend Read(global::Cmd.ChatSend obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSend(), source);
                    // The varint is read as a 64-bit value, matching the WriteInt64 on the writing
                    // side.
                    obj.destCid = source.ReadInt64();
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSend(), source);
                    obj.type = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSend(), source);
                    string tmp39 = source.ReadString();
                    // A null read leaves msg as it was. Otherwise the value read replaces the old
                    // one.
                    if (tmp39 != null) obj.msg = tmp39;
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSend(), source);
                    // Any field other than 1 to 3 is kept as extension data on the object.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // With no fields present, a fresh ChatSend with default values is returned.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSend(), source);
        return obj;
    }
    /// <summary>
    /// Writes five fields. Field 1 is a string, fields 2 and 3 are nested messages, and fields 4
    /// and 5 are counts. Each field is omitted when null, empty or zero.
    /// </summary>
    private static void Write(global::Cmd.ChatSendRsp obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Cmd.ChatSendRsp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatSendRsp), obj.GetType());
        string tmp3 = obj.msgStr;
        // Both null and "" suppress field 1, so an empty msgStr is not distinguished from a
        // missing one.
        if (tmp3 != null && tmp3 != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
            ProtoBuf.ProtoWriter.WriteString(tmp3, dest);
        }
        global::Cmd.Message tmp4 = obj.msg;
        if (tmp4 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
            // Message is written as a framed sub-item under field 2. Its token must be closed
            // before the Price sub-item starts, or the two length prefixes would nest.
            ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoWriter.StartSubItem(tmp4, dest);
            Write(tmp4, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token4, dest);
        }
        global::Cmd.Price tmp6 = obj.price;
        if (tmp6 != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
            // Price gets its own token, opened and closed around its nested Write.
            ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(tmp6, dest);
            Write(tmp6, dest);
            ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
        }
        int tmp8 = obj.helpCount;
        // A helpCount of 0 is omitted. A value such as 5 becomes key byte (4 << 3) | 0 = 32
        // followed by varint 5.
        if (tmp8 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp8, dest);
        }
        int tmp10 = obj.helpCountMax;
        // helpCountMax follows the same zero-skip rule under field 5, key byte 40.
        if (tmp10 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp10, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a ChatSendRsp in any field order. Missing fields keep their existing values, and obj
    /// is created on the first field when null.
    /// </summary>
    private static global::Cmd.ChatSendRsp Read(global::Cmd.ChatSendRsp obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
                    string tmp55 = source.ReadString();
                    // Assigned only when a non-null string comes back from the reader.
                    if (tmp55 != null) obj.msgStr = tmp55;
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The current msg is handed to the nested Read, so it is filled in place when
                    // already present.
                    global::Cmd.Message tmp2 = Read(obj.msg, source);
                    ProtoBuf.ProtoReader.EndSubItem(token2, source);
                    if (tmp2 != null) obj.msg = tmp2;
                    continue;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
                    ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The nested Price is read within its own StartSubItem and EndSubItem bounds,
                    // then assigned only if non-null.
                    global::Cmd.Price tmp3 = Read(obj.price, source);
                    ProtoBuf.ProtoReader.EndSubItem(token3, source);
                    if (tmp3 != null) obj.price = tmp3;
                    continue;
                }
                case 4:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
                    // Later occurrences of field 4 replace earlier ones.
                    obj.helpCount = source.ReadInt32();
                    continue;
                }
                case 5:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
                    // Field 5 is read as an Int32 varint, matching WriteInt32 in the writer.
                    obj.helpCountMax = source.ReadInt32();
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
                    // Unknown fields are stored for re-emission by Write.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An empty payload still produces an object, with helpCount and helpCountMax at zero.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSendRsp(), source);
        return obj;
    }
    /// <summary>
    /// Writes type and status as varint fields 1 and 2. Each is skipped when zero.
    /// </summary>
    private static void Write(global::Cmd.ChatStatus obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Cmd.ChatStatus)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatStatus), obj.GetType());
        int tmp3 = obj.type;
        // When both values are zero, only extension data, if any, is written, and the message body
        // may be empty.
        if (tmp3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
        int tmp6 = obj.status;
        if (tmp6 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Restores type and status. Fields that are absent leave obj unchanged, which for a fresh
    /// object means zero.
    /// </summary>
    private static global::Cmd.ChatStatus Read(global::Cmd.ChatStatus obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatStatus(), source);
                    // A repeated field 1 overwrites the earlier value, so the last occurrence
                    // wins.
                    obj.type = source.ReadInt32();
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatStatus(), source);
                    obj.status = source.ReadInt32();
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatStatus(), source);
                    // Anything outside fields 1 and 2 is kept as extension data.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An empty message returns a new ChatStatus rather than null.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatStatus(), source);
        return obj;
    }
    /// <summary>
    /// Writes each string of msg as its own occurrence of field 1. A null list writes nothing, and
    /// an empty list likewise produces no field.
    /// </summary>
    private static void Write(global::Cmd.ChatSystemMsg obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Cmd.ChatSystemMsg)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatSystemMsg), obj.GetType());
        System.Collections.Generic.List<string> tmp3 = obj.msg;
        if (tmp3 != null)
        {
            // Repeated strings cannot be packed, so every element repeats the field header. Three
            // entries give three (key 10, length, bytes) groups, in list order.
            foreach (string item3 in tmp3)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(item3, dest);
            }
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads repeated field 1 into the msg list, creating the ChatSystemMsg on the first field when
    /// obj is null.
    /// </summary>
    private static global::Cmd.ChatSystemMsg Read(global::Cmd.ChatSystemMsg obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSystemMsg(), source);
                    System.Collections.Generic.List<string> tmp19 = obj.msg ?? new System.Collections.Generic.List<string>();
                    // Remembers the current field number so the loop below continues only while
                    // the next header is the same field.
                    int field19 = source.FieldNumber;
                    // The do-while consumes the first value, which ReadFieldHeader has already
                    // announced, then takes each directly following entry of field 1 in one pass.
                    // A header with any other number is left for the outer loop.
                    do { tmp19.Add(source.ReadString()); } while (source.TryReadFieldHeader(field19));
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSystemMsg(), source);
                    // Non-1 fields become extension data and do not interrupt list handling on
                    // later field-1 entries.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An empty payload gives a ChatSystemMsg with no strings read.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatSystemMsg(), source);
        return obj;
    }
    /// <summary>
    /// Writes serId and cid as 64-bit varint fields 1 and 2, each omitted when 0.
    /// </summary>
    private static void Write(global::Cmd.ChatViewItem obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Cmd.ChatViewItem)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ChatViewItem), obj.GetType());
        long tmp3 = obj.serId;
        // A serId of 0 is indistinguishable on the wire from an unset one.
        if (tmp3 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(tmp3, dest);
        }
        long tmp6 = obj.cid;
        if (tmp6 != default(long))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt64(tmp6, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads serId and cid from fields 1 and 2. Repeats overwrite earlier values, and other fields
    /// go to extension data.
    /// </summary>
    private static global::Cmd.ChatViewItem Read(global::Cmd.ChatViewItem obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatViewItem(), source);
                    // Read as Int64 to match the writer. A value written with WriteInt64
                    // round-trips exactly, including negatives.
                    obj.serId = source.ReadInt64();
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatViewItem(), source);
                    obj.cid = source.ReadInt64();
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatViewItem(), source);
                    // Keeps fields unknown to this type for later re-emission.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // Returns a new instance when no fields were present.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ChatViewItem(), source);
        return obj;
    }
    /// <summary>
    /// Writes the single screenSeq field. A value of 0 produces no field, only any extension data.
    /// </summary>
    private static void Write(global::Cmd.ClearLockNotice obj, ProtoBuf.ProtoWriter dest)
    {
        if (obj.GetType() != typeof(global::Cmd.ClearLockNotice)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ClearLockNotice), obj.GetType());
        int tmp3 = obj.screenSeq;
        // With screenSeq at 0 and no extension data, the written message body is empty.
        if (tmp3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads field 1 into screenSeq. Other field numbers are preserved as extension data.
    /// </summary>
    private static global::Cmd.ClearLockNotice Read(global::Cmd.ClearLockNotice obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ClearLockNotice(), source);
                    // When field 1 repeats, the last value read is the one kept.
                    obj.screenSeq = source.ReadInt32();
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ClearLockNotice(), source);
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An empty body still yields a non-null ClearLockNotice, with screenSeq left at 0.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.ClearLockNotice(), source);
        return obj;
    }
    /// <summary>
    /// Writes activityId as varint field 1 unless it is zero.
    /// </summary>
    private static void Write(global::Cmd.CombatActivity obj, ProtoBuf.ProtoWriter dest)
    {
        // Exact-type check: a subclass of CombatActivity throws instead of being written.
        if (obj.GetType() != typeof(global::Cmd.CombatActivity)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.CombatActivity), obj.GetType());
        int tmp3 = obj.activityId;
        if (tmp3 != default(int))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads field 1 into activityId, creating the object lazily on the first field.
    /// </summary>
    private static global::Cmd.CombatActivity Read(global::Cmd.CombatActivity obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CombatActivity(), source);
                    // Overwrites any value set earlier, including one from a previous occurrence
                    // of field 1.
                    obj.activityId = source.ReadInt32();
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CombatActivity(), source);
                    // Fields other than 1 are kept as extension data.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // With no fields, a default CombatActivity with activityId 0 is returned.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CombatActivity(), source);
        return obj;
    }
    /// <summary>
    /// Reads eight fields into a CharAttention, creating it on the first field when obj is null.
    /// Numeric fields overwrite on repeat, and string fields change only when a non-null value is
    /// read.
    /// </summary>
    private static global::Cmd.CharAttention Read(global::Cmd.CharAttention obj, ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    // Field 1 is read as a 64-bit varint. The other numeric fields, 2, 4, 5, 7 and
                    // 8, are read as 32-bit.
                    obj.cid = source.ReadInt64();
                    continue;
                }
                case 2:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    obj.pid = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    string tmp19 = source.ReadString();
                    // A null read keeps the previous name.
                    if (tmp19 != null) obj.name = tmp19;
                    continue;
                }
                case 4:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    obj.plv = source.ReadInt32();
                    continue;
                }
                case 5:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    obj.vlv = source.ReadInt32();
                    continue;
                }
                case 6:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    string tmp42 = source.ReadString();
                    // Field 6 follows the same null-keeps-old rule as name.
                    if (tmp42 != null) obj.sceneName = tmp42;
                    continue;
                }
                case 7:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    // offline is stored as the raw Int32 read from the wire, with no conversion.
                    obj.offline = source.ReadInt32();
                    continue;
                }
                case 8:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    // relation is an Int32 copied directly from field 8.
                    obj.relation = source.ReadInt32();
                    continue;
                }
                default:
                {
                    if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
                    // Field numbers above 8, or any number not listed, are stored as extension
                    // data rather than discarded.
                    source.AppendExtensionData(obj);
                    continue;
                }
            }
        }
        // An empty payload yields a fresh CharAttention whose fields hold their defaults.
        if (obj == null) ProtoBuf.ProtoReader.NoteObject(obj = new global::Cmd.CharAttention(), source);
        return obj;
    }
}
