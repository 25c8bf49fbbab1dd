/*
 * Converts guild store and hall command messages to and from the protocol buffer wire format,
 * using protobuf-net's ProtoWriter and ProtoReader, through typed overloads of Write and Read on
 * the CmdSerializer type model. Each Write first rejects subtypes. It then emits every non-default
 * field in ascending field-number order, sends nested messages as length-prefixed sub-items to the
 * matching Write overload, and finally appends any extension data the instance carries. Each Read
 * loops over field headers until the reader reports zero and dispatches on the field number. It
 * creates the target object lazily and registers it with NoteObject, and it routes unknown fields
 * into extension data so they survive a later Write. Nested Read calls are bracketed by
 * StartSubItem and EndSubItem, which keeps the reader inside the sub-message length.
 */
using System.Collections.Generic;
using ProtoBuf.Meta;

// 用于序列化的 C# 类模型
public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Reads one GuildStoreReq message. When instance is non-null, fields found in the stream
    /// overwrite its values; otherwise a new object is built. The result is never null: an empty
    /// input still yields a default object from the block after the loop.
    /// </summary>
    private static global::Cmd.GuildStoreReq Read(global::Cmd.GuildStoreReq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns the field number of the next key, or zero at the end of the
        // current message or sub-item, which ends the loop.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // Field 1 is the only known field here; any other number, for example 9, falls to the
            // extension branch.
            if (num != 1)
            {
                // The object is created only when the first field arrives, so a caller-supplied
                // instance is reused rather than replaced.
                if (instance == null)
                {
                    global::Cmd.GuildStoreReq guildStoreReq = new global::Cmd.GuildStoreReq();
                    // NoteObject registers the new object with the reader before any field is set,
                    // so the reader's reference tracking knows this object if it is referred to
                    // later in the same stream.
                    global::ProtoBuf.ProtoReader.NoteObject(guildStoreReq, source);
                    instance = guildStoreReq;
                }
                // Stores the unread field's raw bytes in the instance's extension data instead of
                // dropping them, so a later Write can emit them again through AppendExtensionData.
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.GuildStoreReq guildStoreReq2 = new global::Cmd.GuildStoreReq();
                    global::ProtoBuf.ProtoReader.NoteObject(guildStoreReq2, source);
                    instance = guildStoreReq2;
                }
                // Decoded as a varint. If the field appears more than once in the stream, each
                // read overwrites the earlier one, so the last occurrence wins.
                instance.type = source.ReadInt32();
            }
        }
        // Reached with null when the message had no fields at all, for example a zero-length body;
        // a default object is created here so callers always get an instance.
        if (instance == null)
        {
            global::Cmd.GuildStoreReq guildStoreReq3 = new global::Cmd.GuildStoreReq();
            global::ProtoBuf.ProtoReader.NoteObject(guildStoreReq3, source);
            instance = guildStoreReq3;
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildStoreRes in field order 1 to 7, then its extension data. Fields holding null
    /// or zero are left out, and protocol buffers read them back as the default value.
    /// </summary>
    private static void Write(global::Cmd.GuildStoreRes instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived type could carry fields this method does not
        // know, so ThrowUnexpectedSubtype raises an error instead of letting a partial message be
        // written.
        if (instance.GetType() != typeof(global::Cmd.GuildStoreRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildStoreRes), instance.GetType());
        }
        global::Cmd.Message msg = instance.msg;
        // A null msg writes nothing for field 1; the reader then leaves msg untouched.
        if (msg != null)
        {
            // The header carries the field number and wire type together: for field 1 with the
            // length-delimited type, the key byte is (1 << 3) | 2 = 0x0A.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            // StartSubItem reserves the length prefix for the nested Message, and EndSubItem with
            // the same token completes it once the nested bytes are written. The two calls must
            // pair up around the nested Write.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, dest);
            // Delegates to the Write overload for Message in this class, which writes the nested
            // message's own fields inside the sub-item.
            Write(msg, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        // Each list element becomes its own field 2 entry, not one packed block. An empty list and
        // a null list both write nothing, so the two cannot be told apart on the wire.
        System.Collections.Generic.List<global::Cmd.BagItem> list = instance.guildItemList;
        if (list != null)
        {
            // The list's enumerator is walked directly; adding or removing items while writing
            // would make MoveNext throw.
            System.Collections.Generic.List<global::Cmd.BagItem>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::Cmd.BagItem bagItem = enumerator.Current;
                // The header is repeated per element: three items give three 0x12 keys, each
                // followed by its own length-prefixed BagItem.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(bagItem, dest);
                Write(bagItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        int num = instance.guildLevel;
        // Zero is the protocol default and is skipped; for a guildLevel of 3 the bytes written are
        // 0x18 0x03.
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        // The long fields 4, 5 and 6 follow the same rule as guildLevel: a value of 0 writes
        // nothing, and any other value is written as a varint through WriteInt64.
        long num2 = instance.upgradeFund;
        if (num2 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            // For an upgradeFund of 300 the output is key 0x20 followed by the two-byte varint
            // 0xAC 0x02.
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        long num3 = instance.guildFund;
        if (num3 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num3, dest);
        }
        long num4 = instance.contribute;
        if (num4 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num4, dest);
        }
        // buildCnfList is written like guildItemList, as one length-prefixed field 7 entry per
        // element, in list order.
        System.Collections.Generic.List<global::Cmd.GuildStoreBuildInfo> list2 = instance.buildCnfList;
        if (list2 != null)
        {
            System.Collections.Generic.List<global::Cmd.GuildStoreBuildInfo>.Enumerator enumerator2 = list2.GetEnumerator();
            while (enumerator2.MoveNext())
            {
                global::Cmd.GuildStoreBuildInfo guildStoreBuildInfo = enumerator2.Current;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(guildStoreBuildInfo, dest);
                Write(guildStoreBuildInfo, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // Appends, after all known fields, any unknown fields the instance picked up during an
        // earlier Read, so data this code does not model is passed on unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a GuildStoreRes by testing field numbers 1 to 7 through nested if/else checks. Fields
    /// may arrive in any order, and each scalar field keeps the last value seen. Any number outside
    /// 1 to 7 goes into extension data.
    /// </summary>
    private static global::Cmd.GuildStoreRes Read(global::Cmd.GuildStoreRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // subItemToken is only used in the field 1 branch, for the nested Message.
            global::ProtoBuf.SubItemToken subItemToken;
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (num != 5)
                            {
                                if (num != 6)
                                {
                                    if (num != 7)
                                    {
                                        if (instance == null)
                                        {
                                            global::Cmd.GuildStoreRes guildStoreRes = new global::Cmd.GuildStoreRes();
                                            global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes, source);
                                            instance = guildStoreRes;
                                        }
                                        // Fields numbered above 7, for example 8, are kept here as
                                        // extension data, which Write appends back after field 7.
                                        source.AppendExtensionData(instance);
                                    }
                                    else
                                    {
                                        if (instance == null)
                                        {
                                            global::Cmd.GuildStoreRes guildStoreRes2 = new global::Cmd.GuildStoreRes();
                                            global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes2, source);
                                            instance = guildStoreRes2;
                                        }
                                        // When the instance already has a buildCnfList, new
                                        // entries are appended after its current items rather than
                                        // replacing them.
                                        List<global::Cmd.GuildStoreBuildInfo> list = instance.buildCnfList ?? new List<global::Cmd.GuildStoreBuildInfo>();
                                        // The current field number is kept so the loop below keeps
                                        // reading only while the next header is the same field.
                                        int fieldNumber = source.FieldNumber;
                                        // A do-while is used because the first entry's header was
                                        // already consumed by ReadFieldHeader, so the body has to
                                        // run at least once.
                                        do
                                        {
                                            List<global::Cmd.GuildStoreBuildInfo> list2 = list;
                                            // Each entry is length-prefixed. StartSubItem limits
                                            // reading to that length so the nested Read stops at
                                            // its end, and EndSubItem checks the length was
                                            // consumed and restores the outer limit.
                                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                            // Passing null makes the nested Read create a new
                                            // GuildStoreBuildInfo for every entry instead of
                                            // merging into an earlier one.
                                            global::Cmd.GuildStoreBuildInfo item = Read((global::Cmd.GuildStoreBuildInfo)null, source);
                                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                            list2.Add(item);
                                        }
                                        while (source.TryReadFieldHeader(fieldNumber));
                                    }
                                }
                                else
                                {
                                    if (instance == null)
                                    {
                                        global::Cmd.GuildStoreRes guildStoreRes3 = new global::Cmd.GuildStoreRes();
                                        global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes3, source);
                                        instance = guildStoreRes3;
                                    }
                                    // contribute is field 6 and is read as a varint long, matching
                                    // the WriteInt64 in Write.
                                    instance.contribute = source.ReadInt64();
                                }
                            }
                            else
                            {
                                if (instance == null)
                                {
                                    global::Cmd.GuildStoreRes guildStoreRes4 = new global::Cmd.GuildStoreRes();
                                    global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes4, source);
                                    instance = guildStoreRes4;
                                }
                                // guildFund is field 5. Reading a long here mirrors WriteInt64, so
                                // values beyond the int range are kept.
                                instance.guildFund = source.ReadInt64();
                            }
                        }
                        else
                        {
                            if (instance == null)
                            {
                                global::Cmd.GuildStoreRes guildStoreRes5 = new global::Cmd.GuildStoreRes();
                                global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes5, source);
                                instance = guildStoreRes5;
                            }
                            // upgradeFund is field 4, read the same way as the other two long
                            // fields.
                            instance.upgradeFund = source.ReadInt64();
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            global::Cmd.GuildStoreRes guildStoreRes6 = new global::Cmd.GuildStoreRes();
                            global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes6, source);
                            instance = guildStoreRes6;
                        }
                        // guildLevel is read with ReadInt32 to mirror the WriteInt32 used when
                        // writing field 3.
                        instance.guildLevel = source.ReadInt32();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.GuildStoreRes guildStoreRes7 = new global::Cmd.GuildStoreRes();
                        global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes7, source);
                        instance = guildStoreRes7;
                    }
                    // Uses the same pattern as field 7: consecutive field 2 entries are read in
                    // one pass, each as a fresh BagItem. An existing guildItemList keeps its items
                    // and gets the new ones after them.
                    List<global::Cmd.BagItem> list3 = instance.guildItemList ?? new List<global::Cmd.BagItem>();
                    int fieldNumber2 = source.FieldNumber;
                    do
                    {
                        List<global::Cmd.BagItem> list4 = list3;
                        // If the field 2 entries are split by other fields in the stream, for
                        // example 2, 3, 2, the loop ends at field 3 and the outer loop later
                        // returns here for the second run.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Cmd.BagItem item2 = Read((global::Cmd.BagItem)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list4.Add(item2);
                    }
                    while (source.TryReadFieldHeader(fieldNumber2));
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.GuildStoreRes guildStoreRes8 = new global::Cmd.GuildStoreRes();
                    global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes8, source);
                    instance = guildStoreRes8;
                }
                // The instance is held in a local before the nested read so the result can be
                // assigned back to that same object afterwards.
                global::Cmd.GuildStoreRes guildStoreRes9 = instance;
                // The current msg is passed to the nested Read, so a Message already on the
                // instance is filled with the incoming fields instead of being replaced by a new
                // object.
                global::Cmd.Message msg = instance.msg;
                subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::Cmd.Message message = Read(msg, source);
                global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, source);
                // Only a non-null result is stored; a null result leaves msg as it was.
                if (message != null)
                {
                    guildStoreRes9.msg = message;
                }
            }
        }
        // Uses the same fallback as the other Read methods: a message with no fields still
        // produces a default GuildStoreRes.
        if (instance == null)
        {
            global::Cmd.GuildStoreRes guildStoreRes10 = new global::Cmd.GuildStoreRes();
            global::ProtoBuf.ProtoReader.NoteObject(guildStoreRes10, source);
            instance = guildStoreRes10;
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildStoreResultRes, whose only known field is contribute as field 1. A contribute
    /// of 0 produces a message holding nothing but any extension data.
    /// </summary>
    private static void Write(global::Cmd.GuildStoreResultRes instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildStoreResultRes))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildStoreResultRes), instance.GetType());
        }
        long num = instance.contribute;
        if (num != 0L)
        {
            // The key byte for field 1 as a varint is (1 << 3) | 0 = 0x08, so a contribute of 5 is
            // written as 0x08 0x05.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Mirrors the Write above: field 1 is read into contribute, and anything else is kept as
    /// extension data.
    /// </summary>
    private static global::Cmd.GuildStoreResultRes Read(global::Cmd.GuildStoreResultRes instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    global::Cmd.GuildStoreResultRes guildStoreResultRes = new global::Cmd.GuildStoreResultRes();
                    global::ProtoBuf.ProtoReader.NoteObject(guildStoreResultRes, source);
                    instance = guildStoreResultRes;
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.GuildStoreResultRes guildStoreResultRes2 = new global::Cmd.GuildStoreResultRes();
                    global::ProtoBuf.ProtoReader.NoteObject(guildStoreResultRes2, source);
                    instance = guildStoreResultRes2;
                }
                // A missing field 1 leaves contribute at whatever value the instance had, which is
                // 0 for a newly created object.
                instance.contribute = source.ReadInt64();
            }
        }
        if (instance == null)
        {
            global::Cmd.GuildStoreResultRes guildStoreResultRes3 = new global::Cmd.GuildStoreResultRes();
            global::ProtoBuf.ProtoReader.NoteObject(guildStoreResultRes3, source);
            instance = guildStoreResultRes3;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallAcceptMission with npc_id as a 64-bit field 1 and mission_id as a 32-bit field 2;
    /// either one is omitted when it is 0.
    /// </summary>
    private static void Write(global::Cmd.HallAcceptMission instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallAcceptMission))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallAcceptMission), instance.GetType());
        }
        long num = instance.npc_id;
        if (num != 0L)
        {
            // An npc_id of 7 with a mission_id of 0 produces just 0x08 0x07; the reader then
            // leaves mission_id at its default.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        int num2 = instance.mission_id;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Decodes HallAcceptMission. The field number picks the target, 1 for npc_id and 2 for
    /// mission_id, and every other number is kept as extension data.
    /// </summary>
    private static global::Cmd.HallAcceptMission Read(global::Cmd.HallAcceptMission instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        global::Cmd.HallAcceptMission hallAcceptMission = new global::Cmd.HallAcceptMission();
                        global::ProtoBuf.ProtoReader.NoteObject(hallAcceptMission, source);
                        instance = hallAcceptMission;
                    }
                    // Skipped fields are not lost: they end up in the instance's extension data,
                    // ready for AppendExtensionData on the next Write.
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.HallAcceptMission hallAcceptMission2 = new global::Cmd.HallAcceptMission();
                        global::ProtoBuf.ProtoReader.NoteObject(hallAcceptMission2, source);
                        instance = hallAcceptMission2;
                    }
                    // Read with ReadInt32 to mirror the WriteInt32 used for mission_id on the
                    // write side.
                    instance.mission_id = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallAcceptMission hallAcceptMission3 = new global::Cmd.HallAcceptMission();
                    global::ProtoBuf.ProtoReader.NoteObject(hallAcceptMission3, source);
                    instance = hallAcceptMission3;
                }
                instance.npc_id = source.ReadInt64();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallAcceptMission hallAcceptMission4 = new global::Cmd.HallAcceptMission();
            global::ProtoBuf.ProtoReader.NoteObject(hallAcceptMission4, source);
            instance = hallAcceptMission4;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallBuy, with npc_id (1) and item_id (2) as longs, then amount (3) and priceType (4)
    /// as ints, each only when non-zero.
    /// </summary>
    private static void Write(global::Cmd.HallBuy instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallBuy))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallBuy), instance.GetType());
        }
        long num = instance.npc_id;
        if (num != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        long num2 = instance.item_id;
        if (num2 != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num2, dest);
        }
        // An amount of 0 is not sent, so a receiver cannot tell it from a missing amount. For an
        // amount of 2 the bytes are 0x18 0x02.
        int num3 = instance.amount;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
        int num4 = instance.priceType;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallBuy by field number. Fields can appear in any order and may repeat, and the last
    /// value of each one wins.
    /// </summary>
    private static global::Cmd.HallBuy Read(global::Cmd.HallBuy instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (num != 4)
                        {
                            if (instance == null)
                            {
                                global::Cmd.HallBuy hallBuy = new global::Cmd.HallBuy();
                                global::ProtoBuf.ProtoReader.NoteObject(hallBuy, source);
                                instance = hallBuy;
                            }
                            source.AppendExtensionData(instance);
                        }
                        else
                        {
                            if (instance == null)
                            {
                                global::Cmd.HallBuy hallBuy2 = new global::Cmd.HallBuy();
                                global::ProtoBuf.ProtoReader.NoteObject(hallBuy2, source);
                                instance = hallBuy2;
                            }
                            // priceType comes from field 4 and is read as a 32-bit varint.
                            instance.priceType = source.ReadInt32();
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            global::Cmd.HallBuy hallBuy3 = new global::Cmd.HallBuy();
                            global::ProtoBuf.ProtoReader.NoteObject(hallBuy3, source);
                            instance = hallBuy3;
                        }
                        instance.amount = source.ReadInt32();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.HallBuy hallBuy4 = new global::Cmd.HallBuy();
                        global::ProtoBuf.ProtoReader.NoteObject(hallBuy4, source);
                        instance = hallBuy4;
                    }
                    instance.item_id = source.ReadInt64();
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallBuy hallBuy5 = new global::Cmd.HallBuy();
                    global::ProtoBuf.ProtoReader.NoteObject(hallBuy5, source);
                    instance = hallBuy5;
                }
                // npc_id is read as a 64-bit varint, so ids above the int range survive the round
                // trip.
                instance.npc_id = source.ReadInt64();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallBuy hallBuy6 = new global::Cmd.HallBuy();
            global::ProtoBuf.ProtoReader.NoteObject(hallBuy6, source);
            instance = hallBuy6;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallBuyBack, which has one long field, serId, as field 1; a serId of 0 writes no
    /// field.
    /// </summary>
    private static void Write(global::Cmd.HallBuyBack instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallBuyBack))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallBuyBack), instance.GetType());
        }
        long num = instance.serId;
        if (num != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallBuyBack. Only field 1 maps to serId, so an empty message leaves serId at 0 on a
    /// new object.
    /// </summary>
    private static global::Cmd.HallBuyBack Read(global::Cmd.HallBuyBack instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    global::Cmd.HallBuyBack hallBuyBack = new global::Cmd.HallBuyBack();
                    global::ProtoBuf.ProtoReader.NoteObject(hallBuyBack, source);
                    instance = hallBuyBack;
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallBuyBack hallBuyBack2 = new global::Cmd.HallBuyBack();
                    global::ProtoBuf.ProtoReader.NoteObject(hallBuyBack2, source);
                    instance = hallBuyBack2;
                }
                // Repeated field 1 entries overwrite each other: a serId of 4 followed by 9 leaves
                // 9.
                instance.serId = source.ReadInt64();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallBuyBack hallBuyBack3 = new global::Cmd.HallBuyBack();
            global::ProtoBuf.ProtoReader.NoteObject(hallBuyBack3, source);
            instance = hallBuyBack3;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallCheckEq: ser_id as a long in field 1, then type and target as ints in fields 2
    /// and 3, skipping zeros.
    /// </summary>
    private static void Write(global::Cmd.HallCheckEq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallCheckEq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallCheckEq), instance.GetType());
        }
        long num = instance.ser_id;
        if (num != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        int num2 = instance.type;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        int num3 = instance.target;
        if (num3 != 0)
        {
            // A target of 2 gives the key 0x18, which is (3 << 3) | 0, followed by 0x02.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallCheckEq. Numbers 1, 2 and 3 fill ser_id, type and target, and any other number is
    /// saved in extension data.
    /// </summary>
    private static global::Cmd.HallCheckEq Read(global::Cmd.HallCheckEq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            global::Cmd.HallCheckEq hallCheckEq = new global::Cmd.HallCheckEq();
                            global::ProtoBuf.ProtoReader.NoteObject(hallCheckEq, source);
                            instance = hallCheckEq;
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            global::Cmd.HallCheckEq hallCheckEq2 = new global::Cmd.HallCheckEq();
                            global::ProtoBuf.ProtoReader.NoteObject(hallCheckEq2, source);
                            instance = hallCheckEq2;
                        }
                        instance.target = source.ReadInt32();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.HallCheckEq hallCheckEq3 = new global::Cmd.HallCheckEq();
                        global::ProtoBuf.ProtoReader.NoteObject(hallCheckEq3, source);
                        instance = hallCheckEq3;
                    }
                    instance.type = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallCheckEq hallCheckEq4 = new global::Cmd.HallCheckEq();
                    global::ProtoBuf.ProtoReader.NoteObject(hallCheckEq4, source);
                    instance = hallCheckEq4;
                }
                instance.ser_id = source.ReadInt64();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallCheckEq hallCheckEq5 = new global::Cmd.HallCheckEq();
            global::ProtoBuf.ProtoReader.NoteObject(hallCheckEq5, source);
            instance = hallCheckEq5;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallCleanAttrItem: fromSerId (1) and from (2) as varints, then each lockAttr string
    /// as its own field 3 entry.
    /// </summary>
    private static void Write(global::Cmd.HallCleanAttrItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallCleanAttrItem))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallCleanAttrItem), instance.GetType());
        }
        long num = instance.fromSerId;
        if (num != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        int num2 = instance.from;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        // A null lockAttr writes nothing for field 3, the same as an empty list.
        System.Collections.Generic.List<global::System.String> list = instance.lockAttr;
        if (list != null)
        {
            System.Collections.Generic.List<global::System.String>.Enumerator enumerator = list.GetEnumerator();
            while (enumerator.MoveNext())
            {
                global::System.String text = enumerator.Current;
                // Strings are length-delimited: the key 0x1A is followed by the UTF-8 byte count
                // and the bytes. Two strings therefore give two separate 0x1A entries.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallCleanAttrItem. Field 3 may repeat and is gathered in one pass, while fields 1 and
    /// 2 are overwritten on each occurrence.
    /// </summary>
    private static global::Cmd.HallCleanAttrItem Read(global::Cmd.HallCleanAttrItem instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            global::Cmd.HallCleanAttrItem hallCleanAttrItem = new global::Cmd.HallCleanAttrItem();
                            global::ProtoBuf.ProtoReader.NoteObject(hallCleanAttrItem, source);
                            instance = hallCleanAttrItem;
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            global::Cmd.HallCleanAttrItem hallCleanAttrItem2 = new global::Cmd.HallCleanAttrItem();
                            global::ProtoBuf.ProtoReader.NoteObject(hallCleanAttrItem2, source);
                            instance = hallCleanAttrItem2;
                        }
                        // When the instance already has a lockAttr list, incoming strings are
                        // added after its present entries.
                        System.Collections.Generic.List<global::System.String> list = instance.lockAttr ?? new List<global::System.String>();
                        // Kept so the loop continues only while the following header is field 3
                        // again.
                        int fieldNumber = source.FieldNumber;
                        do
                        {
                            // Strings need no sub-item bracket, because ReadString consumes the
                            // length prefix itself.
                            list.Add(source.ReadString());
                        } while (source.TryReadFieldHeader(fieldNumber));
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.HallCleanAttrItem hallCleanAttrItem3 = new global::Cmd.HallCleanAttrItem();
                        global::ProtoBuf.ProtoReader.NoteObject(hallCleanAttrItem3, source);
                        instance = hallCleanAttrItem3;
                    }
                    instance.from = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallCleanAttrItem hallCleanAttrItem4 = new global::Cmd.HallCleanAttrItem();
                    global::ProtoBuf.ProtoReader.NoteObject(hallCleanAttrItem4, source);
                    instance = hallCleanAttrItem4;
                }
                instance.fromSerId = source.ReadInt64();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallCleanAttrItem hallCleanAttrItem5 = new global::Cmd.HallCleanAttrItem();
            global::ProtoBuf.ProtoReader.NoteObject(hallCleanAttrItem5, source);
            instance = hallCleanAttrItem5;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallDifficultyListInit. Its single int field, maxDifficulty, is field 1 and is
    /// omitted when it is 0.
    /// </summary>
    private static void Write(global::Cmd.HallDifficultyListInit instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallDifficultyListInit))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallDifficultyListInit), instance.GetType());
        }
        int num = instance.maxDifficulty;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallDifficultyListInit. Field 1 fills maxDifficulty, and all other fields are carried
    /// as extension data.
    /// </summary>
    private static global::Cmd.HallDifficultyListInit Read(global::Cmd.HallDifficultyListInit instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    global::Cmd.HallDifficultyListInit hallDifficultyListInit = new global::Cmd.HallDifficultyListInit();
                    global::ProtoBuf.ProtoReader.NoteObject(hallDifficultyListInit, source);
                    instance = hallDifficultyListInit;
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallDifficultyListInit hallDifficultyListInit2 = new global::Cmd.HallDifficultyListInit();
                    global::ProtoBuf.ProtoReader.NoteObject(hallDifficultyListInit2, source);
                    instance = hallDifficultyListInit2;
                }
                instance.maxDifficulty = source.ReadInt32();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallDifficultyListInit hallDifficultyListInit3 = new global::Cmd.HallDifficultyListInit();
            global::ProtoBuf.ProtoReader.NoteObject(hallDifficultyListInit3, source);
            instance = hallDifficultyListInit3;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallDressEq: part_id as field 1 and bag_index as field 2, both ints skipped when 0,
    /// so a bag_index of 0 never appears on the wire.
    /// </summary>
    private static void Write(global::Cmd.HallDressEq instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallDressEq))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallDressEq), instance.GetType());
        }
        int num = instance.part_id;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = instance.bag_index;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallDressEq. The two known fields can come in either order: field 2 arriving before
    /// field 1 still fills bag_index and part_id correctly.
    /// </summary>
    private static global::Cmd.HallDressEq Read(global::Cmd.HallDressEq instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        global::Cmd.HallDressEq hallDressEq = new global::Cmd.HallDressEq();
                        global::ProtoBuf.ProtoReader.NoteObject(hallDressEq, source);
                        instance = hallDressEq;
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.HallDressEq hallDressEq2 = new global::Cmd.HallDressEq();
                        global::ProtoBuf.ProtoReader.NoteObject(hallDressEq2, source);
                        instance = hallDressEq2;
                    }
                    instance.bag_index = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallDressEq hallDressEq3 = new global::Cmd.HallDressEq();
                    global::ProtoBuf.ProtoReader.NoteObject(hallDressEq3, source);
                    instance = hallDressEq3;
                }
                instance.part_id = source.ReadInt32();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallDressEq hallDressEq4 = new global::Cmd.HallDressEq();
            global::ProtoBuf.ProtoReader.NoteObject(hallDressEq4, source);
            instance = hallDressEq4;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallExchangeReward; its only field, cdKey, is a string in field 1.
    /// </summary>
    private static void Write(global::Cmd.HallExchangeReward instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallExchangeReward))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallExchangeReward), instance.GetType());
        }
        string cdKey = instance.cdKey;
        // Only null is skipped here; the zero rule for numeric fields has no counterpart for
        // strings.
        if (cdKey != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(cdKey, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallExchangeReward. Field 1 is cdKey, and other fields go to extension data.
    /// </summary>
    private static global::Cmd.HallExchangeReward Read(global::Cmd.HallExchangeReward instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    global::Cmd.HallExchangeReward hallExchangeReward = new global::Cmd.HallExchangeReward();
                    global::ProtoBuf.ProtoReader.NoteObject(hallExchangeReward, source);
                    instance = hallExchangeReward;
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallExchangeReward hallExchangeReward2 = new global::Cmd.HallExchangeReward();
                    global::ProtoBuf.ProtoReader.NoteObject(hallExchangeReward2, source);
                    instance = hallExchangeReward2;
                }
                // The instance is held in a local so the string read next can be assigned to that
                // same object.
                global::Cmd.HallExchangeReward hallExchangeReward3 = instance;
                string text = source.ReadString();
                // A null result leaves any earlier cdKey on the instance in place.
                if (text != null)
                {
                    hallExchangeReward3.cdKey = text;
                }
            }
        }
        if (instance == null)
        {
            global::Cmd.HallExchangeReward hallExchangeReward4 = new global::Cmd.HallExchangeReward();
            global::ProtoBuf.ProtoReader.NoteObject(hallExchangeReward4, source);
            instance = hallExchangeReward4;
        }
        return instance;
    }

    /// <summary>
    /// Writes HallExpandStorageBag: target as field 1 and selectedRow as field 2, both 32-bit
    /// varints omitted when 0.
    /// </summary>
    private static void Write(global::Cmd.HallExpandStorageBag instance, global::ProtoBuf.ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.HallExpandStorageBag))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallExpandStorageBag), instance.GetType());
        }
        int num = instance.target;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = instance.selectedRow;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            // A selectedRow of 4 with a target of 0 gives only 0x10 0x04, so the reader sees field
            // 2 alone.
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads HallExpandStorageBag, filling target from field 1 and selectedRow from field 2. Like
    /// every Read here, it returns a non-null object even for empty input.
    /// </summary>
    private static global::Cmd.HallExpandStorageBag Read(global::Cmd.HallExpandStorageBag instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        global::Cmd.HallExpandStorageBag hallExpandStorageBag = new global::Cmd.HallExpandStorageBag();
                        global::ProtoBuf.ProtoReader.NoteObject(hallExpandStorageBag, source);
                        instance = hallExpandStorageBag;
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        global::Cmd.HallExpandStorageBag hallExpandStorageBag2 = new global::Cmd.HallExpandStorageBag();
                        global::ProtoBuf.ProtoReader.NoteObject(hallExpandStorageBag2, source);
                        instance = hallExpandStorageBag2;
                    }
                    instance.selectedRow = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    global::Cmd.HallExpandStorageBag hallExpandStorageBag3 = new global::Cmd.HallExpandStorageBag();
                    global::ProtoBuf.ProtoReader.NoteObject(hallExpandStorageBag3, source);
                    instance = hallExpandStorageBag3;
                }
                // target is read back with ReadInt32, mirroring the WriteInt32 in Write, so it
                // keeps the same value after a round trip.
                instance.target = source.ReadInt32();
            }
        }
        if (instance == null)
        {
            global::Cmd.HallExpandStorageBag hallExpandStorageBag4 = new global::Cmd.HallExpandStorageBag();
            global::ProtoBuf.ProtoReader.NoteObject(hallExpandStorageBag4, source);
            instance = hallExpandStorageBag4;
        }
        return instance;
    }
}
