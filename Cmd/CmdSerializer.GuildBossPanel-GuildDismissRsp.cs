public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Decodes one GuildBossPanel message from the reader. If obj is passed in, the fields are
    /// merged into it; otherwise the instance is created lazily. Scalar fields 1 to 8 and 12
    /// overwrite what obj held. Fields 9 to 11 are repeated nested messages, handled by the
    /// do/while blocks. Any other field number is kept as extension data rather than dropped. Every
    /// path ends with a non-null instance, so callers never get null, even for an empty payload.
    /// </summary>
    private static Cmd.GuildBossPanel Read(Cmd.GuildBossPanel obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        // One token slot serves all three repeated-field loops. Each StartSubItem is closed by its
        // EndSubItem before the next one opens, so the slot never holds two open sub-items at
        // once.
        ProtoBuf.SubItemToken token;
        // ReadFieldHeader yields 0 at the end of the current message or sub-item, which ends the
        // loop. Every case ends in continue, so each pass handles exactly one field header.
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    // The instance is created only when the first field arrives. NoteObject
                    // registers it with the reader before any of its fields are filled.
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    // Field order on the wire is not assumed. If status arrives twice, the later
                    // value wins, because each occurrence simply overwrites the field.
                    obj.status = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    // Fields 1 to 8 may come in any order; each case looks only at its own field
                    // number, not at what came before.
                    obj.needGuildLevel = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    obj.instanceId = reader.ReadInt32();
                    continue;
                case 4:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    // A null from ReadString leaves bossName as it was, so a merge into an
                    // existing obj keeps the previous name in that case.
                    string str; if ((str = reader.ReadString()) != null) obj.bossName = str;
                    continue;
                case 5:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    obj.bossRes = reader.ReadInt32();
                    continue;
                case 6:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    obj.matId = reader.ReadInt32();
                    continue;
                case 7:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    obj.enter = reader.ReadInt32();
                    continue;
                case 8:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    obj.blood = reader.ReadInt32();
                    continue;
                case 9:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    System.Collections.Generic.List<Cmd.GuildBossReward> rewards = obj.rewards;
                    if (rewards == null)
                        rewards = new System.Collections.Generic.List<Cmd.GuildBossReward>();
                    // The field number is captured so the loop can keep consuming back-to-back
                    // entries of this same repeated field. A repeated message field arrives as one
                    // field-9 header per element, each with its own length prefix.
                    int rewardsField = reader.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it carries the
                    // captured field number; otherwise it leaves the header for the outer while
                    // loop. For example, headers 9, 9, 11 run this body twice, then the 11 is
                    // handled by the next pass of the switch.
                    do
                    {
                        // Each element is a length-delimited sub-message. StartSubItem limits the
                        // reader to that element's bytes, so the nested Read sees end-of-message
                        // at the element boundary; EndSubItem must follow to restore the outer
                        // limit.
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing null means each element is decoded into its own fresh
                        // GuildBossReward instead of merging into an earlier one.
                        Cmd.GuildBossReward reward = Read((Cmd.GuildBossReward)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        rewards.Add(reward);
                    }
                    while (reader.TryReadFieldHeader(rewardsField));
                    continue;
                case 10:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    System.Collections.Generic.List<Cmd.BagItem> rewards_join = obj.rewards_join;
                    if (rewards_join == null)
                        rewards_join = new System.Collections.Generic.List<Cmd.BagItem>();
                    // Field 10 uses the same consecutive-header loop, with BagItem elements, each
                    // decoded from a fresh instance.
                    int rewardsJoinField = reader.FieldNumber;
                    do
                    {
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Cmd.BagItem bagItem = Read((Cmd.BagItem)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        rewards_join.Add(bagItem);
                    }
                    while (reader.TryReadFieldHeader(rewardsJoinField));
                    continue;
                case 11:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    System.Collections.Generic.List<Cmd.BossHurtInfo> hurtList = obj.hurtList;
                    if (hurtList == null)
                        hurtList = new System.Collections.Generic.List<Cmd.BossHurtInfo>();
                    // Field 11 uses the same loop for BossHurtInfo elements. If another field
                    // interrupts the run, later field-11 entries come back through this case on a
                    // new pass.
                    int hurtListField = reader.FieldNumber;
                    do
                    {
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Cmd.BossHurtInfo hurtInfo = Read((Cmd.BossHurtInfo)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        hurtList.Add(hurtInfo);
                    }
                    while (reader.TryReadFieldHeader(hurtListField));
                    continue;
                case 12:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    // resetMoney is read like the other int32 fields: as a varint, with the last
                    // occurrence winning.
                    obj.resetMoney = reader.ReadInt32();
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
                    // Unknown field numbers are copied into obj's extension data. Each Write here
                    // ends with AppendExtensionData, so fields from a newer schema survive a
                    // read/write round trip.
                    reader.AppendExtensionData(obj);
                    continue;
            }
        // Reached when the payload had no fields at all, for example a zero-length sub-item. The
        // empty message still decodes to a default-constructed GuildBossPanel.
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossPanel(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes a GuildBossResetReq as one int32 field followed by any retained extension data.
    /// </summary>
    private static void Write(Cmd.GuildBossResetReq obj, ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted. A subclass instance throws, because this writer knows
        // only the fields declared on GuildBossResetReq and would leave the rest out.
        if (obj.GetType() != typeof(Cmd.GuildBossResetReq))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBossResetReq), obj.GetType());
        int num = obj.instanceId;
        // Zero counts as the default and is not written at all, so a reader leaves instanceId as
        // constructed. A value of 0 and an absent field look the same on the wire.
        if ((num != default(int)))
        {
            // The header for field 1 with varint wire type is the single byte 0x08 (field number
            // shifted left three bits, ORed with wire type 0). An instanceId of 150 then follows
            // as the varint bytes 0x96 0x01. A negative int32 is written sign-extended and takes
            // ten bytes.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        // Unknown fields captured by an earlier Read are re-emitted after the known ones, so other
        // readers still get them.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Mirrors the writer above: field 1 sets instanceId, every other field goes to extension data,
    /// and an empty payload still returns a new instance.
    /// </summary>
    private static Cmd.GuildBossResetReq Read(Cmd.GuildBossResetReq obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetReq(), reader);
                    obj.instanceId = reader.ReadInt32();
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetReq(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetReq(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes GuildBossResetRes as up to three nested messages. Each is written only when
    /// non-null, so a missing member produces no bytes at all.
    /// </summary>
    private static void Write(Cmd.GuildBossResetRes obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildBossResetRes))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBossResetRes), obj.GetType());
        // msg goes first as field 1. The writer always emits fields in field-number order, though
        // the reader does not depend on that order.
        Cmd.Message value = obj.msg;
        if ((value != null))
        {
            // Nested messages use the length-delimited wire type, so field 1 with wire type 2
            // gives the header byte 0x0A.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // StartSubItem opens the length-prefixed region that the recursive Write fills.
            // EndSubItem with this same token closes it, and the pair must finish before the next
            // field starts.
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
            // Overload resolution picks the Cmd.Message writer from the static type of value.
            Write(value, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // The panel is nested as field 2, header byte 0x12, and skipped entirely when null.
        Cmd.GuildBossPanel bossList = obj.bossList;
        if ((bossList != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(bossList, writer);
            Write(bossList, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // player goes last as field 3, header byte 0x1A.
        Cmd.Player player = obj.player;
        if ((player != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes GuildBossResetRes by merging. Each nested case hands the current member, possibly
    /// null, to the matching Read. The readers shown here merge into a passed instance, so a
    /// repeated field 2 combines into one panel instead of replacing it.
    /// </summary>
    private static Cmd.GuildBossResetRes Read(Cmd.GuildBossResetRes obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        ProtoBuf.SubItemToken token;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetRes(), reader);
                    // The existing msg is read before the sub-item starts, so a second field-1
                    // occurrence is decoded on top of the first.
                    Cmd.Message msg = obj.msg;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Message readMsg = Read(msg, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The guarded assignment means a null result never clears a member that is
                    // already set.
                    if ((readMsg != null))
                        obj.msg = readMsg;
                    continue;
                case 2:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetRes(), reader);
                    // Same merge step for the panel; the shown GuildBossPanel reader returns
                    // non-null, so this assignment always happens for field 2.
                    Cmd.GuildBossPanel bossList = obj.bossList;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.GuildBossPanel readBossList = Read(bossList, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if ((readBossList != null))
                        obj.bossList = readBossList;
                    continue;
                case 3:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetRes(), reader);
                    // Same merge step for player as field 3.
                    Cmd.Player player = obj.player;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Player readPlayer = Read(player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if ((readPlayer != null))
                        obj.player = readPlayer;
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetRes(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossResetRes(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes one GuildBossReward: a rank range as two int32 fields, then one field-3 entry per
    /// BagItem in rewards.
    /// </summary>
    private static void Write(Cmd.GuildBossReward obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildBossReward))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBossReward), obj.GetType());
        // A rankBegin of 0 is omitted like any zero int here. For example, rankBegin 1 with
        // rankEnd 0 writes only 0x08 0x01, and a reader then leaves rankEnd as constructed.
        int num = obj.rankBegin;
        if ((num != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int rankEnd = obj.rankEnd;
        if ((rankEnd != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(rankEnd, writer);
        }
        // A null list and an empty list both write nothing, so the two cannot be told apart after
        // decoding.
        System.Collections.Generic.List<Cmd.BagItem> rewards = obj.rewards;
        if (rewards != null)
            foreach (Cmd.BagItem value in rewards)
            {
                // Each list element gets its own field-3 header (0x1A) and its own length prefix.
                // Elements are written in list order, which the reader's do/while keeps.
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token
                    = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes a GuildBossReward. The rank fields overwrite; field 3 collects BagItem elements with
    /// the same consecutive-header loop used for the panel's lists.
    /// </summary>
    private static Cmd.GuildBossReward Read(Cmd.GuildBossReward obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        ProtoBuf.SubItemToken token;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossReward(), reader);
                    obj.rankBegin = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossReward(), reader);
                    obj.rankEnd = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossReward(), reader);
                    System.Collections.Generic.List<Cmd.BagItem> rewards = obj.rewards;
                    if (rewards == null)
                        rewards = new System.Collections.Generic.List<Cmd.BagItem>();
                    // If field-3 entries are separated by another field, this loop ends at the
                    // interruption, and the later field-3 entries start a new pass through this
                    // case.
                    int rewardsField = reader.FieldNumber;
                    do
                    {
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each BagItem starts from null, so its fields come only from its own
                        // sub-item bytes.
                        Cmd.BagItem bagItem = Read((Cmd.BagItem)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        rewards.Add(bagItem);
                    }
                    while (reader.TryReadFieldHeader(rewardsField));
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossReward(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBossReward(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes GuildBuff, whose only known field is the repeated BuffState list written as field 1,
    /// one header and length prefix per element.
    /// </summary>
    private static void Write(Cmd.GuildBuff obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildBuff))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBuff), obj.GetType());
        System.Collections.Generic.List<Cmd.BuffState> buffState = obj.buffState;
        if (buffState != null)
            foreach (Cmd.BuffState value in buffState)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token
                    = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
                Write(value, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes GuildBuff. Each field-1 occurrence is parsed as a BuffState sub-message through a
    /// fresh Read call; other numbers go to extension data.
    /// </summary>
    private static Cmd.GuildBuff Read(Cmd.GuildBuff obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        ProtoBuf.SubItemToken token;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBuff(), reader);
                    System.Collections.Generic.List<Cmd.BuffState> buffState
                        = obj.buffState;
                    if ((null == buffState))
                        buffState = new System.Collections.Generic.List<Cmd.BuffState>();
                    int buffStateField = reader.FieldNumber;
                    do
                    {
                        token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // StartSubItem and EndSubItem around this call keep a malformed or short
                        // BuffState from reading into the next element's bytes.
                        Cmd.BuffState state = Read((Cmd.BuffState)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        buffState.Add(state);
                    }
                    while (reader.TryReadFieldHeader(buffStateField));
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBuff(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildBuff(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes GuildCreate with the guild name as field 1.
    /// </summary>
    private static void Write(Cmd.GuildCreate obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildCreate))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildCreate), obj.GetType());
        string value = obj.guildName;
        // Only null is skipped here, so an empty guildName is still written, as header 0x0A
        // followed by length 0. The GuildDetail writer below leaves empty names out instead.
        if ((value != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(value, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes GuildCreate. A name that appears more than once keeps the last non-null string.
    /// </summary>
    private static Cmd.GuildCreate Read(Cmd.GuildCreate obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreate(), reader);
                    string str; if ((str = reader.ReadString()) != null) obj.guildName = str;
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreate(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreate(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes GuildCreateRsp: the guild info as field 1 and the message as field 2, each nested
    /// and each skipped when null.
    /// </summary>
    private static void Write(Cmd.GuildCreateRsp obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildCreateRsp))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildCreateRsp), obj.GetType());
        // The GuildInfo writer is picked by overload from the static type of value.
        Cmd.GuildInfo value = obj.guildInfo;
        if ((value != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
            Write(value, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Message msg = obj.msg;
        if ((msg != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
            Write(msg, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes GuildCreateRsp in merge style, with the same shape as the reset response. Existing
    /// members are passed to the nested Read and replaced only by a non-null result.
    /// </summary>
    private static Cmd.GuildCreateRsp Read(Cmd.GuildCreateRsp obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        ProtoBuf.SubItemToken token;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreateRsp(), reader);
                    Cmd.GuildInfo guildInfo = obj.guildInfo;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The sub-item bounds stop the GuildInfo reader at its own length, so field 2
                    // is then read from the outer message.
                    Cmd.GuildInfo readGuildInfo = Read(guildInfo, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if ((readGuildInfo != null))
                        obj.guildInfo = readGuildInfo;
                    continue;
                case 2:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreateRsp(), reader);
                    Cmd.Message msg = obj.msg;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Message readMsg = Read(msg, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if ((readMsg != null))
                        obj.msg = readMsg;
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreateRsp(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildCreateRsp(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes GuildDetail as seven optional fields in field-number order. Each int is skipped when
    /// zero.
    /// </summary>
    private static void Write(Cmd.GuildDetail obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildDetail))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildDetail), obj.GetType());
        // For example, a detail with guildRank 0, guildId 5 and all other fields zero or null
        // writes only 0x10 0x05.
        int num = obj.guildRank;
        if ((num != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        int guildId = obj.guildId;
        if ((guildId != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(guildId, writer);
        }
        string value = obj.guildName;
        // Both null and the empty string are left out, so after a round trip an empty name cannot
        // be told apart from a missing one.
        if ((null != value) && (value != ""))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(value, writer);
        }
        int guildLevel = obj.guildLevel;
        if ((guildLevel != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(guildLevel, writer);
        }
        int curNum = obj.curNum;
        if ((curNum != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(curNum, writer);
        }
        int limitNum = obj.limitNum;
        if ((limitNum != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(limitNum, writer);
        }
        // status goes last as field 7, header byte 0x38, again only when non-zero.
        int status = obj.status;
        if ((status != default(int)))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(status, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes GuildDetail. Fields may arrive in any order, and a repeated scalar keeps its last
    /// value.
    /// </summary>
    private static Cmd.GuildDetail Read(Cmd.GuildDetail obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    obj.guildRank = reader.ReadInt32();
                    continue;
                case 2:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    obj.guildId = reader.ReadInt32();
                    continue;
                case 3:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    // As in the other readers, guildName is assigned only for a non-null string.
                    string str; if ((str = reader.ReadString()) != null) obj.guildName = str;
                    continue;
                case 4:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    obj.guildLevel = reader.ReadInt32();
                    continue;
                case 5:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    obj.curNum = reader.ReadInt32();
                    continue;
                case 6:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    obj.limitNum = reader.ReadInt32();
                    continue;
                case 7:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    obj.status = reader.ReadInt32();
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDetail(), reader);
        return obj;
    }
    /// <summary>
    /// Encodes GuildDismissRsp: the message as field 1 and the player as field 2, each
    /// length-delimited and left out when null, followed by extension data.
    /// </summary>
    private static void Write(Cmd.GuildDismissRsp obj, ProtoBuf.ProtoWriter writer)
    {
        if (obj.GetType() != typeof(Cmd.GuildDismissRsp))
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildDismissRsp), obj.GetType());
        // msg is nested with header 0x0A, by the same sub-item bracketing as the other response
        // writers.
        Cmd.Message value = obj.msg;
        if ((value != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(value, writer);
            Write(value, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // player is nested as field 2 with header 0x12.
        Cmd.Player player = obj.player;
        if ((player != null))
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token
                = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Decodes GuildDismissRsp by the same merge rule as the other responses: the current member is
    /// handed to the nested Read, and only a non-null result is stored.
    /// </summary>
    private static Cmd.GuildDismissRsp Read(Cmd.GuildDismissRsp obj, ProtoBuf.ProtoReader reader)
    {
        int fieldnumber;
        ProtoBuf.SubItemToken token;
        while (((fieldnumber = reader.ReadFieldHeader()) > 0))
            switch (fieldnumber)
            {
                case 1:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDismissRsp(), reader);
                    Cmd.Message msg = obj.msg;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // A second field-1 occurrence is decoded into the msg left by the first.
                    Cmd.Message readMsg = Read(msg, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if ((readMsg != null))
                        obj.msg = readMsg;
                    continue;
                case 2:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDismissRsp(), reader);
                    Cmd.Player player = obj.player;
                    token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // The Player reader works on the existing player, if any, inside this
                    // element's length bounds.
                    Cmd.Player readPlayer = Read(player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if ((readPlayer != null))
                        obj.player = readPlayer;
                    continue;
                default:
                    if (obj == null)
                        ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDismissRsp(), reader);
                    reader.AppendExtensionData(obj);
                    continue;
            }
        // As in the other readers, a dismiss response with no fields still yields an instance
        // whose msg and player are left as constructed.
        if (obj == null)
            ProtoBuf.ProtoReader.NoteObject(obj = new Cmd.GuildDismissRsp(), reader);
        return obj;
    }
}
