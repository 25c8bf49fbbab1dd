public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes a HeroBattleReward message from the reader's current position and returns the
    /// instance it filled. The loop maps each wire field number to one member: scalars are read
    /// directly, the single RankItem at field 7 is merged into the existing myRank, and fields 1,
    /// 9, 10 and 11 are runs of RankItem sub-messages. When value is null the object is only
    /// created once a field arrives, or at the end if none did. A non-null value is filled in
    /// place, so fields missing from the input keep their current values.
    /// </summary>
    private static global::Cmd.HeroBattleReward Read(global::Cmd.HeroBattleReward value, global::ProtoBuf.ProtoReader source)
    {
        {
            // Holds the field number of the header just read; zero or less means the reader has
            // reached the end of this message or sub-message.
            int num;
            // ReadFieldHeader consumes a tag and splits it into field number and wire type. For
            // example, a tag byte of 0x10 is (2 << 3) | 0, field 2 as a varint, which lands in
            // case 2 below.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                // Each case ends with continue, so after one field is handled control goes
                // straight back to the header loop; there is no fall-through between cases.
                switch (num)
                {
                    case 1:
                    {
                        // Every case begins with this null check, so the instance is created
                        // lazily by whichever field comes first, and a caller-supplied value is
                        // never replaced.
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj = new global::Cmd.HeroBattleReward();
                            // The new instance is registered with the reader before any field is
                            // read into it, so the reader's tracking of the current object refers
                            // to it rather than to nothing.
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        // Field 1 holds repeated RankItem entries, and the list taken from
                        // rankPlayers receives each decoded entry.
                        global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> list = value.rankPlayers;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem>();
                        }
                        // The field number is saved so the do-while below can keep consuming
                        // entries only while the following headers repeat this same number.
                        int fieldNumber = source.FieldNumber;
                        // Protobuf writes each element of a repeated message field under its own
                        // header, so consecutive elements arrive as back-to-back tags with the
                        // same number; this loop drains such a run in one pass.
                        do
                        {
                            global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> other = list;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, so the nested Read sees end-of-message exactly at the
                            // element's boundary.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null forces a fresh RankItem for every element instead of
                            // merging into a previous one; the RankItem reader always returns a
                            // non-null instance, even for a zero-length element.
                            global::Cmd.HeroBattleReward.RankItem value2 = Read((global::Cmd.HeroBattleReward.RankItem)null, source);
                            // EndSubItem restores the outer limit and must be paired with the
                            // token from StartSubItem; skipping it would leave the reader confined
                            // to the element's bytes.
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            other.Add(value2);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        // When TryReadFieldHeader finds a different field number it leaves that
                        // header unconsumed, so the outer loop's ReadFieldHeader picks it up next
                        // and no field is lost.
                        continue;
                    }
                    // Fields 2 to 5 are plain varint int32 values; a later occurrence of the same
                    // field overwrites an earlier one, matching protobuf's last-one-wins rule for
                    // scalars.
                    case 2:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj3 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        // ReadInt32 returns the decoded value; a negative int32 arrives as a
                        // ten-byte sign-extended varint under the standard protobuf encoding.
                        value.weekBilling = source.ReadInt32();
                        continue;
                    }
                    case 3:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj2 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        value.weekPoint = source.ReadInt32();
                        continue;
                    }
                    case 4:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj5 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                            value = obj5;
                        }
                        value.maxBilling = source.ReadInt32();
                        continue;
                    }
                    case 5:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj4 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                            value = obj4;
                        }
                        value.maxPoint = source.ReadInt32();
                        continue;
                    }
                    case 6:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj7 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
                            value = obj7;
                        }
                        // winPercent is a float, so its tag carries the fixed 32-bit wire type: (6
                        // << 3) | 5 = 53, and ReadSingle decodes the value from the wire bytes.
                        value.winPercent = source.ReadSingle();
                        continue;
                    }
                    case 7:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj6 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                            value = obj6;
                        }
                        // value is copied to a local so the assignment after the sub-item still
                        // targets the same object the field was read for.
                        global::Cmd.HeroBattleReward obj11 = value;
                        // The current myRank, possibly null, is handed to the RankItem reader so
                        // that a repeated field 7 merges into the existing rank entry instead of
                        // discarding it.
                        global::Cmd.HeroBattleReward.RankItem rankItem = value.myRank;
                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // With a non-null rankItem the nested Read fills it in place and returns
                        // it; with null it creates one, so both paths yield an instance.
                        global::Cmd.HeroBattleReward.RankItem rankItem2 = Read(rankItem, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        // The assignment is guarded, so myRank is only replaced by a non-null
                        // result; when the existing entry was merged into, this stores the same
                        // reference back.
                        if (rankItem2 != null)
                        {
                            obj11.myRank = rankItem2;
                        }
                        continue;
                    }
                    case 8:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj10 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj10, source);
                            value = obj10;
                        }
                        global::Cmd.HeroBattleReward obj12 = value;
                        // The string field is length-delimited UTF-8; a zero-length string decodes
                        // to an empty string, which does get stored because only null is filtered.
                        string text = source.ReadString();
                        // Only a non-null result overwrites detail, so a null from the reader
                        // leaves the previous text in place.
                        if (text != null)
                        {
                            obj12.detail = text;
                        }
                        continue;
                    }
                    case 9:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj9 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj9, source);
                            value = obj9;
                        }
                        // Field 9 is another repeated RankItem run, handled exactly like field 1
                        // but collecting into the list taken from currentRewards.
                        global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> list2 = value.currentRewards;
                        if (list2 == null)
                        {
                            list2 = new global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem>();
                        }
                        // The saved number here is 9, so only headers with field number 9 extend
                        // this run; any other field returns control to the switch.
                        int fieldNumber2 = source.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> other2 = list2;
                            global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each element gets its own new RankItem because null is passed;
                            // merging into the previous element would mix fields of two entries.
                            global::Cmd.HeroBattleReward.RankItem value3 = Read((global::Cmd.HeroBattleReward.RankItem)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token3, source);
                            other2.Add(value3);
                        }
                        while (source.TryReadFieldHeader(fieldNumber2));
                        continue;
                    }
                    case 10:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj8 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj8, source);
                            value = obj8;
                        }
                        // Field 10 follows the same repeated pattern, drawing its list from
                        // weekRewards.
                        global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> list3 = value.weekRewards;
                        if (list3 == null)
                        {
                            list3 = new global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem>();
                        }
                        int fieldNumber3 = source.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> other3 = list3;
                            global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // The element boundary is set by StartSubItem, so a malformed or
                            // truncated element fails inside this call rather than spilling into
                            // the next field.
                            global::Cmd.HeroBattleReward.RankItem value4 = Read((global::Cmd.HeroBattleReward.RankItem)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                            other3.Add(value4);
                        }
                        while (source.TryReadFieldHeader(fieldNumber3));
                        continue;
                    }
                    case 11:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj13 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj13, source);
                            value = obj13;
                        }
                        // Field 11 is the last repeated RankItem run, drawing its list from
                        // weekPlayers.
                        global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> list4 = value.weekPlayers;
                        if (list4 == null)
                        {
                            list4 = new global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem>();
                        }
                        int fieldNumber4 = source.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Cmd.HeroBattleReward.RankItem> other4 = list4;
                            global::ProtoBuf.SubItemToken token5 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Elements are added in wire order, so the list order matches the
                            // order the writer emitted them.
                            global::Cmd.HeroBattleReward.RankItem value5 = Read((global::Cmd.HeroBattleReward.RankItem)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token5, source);
                            other4.Add(value5);
                        }
                        while (source.TryReadFieldHeader(fieldNumber4));
                        continue;
                    }
                    // Any field number not listed above, including numbers added to the message
                    // later, ends up here instead of causing an error.
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward obj14 = new global::Cmd.HeroBattleReward();
                            global::ProtoBuf.ProtoReader.NoteObject(obj14, source);
                            value = obj14;
                        }
                        // The cast assumes HeroBattleReward implements IExtensible; a type that
                        // did not would throw InvalidCastException on the first unknown field.
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        // AppendExtensionData copies the raw bytes of the unknown field into the
                        // object's extension store, so a later Write that appends extension data
                        // can send them back out unchanged.
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            // Reached when the message held no fields at all, such as a zero-length sub-item;
            // creating the object here guarantees the caller never receives null.
            if (value == null)
            {
                global::Cmd.HeroBattleReward obj15 = new global::Cmd.HeroBattleReward();
                global::ProtoBuf.ProtoReader.NoteObject(obj15, source);
                value = obj15;
            }
            // The returned reference is either the caller's value or the single instance created
            // in the first field's case.
            return value;
        }
    }
    /// <summary>
    /// Encodes one RankItem's fields into the writer; the caller is expected to have opened a
    /// sub-item so the output gets its length prefix. Fields equal to their default (zero, null or
    /// empty) are left out, and unknown fields kept from decoding are appended at the end.
    /// </summary>
    private static void Write(global::Cmd.HeroBattleReward.RankItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        // The serializer only knows the exact RankItem layout, so any derived type is rejected
        // here; GetType on a null obj would throw before this check.
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HeroBattleReward.RankItem)) == false)
        {
            // ThrowUnexpectedSubtype reports both the expected and the actual type in the
            // exception it raises.
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleReward.RankItem), obj.GetType());
        }
        // rank is omitted when zero; a reader then leaves the member at its default, so 0
        // round-trips without costing any bytes.
        int num = obj.rank;
        if (num != 0)
        {
            // The header for field 1 as a varint is the single byte (1 << 3) | 0 = 8.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        string text = obj.name;
        // Both null and empty strings are skipped, so after a round trip an empty name comes back
        // as whatever the freshly created object holds, not necessarily an empty string.
        if (text != null && text != "")
        {
            // Wire type String is the length-delimited form, giving tag (2 << 3) | 2 = 18 for the
            // name.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        // A null item list writes nothing; an empty list also writes nothing because the loop has
        // no elements, so the two are indistinguishable on the wire.
        global::System.Collections.Generic.List<global::Cmd.BagItem> list = obj.item;
        if (list != null)
        {
            // The list's struct enumerator is used directly and disposed in the finally block, so
            // disposal happens even if writing an element throws.
            global::System.Collections.Generic.List<global::Cmd.BagItem>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext() == true)
                {
                    global::Cmd.BagItem obj3 = enumerator.Current;
                    // Every BagItem gets its own field 3 header, matching the reader's loop that
                    // expects one header per element rather than a packed block.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                    // StartSubItem marks where the element's length prefix belongs; the length is
                    // only known after the nested Write, and EndSubItem fills it in.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj3, dest);
                    // Overload resolution picks the BagItem writer, which encodes the element's
                    // own fields inside the sub-item.
                    Write(obj3, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)enumerator).Dispose();
            }
        }
        // cid is an int64 written as a varint only when non-zero; its reader counterpart uses
        // ReadInt64 for field 4.
        long num2 = obj.cid;
        if (num2 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        // Unknown fields captured while decoding are emitted after the known ones, so data from a
        // newer sender survives a decode-then-encode pass.
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes a RankItem the same way the HeroBattleReward reader does: lazy creation on the first
    /// field, direct reads for rank, name and cid, a run of BagItem sub-messages for field 3, and
    /// extension storage for anything else. It is called both with null for fresh list elements and
    /// with an existing instance when merging myRank.
    /// </summary>
    private static global::Cmd.HeroBattleReward.RankItem Read(global::Cmd.HeroBattleReward.RankItem value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward.RankItem obj3 = new global::Cmd.HeroBattleReward.RankItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        // rank is read as a varint int32; negative values are accepted as the
                        // sign-extended ten-byte form.
                        value.rank = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward.RankItem obj = new global::Cmd.HeroBattleReward.RankItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::Cmd.HeroBattleReward.RankItem obj4 = value;
                        // A null string leaves name unchanged, while an empty string is stored.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            obj4.name = str;
                        }
                        continue;
                    }
                    case 3:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward.RankItem obj2 = new global::Cmd.HeroBattleReward.RankItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        // Field 3 collects BagItem entries into the list taken from item, one
                        // sub-message per header.
                        global::System.Collections.Generic.List<global::Cmd.BagItem> list = value.item;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::Cmd.BagItem>();
                        }
                        // Only headers repeating field number 3 continue the run; the first
                        // different header is left for the outer switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Cmd.BagItem> other = list;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // A fresh BagItem is decoded for each element by passing null to the
                            // BagItem reader.
                            global::Cmd.BagItem value2 = Read((global::Cmd.BagItem)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            other.Add(value2);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                    case 4:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward.RankItem obj5 = new global::Cmd.HeroBattleReward.RankItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                            value = obj5;
                        }
                        // cid is read with ReadInt64, so values beyond the int32 range, such as
                        // 5000000000, are kept intact.
                        value.cid = source.ReadInt64();
                        continue;
                    }
                    // Field numbers other than 1 to 4 are kept as extension data instead of being
                    // rejected.
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleReward.RankItem obj6 = new global::Cmd.HeroBattleReward.RankItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj6, source);
                            value = obj6;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            // An empty element, for instance a zero-length entry inside a rankPlayers run, still
            // produces a RankItem with default members.
            if (value == null)
            {
                global::Cmd.HeroBattleReward.RankItem obj7 = new global::Cmd.HeroBattleReward.RankItem();
                global::ProtoBuf.ProtoReader.NoteObject(obj7, source);
                value = obj7;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes a HeroBattleRspJoin, whose only known member is the Message at field 1, followed by
    /// any stored extension data.
    /// </summary>
    private static void Write(global::Cmd.HeroBattleRspJoin obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Derived types are rejected so that only the exact layout this writer knows is put on the
        // wire.
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HeroBattleRspJoin)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleRspJoin), obj.GetType());
        }
        // A null msg writes nothing for field 1; the reader then leaves msg at whatever a new
        // HeroBattleRspJoin holds.
        global::Cmd.Message obj2 = obj.msg;
        if (obj2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // The nested Message is length-delimited: its bytes are written between StartSubItem
            // and EndSubItem so the reader can find where it ends.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, dest);
            Write(obj2, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        global::ProtoBuf.IExtensible obj3 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj3, dest);
    }
    /// <summary>
    /// Decodes a HeroBattleRspJoin; field 1 is merged into the existing msg and every other field
    /// is stored as extension data.
    /// </summary>
    private static global::Cmd.HeroBattleRspJoin Read(global::Cmd.HeroBattleRspJoin value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleRspJoin obj = new global::Cmd.HeroBattleRspJoin();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::Cmd.HeroBattleRspJoin obj3 = value;
                        // The current msg is passed down so a repeated field 1 merges into the
                        // same Message instead of replacing it wholesale.
                        global::Cmd.Message message = value.msg;
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Cmd.Message message2 = Read(message, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // msg is only assigned when the nested reader produced a non-null Message.
                        if (message2 != null)
                        {
                            obj3.msg = message2;
                        }
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleRspJoin obj2 = new global::Cmd.HeroBattleRspJoin();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            // With no fields present the result is still a new, empty HeroBattleRspJoin rather
            // than null.
            if (value == null)
            {
                global::Cmd.HeroBattleRspJoin obj4 = new global::Cmd.HeroBattleRspJoin();
                global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                value = obj4;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes a HeroBattleSendJoin, which carries one int32, activity_id, at field 1.
    /// </summary>
    private static void Write(global::Cmd.HeroBattleSendJoin obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HeroBattleSendJoin)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleSendJoin), obj.GetType());
        }
        // An activity_id of 0 is omitted, so a receiver cannot tell an explicit zero from an
        // absent field.
        int num = obj.activity_id;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes a HeroBattleSendJoin; only field 1 is known, and all other fields become extension
    /// data.
    /// </summary>
    private static global::Cmd.HeroBattleSendJoin Read(global::Cmd.HeroBattleSendJoin value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleSendJoin obj2 = new global::Cmd.HeroBattleSendJoin();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        // A repeated field 1 overwrites the earlier value, so the last activity_id
                        // on the wire wins.
                        value.activity_id = source.ReadInt32();
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleSendJoin obj = new global::Cmd.HeroBattleSendJoin();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            if (value == null)
            {
                global::Cmd.HeroBattleSendJoin obj3 = new global::Cmd.HeroBattleSendJoin();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                value = obj3;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes a HeroBattleStart with its single timeLimit field, omitted when zero.
    /// </summary>
    private static void Write(global::Cmd.HeroBattleStart obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HeroBattleStart)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleStart), obj.GetType());
        }
        // For example, a timeLimit of 300 is written as tag byte 8 followed by the varint bytes
        // 0xAC 0x02.
        int num = obj.timeLimit;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes a HeroBattleStart; timeLimit is set only if field 1 appears, otherwise it keeps the
    /// value a new instance starts with.
    /// </summary>
    private static global::Cmd.HeroBattleStart Read(global::Cmd.HeroBattleStart value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleStart obj2 = new global::Cmd.HeroBattleStart();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        value.timeLimit = source.ReadInt32();
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleStart obj = new global::Cmd.HeroBattleStart();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            if (value == null)
            {
                global::Cmd.HeroBattleStart obj3 = new global::Cmd.HeroBattleStart();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                value = obj3;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes a HeroBattleStatusResponse, writing remain_time at field 1 only when it is non-zero.
    /// </summary>
    private static void Write(global::Cmd.HeroBattleStatusResponse obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HeroBattleStatusResponse)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleStatusResponse), obj.GetType());
        }
        int num = obj.remain_time;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes a HeroBattleStatusResponse with the same lazy-creation and extension-data handling
    /// as the other readers.
    /// </summary>
    private static global::Cmd.HeroBattleStatusResponse Read(global::Cmd.HeroBattleStatusResponse value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleStatusResponse obj2 = new global::Cmd.HeroBattleStatusResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        // remain_time is taken as a varint int32, so a negative count decodes as
                        // negative rather than wrapping.
                        value.remain_time = source.ReadInt32();
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HeroBattleStatusResponse obj = new global::Cmd.HeroBattleStatusResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            if (value == null)
            {
                global::Cmd.HeroBattleStatusResponse obj3 = new global::Cmd.HeroBattleStatusResponse();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                value = obj3;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes a HonorStoreResponse as a run of BagItem sub-messages at field 1, one header per
    /// element, followed by extension data.
    /// </summary>
    private static void Write(global::Cmd.HonorStoreResponse obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HonorStoreResponse)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HonorStoreResponse), obj.GetType());
        }
        // A null or empty itemArr contributes no bytes at all.
        global::System.Collections.Generic.List<global::Cmd.BagItem> list = obj.itemArr;
        if (list != null)
        {
            global::System.Collections.Generic.List<global::Cmd.BagItem>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext() == true)
                {
                    global::Cmd.BagItem obj3 = enumerator.Current;
                    // The header for each element is (1 << 3) | 2 = 10, a length-delimited field
                    // 1.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // The length prefix for this element is filled in by EndSubItem once the
                    // BagItem's bytes are known.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj3, dest);
                    Write(obj3, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)enumerator).Dispose();
            }
        }
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes a HonorStoreResponse, collecting consecutive field 1 entries into BagItem objects
    /// and keeping unknown fields as extension data.
    /// </summary>
    private static global::Cmd.HonorStoreResponse Read(global::Cmd.HonorStoreResponse value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HonorStoreResponse obj3 = new global::Cmd.HonorStoreResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        // The list comes from itemArr, and each decoded BagItem is appended in
                        // wire order.
                        global::System.Collections.Generic.List<global::Cmd.BagItem> list = value.itemArr;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<global::Cmd.BagItem>();
                        }
                        // The run continues only while the next header is field 1 again; anything
                        // else goes back to the switch.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<global::Cmd.BagItem> other = list;
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Each element is read into a new BagItem, with its bytes bounded by
                            // the surrounding sub-item token.
                            global::Cmd.BagItem value2 = Read((global::Cmd.BagItem)null, source);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            other.Add(value2);
                        }
                        while (source.TryReadFieldHeader(fieldNumber));
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HonorStoreResponse obj2 = new global::Cmd.HonorStoreResponse();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            if (value == null)
            {
                global::Cmd.HonorStoreResponse obj4 = new global::Cmd.HonorStoreResponse();
                global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                value = obj4;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes a HookTimeItem's id, time and price at fields 1 to 3, writing each one every time,
    /// even when it is zero, before appending extension data.
    /// </summary>
    private static void Write(global::Cmd.HookTimeItem obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.HookTimeItem)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HookTimeItem), obj.GetType());
        }
        // Unlike most writers here, there is no zero check, so an id of 0 still costs two bytes:
        // tag 8 and the varint 0.
        int num = obj.id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        // time is always written under tag (2 << 3) | 0 = 16.
        int num2 = obj.time;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        // price is always written under tag (3 << 3) | 0 = 24; all three fields keep a fixed order
        // on the wire.
        int num3 = obj.price;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes a HookTimeItem; the three known fields are varint int32 values and anything else is
    /// stored as extension data.
    /// </summary>
    private static global::Cmd.HookTimeItem Read(global::Cmd.HookTimeItem value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.HookTimeItem obj = new global::Cmd.HookTimeItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        value.id = source.ReadInt32();
                        continue;
                    }
                    case 2:
                    {
                        if (value == null)
                        {
                            global::Cmd.HookTimeItem obj2 = new global::Cmd.HookTimeItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        // Fields may arrive in any order; each case sets only its own member.
                        value.time = source.ReadInt32();
                        continue;
                    }
                    case 3:
                    {
                        if (value == null)
                        {
                            global::Cmd.HookTimeItem obj3 = new global::Cmd.HookTimeItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                            value = obj3;
                        }
                        value.price = source.ReadInt32();
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.HookTimeItem obj4 = new global::Cmd.HookTimeItem();
                            global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                            value = obj4;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            // Even with no fields at all the reader returns a new HookTimeItem, so id, time and
            // price then keep the values a fresh instance has.
            if (value == null)
            {
                global::Cmd.HookTimeItem obj5 = new global::Cmd.HookTimeItem();
                global::ProtoBuf.ProtoReader.NoteObject(obj5, source);
                value = obj5;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes an InInstanceNotice, writing remainTime at field 1 on every call, zero included.
    /// </summary>
    private static void Write(global::Cmd.InInstanceNotice obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.InInstanceNotice)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.InInstanceNotice), obj.GetType());
        }
        // Because there is no default check, a remainTime of 0 is explicitly present on the wire
        // as bytes 8 and 0.
        int num = obj.remainTime;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes an InInstanceNotice; remainTime comes from field 1 and anything else goes to
    /// extension data.
    /// </summary>
    private static global::Cmd.InInstanceNotice Read(global::Cmd.InInstanceNotice value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.InInstanceNotice obj = new global::Cmd.InInstanceNotice();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        value.remainTime = source.ReadInt32();
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.InInstanceNotice obj2 = new global::Cmd.InInstanceNotice();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            if (value == null)
            {
                global::Cmd.InInstanceNotice obj3 = new global::Cmd.InInstanceNotice();
                global::ProtoBuf.ProtoReader.NoteObject(obj3, source);
                value = obj3;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes an InviterName, whose single string member goes at field 1 when it is non-empty.
    /// </summary>
    private static void Write(global::Cmd.InviterName obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.InviterName)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.InviterName), obj.GetType());
        }
        string text = obj.inviterName;
        // An empty inviterName is skipped just like null, so an empty name does not survive a
        // round trip as an explicit empty string.
        if (text != null && text != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        global::ProtoBuf.IExtensible obj2 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj2, dest);
    }
    /// <summary>
    /// Decodes an InviterName; the string at field 1 replaces inviterName unless the reader returns
    /// null.
    /// </summary>
    private static global::Cmd.InviterName Read(global::Cmd.InviterName value, global::ProtoBuf.ProtoReader source)
    {
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                    {
                        if (value == null)
                        {
                            global::Cmd.InviterName obj2 = new global::Cmd.InviterName();
                            global::ProtoBuf.ProtoReader.NoteObject(obj2, source);
                            value = obj2;
                        }
                        global::Cmd.InviterName obj3 = value;
                        // ReadString decodes the length-delimited UTF-8 bytes; a zero-length field
                        // gives an empty string, which is stored.
                        string str = source.ReadString();
                        if (str != null)
                        {
                            obj3.inviterName = str;
                        }
                        continue;
                    }
                    default:
                    {
                        if (value == null)
                        {
                            global::Cmd.InviterName obj = new global::Cmd.InviterName();
                            global::ProtoBuf.ProtoReader.NoteObject(obj, source);
                            value = obj;
                        }
                        global::ProtoBuf.IExtensible extensible = (global::ProtoBuf.IExtensible)value;
                        source.AppendExtensionData(extensible);
                        continue;
                    }
                }
            }
            if (value == null)
            {
                global::Cmd.InviterName obj4 = new global::Cmd.InviterName();
                global::ProtoBuf.ProtoReader.NoteObject(obj4, source);
                value = obj4;
            }
            return value;
        }
    }
    /// <summary>
    /// Encodes an Item: three int32 values and a name, each skipped when at its default, then an
    /// optional nested BagItem at field 5, then extension data.
    /// </summary>
    private static void Write(global::Cmd.Item obj, global::ProtoBuf.ProtoWriter dest)
    {
        if (global::System.Object.ReferenceEquals(obj.GetType(), typeof(global::Cmd.Item)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.Item), obj.GetType());
        }
        // id, num and price share the zero-omission rule, so an Item with all three set to zero
        // writes none of them.
        int num = obj.id;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = obj.num;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        // price is written under tag (3 << 3) | 0 = 24 when it is non-zero.
        int num3 = obj.price;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
        // itemName goes to field 4 as a length-delimited string only when it is neither null nor
        // empty.
        string text = obj.itemName;
        if (text != null && text != "")
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(text, dest);
        }
        // A null bagItem writes nothing; otherwise it is written as a length-delimited sub-message
        // at field 5, tag (5 << 3) | 2 = 42.
        global::Cmd.BagItem obj2 = obj.bagItem;
        if (obj2 != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
            // The length prefix for the nested BagItem is completed by EndSubItem after the nested
            // Write has emitted the BagItem's fields.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(obj2, dest);
            Write(obj2, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Extension data is written last, after every known field, matching the order used by all
        // the other writers here.
        global::ProtoBuf.IExtensible obj3 = (global::ProtoBuf.IExtensible)obj;
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj3, dest);
    }
}
