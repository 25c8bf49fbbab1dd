/*
 * Converts a group of Cmd message types to and from the protobuf wire format through paired static
 * Write and Read overloads on one partial TypeModel class. Each Write rejects subclasses and
 * writes non-zero scalar members as tagged varints in ascending field-number order. It then
 * replays any unknown fields kept on the instance. Each Read loops over field headers until the
 * reader reports the end of the message, creating the instance on first need, assigning known
 * fields and keeping unknown ones as extension data. HallInitPNPC is the only type here holding a
 * repeated nested message, which goes through the PNPC overloads of Write and Read.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
using global::System;

public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes only the fields inside a HallGetBuyBackList. Any header and length prefix around the
    /// message are left to the caller, as the HallInitPNPC writer shows for its nested items.
    /// instance must be non-null, because GetType is called on it before anything else.
    /// </summary>
    private static void Write(global::Cmd.HallGetBuyBackList instance, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted, since these field writes know nothing of members a
        // subclass might add. ThrowUnexpectedSubtype raises an exception before this method has
        // written any byte.
        if((object) instance.GetType() != typeof(global::Cmd.HallGetBuyBackList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallGetBuyBackList), instance.GetType());//Cmd/HallGetBuyBackList
        // getList goes out as field 1 with varint wire type. For getList = 300 the header is the
        // byte (1 << 3) | 0 = 8 and the value is 0xAC 0x02, three bytes in all. For 0 nothing is
        // written, and Read then leaves getList as it was.
        int num = instance.getList;
        if(num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // A negative getList is sign-extended to 64 bits by the protobuf int32 encoding, so -1
            // takes ten varint bytes after the tag, more than any positive value.
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        else {} //optimized zero
        // Unknown fields that Read stored on the instance are written after the known ones, so a
        // message passing through Read and then Write keeps fields this code does not decode. The
        // cast requires HallGetBuyBackList to implement IExtensible.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Fills a HallGetBuyBackList from the reader. It merges into instance when one is passed and
    /// creates one otherwise. Callers must use the returned object, because a null argument is
    /// replaced by a new one inside.
    /// </summary>
    private static global::Cmd.HallGetBuyBackList Read(global::Cmd.HallGetBuyBackList instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        // ReadFieldHeader yields the next field number and 0 when the current message or sub-item
        // ends. The loop therefore takes exactly this message's fields, in whatever order they
        // arrive.
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    // The instance is created lazily in each branch, so with a null argument
                    // nothing is built until the first field arrives. The same check repeats in
                    // every branch and once more after the loop.
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetBuyBackList();
                        // The new object is registered with the reader immediately after
                        // construction, before any of its fields is assigned.
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // If field 1 occurs more than once, each read overwrites the previous value,
                    // so the last occurrence wins.
                    instance.getList = reader.ReadInt32();
                    break;
                }
                // Any field number other than 1 is not decoded. AppendExtensionData keeps its raw
                // bytes on the instance so Write can emit them again.
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetBuyBackList();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // An empty message never enters the loop, so this is where a null argument still becomes a
        // fresh object. Read does not return null.
        if(instance == null)
        {
            instance = new global::Cmd.HallGetBuyBackList();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Same one-field layout as HallGetBuyBackList, but the int at field 1 is action. Equal values
    /// produce identical bytes for the two types, so the wire alone does not tell them apart.
    /// </summary>
    private static void Write(global::Cmd.HallGetFirstRechargeRewardInfo instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallGetFirstRechargeRewardInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallGetFirstRechargeRewardInfo), instance.GetType());//Cmd/HallGetFirstRechargeRewardInfo
        // action = 5 becomes the two bytes 0x08 0x05. action = 0 adds no bytes beyond any
        // extension data.
        int num = instance.action;
        if(num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Decodes only field 1, into action. Every other field number goes to extension data.
    /// </summary>
    private static global::Cmd.HallGetFirstRechargeRewardInfo Read(global::Cmd.HallGetFirstRechargeRewardInfo instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetFirstRechargeRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Assigning straight to action means a merge into an existing instance
                    // replaces its value only when field 1 is present.
                    instance.action = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetFirstRechargeRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // With a null argument and no fields on the wire, this fallback still yields a new object.
        // A zero action, which Write leaves out, comes back through this path.
        if(instance == null)
        {
            instance = new global::Cmd.HallGetFirstRechargeRewardInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// One optional int, action, at field 1, followed by extension data. This is the same shape as
    /// the other single-action writers in this class.
    /// </summary>
    private static void Write(global::Cmd.HallGetGrowUpRewardInfo instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallGetGrowUpRewardInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallGetGrowUpRewardInfo), instance.GetType());//Cmd/HallGetGrowUpRewardInfo
        // The zero test makes the output for a default-valued message empty apart from extension
        // data.
        int num = instance.action;
        if(num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Reads field 1 into action and keeps any other field as extension data, returning a non-null
    /// instance.
    /// </summary>
    private static global::Cmd.HallGetGrowUpRewardInfo Read(global::Cmd.HallGetGrowUpRewardInfo instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetGrowUpRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Merging into a passed-in instance changes action only when field 1 is on the
                    // wire.
                    instance.action = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetGrowUpRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // Reached with a null instance only when the message carried no fields at all.
        if(instance == null)
        {
            instance = new global::Cmd.HallGetGrowUpRewardInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Field number 1 here must match case 1 in the matching Read. Renumbering one side alone would
    /// make the value land in extension data instead of action.
    /// </summary>
    private static void Write(global::Cmd.HallGetNormalRewardInfo instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallGetNormalRewardInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallGetNormalRewardInfo), instance.GetType());//Cmd/HallGetNormalRewardInfo
        // Example: action = 1 writes 0x08 0x01.
        int num = instance.action;
        if(num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Same single-field reader shape as the other action messages: case 1 fills action and the
    /// default case keeps the rest.
    /// </summary>
    private static global::Cmd.HallGetNormalRewardInfo Read(global::Cmd.HallGetNormalRewardInfo instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetNormalRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.action = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetNormalRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // A field number this reader does not know ends up here. Write emits it again
                    // after action.
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        if(instance == null)
        {
            instance = new global::Cmd.HallGetNormalRewardInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes action at field 1 when non-zero, then extension data.
    /// </summary>
    private static void Write(global::Cmd.HallGetRechargeRewardInfo instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallGetRechargeRewardInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallGetRechargeRewardInfo), instance.GetType());//Cmd/HallGetRechargeRewardInfo
        // Example: action = -2 is written as tag 8 followed by ten varint bytes, since int32
        // values are sign-extended to 64 bits on the wire.
        int num = instance.action;
        if(num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Reads action from field 1 and routes other field numbers to extension data.
    /// </summary>
    private static global::Cmd.HallGetRechargeRewardInfo Read(global::Cmd.HallGetRechargeRewardInfo instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetRechargeRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // A duplicate field 1 leaves the last value read in action.
                    instance.action = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallGetRechargeRewardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        if(instance == null)
        {
            instance = new global::Cmd.HallGetRechargeRewardInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes npc_id as a 64-bit varint at field 1, then mission_id as a 32-bit varint at field 2.
    /// Each is left out when zero.
    /// </summary>
    private static void Write(global::Cmd.HallHandMission instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallHandMission)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallHandMission), instance.GetType());//Cmd/HallHandMission
        long num = instance.npc_id;
        // default(long) is 0L, so this is the same zero test as for the int members.
        if(num != default(long))
        {
            // npc_id = 1000 is written as tag 0x08 followed by 0xE8 0x07: the low seven bits (104)
            // carry the continuation bit, and the remaining 7 follows.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
        }
        else {} //optimized zero
        int num2 = instance.mission_id;
        if(num2 != 0)
        {
            // Field 2 with varint wire type has tag (2 << 3) | 0 = 16, the byte 0x10.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Fields 1 and 2 are handled independently. A message carrying only mission_id leaves npc_id
    /// at whatever the instance already held.
    /// </summary>
    private static global::Cmd.HallHandMission Read(global::Cmd.HallHandMission instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallHandMission();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Field 1 is read as a 64-bit value to match the WriteInt64 on the write side.
                    instance.npc_id = reader.ReadInt64();
                    break;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallHandMission();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.mission_id = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallHandMission();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // A message with neither field still returns a fresh object here.
        if(instance == null)
        {
            instance = new global::Cmd.HallHandMission();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Same two-field layout as HallHandMission: a long at field 1, serId, and an int at field 2,
    /// mode.
    /// </summary>
    private static void Write(global::Cmd.HallHatchPetsEgg instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallHatchPetsEgg)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallHatchPetsEgg), instance.GetType());//Cmd/HallHatchPetsEgg
        long num = instance.serId;
        if(num != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            // WriteInt64 keeps the full 64-bit range. serId = 1L << 40 has 41 significant bits and
            // needs six varint bytes after the tag.
            global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
        }
        else {} //optimized zero
        int num2 = instance.mode;
        if(num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Decodes serId from field 1 and mode from field 2. Unknown fields are kept, and the filled
    /// instance is returned.
    /// </summary>
    private static global::Cmd.HallHatchPetsEgg Read(global::Cmd.HallHatchPetsEgg instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallHatchPetsEgg();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Read as Int64, matching the WriteInt64 used for serId.
                    instance.serId = reader.ReadInt64();
                    break;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallHatchPetsEgg();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // A later duplicate of field 2 replaces the earlier mode.
                    instance.mode = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallHatchPetsEgg();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // Guarantees a non-null result when the message is empty.
        if(instance == null)
        {
            instance = new global::Cmd.HallHatchPetsEgg();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes up to five fields in ascending order: itemSerId as a long at 1, then from, method,
    /// autoSupplyImprStone and stoneNum as ints at 2 to 5.
    /// </summary>
    private static void Write(global::Cmd.HallImproveItem instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallImproveItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallImproveItem), instance.GetType());//Cmd/HallImproveItem
        long num = instance.itemSerId;
        if(num != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
        }
        else {} //optimized zero
        // from is a contextual keyword only inside query expressions, so it works as an ordinary
        // local name here.
        int from = instance.from;
        if(from != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(from, writer);
        }
        else {} //optimized zero
        int method = instance.method;
        if(method != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(method, writer);
        }
        else {} //optimized zero
        int autoSupplyImprStone = instance.autoSupplyImprStone;
        if(autoSupplyImprStone != 0)
        {
            // The int fields use tags 16, 24, 32 and 40 for field numbers 2 to 5. Each tag fits in
            // one byte, since every field number here is below 16.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(autoSupplyImprStone, writer);
        }
        else {} //optimized zero
        // stoneNum = 0 and an absent stoneNum look the same on the wire.
        int stoneNum = instance.stoneNum;
        if(stoneNum != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(stoneNum, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Each of the five cases assigns exactly one member. A message that sets only method leaves
    /// itemSerId, from, autoSupplyImprStone and stoneNum untouched on a passed-in instance.
    /// </summary>
    private static global::Cmd.HallImproveItem Read(global::Cmd.HallImproveItem instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallImproveItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // itemSerId is the only 64-bit member of this type and must stay paired with
                    // WriteInt64 at field 1.
                    instance.itemSerId = reader.ReadInt64();
                    break;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallImproveItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.from = reader.ReadInt32();
                    break;
                }
                case 3:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallImproveItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.method = reader.ReadInt32();
                    break;
                }
                case 4:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallImproveItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.autoSupplyImprStone = reader.ReadInt32();
                    break;
                }
                case 5:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallImproveItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.stoneNum = reader.ReadInt32();
                    break;
                }
                // Any field number outside 1 to 5 is preserved as extension data rather than
                // rejected.
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallImproveItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // Returns a new HallImproveItem when nothing was read and no instance was passed.
        if(instance == null)
        {
            instance = new global::Cmd.HallImproveItem();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Alternates long and int members: fromSerId at 1, from at 2, targetSerId at 3 and target at
    /// 4. The zero tests are independent, so a zero fromSerId with a non-zero from writes only
    /// field 2.
    /// </summary>
    private static void Write(global::Cmd.HallInheritItem instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallInheritItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallInheritItem), instance.GetType());//Cmd/HallInheritItem
        long num = instance.fromSerId;
        if(num != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
        }
        else {} //optimized zero
        int from = instance.from;
        if(from != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(from, writer);
        }
        else {} //optimized zero
        long targetSerId = instance.targetSerId;
        if(targetSerId != default(long))
        {
            // targetSerId = 5 writes 0x18 0x05, since field 3 with varint wire type has tag (3 <<
            // 3) | 0 = 24.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(targetSerId, writer);
        }
        else {} //optimized zero
        int target = instance.target;
        if(target != 0)
        {
            // target at field 4 has tag 32, the byte 0x20.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(target, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Reads the four members by field number and keeps unknown fields as extension data.
    /// </summary>
    private static global::Cmd.HallInheritItem Read(global::Cmd.HallInheritItem instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInheritItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.fromSerId = reader.ReadInt64();
                    break;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInheritItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.from = reader.ReadInt32();
                    break;
                }
                case 3:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInheritItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Field 3 is read as Int64 and field 4 as Int32, matching the write side.
                    // Changing the type on one side only would break the pairing.
                    instance.targetSerId = reader.ReadInt64();
                    break;
                }
                case 4:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInheritItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.target = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInheritItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // Empty input still produces a HallInheritItem.
        if(instance == null)
        {
            instance = new global::Cmd.HallInheritItem();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes each PNPC in pnpc_arr as its own field-1 record with wire type String, that is,
    /// length-delimited. A list of three items produces three field-1 records, not one combined
    /// record.
    /// </summary>
    private static void Write(global::Cmd.HallInitPNPC instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallInitPNPC)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallInitPNPC), instance.GetType());//Cmd/HallInitPNPC
        System.Collections.Generic.List<global::Cmd.PNPC> listItem = instance.pnpc_arr;
        // A null list writes no field-1 records, and an empty list writes none either because the
        // loop has nothing to visit. Read cannot tell these two cases apart.
        if(listItem != null)
        {
            foreach(global::Cmd.PNPC eachItem in listItem)
            {
                // Field 1 with wire type String gives tag (1 << 3) | 2 = 10, the byte 0x0A.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);//Cmd/PNPC
                // StartSubItem and EndSubItem bracket the nested write so the writer can place the
                // item's byte length in front of it. The token must go back to the matching
                // EndSubItem, and no other field may be written between the two calls.
                var token = global::ProtoBuf.ProtoWriter.StartSubItem(eachItem, writer);
                // Overload resolution on the static type PNPC selects the PNPC overload of Write.
                Write(eachItem, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        else {} //optimized empty
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Collects every field-1 sub-message into a PNPC list and keeps other fields as extension
    /// data.
    /// </summary>
    private static global::Cmd.HallInitPNPC Read(global::Cmd.HallInitPNPC instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInitPNPC();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // An existing pnpc_arr is reused, so merging into an instance whose list is
                    // already set appends to its items rather than replacing them.
                    var list = instance.pnpc_arr ?? new System.Collections.Generic.List<Cmd.PNPC>();//Cmd/PNPC
                    // The current field number is saved so the loop can keep reading items while
                    // the next header repeats it.
                    int field = reader.FieldNumber;
                    // A do-while loop is used because ReadFieldHeader has already consumed the
                    // first item's header. Each later item needs TryReadFieldHeader to succeed
                    // first.
                    do
                    {
                        // StartSubItem reads the length prefix and limits the reader to that item.
                        // The nested read sees PNPC's own field numbers and stops at the item's
                        // end.
                        var newItem = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                        var item = Read((global::Cmd.PNPC)null, reader);
                        global::ProtoBuf.ProtoReader.EndSubItem(newItem, reader);
                        list.Add(item);
                    } while(reader.TryReadFieldHeader(field));
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInitPNPC();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // Returns a new HallInitPNPC when the message had no fields.
        if(instance == null)
        {
            instance = new global::Cmd.HallInitPNPC();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes eqSerId at field 1, four gem serial ids at fields 2 to 5 and from at field 6. Each
    /// slot is written or skipped on its own, so with only eqSerId, gem1SerId and gem3SerId
    /// non-zero, the output holds fields 1, 2 and 4.
    /// </summary>
    private static void Write(global::Cmd.HallInlayEq instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallInlayEq)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallInlayEq), instance.GetType());//Cmd/HallInlayEq
        long num = instance.eqSerId;
        if(num != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
        }
        else {} //optimized zero
        long gem1SerId = instance.gem1SerId;
        // Each gem id is a long and uses WriteInt64, like eqSerId.
        if(gem1SerId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(gem1SerId, writer);
        }
        else {} //optimized zero
        long gem2SerId = instance.gem2SerId;
        if(gem2SerId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(gem2SerId, writer);
        }
        else {} //optimized zero
        long gem3SerId = instance.gem3SerId;
        if(gem3SerId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(gem3SerId, writer);
        }
        else {} //optimized zero
        long gem4SerId = instance.gem4SerId;
        if(gem4SerId != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(gem4SerId, writer);
        }
        else {} //optimized zero
        int from = instance.from;
        if(from != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
            // Field 6 has tag (6 << 3) | 0 = 48, the byte 0x30.
            global::ProtoBuf.ProtoWriter.WriteInt32(from, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Each gem case fills only its own slot. The slot a value lands in depends only on its field
    /// number, 2 to 5, not on the order fields arrive in.
    /// </summary>
    private static global::Cmd.HallInlayEq Read(global::Cmd.HallInlayEq instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.eqSerId = reader.ReadInt64();
                    break;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.gem1SerId = reader.ReadInt64();
                    break;
                }
                case 3:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.gem2SerId = reader.ReadInt64();
                    break;
                }
                case 4:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.gem3SerId = reader.ReadInt64();
                    break;
                }
                case 5:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.gem4SerId = reader.ReadInt64();
                    break;
                }
                case 6:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // from is the only int member here and is read with ReadInt32 at field 6.
                    instance.from = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallInlayEq();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // No fields on the wire still yields a non-null HallInlayEq.
        if(instance == null)
        {
            instance = new global::Cmd.HallInlayEq();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes itemSerId as a long at field 1 and target as an int at field 2, each skipped at zero.
    /// </summary>
    private static void Write(global::Cmd.HallItemIsNew instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallItemIsNew)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallItemIsNew), instance.GetType());//Cmd/HallItemIsNew
        long num = instance.itemSerId;
        if(num != default(long))
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, writer);
        }
        else {} //optimized zero
        int target = instance.target;
        if(target != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(target, writer);
        }
        else {} //optimized zero
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }

    /// <summary>
    /// Reads itemSerId and target by field number and keeps any other field as extension data.
    /// </summary>
    private static global::Cmd.HallItemIsNew Read(global::Cmd.HallItemIsNew instance, global::ProtoBuf.ProtoReader reader)
    {
        int num;
        while((num = reader.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallItemIsNew();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    instance.itemSerId = reader.ReadInt64();
                    break;
                }
                case 2:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallItemIsNew();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    // Here target sits at field 2, while HallInheritItem puts its member named
                    // target at field 4. Field numbers belong to each type and are not shared
                    // between them.
                    instance.target = reader.ReadInt32();
                    break;
                }
                default:
                {
                    if(instance == null)
                    {
                        instance = new global::Cmd.HallItemIsNew();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
                    }
                    reader.AppendExtensionData(instance);
                    break;
                }
            }
        }
        // Empty input still returns a HallItemIsNew.
        if(instance == null)
        {
            instance = new global::Cmd.HallItemIsNew();
            global::ProtoBuf.ProtoReader.NoteObject(instance, reader);
        }
        return instance;
    }

    /// <summary>
    /// Writes one int, action, at field 1 followed by extension data. These are the same bytes a
    /// HallGetBuyBackList with an equal getList would produce.
    /// </summary>
    private static void Write(global::Cmd.HallOpenStorage instance, global::ProtoBuf.ProtoWriter writer)
    {
        if((object) instance.GetType() != typeof(global::Cmd.HallOpenStorage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallOpenStorage), instance.GetType());//Cmd/HallOpenStorage
        // action = 0 writes no bytes for field 1.
        int num = instance.action;
        if(num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, writer);
        }
        else {} //optimized zero
        // Unknown fields kept on this instance are written after action.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible) instance, writer);
    }
}
