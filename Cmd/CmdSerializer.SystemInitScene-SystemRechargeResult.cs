/*
 * Converts several Cmd message types to and from the protocol-buffer wire format using
 * protobuf-net's ProtoReader and ProtoWriter. Each Read overload loops over field headers until
 * the current message scope ends and dispatches on the field number. It creates the target object
 * only when a field first needs it, and keeps any unrecognised field as extension data. Each Write
 * overload rejects subclasses, emits non-default fields in ascending field-number order, then
 * appends the stored extension data, so unknown fields survive a read followed by a write. Nested
 * messages go through the overload for their type, wrapped in a StartSubItem/EndSubItem pair, so
 * the overloads call one another recursively down the message tree.
 */
using System.Collections.Generic;

public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes a SystemInitScene from the reader's current scope, merging into a when it is
    /// non-null and otherwise creating one when the first field arrives. Field numbers 1 through 22
    /// are mapped to members; any other number is kept as extension data. The final null check
    /// means the result is never null, even for an empty scope.
    /// </summary>
    private static Cmd.SystemInitScene Read(Cmd.SystemInitScene a, ProtoBuf.ProtoReader b)
    {
        int num;
        // ReadFieldHeader returns 0 once the current scope is used up (end of stream, or end of a
        // nested message's declared length), which ends the loop. The wire type it read stays in
        // the reader for the ReadInt32, ReadString or StartSubItem call that follows.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // Every case opens with this lazy-creation block: the instance is built only
                    // once a field actually arrives, and NoteObject registers it with the reader
                    // for protobuf-net's object-reference tracking before any member is set on it.
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene30 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene30, b);
                        a = scene30;
                    }
                    // Scalars are simply overwritten, so if field 1 appears twice in the stream,
                    // the later value wins.
                    a.id = b.ReadInt32();
                    break;

                case 2:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene31 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene31, b);
                        a = scene31;
                    }
                    string title = b.ReadString();
                    // A null result leaves the existing title untouched instead of clearing it;
                    // any non-null string, including an empty one, is assigned.
                    if (title != null)
                    {
                        a.title = title;
                    }
                    break;

                case 3:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene32 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene32, b);
                        a = scene32;
                    }
                    a.type = b.ReadInt32();
                    break;

                case 4:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene33 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene33, b);
                        a = scene33;
                    }
                    // The nested message is read inside its own length-limited scope. StartSubItem
                    // returns a token that EndSubItem must receive after exactly one nested Read,
                    // and inside that scope ReadFieldHeader returns 0 at the sub-message's end
                    // rather than the parent's.
                    ProtoBuf.SubItemToken mapInfoToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    // Passing the current a.mapInfo means a second field 4 in the stream merges
                    // into the MapInfo already held instead of replacing it, following
                    // protocol-buffer merge rules for embedded messages.
                    Cmd.MapInfo mapInfo = Read(a.mapInfo, b);
                    ProtoBuf.ProtoReader.EndSubItem(mapInfoToken, b);
                    // The member is replaced only by a non-null result, so an existing mapInfo is
                    // never cleared by this branch.
                    if (((object) mapInfo) != null)
                    {
                        a.mapInfo = mapInfo;
                    }
                    break;

                case 5:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene34 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene34, b);
                        a = scene34;
                    }
                    ProtoBuf.SubItemToken msgToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    // Same merge-and-guard pattern as mapInfo, resolved to the Message overload by
                    // the static type of a.msg.
                    Cmd.Message msg = Read(a.msg, b);
                    ProtoBuf.ProtoReader.EndSubItem(msgToken, b);
                    if (((object) msg) != null)
                    {
                        a.msg = msg;
                    }
                    break;

                case 6:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene35 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene35, b);
                        a = scene35;
                    }
                    a.positionInterval = b.ReadInt32();
                    break;

                case 7:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene36 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene36, b);
                        a = scene36;
                    }
                    ProtoBuf.SubItemToken posToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    // Position and, below, Player follow the same pattern: the current member is
                    // the merge target and the result is assigned only when non-null.
                    Cmd.Position pos = Read(a.pos, b);
                    ProtoBuf.ProtoReader.EndSubItem(posToken, b);
                    if (((object) pos) != null)
                    {
                        a.pos = pos;
                    }
                    break;

                case 8:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene37 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene37, b);
                        a = scene37;
                    }
                    ProtoBuf.SubItemToken playerToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    Cmd.Player player = Read(a.player, b);
                    ProtoBuf.ProtoReader.EndSubItem(playerToken, b);
                    if (((object) player) != null)
                    {
                        a.player = player;
                    }
                    break;

                case 9:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene38 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene38, b);
                        a = scene38;
                    }
                    a.timeLimit = b.ReadInt32();
                    break;

                case 10:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene39 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene39, b);
                        a = scene39;
                    }
                    a.inviteStatus = b.ReadInt32();
                    break;

                case 11:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene40 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene40, b);
                        a = scene40;
                    }
                    a.towerHp = b.ReadInt32();
                    break;

                case 12:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene41 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene41, b);
                        a = scene41;
                    }
                    a.backgroundMusic = b.ReadInt32();
                    break;

                case 13:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene42 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene42, b);
                        a = scene42;
                    }
                    a.remainTime = b.ReadInt32();
                    break;

                case 14:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene43 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene43, b);
                        a = scene43;
                    }
                    a.towerMaxHp = b.ReadInt32();
                    break;

                case 15:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene44 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene44, b);
                        a = scene44;
                    }
                    a.screenSeq = b.ReadInt32();
                    break;

                // 0x10 is field 16. From here on, tags take two varint bytes on the wire, because
                // 16 << 3 is 128, which no longer fits in seven bits.
                case 0x10:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene45 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene45, b);
                        a = scene45;
                    }
                    string detail = b.ReadString();
                    if (detail != null)
                    {
                        a.detail = detail;
                    }
                    break;

                case 0x11:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene46 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene46, b);
                        a = scene46;
                    }
                    a.autoAttackLimit = b.ReadInt32();
                    break;

                case 0x12:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene47 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene47, b);
                        a = scene47;
                    }
                    a.openTown = b.ReadInt32();
                    break;

                case 0x13:
                {
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene48 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene48, b);
                        a = scene48;
                    }
                    // Field 19 is a repeated message. Each element arrives as its own field-19
                    // entry, and this branch reads the whole consecutive run of them in one pass.
                    List<Cmd.DifficultyInfo> difficultyInfo = a.difficultyInfo;
                    if (difficultyInfo == null)
                    {
                        difficultyInfo = new List<Cmd.DifficultyInfo>();
                    }
                    // The number is captured before the loop so TryReadFieldHeader can compare
                    // each following header against it. It consumes a header only when the number
                    // matches; any other header is left for the outer while loop to dispatch.
                    int fieldNumber = b.FieldNumber;
                    do
                    {
                        List<Cmd.DifficultyInfo> list4 = difficultyInfo;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                        // Each element is read with null as its target, so no earlier element is
                        // reused as a merge target.
                        Cmd.DifficultyInfo item = Read((Cmd.DifficultyInfo) null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        list4.Add(item);
                    }
                    while (b.TryReadFieldHeader(fieldNumber));
                    break;
                }
                // Field 20 is written in decimal here; the numbering runs straight on from 0x13
                // (19) to 0x15 (21).
                case 20:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene50 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene50, b);
                        a = scene50;
                    }
                    a.forbid_blood_bottle = b.ReadInt32();
                    break;

                case 0x15:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene51 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene51, b);
                        a = scene51;
                    }
                    a.unread_mail_count = b.ReadInt32();
                    break;

                case 0x16:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene52 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene52, b);
                        a = scene52;
                    }
                    // Field 22 with Variant wire type has tag value 176 ((22 << 3) | 0), encoded
                    // as the two bytes 0xB0 0x01.
                    a.pk_remain_time = b.ReadInt32();
                    break;

                // Unknown field numbers are not dropped: AppendExtensionData copies the raw field
                // into the object's extension store, from where ProtoWriter.AppendExtensionData
                // can emit it again when the object is written.
                default:
                    if (((object) a) == null)
                    {
                        Cmd.SystemInitScene scene53 = new Cmd.SystemInitScene();
                        ProtoBuf.ProtoReader.NoteObject(scene53, b);
                        a = scene53;
                    }
                    b.AppendExtensionData(a);
                    break;
            }
        }
        // Reached only when the scope held no fields and a was null, for example a zero-length
        // nested message. The caller still gets an empty object rather than null.
        if (((object) a) == null)
        {
            Cmd.SystemInitScene scene24 = new Cmd.SystemInitScene();
            ProtoBuf.ProtoReader.NoteObject(scene24, b);
            a = scene24;
        }
        return a;
    }

    /// <summary>
    /// Encodes a SystemRechargeInfo: two repeated child lists, a long total, a currency string, a
    /// float rate and an optional reward, followed by any extension data captured when it was read.
    /// Members holding zero, null or an empty string are left out, so a reader keeps whatever value
    /// its target already has for them.
    /// </summary>
    private static void Write(Cmd.SystemRechargeInfo a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact type is accepted. An instance of a subclass makes ThrowUnexpectedSubtype
        // throw, since only the members listed below would be written.
        if (((Cmd.SystemRechargeInfo) a).GetType() != typeof(Cmd.SystemRechargeInfo))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.SystemRechargeInfo), ((Cmd.SystemRechargeInfo) a).GetType());
        }
        // Repeated fields use one header per element, not a packed block: a list of three Vip
        // entries produces three field-1 headers, each followed by a length-prefixed Vip body.
        // Both a null list and an empty list write nothing.
        if (a.vipArr != null)
        {
            using (List<Cmd.SystemRechargeInfo.Vip>.Enumerator enumerator = a.vipArr.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Cmd.SystemRechargeInfo.Vip current = enumerator.Current;
                    // The header for field 1 with the String (length-delimited) wire type is the
                    // single byte 10, from (1 << 3) | 2.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
                    // StartSubItem reserves the length prefix, and EndSubItem fills it in once the
                    // nested Write has produced the body. The three calls must therefore stay in
                    // this order and pair up one to one.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoBuf.ProtoWriter.EndSubItem(token, b);
                }
            }
        }
        if (a.rechargeArr != null)
        {
            using (List<Cmd.SystemRechargeInfo.Recharge>.Enumerator enumerator2 = a.rechargeArr.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    Cmd.SystemRechargeInfo.Recharge current = enumerator2.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(current, b);
                    Write(current, b);
                    ProtoBuf.ProtoWriter.EndSubItem(token2, b);
                }
            }
        }
        long totalMoney = a.totalMoney;
        // Zero is treated as absent. For example, totalMoney 0 emits no bytes, while 1500 emits
        // header 24 ((3 << 3) | 0) followed by the varint bytes 0xDC 0x0B.
        if (totalMoney != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(totalMoney, b);
        }
        string currency = a.currency;
        // Both null and the empty string count as unset here, so neither one produces field 4.
        if ((currency != null) && (currency != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(currency, b);
        }
        float rate = a.rate;
        // Comparing with 0f also skips negative zero, since -0f == 0f, while NaN compares unequal
        // and is written. Fixed32 means exactly four little-endian bytes after the header byte 45
        // ((5 << 3) | 5).
        if (rate != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(rate, b);
        }
        // The reward is written only when present, as a length-delimited field 6 whose body comes
        // from the RewardInfo overload.
        if (a.rechargeReward != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoWriter.StartSubItem(a.rechargeReward, b);
            Write(a.rechargeReward, b);
            ProtoBuf.ProtoWriter.EndSubItem(token3, b);
        }
        // Written after all known fields, so unknown fields captured on read come out at the end,
        // wherever they sat in the original stream.
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes a SystemRechargeInfo using the same field numbers and wire types as the Write above.
    /// Unknown numbers go to extension data, and an empty scope still yields an empty object.
    /// </summary>
    private static Cmd.SystemRechargeInfo Read(Cmd.SystemRechargeInfo a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                {
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info2 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info2, b);
                        a = info2;
                    }
                    // Field 1 is the repeated Vip list. Consecutive field-1 entries are consumed
                    // together by the do/while below.
                    List<Cmd.SystemRechargeInfo.Vip> vipArr = a.vipArr;
                    if (vipArr == null)
                    {
                        vipArr = new List<Cmd.SystemRechargeInfo.Vip>();
                    }
                    // Captured so TryReadFieldHeader only takes further field-1 headers; a field-2
                    // header ends this loop and is handled by the next pass of the outer switch.
                    int fieldNumber = b.FieldNumber;
                    do
                    {
                        List<Cmd.SystemRechargeInfo.Vip> list4 = vipArr;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(b);
                        // Each Vip is read with null as its target, so every entry is decoded as
                        // its own object.
                        Cmd.SystemRechargeInfo.Vip item = Read((Cmd.SystemRechargeInfo.Vip) null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token, b);
                        list4.Add(item);
                    }
                    while (b.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 2:
                {
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info3 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info3, b);
                        a = info3;
                    }
                    // Field 2 is the repeated Recharge list, read with the same run-of-headers
                    // loop as the Vip list.
                    List<Cmd.SystemRechargeInfo.Recharge> rechargeArr = a.rechargeArr;
                    if (rechargeArr == null)
                    {
                        rechargeArr = new List<Cmd.SystemRechargeInfo.Recharge>();
                    }
                    int fieldNumber = b.FieldNumber;
                    do
                    {
                        List<Cmd.SystemRechargeInfo.Recharge> list6 = rechargeArr;
                        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(b);
                        // Each Recharge is read with null as its target, so every entry is decoded
                        // as its own object.
                        Cmd.SystemRechargeInfo.Recharge item = Read((Cmd.SystemRechargeInfo.Recharge) null, b);
                        ProtoBuf.ProtoReader.EndSubItem(token2, b);
                        list6.Add(item);
                    }
                    while (b.TryReadFieldHeader(fieldNumber));
                    break;
                }
                case 3:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info4 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info4, b);
                        a = info4;
                    }
                    // ReadInt64 pairs with the WriteInt64 used for field 3, so a total beyond int
                    // range, such as 5,000,000,000, comes back intact.
                    a.totalMoney = b.ReadInt64();
                    break;

                case 4:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info5 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info5, b);
                        a = info5;
                    }
                    string currency = b.ReadString();
                    if (currency != null)
                    {
                        a.currency = currency;
                    }
                    break;

                case 5:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info6 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info6, b);
                        a = info6;
                    }
                    // ReadSingle matches the Fixed32 encoding that Write uses for field 5 and
                    // consumes exactly four bytes.
                    a.rate = b.ReadSingle();
                    break;

                case 6:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info7 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info7, b);
                        a = info7;
                    }
                    ProtoBuf.SubItemToken rewardToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    // An existing rechargeReward is the merge target, and it is replaced only by a
                    // non-null result.
                    Cmd.RewardInfo rechargeReward = Read(a.rechargeReward, b);
                    ProtoBuf.ProtoReader.EndSubItem(rewardToken, b);
                    if (((object) rechargeReward) != null)
                    {
                        a.rechargeReward = rechargeReward;
                    }
                    break;

                default:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo info8 = new Cmd.SystemRechargeInfo();
                        ProtoBuf.ProtoReader.NoteObject(info8, b);
                        a = info8;
                    }
                    // Any field number other than 1 to 6 is stored as extension data on the
                    // object.
                    b.AppendExtensionData(a);
                    break;
            }
        }
        if (((object) a) == null)
        {
            Cmd.SystemRechargeInfo info = new Cmd.SystemRechargeInfo();
            ProtoBuf.ProtoReader.NoteObject(info, b);
            a = info;
        }
        return a;
    }

    /// <summary>
    /// Encodes one recharge entry: two floats as Fixed32 and two optional strings. Each is omitted
    /// when it is zero, null or empty, then any extension data is appended.
    /// </summary>
    private static void Write(Cmd.SystemRechargeInfo.Recharge a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact Recharge type is accepted; an instance of a subclass makes
        // ThrowUnexpectedSubtype throw.
        if (((Cmd.SystemRechargeInfo.Recharge) a).GetType() != typeof(Cmd.SystemRechargeInfo.Recharge))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.SystemRechargeInfo.Recharge), ((Cmd.SystemRechargeInfo.Recharge) a).GetType());
        }
        // For example, money 6.0f is written as header 13 ((1 << 3) | 5) plus four bytes, while 0f
        // writes nothing and the reader keeps whatever money its target already held.
        float money = a.money;
        if (money != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(money, b);
        }
        float fee = a.fee;
        if (fee != 0f)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, b);
            ProtoBuf.ProtoWriter.WriteSingle(fee, b);
        }
        string itemId = a.itemId;
        // Null and empty strings are both omitted, so neither one produces field 3.
        if ((itemId != null) && (itemId != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(itemId, b);
        }
        string extend = a.extend;
        if ((extend != null) && (extend != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(extend, b);
        }
        // Appends the extension data held on this entry after its known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes one Recharge. Fields 1 and 2 are read as four-byte floats and fields 3 and 4 as
    /// strings; other numbers go to extension data. The final check still returns an object for an
    /// empty nested message.
    /// </summary>
    private static Cmd.SystemRechargeInfo.Recharge Read(Cmd.SystemRechargeInfo.Recharge a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Recharge recharge2 = new Cmd.SystemRechargeInfo.Recharge();
                        ProtoBuf.ProtoReader.NoteObject(recharge2, b);
                        a = recharge2;
                    }
                    a.money = b.ReadSingle();
                    break;

                case 2:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Recharge recharge3 = new Cmd.SystemRechargeInfo.Recharge();
                        ProtoBuf.ProtoReader.NoteObject(recharge3, b);
                        a = recharge3;
                    }
                    a.fee = b.ReadSingle();
                    break;

                case 3:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Recharge recharge4 = new Cmd.SystemRechargeInfo.Recharge();
                        ProtoBuf.ProtoReader.NoteObject(recharge4, b);
                        a = recharge4;
                    }
                    // A null result leaves the current itemId as it was; the same rule applies to
                    // extend below.
                    string itemId = b.ReadString();
                    if (itemId != null)
                    {
                        a.itemId = itemId;
                    }
                    break;

                case 4:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Recharge recharge5 = new Cmd.SystemRechargeInfo.Recharge();
                        ProtoBuf.ProtoReader.NoteObject(recharge5, b);
                        a = recharge5;
                    }
                    string extend = b.ReadString();
                    if (extend != null)
                    {
                        a.extend = extend;
                    }
                    break;

                default:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Recharge recharge6 = new Cmd.SystemRechargeInfo.Recharge();
                        ProtoBuf.ProtoReader.NoteObject(recharge6, b);
                        a = recharge6;
                    }
                    // Any field number other than 1 to 4 is stored as extension data on this
                    // entry.
                    b.AppendExtensionData(a);
                    break;
            }
        }
        if (((object) a) == null)
        {
            Cmd.SystemRechargeInfo.Recharge recharge = new Cmd.SystemRechargeInfo.Recharge();
            ProtoBuf.ProtoReader.NoteObject(recharge, b);
            a = recharge;
        }
        return a;
    }

    /// <summary>
    /// Encodes one VIP level entry: nine numeric fields, one string and an optional reward, in
    /// field order 1 to 11, followed by extension data. Every zero, null or empty member is
    /// skipped.
    /// </summary>
    private static void Write(Cmd.SystemRechargeInfo.Vip a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact Vip type is accepted; an instance of a subclass makes
        // ThrowUnexpectedSubtype throw.
        if (((Cmd.SystemRechargeInfo.Vip) a).GetType() != typeof(Cmd.SystemRechargeInfo.Vip))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.SystemRechargeInfo.Vip), ((Cmd.SystemRechargeInfo.Vip) a).GetType());
        }
        // Int fields use WriteInt32 with the Variant wire type. A positive level such as 3 takes
        // one byte after the header, while a negative value such as -1 takes ten bytes, because
        // int32 varints are sign-extended to 64 bits.
        int vipLv = a.vipLv;
        if (vipLv != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(vipLv, b);
        }
        int autoCombatTimeLimit = a.autoCombatTimeLimit;
        if (autoCombatTimeLimit != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(autoCombatTimeLimit, b);
        }
        int freeLuckyCard = a.freeLuckyCard;
        if (freeLuckyCard != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(freeLuckyCard, b);
        }
        int freePvp = a.freePvp;
        if (freePvp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(freePvp, b);
        }
        int loginRewardIdentifyScroll = a.loginRewardIdentifyScroll;
        if (loginRewardIdentifyScroll != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(loginRewardIdentifyScroll, b);
        }
        int loginRewardGoldPercent = a.loginRewardGoldPercent;
        if (loginRewardGoldPercent != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(loginRewardGoldPercent, b);
        }
        // The only 64-bit member of Vip. It must use WriteInt64 so that it pairs with ReadInt64 in
        // the Read below.
        long needTotalMoney = a.needTotalMoney;
        if (needTotalMoney != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(needTotalMoney, b);
        }
        int apExValue = a.apExValue;
        if (apExValue != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(apExValue, b);
        }
        int apExBuyTime = a.apExBuyTime;
        if (apExBuyTime != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt32(apExBuyTime, b);
        }
        string privilege = a.privilege;
        // Null and empty strings are both omitted, so neither one produces field 10.
        if ((privilege != null) && (privilege != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, b);
            ProtoBuf.ProtoWriter.WriteString(privilege, b);
        }
        // Field 11 is the nested reward. Its header byte is 90 ((11 << 3) | 2), and its body comes
        // from the RewardInfo overload.
        if (a.vipReward != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(a.vipReward, b);
            Write(a.vipReward, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        // Appends the extension data held on this entry after its known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }

    /// <summary>
    /// Decodes one Vip entry, mapping fields 1 to 11 onto members and keeping other numbers as
    /// extension data. Scalars overwrite, a null string leaves the member unchanged, and the nested
    /// reward merges into any existing one.
    /// </summary>
    private static Cmd.SystemRechargeInfo.Vip Read(Cmd.SystemRechargeInfo.Vip a, ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip2 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip2, b);
                        a = vip2;
                    }
                    a.vipLv = b.ReadInt32();
                    break;

                case 2:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip3 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip3, b);
                        a = vip3;
                    }
                    a.autoCombatTimeLimit = b.ReadInt32();
                    break;

                case 3:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip4 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip4, b);
                        a = vip4;
                    }
                    a.freeLuckyCard = b.ReadInt32();
                    break;

                case 4:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip5 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip5, b);
                        a = vip5;
                    }
                    a.freePvp = b.ReadInt32();
                    break;

                case 5:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip6 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip6, b);
                        a = vip6;
                    }
                    a.loginRewardIdentifyScroll = b.ReadInt32();
                    break;

                case 6:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip7 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip7, b);
                        a = vip7;
                    }
                    a.loginRewardGoldPercent = b.ReadInt32();
                    break;

                case 7:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip8 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip8, b);
                        a = vip8;
                    }
                    // Field 7 is read as a 64-bit value to match the WriteInt64 used in the Vip
                    // Write.
                    a.needTotalMoney = b.ReadInt64();
                    break;

                case 8:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip9 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip9, b);
                        a = vip9;
                    }
                    a.apExValue = b.ReadInt32();
                    break;

                case 9:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip10 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip10, b);
                        a = vip10;
                    }
                    a.apExBuyTime = b.ReadInt32();
                    break;

                case 10:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip11 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip11, b);
                        a = vip11;
                    }
                    string privilege = b.ReadString();
                    if (privilege != null)
                    {
                        a.privilege = privilege;
                    }
                    break;

                case 11:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip12 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip12, b);
                        a = vip12;
                    }
                    ProtoBuf.SubItemToken vipRewardToken = ProtoBuf.ProtoReader.StartSubItem(b);
                    // The existing vipReward, if any, is the merge target, and it is replaced only
                    // by a non-null result.
                    Cmd.RewardInfo vipReward = Read(a.vipReward, b);
                    ProtoBuf.ProtoReader.EndSubItem(vipRewardToken, b);
                    if (((object) vipReward) != null)
                    {
                        a.vipReward = vipReward;
                    }
                    break;

                default:
                    if (((object) a) == null)
                    {
                        Cmd.SystemRechargeInfo.Vip vip13 = new Cmd.SystemRechargeInfo.Vip();
                        ProtoBuf.ProtoReader.NoteObject(vip13, b);
                        a = vip13;
                    }
                    // Any field number other than 1 to 11 is stored as extension data on this
                    // entry.
                    b.AppendExtensionData(a);
                    break;
            }
        }
        // Reached only when the scope held no fields and a was null; the caller still gets an
        // empty Vip rather than null.
        if (((object) a) == null)
        {
            Cmd.SystemRechargeInfo.Vip vip = new Cmd.SystemRechargeInfo.Vip();
            ProtoBuf.ProtoReader.NoteObject(vip, b);
            a = vip;
        }
        return a;
    }

    /// <summary>
    /// Encodes a SystemRechargeResult as up to three fields: field 1 is a nested message, field 2 a
    /// nested player, and field 3 the long totalMoney. Absent or zero members are skipped, and
    /// extension data is appended last.
    /// </summary>
    private static void Write(Cmd.SystemRechargeResult a, ProtoBuf.ProtoWriter b)
    {
        // Only the exact SystemRechargeResult type is accepted; an instance of a subclass makes
        // ThrowUnexpectedSubtype throw.
        if (((Cmd.SystemRechargeResult) a).GetType() != typeof(Cmd.SystemRechargeResult))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.SystemRechargeResult), ((Cmd.SystemRechargeResult) a).GetType());
        }
        if (a.msg != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(a.msg, b);
            // Resolves to the Message overload by the static type of a.msg. Its output becomes the
            // length-delimited body that EndSubItem closes.
            Write(a.msg, b);
            ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        if (a.player != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
            ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(a.player, b);
            // Resolves to the Player overload. The token pair keeps the player's bytes inside
            // field 2's length prefix.
            Write(a.player, b);
            ProtoBuf.ProtoWriter.EndSubItem(token2, b);
        }
        long totalMoney = a.totalMoney;
        // For example, a total of 0 writes nothing, while 300 writes header 24 followed by the
        // varint bytes 0xAC 0x02.
        if (totalMoney != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
            ProtoBuf.ProtoWriter.WriteInt64(totalMoney, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
    }
}
