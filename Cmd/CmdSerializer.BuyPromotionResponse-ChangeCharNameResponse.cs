/*
 * Encodes and decodes eight Cmd message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, as one slice of the partial CmdSerializer type
 * model. Each type has a Write/Read pair. Write emits fields in field-number order and skips zero,
 * false, null and empty-string values. It wraps each nested message in a length-prefixed sub-item
 * handled by the matching CmdSerializer.Write overload, and finishes with any stored unknown
 * fields. Read loops over field headers until the current message or sub-item ends, creating its
 * target on first need, merging nested messages through the matching Read overload and keeping
 * unrecognised fields as extension data. Every nested call sits between a paired StartSubItem and
 * EndSubItem, which keeps writer and reader aligned with the length prefix of the enclosing
 * message.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Serialises a BuyPromotionResponse as fields 1 to 5. obj must not be null, because
    /// obj.GetType() on a null reference throws before anything is written.
    /// </summary>
    private static void Write(Cmd.BuyPromotionResponse obj, ProtoWriter writer)
    {
        // Rejects derived types. This writer knows only the members of BuyPromotionResponse
        // itself, so anything a subclass adds would not reach the wire.
        if (obj.GetType() != typeof(Cmd.BuyPromotionResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.BuyPromotionResponse), obj.GetType());

        // Nested messages are length-delimited (WireType.String). For field 1 the header byte is
        // 0x0A, that is (1 << 3) | 2. A null member writes nothing, so the reader never sees the
        // field and leaves its own value alone.
        if (obj.msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            // StartSubItem reserves room for the length prefix and EndSubItem fills it in once the
            // nested Write returns. Each token must be closed by its own EndSubItem, innermost
            // first, or the prefix lengths go wrong.
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.msg, writer);
            CmdSerializer.Write(obj.msg, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Field 2 carries the Player and field 3 the bag. The Read below maps them back with the
        // same numbers; ChangeCharNameResponse uses the opposite order for these two members.
        if (obj.player != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.player, writer);
            CmdSerializer.Write(obj.player, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        if (obj.bag != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.bag, writer);
            CmdSerializer.Write(obj.bag, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Scalars are written only when they differ from their default. A remain_amount of 0 emits
        // no bytes, while 3 emits 0x20 0x03: the header (4 << 3) | 0 followed by the varint. A
        // negative value is sign-extended by WriteInt32 into a ten-byte varint.
        int num1 = obj.remain_amount;
        if (num1 != 0)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num1, writer);
        }
        // False is the default, so only true is written. A reader that never sees field 5 keeps
        // whatever hasNewPromotion already held.
        bool flag1 = obj.hasNewPromotion;
        if (flag1)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
            ProtoWriter.WriteBoolean(flag1, writer);
        }
        // Re-emits the unknown fields that Read stored on obj through AppendExtensionData. A
        // message decoded and written again therefore keeps fields this model has no case for.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes a BuyPromotionResponse. It merges into obj when one is passed and creates an
    /// instance otherwise. The result is never null, because every way out of the loop allocates
    /// obj if it is still null.
    /// </summary>
    private static Cmd.BuyPromotionResponse Read(Cmd.BuyPromotionResponse obj, ProtoReader reader)
    {
        int num1;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order, and a repeated number overwrites a scalar or
        // merges into a nested message again.
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    // The object is created lazily on the first field seen and registered with
                    // NoteObject, so the reader's reference tracking knows the instance under
                    // construction.
                    if (obj == null)
                    {
                        Cmd.BuyPromotionResponse response0 = new Cmd.BuyPromotionResponse();
                        ProtoReader.NoteObject(response0, reader);
                        obj = response0;
                    }
                    Cmd.BuyPromotionResponse response1 = obj;
                    // Passing the current msg into Read merges the incoming bytes into the
                    // existing nested message instead of replacing it. This is protobuf's rule
                    // when a sub-message field appears more than once.
                    Cmd.Message message1 = obj.msg;
                    SubItemToken token1 = ProtoReader.StartSubItem(reader);
                    Cmd.Message message2 = CmdSerializer.Read(message1, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    // Only a non-null result is assigned, so an existing msg stays in place if the
                    // nested Read yields nothing.
                    if (message2 != null)
                    {
                        response1.msg = message2;
                    }
                    continue;
                case 2:
                    if (obj == null)
                    {
                        Cmd.BuyPromotionResponse response2 = new Cmd.BuyPromotionResponse();
                        ProtoReader.NoteObject(response2, reader);
                        obj = response2;
                    }
                    Cmd.BuyPromotionResponse response3 = obj;
                    Cmd.Player player1 = obj.player;
                    SubItemToken token2 = ProtoReader.StartSubItem(reader);
                    Cmd.Player player2 = CmdSerializer.Read(player1, reader);
                    ProtoReader.EndSubItem(token2, reader);
                    if (player2 != null)
                    {
                        response3.player = player2;
                    }
                    continue;
                case 3:
                    if (obj == null)
                    {
                        Cmd.BuyPromotionResponse response4 = new Cmd.BuyPromotionResponse();
                        ProtoReader.NoteObject(response4, reader);
                        obj = response4;
                    }
                    Cmd.BuyPromotionResponse response5 = obj;
                    Cmd.HallRspForOpenBag bag1 = obj.bag;
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    // The bag is merged the same way as msg and player: the existing
                    // HallRspForOpenBag is handed to its reader and stays the target of any later
                    // field-3 entries.
                    Cmd.HallRspForOpenBag bag2 = CmdSerializer.Read(bag1, reader);
                    ProtoReader.EndSubItem(token3, reader);
                    if (bag2 != null)
                    {
                        response5.bag = bag2;
                    }
                    continue;
                case 4:
                    if (obj == null)
                    {
                        Cmd.BuyPromotionResponse response6 = new Cmd.BuyPromotionResponse();
                        ProtoReader.NoteObject(response6, reader);
                        obj = response6;
                    }
                    // Assigned unconditionally, so an explicit 0 on the wire overwrites a non-zero
                    // value already held in obj.
                    obj.remain_amount = reader.ReadInt32();
                    continue;
                case 5:
                    if (obj == null)
                    {
                        Cmd.BuyPromotionResponse response7 = new Cmd.BuyPromotionResponse();
                        ProtoReader.NoteObject(response7, reader);
                        obj = response7;
                    }
                    // ReadBoolean treats any non-zero varint as true, so a sender writing 1 or a
                    // larger value both set hasNewPromotion.
                    obj.hasNewPromotion = reader.ReadBoolean();
                    continue;
                // Field numbers outside 1 to 5 are stored as extension data rather than dropped.
                // This is what lets the Write above reproduce them.
                default:
                    if (obj == null)
                    {
                        Cmd.BuyPromotionResponse response8 = new Cmd.BuyPromotionResponse();
                        ProtoReader.NoteObject(response8, reader);
                        obj = response8;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // Reached straight away when the payload holds no fields at all. An empty message
        // therefore decodes to a fresh instance, not null.
        if (obj == null)
        {
            Cmd.BuyPromotionResponse response9 = new Cmd.BuyPromotionResponse();
            ProtoReader.NoteObject(response9, reader);
            obj = response9;
        }
        return obj;
    }
    /// <summary>
    /// Writes a single int field, success, and only when it is non-zero. For example, success 1
    /// becomes the bytes 0x08 0x01.
    /// </summary>
    private static void Write(Cmd.CancelMoZunAttackSuccess obj, ProtoWriter writer)
    {
        // Same subtype guard as every Write here. It also makes a null obj throw before any header
        // is written.
        if (obj.GetType() != typeof(Cmd.CancelMoZunAttackSuccess)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.CancelMoZunAttackSuccess), obj.GetType());

        int num1 = obj.success;
        if (num1 != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num1, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Same lazy-create and extension pattern as the readers above, with a single known field. An
    /// empty payload yields a new instance with success left as the constructor set it.
    /// </summary>
    private static Cmd.CancelMoZunAttackSuccess Read(Cmd.CancelMoZunAttackSuccess obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.CancelMoZunAttackSuccess attack1 = new Cmd.CancelMoZunAttackSuccess();
                        ProtoReader.NoteObject(attack1, reader);
                        obj = attack1;
                    }
                    obj.success = reader.ReadInt32();
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.CancelMoZunAttackSuccess attack2 = new Cmd.CancelMoZunAttackSuccess();
                        ProtoReader.NoteObject(attack2, reader);
                        obj = attack2;
                    }
                    // Any field other than 1 is kept on the object, so
                    // Write(CancelMoZunAttackSuccess) emits it again after success.
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if (obj == null)
        {
            Cmd.CancelMoZunAttackSuccess attack3 = new Cmd.CancelMoZunAttackSuccess();
            ProtoReader.NoteObject(attack3, reader);
            obj = attack3;
        }
        return obj;
    }
    /// <summary>
    /// Writes charId as field 1 using a 64-bit varint and omits it when 0. A charId of 300 becomes
    /// 0x08 0xAC 0x02.
    /// </summary>
    private static void Write(Cmd.CancleChangeToMoZun obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.CancleChangeToMoZun)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.CancleChangeToMoZun), obj.GetType());

        long num1 = obj.charId;
        if (num1 != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num1, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static Cmd.CancleChangeToMoZun Read(Cmd.CancleChangeToMoZun obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.CancleChangeToMoZun zun1 = new Cmd.CancleChangeToMoZun();
                        ProtoReader.NoteObject(zun1, reader);
                        obj = zun1;
                    }
                    // ReadInt64 keeps the full 64-bit range, so ids written by WriteInt64 above
                    // int.MaxValue come back unchanged.
                    obj.charId = reader.ReadInt64();
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.CancleChangeToMoZun zun2 = new Cmd.CancleChangeToMoZun();
                        ProtoReader.NoteObject(zun2, reader);
                        obj = zun2;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if (obj == null)
        {
            Cmd.CancleChangeToMoZun zun3 = new Cmd.CancleChangeToMoZun();
            ProtoReader.NoteObject(zun3, reader);
            obj = zun3;
        }
        return obj;
    }
    /// <summary>
    /// Writes the nested BagItem as field 1 and index as field 2. A null item and an index of 0 are
    /// both omitted, so an all-default CarnivalItemInfo encodes to nothing but its extension data.
    /// </summary>
    private static void Write(Cmd.CarnivalItemInfo obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.CarnivalItemInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.CarnivalItemInfo), obj.GetType());

        if (obj.item != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.item, writer);
            CmdSerializer.Write(obj.item, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Index 0 is indistinguishable on the wire from an absent index; the reader leaves the
        // field at whatever the instance already holds.
        int num1 = obj.index;
        if (num1 != 0)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num1, writer);
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Also serves as the element reader for CarnivalShowData field 7. There it is always called
    /// with a null target, so it builds a new instance for each list entry.
    /// </summary>
    private static Cmd.CarnivalItemInfo Read(Cmd.CarnivalItemInfo obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.CarnivalItemInfo info1 = new Cmd.CarnivalItemInfo();
                        ProtoReader.NoteObject(info1, reader);
                        obj = info1;
                    }
                    Cmd.CarnivalItemInfo info2 = obj;
                    Cmd.BagItem item1 = obj.item;
                    SubItemToken token1 = ProtoReader.StartSubItem(reader);
                    // Merges into any BagItem already on obj, so two field-1 entries combine into
                    // one item rather than the second replacing the first.
                    Cmd.BagItem item2 = CmdSerializer.Read(item1, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    if (item2 != null)
                    {
                        info2.item = item2;
                    }
                    continue;
                case 2:
                    if (obj == null)
                    {
                        Cmd.CarnivalItemInfo info3 = new Cmd.CarnivalItemInfo();
                        ProtoReader.NoteObject(info3, reader);
                        obj = info3;
                    }
                    obj.index = reader.ReadInt32();
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.CarnivalItemInfo info4 = new Cmd.CarnivalItemInfo();
                        ProtoReader.NoteObject(info4, reader);
                        obj = info4;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        if (obj == null)
        {
            Cmd.CarnivalItemInfo info5 = new Cmd.CarnivalItemInfo();
            ProtoReader.NoteObject(info5, reader);
            obj = info5;
        }
        return obj;
    }
    /// <summary>
    /// Writes fields 1 to 8 in order, including the repeated fields 6 and 7. Each element of these
    /// is written as its own length-delimited entry with the header repeated, not as one packed
    /// block.
    /// </summary>
    private static void Write(Cmd.CarnivalShowData obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.CarnivalShowData)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.CarnivalShowData), obj.GetType());

        int num1 = obj.oneFreeTime;
        if (num1 != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt32(num1, writer);
        }
        // The three Price members share one pattern and differ only in field number (2, 3 and 4).
        // The reader maps those numbers back to onePirce, tenPirce and refreshPirce.
        if (obj.onePirce != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.onePirce, writer);
            CmdSerializer.Write(obj.onePirce, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        if (obj.tenPirce != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.tenPirce, writer);
            CmdSerializer.Write(obj.tenPirce, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        if (obj.refreshPirce != null)
        {
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.refreshPirce, writer);
            CmdSerializer.Write(obj.refreshPirce, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // A string is skipped both when null and when empty, so the reader cannot tell those two
        // apart from this writer's output: either way desc is left as it was.
        string text1 = obj.desc;
        if (text1 != null)
        {
            if (text1 != "")
            {
                ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
                ProtoWriter.WriteString(text1, writer);
            }
        }
        // Each list element gets its own header and sub-item, so a list of three records yields
        // three field-6 entries. A null or empty list writes nothing.
        List<Cmd.NoticeRecord> records1 = obj.records;
        if (records1 != null)
        {
            // List<T>.Enumerator is a struct, used here without boxing. Changing records while
            // this loop runs makes MoveNext throw InvalidOperationException.
            List<Cmd.NoticeRecord>.Enumerator enumerator1 = records1.GetEnumerator();
            while (enumerator1.MoveNext())
            {
                Cmd.NoticeRecord record1 = enumerator1.Current;
                ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
                SubItemToken token1 = ProtoWriter.StartSubItem(record1, writer);
                // No null check guards the element, so the list must hold no null entries when it
                // is written.
                CmdSerializer.Write(record1, writer);
                ProtoWriter.EndSubItem(token1, writer);
            }
        }
        List<Cmd.CarnivalItemInfo> itemInfos1 = obj.itemInfos;
        if (itemInfos1 != null)
        {
            List<Cmd.CarnivalItemInfo>.Enumerator enumerator2 = itemInfos1.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                Cmd.CarnivalItemInfo info1 = enumerator2.Current;
                ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
                SubItemToken token1 = ProtoWriter.StartSubItem(info1, writer);
                CmdSerializer.Write(info1, writer);
                ProtoWriter.EndSubItem(token1, writer);
            }
        }
        // msg is written last of the known fields as field 8, after both lists; the reader accepts
        // it wherever it falls among the others.
        if (obj.msg != null)
        {
            ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.msg, writer);
            CmdSerializer.Write(obj.msg, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Unknown fields always follow the known ones, whatever position they had in the bytes
        // originally read.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Decodes all eight fields. The repeated fields 6 and 7 are read in runs, while scalars, the
    /// string and nested messages follow the same merge rules as the other readers here.
    /// </summary>
    private static Cmd.CarnivalShowData Read(Cmd.CarnivalShowData obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data1 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data1, reader);
                        obj = data1;
                    }
                    // oneFreeTime is overwritten by each field-1 entry; the last one read wins.
                    obj.oneFreeTime = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data2 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data2, reader);
                        obj = data2;
                    }
                    Cmd.CarnivalShowData data3 = obj;
                    Cmd.Price price1 = obj.onePirce;
                    SubItemToken token1 = ProtoReader.StartSubItem(reader);
                    // The three prices each merge into their own existing Price, so an entry for
                    // field 3 never touches onePirce.
                    Cmd.Price price2 = CmdSerializer.Read(price1, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    if (price2 != null)
                    {
                        data3.onePirce = price2;
                    }
                    continue;
                case 3:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data4 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data4, reader);
                        obj = data4;
                    }
                    Cmd.CarnivalShowData data5 = obj;
                    Cmd.Price price3 = obj.tenPirce;
                    SubItemToken token2 = ProtoReader.StartSubItem(reader);
                    Cmd.Price price4 = CmdSerializer.Read(price3, reader);
                    ProtoReader.EndSubItem(token2, reader);
                    if (price4 != null)
                    {
                        data5.tenPirce = price4;
                    }
                    continue;
                case 4:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data6 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data6, reader);
                        obj = data6;
                    }
                    Cmd.CarnivalShowData data7 = obj;
                    Cmd.Price price5 = obj.refreshPirce;
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    Cmd.Price price6 = CmdSerializer.Read(price5, reader);
                    ProtoReader.EndSubItem(token3, reader);
                    if (price6 != null)
                    {
                        data7.refreshPirce = price6;
                    }
                    continue;
                case 5:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data8 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data8, reader);
                        obj = data8;
                    }
                    Cmd.CarnivalShowData data9 = obj;
                    // desc is assigned only when ReadString yields a value, and each later field-5
                    // entry replaces the earlier text.
                    string text1 = reader.ReadString();
                    if (text1 != null)
                    {
                        data9.desc = text1;
                    }
                    continue;
                case 6:
                {
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data10 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data10, reader);
                        obj = data10;
                    }
                    // Elements are appended and never cleared, so reading into an object whose
                    // records list already holds entries extends that list.
                    List<Cmd.NoticeRecord> list1 = obj.records;
                    if (list1 == null)
                    {
                        list1 = new List<Cmd.NoticeRecord>();
                    }
                    // FieldNumber is the header just consumed. TryReadFieldHeader below consumes
                    // the next header only when it carries this same number, so the do-while
                    // drains a run of adjacent field-6 entries and leaves any other field for the
                    // outer loop.
                    int num2 = reader.FieldNumber;
                    do
                    {
                        List<Cmd.NoticeRecord> records1 = list1;
                        SubItemToken token4 = ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh instance (a null target), so list
                        // entries never merge into one another.
                        Cmd.NoticeRecord record1 = CmdSerializer.Read((Cmd.NoticeRecord)null, reader);
                        ProtoReader.EndSubItem(token4, reader);
                        // A run of three field-6 entries followed by field 7 adds three records
                        // here, after which the outer switch takes field 7. Entries of field 6
                        // that come later, after some other field, start a new run through this
                        // case.
                        records1.Add(record1);
                    }
                    while (reader.TryReadFieldHeader(num2));
                    continue;
                }
                case 7:
                {
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data11 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data11, reader);
                        obj = data11;
                    }
                    List<Cmd.CarnivalItemInfo> list2 = obj.itemInfos;
                    if (list2 == null)
                    {
                        list2 = new List<Cmd.CarnivalItemInfo>();
                    }
                    // Same run reading as field 6: the loop stops at the first header whose number
                    // is not 7, which the outer loop then dispatches.
                    int num3 = reader.FieldNumber;
                    do
                    {
                        List<Cmd.CarnivalItemInfo> itemInfos1 = list2;
                        SubItemToken token5 = ProtoReader.StartSubItem(reader);
                        // The null target makes Read(CarnivalItemInfo) allocate and register a new
                        // item for every entry.
                        Cmd.CarnivalItemInfo info1 = CmdSerializer.Read((Cmd.CarnivalItemInfo)null, reader);
                        ProtoReader.EndSubItem(token5, reader);
                        itemInfos1.Add(info1);
                    }
                    while (reader.TryReadFieldHeader(num3));
                    continue;
                }
                case 8:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data12 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data12, reader);
                        obj = data12;
                    }
                    Cmd.CarnivalShowData data13 = obj;
                    Cmd.Message message1 = obj.msg;
                    SubItemToken token6 = ProtoReader.StartSubItem(reader);
                    // msg merges into any existing Message, as in the other responses in this
                    // partial class.
                    Cmd.Message message2 = CmdSerializer.Read(message1, reader);
                    ProtoReader.EndSubItem(token6, reader);
                    if (message2 != null)
                    {
                        data13.msg = message2;
                    }
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.CarnivalShowData data14 = new Cmd.CarnivalShowData();
                        ProtoReader.NoteObject(data14, reader);
                        obj = data14;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // An empty payload returns a new CarnivalShowData whose members are whatever its
        // constructor sets.
        if (obj == null)
        {
            Cmd.CarnivalShowData data15 = new Cmd.CarnivalShowData();
            ProtoReader.NoteObject(data15, reader);
            obj = data15;
        }
        return obj;
    }
    /// <summary>
    /// Writes two nested messages, msg and portal, as fields 1 and 2. Both are optional, and a null
    /// member is omitted.
    /// </summary>
    private static void Write(Cmd.ChallengeBabel obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.ChallengeBabel)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChallengeBabel), obj.GetType());

        if (obj.msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.msg, writer);
            CmdSerializer.Write(obj.msg, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        if (obj.portal != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.portal, writer);
            CmdSerializer.Write(obj.portal, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Extension data goes out after portal, so unknown fields read earlier are preserved.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    private static Cmd.ChallengeBabel Read(Cmd.ChallengeBabel obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.ChallengeBabel babel1 = new Cmd.ChallengeBabel();
                        ProtoReader.NoteObject(babel1, reader);
                        obj = babel1;
                    }
                    Cmd.ChallengeBabel babel2 = obj;
                    Cmd.Message message1 = obj.msg;
                    SubItemToken token1 = ProtoReader.StartSubItem(reader);
                    Cmd.Message message2 = CmdSerializer.Read(message1, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    if (message2 != null)
                    {
                        babel2.msg = message2;
                    }
                    continue;
                case 2:
                    if (obj == null)
                    {
                        Cmd.ChallengeBabel babel3 = new Cmd.ChallengeBabel();
                        ProtoReader.NoteObject(babel3, reader);
                        obj = babel3;
                    }
                    Cmd.ChallengeBabel babel4 = obj;
                    Cmd.Portal portal1 = obj.portal;
                    SubItemToken token2 = ProtoReader.StartSubItem(reader);
                    // The existing portal is passed in and merged into, so repeated field-2
                    // entries accumulate into one Portal.
                    Cmd.Portal portal2 = CmdSerializer.Read(portal1, reader);
                    ProtoReader.EndSubItem(token2, reader);
                    if (portal2 != null)
                    {
                        babel4.portal = portal2;
                    }
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.ChallengeBabel babel5 = new Cmd.ChallengeBabel();
                        ProtoReader.NoteObject(babel5, reader);
                        obj = babel5;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // Reached with obj still null only when no field at all was present.
        if (obj == null)
        {
            Cmd.ChallengeBabel babel6 = new Cmd.ChallengeBabel();
            ProtoReader.NoteObject(babel6, reader);
            obj = babel6;
        }
        return obj;
    }
    /// <summary>
    /// Writes serId as a 64-bit varint in field 1 and name as a length-prefixed UTF-8 string in
    /// field 2. A name of "abc" becomes 0x12 0x03 followed by its three bytes.
    /// </summary>
    private static void Write(Cmd.ChangeCharNameRequest obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.ChangeCharNameRequest)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChangeCharNameRequest), obj.GetType());

        long num1 = obj.serId;
        if (num1 != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
            ProtoWriter.WriteInt64(num1, writer);
        }
        string text1 = obj.name;
        if (text1 != null)
        {
            // An empty name is omitted just like a null one, so sending an empty name looks to the
            // reader exactly like sending none.
            if (text1 != "")
            {
                ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
                ProtoWriter.WriteString(text1, writer);
            }
        }
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Mirrors the Write above: field 1 is read as Int64 into serId, field 2 as a string into name,
    /// and anything else becomes extension data.
    /// </summary>
    private static Cmd.ChangeCharNameRequest Read(Cmd.ChangeCharNameRequest obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameRequest request1 = new Cmd.ChangeCharNameRequest();
                        ProtoReader.NoteObject(request1, reader);
                        obj = request1;
                    }
                    // The last serId on the wire wins, and an explicit 0 clears a previous value.
                    obj.serId = reader.ReadInt64();
                    continue;
                case 2:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameRequest request2 = new Cmd.ChangeCharNameRequest();
                        ProtoReader.NoteObject(request2, reader);
                        obj = request2;
                    }
                    Cmd.ChangeCharNameRequest request3 = obj;
                    // ReadString decodes the length-prefixed UTF-8 bytes. The existing name is
                    // replaced only when a value comes back.
                    string text1 = reader.ReadString();
                    if (text1 != null)
                    {
                        request3.name = text1;
                    }
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameRequest request4 = new Cmd.ChangeCharNameRequest();
                        ProtoReader.NoteObject(request4, reader);
                        obj = request4;
                    }
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // With no fields present, the request comes back as a new instance rather than null.
        if (obj == null)
        {
            Cmd.ChangeCharNameRequest request5 = new Cmd.ChangeCharNameRequest();
            ProtoReader.NoteObject(request5, reader);
            obj = request5;
        }
        return obj;
    }
    /// <summary>
    /// Holds the same three nested members as the start of BuyPromotionResponse, but with bag as
    /// field 2 and player as field 3. The two types therefore cannot share field mappings.
    /// </summary>
    private static void Write(Cmd.ChangeCharNameResponse obj, ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.ChangeCharNameResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ChangeCharNameResponse), obj.GetType());

        if (obj.msg != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.msg, writer);
            CmdSerializer.Write(obj.msg, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // The bag goes out before the player here, matching the numbers 2 and 3 that the Read
        // below expects.
        if (obj.bag != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.bag, writer);
            CmdSerializer.Write(obj.bag, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        if (obj.player != null)
        {
            ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
            SubItemToken token1 = ProtoWriter.StartSubItem(obj.player, writer);
            CmdSerializer.Write(obj.player, writer);
            ProtoWriter.EndSubItem(token1, writer);
        }
        // Unknown fields stored by Read come last, after the three nested messages.
        ProtoWriter.AppendExtensionData(obj, writer);
    }

    /// <summary>
    /// Field numbers mirror the Write above: 1 is msg, 2 is bag, 3 is player. If the two disagreed,
    /// a bag payload would be handed to the Player reader.
    /// </summary>
    private static Cmd.ChangeCharNameResponse Read(Cmd.ChangeCharNameResponse obj, ProtoReader reader)
    {
        int num1;
        while ((num1 = reader.ReadFieldHeader()) > 0)
        {
            switch (num1)
            {
                case 1:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameResponse response1 = new Cmd.ChangeCharNameResponse();
                        ProtoReader.NoteObject(response1, reader);
                        obj = response1;
                    }
                    Cmd.ChangeCharNameResponse response2 = obj;
                    Cmd.Message message1 = obj.msg;
                    SubItemToken token1 = ProtoReader.StartSubItem(reader);
                    Cmd.Message message2 = CmdSerializer.Read(message1, reader);
                    ProtoReader.EndSubItem(token1, reader);
                    if (message2 != null)
                    {
                        response2.msg = message2;
                    }
                    continue;
                case 2:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameResponse response3 = new Cmd.ChangeCharNameResponse();
                        ProtoReader.NoteObject(response3, reader);
                        obj = response3;
                    }
                    Cmd.ChangeCharNameResponse response4 = obj;
                    Cmd.HallRspForOpenBag bag1 = obj.bag;
                    SubItemToken token2 = ProtoReader.StartSubItem(reader);
                    // The existing bag is merged into rather than replaced, and the member is set
                    // only when the nested Read returns a value.
                    Cmd.HallRspForOpenBag bag2 = CmdSerializer.Read(bag1, reader);
                    ProtoReader.EndSubItem(token2, reader);
                    if (bag2 != null)
                    {
                        response4.bag = bag2;
                    }
                    continue;
                case 3:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameResponse response5 = new Cmd.ChangeCharNameResponse();
                        ProtoReader.NoteObject(response5, reader);
                        obj = response5;
                    }
                    Cmd.ChangeCharNameResponse response6 = obj;
                    Cmd.Player player1 = obj.player;
                    SubItemToken token3 = ProtoReader.StartSubItem(reader);
                    Cmd.Player player2 = CmdSerializer.Read(player1, reader);
                    ProtoReader.EndSubItem(token3, reader);
                    if (player2 != null)
                    {
                        response6.player = player2;
                    }
                    continue;
                default:
                    if (obj == null)
                    {
                        Cmd.ChangeCharNameResponse response7 = new Cmd.ChangeCharNameResponse();
                        ProtoReader.NoteObject(response7, reader);
                        obj = response7;
                    }
                    // Field numbers above 3 are preserved as extension data on the response.
                    reader.AppendExtensionData(obj);
                    continue;
            }
        }
        // An empty payload produces a new ChangeCharNameResponse, keeping the rule that none of
        // these readers returns null.
        if (obj == null)
        {
            Cmd.ChangeCharNameResponse response8 = new Cmd.ChangeCharNameResponse();
            ProtoReader.NoteObject(response8, reader);
            obj = response8;
        }
        return obj;
    }
}
