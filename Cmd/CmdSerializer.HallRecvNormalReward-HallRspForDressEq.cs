public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the two integer fields of a HallRecvNormalReward as varint fields 1 and 2, then any
    /// unknown fields kept on the instance. The Read below must use the same field numbers, or each
    /// side will put the values into the wrong members.
    /// </summary>
    private static void Write(global::Cmd.HallRecvNormalReward instance, global::ProtoBuf.ProtoWriter dest)
    {
        // The runtime type is compared exactly. An instance of any subclass goes to
        // ThrowUnexpectedSubtype, so it is never written with only its base-class fields.
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRecvNormalReward))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRecvNormalReward), finalType);
        }
        var tmp_rewardType = instance.rewardType;
        // A zero value writes nothing. For example, rewardType 0 and typeValue 7 produce only
        // field 2, the bytes 0x10 0x07, and a reader sees field 1 as absent.
        if (tmp_rewardType != (int)0)
        {
            // By the protobuf rule, a header is (field number << 3) | wire type. Field 1 with wire
            // type Variant therefore encodes as the single byte 0x08.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp_rewardType, dest);
        }
        var tmp_typeValue = instance.typeValue;
        if (tmp_typeValue != (int)0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp_typeValue, dest);
        }
        // Fields that Read stored through AppendExtensionData are emitted again after the known
        // fields. This lets data from a peer with a wider schema survive a read-then-write round
        // trip.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the message or of the
    /// enclosing sub-item. The instance argument may be null, and then an object is created on
    /// demand. A non-null instance is updated in place, so fields absent from the input keep their
    /// current values.
    /// </summary>
    private static global::Cmd.HallRecvNormalReward Read(global::Cmd.HallRecvNormalReward instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The object is created and registered with NoteObject at the first field
                    // seen, before any value is assigned to it. Every case repeats this because
                    // any field number may arrive first.
                    if (instance == null) { instance = new global::Cmd.HallRecvNormalReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // A second occurrence of field 1 overwrites the first, so the last value on
                    // the wire wins.
                    instance.rewardType = source.ReadInt32();
                    continue;
                case 2:
                    if (instance == null) { instance = new global::Cmd.HallRecvNormalReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.typeValue = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRecvNormalReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Unknown field numbers are not discarded. They are attached to the instance
                    // as extension data, which the matching Write emits again.
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        // An input with no fields at all still yields a new, registered object, so this method
        // does not return null.
        if (instance == null) { instance = new global::Cmd.HallRecvNormalReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes the single field of HallRecvRechargeReward. Unlike the other integers in this file,
    /// this field is written without a zero check.
    /// </summary>
    private static void Write(global::Cmd.HallRecvRechargeReward instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRecvRechargeReward))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRecvRechargeReward), finalType);
        }
        var tmp_rewardId = instance.rewardId;
        // Because there is no zero test, a rewardId of 0 still produces the two bytes 0x08 0x00. A
        // reader therefore always receives field 1 from this writer.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp_rewardId, dest);
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Same lazy-create-and-merge loop as the other Read methods, with a single known field.
    /// Anything else goes to extension data.
    /// </summary>
    private static global::Cmd.HallRecvRechargeReward Read(global::Cmd.HallRecvRechargeReward instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRecvRechargeReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // If the input carries no field 1, rewardId keeps whatever value the passed-in
                    // or newly constructed instance already had.
                    instance.rewardId = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRecvRechargeReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRecvRechargeReward(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes serIdList as repeated field 1 in unpacked form, where each element gets its own
    /// header. For example, [5, 9] becomes 0x08 0x05 0x08 0x09. A null list and an empty list both
    /// write nothing.
    /// </summary>
    private static void Write(global::Cmd.HallRefiningItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRefiningItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRefiningItem), finalType);
        }
        if (instance.serIdList != null)
        {
            var tmp = instance.serIdList;
            foreach (var item in tmp)
            {
                // The header is written inside the loop, once per element. This is what makes the
                // output unpacked rather than one length-delimited block.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(item, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Accepts both encodings of repeated field 1: a run of separate varint entries, or a single
    /// length-delimited packed block.
    /// </summary>
    private static global::Cmd.HallRefiningItem Read(global::Cmd.HallRefiningItem instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRefiningItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // When serIdList already holds a list, the values read are appended to it.
                        // Reading into a populated object therefore extends its contents instead
                        // of replacing them.
                        var tmp = instance.serIdList;
                        if (tmp == null)
                        {
                            tmp = new global::System.Collections.Generic.List<long>();
                        }
                        // Any wire type other than String is taken as the unpacked form. The first
                        // value is read right away, because its header has already been consumed
                        // by the loop above.
                        if (source.WireType != global::ProtoBuf.WireType.String)
                        {
                            // The current field number is kept so that TryReadFieldHeader consumes
                            // the next header only if it is this same field. For example, 0x08
                            // 0x05 0x08 0x09 yields 5 and then 9 in one pass.
                            int num2 = source.FieldNumber;
                            do
                            {
                                tmp.Add(source.ReadInt64());
                            }
                            while (source.TryReadFieldHeader(num2));
                        }
                        else
                        {
                            // Wire type String means packed. For example, 0x0A 0x02 0x05 0x09 is
                            // field 1 with a 2-byte payload holding 5 and 9. StartSubItem limits
                            // reading to that payload length.
                            var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // HasSubValue reports whether another varint remains inside the packed
                            // payload. The loop stops exactly at the payload boundary, not at the
                            // end of the outer message.
                            while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                            {
                                tmp.Add(source.ReadInt64());
                            }
                            // The token from the matching StartSubItem must be passed back here.
                            // Doing so closes the packed block and returns the reader to the outer
                            // message's bounds.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        }
                        // Control continues to the next field header, so a later field-1 entry in
                        // either encoding appends to the same list.
                        continue;
                    }
                default:
                    if (instance == null) { instance = new global::Cmd.HallRefiningItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRefiningItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes msg as a length-delimited nested message in field 1, delegating its body to the Write
    /// overload for msg's own type. A null msg writes nothing.
    /// </summary>
    private static void Write(global::Cmd.HallRspForAcceptMission instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRspForAcceptMission))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForAcceptMission), finalType);
        }
        if (instance.msg != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem and EndSubItem bracket the nested Write so that the field's length
            // prefix covers exactly the bytes that Write produces. The token returned here must be
            // passed to the EndSubItem that follows.
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.msg, dest);
            Write(instance.msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads field 1 as a nested message and keeps unknown fields as extension data. An empty input
    /// still returns a fresh instance.
    /// </summary>
    private static global::Cmd.HallRspForAcceptMission Read(global::Cmd.HallRspForAcceptMission instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRspForAcceptMission(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // StartSubItem confines the nested Read to the sub-message's length. The
                        // nested loop's ReadFieldHeader then returns 0 at that boundary instead of
                        // running into the outer fields.
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing instance.msg is passed in, so the nested Read can update
                        // that object rather than start from nothing. This also happens when field
                        // 1 appears more than once.
                        var tmp_msg = Read(instance.msg, source);
                        // EndSubItem runs before the result is checked, so the reader is back at
                        // the outer level even when nothing is assigned.
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // The field is assigned only when the nested Read returned an object.
                        // Otherwise the previous msg is left untouched.
                        if (tmp_msg != null)
                        {
                            instance.msg = tmp_msg;
                        }
                    }
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRspForAcceptMission(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRspForAcceptMission(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes three nested messages in fields 1 to 3, then goodId and buyCount as varint fields 4
    /// and 5. Null nested members and zero integers are skipped.
    /// </summary>
    private static void Write(global::Cmd.HallRspForBuy instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRspForBuy))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForBuy), finalType);
        }
        if (instance.msg != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.msg, dest);
            Write(instance.msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.player != null)
        {
            // Here player is field 2 and bag is field 3. HallRspForBuyBack numbers them
            // differently, so each type's Write and Read pair must keep its own mapping.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.player, dest);
            Write(instance.player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.bag != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.bag, dest);
            Write(instance.bag, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        var tmp_goodId = instance.goodId;
        // For example, goodId 0 with buyCount 3 writes only field 5, the bytes 0x28 0x03. The
        // header is 0x28 because (5 << 3) | 0 = 40.
        if (tmp_goodId != (int)0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp_goodId, dest);
        }
        var tmp_buyCount = instance.buyCount;
        if (tmp_buyCount != (int)0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp_buyCount, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Cases 1 to 3 each read a nested message within its own StartSubItem/EndSubItem bounds and
    /// merge it into the existing member. Cases 4 and 5 read plain varints.
    /// </summary>
    private static global::Cmd.HallRspForBuy Read(global::Cmd.HallRspForBuy instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_msg = Read(instance.msg, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_msg != null)
                        {
                            instance.msg = tmp_msg;
                        }
                    }
                    continue;
                case 2:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The player already on the instance is passed down, so a response read
                        // into an existing object updates that player in place.
                        var tmp_player = Read(instance.player, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_player != null)
                        {
                            instance.player = tmp_player;
                        }
                    }
                    continue;
                case 3:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The nested bag is merged the same way as msg and player. The member is
                        // only replaced when the nested Read returns an object.
                        var tmp_bag = Read(instance.bag, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_bag != null)
                        {
                            instance.bag = tmp_bag;
                        }
                    }
                    continue;
                case 4:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // goodId is read as a 32-bit varint, matching WriteInt32 for field 4 in the
                    // Write above.
                    instance.goodId = source.ReadInt32();
                    continue;
                case 5:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.buyCount = source.ReadInt32();
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRspForBuy(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes price as a 64-bit varint in field 1, followed by msg, bag and player as nested
    /// messages in fields 2, 3 and 4.
    /// </summary>
    private static void Write(global::Cmd.HallRspForBuyBack instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRspForBuyBack))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForBuyBack), finalType);
        }
        var tmp_price = instance.price;
        // The comparison is against a long zero, so a price of 0 is omitted and a reader sees
        // field 1 as absent.
        if (tmp_price != (long)0)
        {
            // Field 1 is still wire type Variant. A 64-bit value only changes how many varint
            // bytes follow, not the header byte 0x08.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(tmp_price, dest);
        }
        if (instance.msg != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.msg, dest);
            Write(instance.msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.bag != null)
        {
            // bag is field 3 and player is field 4 here, the reverse of HallRspForBuy, where
            // player is 2 and bag is 3.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.bag, dest);
            Write(instance.bag, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.player != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.player, dest);
            Write(instance.player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// The case numbers must mirror the Write above: 1 is price, 2 is msg, 3 is bag, 4 is player.
    /// Any other number goes to extension data.
    /// </summary>
    private static global::Cmd.HallRspForBuyBack Read(global::Cmd.HallRspForBuyBack instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuyBack(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Read with ReadInt64 to match the WriteInt64 used for field 1 in Write, so
                    // values beyond the 32-bit range survive.
                    instance.price = source.ReadInt64();
                    continue;
                case 2:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuyBack(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_msg = Read(instance.msg, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_msg != null)
                        {
                            instance.msg = tmp_msg;
                        }
                    }
                    continue;
                case 3:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuyBack(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_bag = Read(instance.bag, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_bag != null)
                        {
                            instance.bag = tmp_bag;
                        }
                    }
                    continue;
                case 4:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuyBack(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_player = Read(instance.player, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_player != null)
                        {
                            instance.player = tmp_player;
                        }
                    }
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRspForBuyBack(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRspForBuyBack(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes four nested messages in field order: bag, storage, msg and player as fields 1 to 4.
    /// Each one is skipped when null.
    /// </summary>
    private static void Write(global::Cmd.HallRspForCheckEq instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRspForCheckEq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForCheckEq), finalType);
        }
        if (instance.bag != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.bag, dest);
            Write(instance.bag, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.storage != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            // storage is written through the Write overload chosen by its declared type, inside
            // its own length-prefixed frame numbered 2.
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.storage, dest);
            Write(instance.storage, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.msg != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.msg, dest);
            Write(instance.msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.player != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.player, dest);
            Write(instance.player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Fields are handled in whatever order they appear on the wire. Each nested member is merged
    /// into its existing object and assigned only when the nested Read returns one.
    /// </summary>
    private static global::Cmd.HallRspForCheckEq Read(global::Cmd.HallRspForCheckEq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRspForCheckEq(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_bag = Read(instance.bag, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_bag != null)
                        {
                            instance.bag = tmp_bag;
                        }
                    }
                    continue;
                case 2:
                    if (instance == null) { instance = new global::Cmd.HallRspForCheckEq(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The existing storage is passed down so that it can be updated in place.
                        // A null result leaves the current storage as it was.
                        var tmp_storage = Read(instance.storage, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_storage != null)
                        {
                            instance.storage = tmp_storage;
                        }
                    }
                    continue;
                case 3:
                    if (instance == null) { instance = new global::Cmd.HallRspForCheckEq(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_msg = Read(instance.msg, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_msg != null)
                        {
                            instance.msg = tmp_msg;
                        }
                    }
                    continue;
                case 4:
                    if (instance == null) { instance = new global::Cmd.HallRspForCheckEq(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_player = Read(instance.player, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_player != null)
                        {
                            instance.player = tmp_player;
                        }
                    }
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRspForCheckEq(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRspForCheckEq(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes msg and player as nested messages in fields 1 and 3, with the attr string between
    /// them as field 2.
    /// </summary>
    private static void Write(global::Cmd.HallRspForCleanAttrItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRspForCleanAttrItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForCleanAttrItem), finalType);
        }
        if (instance.msg != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.msg, dest);
            Write(instance.msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        {
            var tmp_attr = instance.attr;
            // Both null and the empty string are omitted. A reader therefore cannot tell them
            // apart, and attr keeps whatever value the receiving instance already had.
            if ((tmp_attr != null) && (tmp_attr != ""))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // A string uses wire type String, the same length-delimited type as nested
                // messages. WriteString adds the length prefix itself, so no StartSubItem is
                // needed.
                global::ProtoBuf.ProtoWriter.WriteString(tmp_attr, dest);
            }
        }
        if (instance.player != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.player, dest);
            Write(instance.player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
    private static global::Cmd.HallRspForCleanAttrItem Read(global::Cmd.HallRspForCleanAttrItem instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (instance == null) { instance = new global::Cmd.HallRspForCleanAttrItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        var tmp_msg = Read(instance.msg, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_msg != null)
                        {
                            instance.msg = tmp_msg;
                        }
                    }
                    continue;
                case 2:
                    if (instance == null) { instance = new global::Cmd.HallRspForCleanAttrItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        // A string field is read directly, with no sub-item bracketing, because
                        // ReadString consumes the length prefix and the payload together.
                        var tmp_attr = source.ReadString();
                        // Only a non-null result replaces attr, so an empty string received on the
                        // wire does overwrite an existing value.
                        if (tmp_attr != null)
                        {
                            instance.attr = tmp_attr;
                        }
                    }
                    continue;
                case 3:
                    if (instance == null) { instance = new global::Cmd.HallRspForCleanAttrItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    {
                        var token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The player is merged like the other nested members. Because field 3 is
                        // read inside its own bounds, a malformed player cannot consume the fields
                        // that follow it.
                        var tmp_player = Read(instance.player, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if (tmp_player != null)
                        {
                            instance.player = tmp_player;
                        }
                    }
                    continue;
                default:
                    if (instance == null) { instance = new global::Cmd.HallRspForCleanAttrItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.AppendExtensionData(instance);
                    continue;
            }
        }
        if (instance == null) { instance = new global::Cmd.HallRspForCleanAttrItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    /// <summary>
    /// Writes msg in field 1, part_id and bag_index as varints in fields 2 and 3, then bag and
    /// player as nested messages in fields 4 and 5.
    /// </summary>
    private static void Write(global::Cmd.HallRspForDressEq instance, global::ProtoBuf.ProtoWriter dest)
    {
        var finalType = instance.GetType();
        if (finalType != typeof(global::Cmd.HallRspForDressEq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForDressEq), finalType);
        }
        if (instance.msg != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.msg, dest);
            Write(instance.msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        var tmp_part_id = instance.part_id;
        // For example, part_id 2 with bag_index 0 writes only 0x10 0x02 for these two fields. A
        // reader cannot tell a zero index from an absent one.
        if (tmp_part_id != (int)0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp_part_id, dest);
        }
        var tmp_bag_index = instance.bag_index;
        // As with part_id, a bag_index of 0 is not written at all.
        if (tmp_bag_index != (int)0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp_bag_index, dest);
        }
        if (instance.bag != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.bag, dest);
            // bag is field 4 here, a different number from every other response type in this file,
            // so the reading side must use this type's own numbering.
            Write(instance.bag, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        if (instance.player != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            var tmp = global::ProtoBuf.ProtoWriter.StartSubItem(instance.player, dest);
            Write(instance.player, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(tmp, dest);
        }
        // Unknown fields kept from an earlier read are written last, after field 5.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
