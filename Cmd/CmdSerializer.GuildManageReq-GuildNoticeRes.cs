/*
 * Reads and writes guild-related Cmd messages in the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter. Each Write overload first checks that the instance is exactly the
 * declared type. It then emits, in ascending field-number order, only the fields whose values
 * differ from their defaults, recursing into nested messages through length-prefixed sub-items,
 * and ends by appending any stored extension data. Each Read overload loops over field headers
 * until the reader reports the end of the message, creating and registering the instance on first
 * use and dispatching on field number. Fields it has no case for are kept as extension data. Read
 * and Write overloads call one another for nested types, so each nested message is handled between
 * a matching StartSubItem and EndSubItem pair on the same reader or writer.
 */
using Cmd;

public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds a GuildManageReq from the current message scope: field 1 goes to type as an int32
    /// varint, field 2 to cid as an int64 varint. When a non-null instance is passed in, values are
    /// written onto it, so decoded fields overwrite existing ones and absent fields keep their
    /// prior values.
    /// </summary>
    private static global::Cmd.GuildManageReq Read(global::Cmd.GuildManageReq instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader returns the next field number, or 0 once the end of the message or
        // enclosing sub-item is reached, which ends the loop; for example the bytes 08 05 10 07
        // yield field 1 (value 5), then field 2 (value 7), then 0.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        // The instance is created lazily inside every case, so a caller-supplied
                        // object is reused and a new one is only allocated when none was given.
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageReq();
                            // NoteObject registers the fresh object with the reader right after
                            // construction and before any of its fields are read, so the reader's
                            // reference tracking can associate it with the current position.
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // A repeated field 1 is not an error: each occurrence overwrites type, so
                        // the last one on the wire wins.
                        instance.type = reader.ReadInt32();
                        break;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageReq();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.cid = reader.ReadInt64();
                        break;
                    // Any field number other than 1 or 2 lands here, including any number this
                    // reader has no case for.
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageReq();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // AppendExtensionData copies the raw bytes of the unknown field into the
                        // instance's extension storage, so they are consumed rather than left in
                        // the stream and can be emitted again when the object is written.
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        // An empty message (ReadFieldHeader returning 0 at once) never enters a case, so the
        // instance is created here; callers therefore always receive a non-null object, with all
        // fields at their defaults.
        if (instance == null)
        {
            instance = new global::Cmd.GuildManageReq();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Serialises a GuildManageRes as up to four fields: msg (1, nested), type (2, varint), each
    /// memberList entry (3, nested, repeated) and player (4, nested), followed by any stored
    /// extension fields. instance must not be null, since GetType is called on it first.
    /// </summary>
    private static void Write(global::Cmd.GuildManageRes instance, ProtoBuf.ProtoWriter writer)
    {
        // A subclass instance makes ThrowUnexpectedSubtype throw before anything is written, so
        // the output never holds a partly written message of an unexpected type.
        if (instance.GetType() != typeof(global::Cmd.GuildManageRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildManageRes), instance.GetType());
        global::Cmd.Message msg_ = instance.msg;
        // A null msg is simply left out; reading such a payload leaves msg at whatever the target
        // instance already held.
        if (msg_ != null)
        {
            // WireType.String marks a length-delimited field: StartSubItem opens the
            // length-prefixed body, the nested Write fills it, and EndSubItem completes the
            // prefix, so these calls must stay together and in this order.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object)msg_, writer);
            Write(msg_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
        // Zero is the default and is not written at all, so a reader cannot tell type = 0 from a
        // missing field; both decode to 0.
        int type_ = instance.type;
        if (type_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(type_, writer);
        }
        // A null or empty memberList writes nothing for field 3; each element becomes its own
        // field-3 entry rather than one packed block, because message elements cannot be packed.
        global::System.Collections.Generic.List<global::Cmd.GuildMemberRsp> list3 = instance.memberList;
        if (list3 != null)
        {
            // The enumerator is disposed in finally, so an exception thrown while writing an
            // element still releases it; changing memberList during the loop makes MoveNext throw,
            // as List<T> enumerators detect modification.
            System.Collections.Generic.IEnumerator<global::Cmd.GuildMemberRsp> enumerator = list3.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    // Elements must be non-null, because the GuildMemberRsp overload of Write
                    // starts by calling GetType on its argument.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken subItemToken2 = ProtoBuf.ProtoWriter.StartSubItem((object)enumerator.Current, writer);
                    Write(enumerator.Current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, writer);
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }
        // player is field 4 and is written after the list, keeping the output in ascending field
        // order.
        global::Cmd.Player player_ = instance.player;
        if (player_ != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken3 = ProtoBuf.ProtoWriter.StartSubItem((object)player_, writer);
            Write(player_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken3, writer);
        }
        // Unknown fields kept from an earlier Read are appended after the known ones, so a message
        // that is decoded and re-encoded keeps fields this code has no case for.
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Decodes the four GuildManageRes fields in whatever order they appear on the wire; the cases
    /// for nested messages open a sub-item and delegate to the matching Read overload.
    /// </summary>
    private static global::Cmd.GuildManageRes Read(global::Cmd.GuildManageRes instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // builder holds the current instance so the nested result can be stored on
                        // it once the sub-item has been closed.
                        global::Cmd.GuildManageRes builder = instance;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The existing msg is passed in rather than null, so a second field-1
                        // entry is handed the object built by the first instead of always starting
                        // from scratch.
                        global::Cmd.Message msg = Read(instance.msg, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        // The assignment is skipped on a null result, so msg keeps its earlier
                        // value in that case.
                        if (msg != null)
                            builder.msg = msg;
                        break;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.type = reader.ReadInt32();
                        break;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // Decoded elements are added to the list taken from memberList, or to a
                        // new list when memberList is null.
                        System.Collections.Generic.List<global::Cmd.GuildMemberRsp> list;
                        if ((list = instance.memberList) == null)
                            list = new System.Collections.Generic.List<global::Cmd.GuildMemberRsp>();
                        // The current field number is remembered so the loop below can consume
                        // immediately following entries with the same number in one pass; three
                        // back-to-back field-3 entries are read in one visit to this case, while
                        // an entry separated from them by another field re-enters the case later.
                        int fieldNumber2 = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken subItemToken2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // null is passed, so every element is a freshly created
                            // GuildMemberRsp; repeated entries are appended, never merged.
                            global::Cmd.GuildMemberRsp t = Read((global::Cmd.GuildMemberRsp)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
                            list.Add(t);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber2));
                        break;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // Field 4 follows the same pattern as field 1, passing the existing player
                        // to its Read overload and replacing it only with a non-null result.
                        global::Cmd.GuildManageRes builder2 = instance;
                        ProtoBuf.SubItemToken subItemToken3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Player player = Read(instance.player, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken3, reader);
                        if (player != null)
                            builder2.player = player;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildManageRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildManageRes();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes the single guildId field as a field-1 varint; a guildId of 0 produces an empty body
    /// apart from any extension data.
    /// </summary>
    private static void Write(global::Cmd.GuildMemberGetList instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildMemberGetList)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildMemberGetList), instance.GetType());
        // guildId is an int, so only the 32-bit zero check and WriteInt32 apply here.
        int guildId_ = instance.guildId;
        if (guildId_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(guildId_, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads guildId from field 1; with no fields at all the result is a new GuildMemberGetList
    /// whose guildId is 0.
    /// </summary>
    private static global::Cmd.GuildMemberGetList Read(global::Cmd.GuildMemberGetList instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetList();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.guildId = reader.ReadInt32();
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetList();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildMemberGetList();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes a GuildMemberGetListRsp as msg (1), guildOwnerCid (2, int64), one field-3 entry per
    /// characterShow element, and one field-4 varint per lastOnline value. guildNumberLimit,
    /// guildPower and guildBilling follow as fields 5 to 7, each skipped when zero.
    /// </summary>
    private static void Write(global::Cmd.GuildMemberGetListRsp instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildMemberGetListRsp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildMemberGetListRsp), instance.GetType());
        global::Cmd.Message msg_ = instance.msg;
        if (msg_ != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object)msg_, writer);
            Write(msg_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
        long guildOwnerCid_ = instance.guildOwnerCid;
        // The check is against 0L because guildOwnerCid is a long; a zero id is left out like the
        // other defaults.
        if (guildOwnerCid_ != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(guildOwnerCid_, writer);
        }
        // characterShow is written like memberList in GuildManageRes: one length-delimited field-3
        // entry per element, and nothing for a null or empty list.
        global::System.Collections.Generic.List<global::Cmd.CharacterShow> list3 = instance.characterShow;
        if (list3 != null)
        {
            System.Collections.Generic.IEnumerator<global::Cmd.CharacterShow> enumerator = list3.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken subItemToken2 = ProtoBuf.ProtoWriter.StartSubItem((object)enumerator.Current, writer);
                    Write(enumerator.Current, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(subItemToken2, writer);
                }
            }
            finally
            {
                if (enumerator != null)
                    enumerator.Dispose();
            }
        }
        // lastOnline is written unpacked: each int gets its own field-4 header, so [5, 7] becomes
        // two separate field-4 varints rather than one length-delimited block; the matching Read
        // accepts both layouts.
        global::System.Collections.Generic.List<int> list4 = instance.lastOnline;
        if (list4 != null)
        {
            System.Collections.Generic.IEnumerator<int> enumerator2 = list4.GetEnumerator();
            try
            {
                while (enumerator2.MoveNext())
                {
                    // WriteInt32 with Variant encodes a negative value as a sign-extended 64-bit
                    // varint, so each negative entry costs ten bytes on the wire.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                    ProtoBuf.ProtoWriter.WriteInt32(enumerator2.Current, writer);
                }
            }
            finally
            {
                if (enumerator2 != null)
                    enumerator2.Dispose();
            }
        }
        // Fields 5 to 7 are independent scalars; any that equal zero are left out and read back as
        // zero.
        int guildNumberLimit_ = instance.guildNumberLimit;
        if (guildNumberLimit_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(guildNumberLimit_, writer);
        }
        int guildPower_ = instance.guildPower;
        if (guildPower_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(guildPower_, writer);
        }
        int guildBilling_ = instance.guildBilling;
        if (guildBilling_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(guildBilling_, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads GuildMemberGetListRsp fields in any order; fields 3 and 4 append to lists, while all
    /// other fields overwrite what the instance held.
    /// </summary>
    private static global::Cmd.GuildMemberGetListRsp Read(global::Cmd.GuildMemberGetListRsp instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        global::Cmd.GuildMemberGetListRsp builder = instance;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.Message msg = Read(instance.msg, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        if (msg != null)
                            builder.msg = msg;
                        break;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // guildOwnerCid is read as int64, matching the WriteInt64 used by the
                        // writer.
                        instance.guildOwnerCid = reader.ReadInt64();
                        break;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // As with memberList in GuildManageRes, elements go into the list held in
                        // characterShow, or into a new list when that is null, and each element is
                        // read into a new CharacterShow.
                        System.Collections.Generic.List<global::Cmd.CharacterShow> list;
                        if ((list = instance.characterShow) == null)
                            list = new System.Collections.Generic.List<global::Cmd.CharacterShow>();
                        // TryReadFieldHeader advances the reader only when the next header carries
                        // this same field number, so consecutive field-3 entries are consumed in
                        // one pass.
                        int fieldNumber2 = reader.FieldNumber;
                        do
                        {
                            ProtoBuf.SubItemToken subItemToken2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Cmd.CharacterShow t = Read((global::Cmd.CharacterShow)null, reader);
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken2, reader);
                            list.Add(t);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber2));
                        break;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // lastOnline accepts two encodings of the same repeated int field.
                        System.Collections.Generic.List<int> list2;
                        if ((list2 = instance.lastOnline) == null)
                            list2 = new System.Collections.Generic.List<int>();
                        // Any wire type other than String is taken as the unpacked form that the
                        // Write overload produces: one varint per header, with the loop consuming
                        // any immediately following field-4 headers.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                list2.Add(reader.ReadInt32());
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // The packed form is one length-delimited field-4 entry holding
                            // consecutive varints; a body of 05 07 yields 5 and then 7.
                            ProtoBuf.SubItemToken subItemToken3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                            // HasSubValue returns true while bytes remain in the current sub-item
                            // and sets up the reader to read one value of the given wire type; at
                            // the sub-item's end it returns false and the loop stops.
                            while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            {
                                list2.Add(reader.ReadInt32());
                            }
                            // EndSubItem has to close the packed block before the next field
                            // header is read, so the outer loop resumes at the right position.
                            ProtoBuf.ProtoReader.EndSubItem(subItemToken3, reader);
                        }
                        break;
                    case 5:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.guildNumberLimit = reader.ReadInt32();
                        break;
                    case 6:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.guildPower = reader.ReadInt32();
                        break;
                    case 7:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // guildBilling is field 7, the highest handled number; any higher field
                        // falls to the default case.
                        instance.guildBilling = reader.ReadInt32();
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberGetListRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        // Reached when the payload held no fields; a new instance is still returned.
        if (instance == null)
        {
            instance = new global::Cmd.GuildMemberGetListRsp();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Wraps a single CharacterShow as nested field 1; a null characterShow leaves only extension
    /// data, if any.
    /// </summary>
    private static void Write(global::Cmd.GuildMemberReturn instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildMemberReturn)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildMemberReturn), instance.GetType());
        // The nested CharacterShow is delegated to its own Write overload inside a
        // length-delimited sub-item.
        global::Cmd.CharacterShow characterShow_ = instance.characterShow;
        if (characterShow_ != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object)characterShow_, writer);
            Write(characterShow_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads the nested characterShow from field 1, passing the current characterShow to the
    /// CharacterShow overload of Read and keeping the previous value if that returns null.
    /// </summary>
    private static global::Cmd.GuildMemberReturn Read(global::Cmd.GuildMemberReturn instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberReturn();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        global::Cmd.GuildMemberReturn builder = instance;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.CharacterShow t = Read(instance.characterShow, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        if (t != null)
                            builder.characterShow = t;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberReturn();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildMemberReturn();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes one member entry: cid (1, int64), cName (2, string), pid (3), level (4), sum (5,
    /// int64) and lastLogin (6, string). The GuildManageRes writer calls this for each memberList
    /// element.
    /// </summary>
    private static void Write(global::Cmd.GuildMemberRsp instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildMemberRsp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildMemberRsp), instance.GetType());
        // cid is a 64-bit value; zero counts as unset and is not written.
        long cid_ = instance.cid;
        if (cid_ != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(cid_, writer);
        }
        string cName_ = instance.cName;
        // Null and the empty string are both left out, so a reader sees the same thing for either:
        // cName stays at whatever the target instance already held.
        if (cName_ != null && cName_ != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(cName_, writer);
        }
        int pid_ = instance.pid;
        if (pid_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(pid_, writer);
        }
        // pid and level are int32 varints; a negative value takes ten bytes, as with any negative
        // int32 written this way.
        int level_ = instance.level;
        if (level_ != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(level_, writer);
        }
        // sum is a long, so it uses WriteInt64 and the 0L comparison.
        long sum_ = instance.sum;
        if (sum_ != 0L)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(sum_, writer);
        }
        string lastLogin_ = instance.lastLogin;
        if (lastLogin_ != null && lastLogin_ != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(lastLogin_, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads member entries produced by the Write overload above; string fields replace the stored
    /// value only when ReadString yields a non-null result.
    /// </summary>
    private static global::Cmd.GuildMemberRsp Read(global::Cmd.GuildMemberRsp instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.cid = reader.ReadInt64();
                        break;
                    case 2:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        string cName = reader.ReadString();
                        // The null guard leaves cName untouched if ReadString returns null.
                        if (cName != null)
                            instance.cName = cName;
                        break;
                    case 3:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.pid = reader.ReadInt32();
                        break;
                    case 4:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.level = reader.ReadInt32();
                        break;
                    case 5:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        instance.sum = reader.ReadInt64();
                        break;
                    case 6:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        string lastLogin = reader.ReadString();
                        if (lastLogin != null)
                            instance.lastLogin = lastLogin;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMemberRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        // An element with no fields, which is what the writer emits for an all-default
        // GuildMemberRsp, still decodes to a new non-null object, so the entries the
        // GuildManageRes reader adds to its list are never null.
        if (instance == null)
        {
            instance = new global::Cmd.GuildMemberRsp();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Carries only a nested msg as field 1, the same layout as GuildNoticeRes.
    /// </summary>
    private static void Write(global::Cmd.GuildMsgRsp instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildMsgRsp)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildMsgRsp), instance.GetType());
        global::Cmd.Message msg_ = instance.msg;
        if (msg_ != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object)msg_, writer);
            Write(msg_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads field 1 into msg through the Message overload of Read; other fields are kept as
    /// extension data.
    /// </summary>
    private static global::Cmd.GuildMsgRsp Read(global::Cmd.GuildMsgRsp instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMsgRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        global::Cmd.GuildMsgRsp builder = instance;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // The current msg is handed to the nested Read, and only a non-null result
                        // replaces it.
                        global::Cmd.Message t = Read(instance.msg, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        if (t != null)
                            builder.msg = t;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildMsgRsp();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildMsgRsp();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Same shape as GuildMemberReturn: a single nested characterShow as field 1.
    /// </summary>
    private static void Write(global::Cmd.GuildNotice instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildNotice)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildNotice), instance.GetType());
        global::Cmd.CharacterShow characterShow_ = instance.characterShow;
        if (characterShow_ != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object)characterShow_, writer);
            Write(characterShow_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Mirrors the GuildMemberReturn reader: the existing characterShow is handed to the nested
    /// Read and replaced only by a non-null result.
    /// </summary>
    private static global::Cmd.GuildNotice Read(global::Cmd.GuildNotice instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildNotice();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        global::Cmd.GuildNotice builder = instance;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        global::Cmd.CharacterShow t = Read(instance.characterShow, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        if (t != null)
                            builder.characterShow = t;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildNotice();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildNotice();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Writes the notice text as field 1; a null or empty notice writes nothing for that field.
    /// </summary>
    private static void Write(global::Cmd.GuildNoticeReq instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildNoticeReq)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildNoticeReq), instance.GetType());
        string notice_ = instance.notice;
        // WriteString emits the text as UTF-8 bytes behind a length prefix, as protobuf requires
        // for string fields.
        if (notice_ != null && notice_ != "")
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(notice_, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads notice from field 1; since an empty notice is never written, decoding such a message
    /// leaves notice at the value the target already had.
    /// </summary>
    private static global::Cmd.GuildNoticeReq Read(global::Cmd.GuildNoticeReq instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildNoticeReq();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        // ReadString reads the length prefix and decodes that many UTF-8 bytes.
                        string notice = reader.ReadString();
                        if (notice != null)
                            instance.notice = notice;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildNoticeReq();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildNoticeReq();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
    /// <summary>
    /// Emits the nested msg as field 1 followed by extension data; instance must be non-null and of
    /// exactly this type.
    /// </summary>
    private static void Write(global::Cmd.GuildNoticeRes instance, ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildNoticeRes)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildNoticeRes), instance.GetType());
        global::Cmd.Message msg_ = instance.msg;
        if (msg_ != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoWriter.StartSubItem((object)msg_, writer);
            Write(msg_, writer);
            ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
    }
    /// <summary>
    /// Reads msg from field 1 and returns a non-null GuildNoticeRes even for an empty body.
    /// </summary>
    private static global::Cmd.GuildNoticeRes Read(global::Cmd.GuildNoticeRes instance, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                    case 1:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildNoticeRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        global::Cmd.GuildNoticeRes builder = instance;
                        ProtoBuf.SubItemToken subItemToken = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Passing the existing msg lets repeated field-1 entries build on the same
                        // object rather than discarding it.
                        global::Cmd.Message t = Read(instance.msg, reader);
                        ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
                        if (t != null)
                            builder.msg = t;
                        break;
                    default:
                        if (instance == null)
                        {
                            instance = new global::Cmd.GuildNoticeRes();
                            ProtoBuf.ProtoReader.NoteObject(instance, reader);
                        }
                        reader.AppendExtensionData(instance);
                        break;
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.GuildNoticeRes();
            ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }
}
