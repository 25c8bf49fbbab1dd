/*
 * Reads and writes several message types from the Cmd namespace in the protocol buffers wire
 * format, as part of a protobuf-net TypeModel. Each Write first rejects any object whose runtime
 * type is not exactly the message type. It then emits the fields in ascending field-number order,
 * skips default values, and finally appends any unknown fields kept from earlier reads. Each Read
 * loops over field headers and creates the instance on the first field. It dispatches on the field
 * number and merges nested messages through other Read overloads, which are chosen by the static
 * type of the argument. Every StartSubItem call must be paired with its EndSubItem call, or the
 * reader or writer loses its position in the stream.
 */
#pragma warning disable 1591

#region Designer generated code

using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.RspTowerBuyReset
    /// </summary>
    private static global::Cmd.RspTowerBuyReset Read(global::Cmd.RspTowerBuyReset instance, global::ProtoBuf.ProtoReader source)
    {
        // Holds the field number of the header just read. The value zero is never a valid field
        // and marks the end of input.
        int fieldNumber;
        // ReadFieldHeader returns zero once the current message ends. For a nested message, that
        // is when the length set by the caller's StartSubItem is used up. So this loop reads
        // exactly one message's fields.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                // Field 1 holds a nested message, read into the msg member.
                case 1:
                {
                    // The caller may pass an existing object to merge into. Only when it passes
                    // null is a new one built, and only when the first field actually arrives.
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerBuyReset();
                        // The fresh object is registered with the reader right after construction
                        // and before any of its fields are read.
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The current value is handed to the nested Read, so fields arriving for it
                    // merge into the existing object instead of replacing it.
                    var oldVal = instance.msg;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes. The token it returns must go to EndSubItem, which checks that the
                    // nested read stopped exactly at that limit.
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The overload is resolved at compile time from the declared type of msg. If
                    // oldVal is null, that overload builds a new object; otherwise it fills in the
                    // one given.
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    // A null result leaves whatever msg held before, so a failed or empty nested
                    // read never clears the member.
                    if (newVal != null)
                    {
                        instance.msg = newVal;
                    }
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerBuyReset();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Field 2 uses the same merge pattern as field 1, this time through the
                    // overload that matches the declared type of player.
                    var oldVal = instance.player;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.player = newVal;
                    }
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerBuyReset();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // ReadInt32 decodes a varint. If the same field number appears twice in the
                    // stream, the later value overwrites the earlier one.
                    instance.resetNumber = source.ReadInt32();
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerBuyReset();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Writers that skip zero values never send this field when it is zero, so
                    // nextPrice then keeps its default.
                    instance.nextPrice = source.ReadInt32();
                    continue;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerBuyReset();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.canBuyReset = source.ReadInt32();
                    continue;
                }
                // Any field number not listed above ends up here instead of causing an error.
                default:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerBuyReset();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The raw bytes of the unknown field are stored on the instance. A later Write
                    // can then emit them again through AppendExtensionData, so fields this code
                    // does not know about survive a round trip.
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        // An empty message, for example a zero-length sub-item, never enters the loop. It still
        // yields a new object here, so the method returns null only if a constructor does.
        if (instance == null)
        {
            instance = new global::Cmd.RspTowerBuyReset();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.RspTowerOfBabelInfo
    /// </summary>
    private static void Write(global::Cmd.RspTowerOfBabelInfo source, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A subclass would carry members this writer does not
        // know about, so ThrowUnexpectedSubtype throws instead of silently dropping them.
        if (source.GetType() != typeof(global::Cmd.RspTowerOfBabelInfo))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTowerOfBabelInfo), source.GetType());
        }
        {
            // Each field is copied into its own local scope, which lets every block reuse the name
            // tmp.
            var tmp = source.totalLayer;
            // Zero is the protobuf default, so it is left out. A reader then sees totalLayer as
            // absent and keeps 0. The header for field 1 as a varint is (1 << 3) | 0 = 8, a single
            // byte.
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                // WriteInt32 encodes the value as a varint. A negative value is sign-extended and
                // takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = source.highestRecord;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = source.currLayer;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = source.quickLayer;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // Fields 2 through 5 follow the same rule as field 1: a zero value writes nothing at
            // all.
            var tmp = source.resetNumber;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // resetPrice is a nested message. It is written only when non-null, so null and absent
            // cannot be told apart after a round trip.
            var tmp = source.resetPrice;
            if (tmp != null)
            {
                // WireType.String means length-delimited, the encoding used for both nested
                // messages and strings. The tag is (6 << 3) | 2 = 50.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                // StartSubItem marks where the nested message begins so the writer can emit its
                // byte length first. EndSubItem closes that length once the nested bytes are
                // complete.
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                // This call resolves to the Write overload for the declared type of resetPrice,
                // not to this method.
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            var tmp = source.canBuyReset;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = source.resetNumberPerBuy;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // fastDarePrice, field 9, is written the same way as resetPrice. Its tag is (9 << 3) |
            // 2 = 74.
            var tmp = source.fastDarePrice;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // A repeated field is written as one tagged entry per element. A null or empty list
            // writes nothing, and a reader cannot tell the two apart.
            var data = source.recordList;
            if (data != null)
            {
                foreach (var tmp in data)
                {
                    // The header is repeated for every element. For three records, tag 82, which
                    // is (10 << 3) | 2, appears three times, each followed by its own
                    // length-prefixed message.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                    var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
                }
            }
        }
        {
            var tmp = source.msg;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // fightForce is the highest-numbered field and is written last among the known fields.
            var tmp = source.fightForce;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        // Unknown fields kept from an earlier Read are written after all known fields, in the
        // order they were stored.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(source, dest);
    }
    /// <summary>
    /// Reads RspTowerOfBabelInfo with the same lazy-creation and merge rules as the first Read. Its
    /// twelve field numbers match those emitted by the Write above.
    /// </summary>
    private static global::Cmd.RspTowerOfBabelInfo Read(global::Cmd.RspTowerOfBabelInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.totalLayer = source.ReadInt32();
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.highestRecord = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.currLayer = source.ReadInt32();
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.quickLayer = source.ReadInt32();
                    continue;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.resetNumber = source.ReadInt32();
                    continue;
                }
                case 6:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The existing resetPrice is passed in so that a second occurrence of field 6
                    // merges into it instead of replacing it.
                    var oldVal = instance.resetPrice;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.resetPrice = newVal;
                    }
                    continue;
                }
                case 7:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.canBuyReset = source.ReadInt32();
                    continue;
                }
                case 8:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.resetNumberPerBuy = source.ReadInt32();
                    continue;
                }
                case 9:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var oldVal = instance.fastDarePrice;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.fastDarePrice = newVal;
                    }
                    continue;
                }
                case 10:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Elements are added to the list already on the instance, so decoding into an
                    // existing object adds to its records instead of replacing them.
                    var list = instance.recordList;
                    // When the instance has no list yet, a new empty one is created here before
                    // the first element is added.
                    if (list == null)
                    {
                        list = new global::System.Collections.Generic.List<global::Cmd.TowerRewardInfo>();
                    }
                    // Records the field number whose header was just consumed, so the loop below
                    // can recognise the next header for the same field.
                    var fieldNumber10 = source.FieldNumber;
                    // A do-while is used because the header of the first element has already been
                    // read by ReadFieldHeader, so at least one element is always present.
                    do
                    {
                        var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // The cast only selects the TowerRewardInfo overload. Passing null makes
                        // every element a new object, and none merges into another.
                        var item = Read((global::Cmd.TowerRewardInfo)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        // The item is added as returned, with no null check.
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber10));
                    continue;
                }
                case 11:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var oldVal = instance.msg;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.msg = newVal;
                    }
                    continue;
                }
                case 12:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.fightForce = source.ReadInt32();
                    continue;
                }
                // Unknown numbers, including fields added to the message after this reader was
                // generated, are kept as extension data.
                default:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerOfBabelInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.RspTowerOfBabelInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        // The returned object is the caller's instance if one was passed in, and otherwise the one
        // created above.
        return instance;
    }

    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.RspTowerResetLayer
    /// </summary>
    private static void Write(global::Cmd.RspTowerResetLayer source, global::ProtoBuf.ProtoWriter dest)
    {
        // RspTowerResetLayer has three fields: a nested msg followed by two integers.
        if (source.GetType() != typeof(global::Cmd.RspTowerResetLayer))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTowerResetLayer), source.GetType());
        }
        {
            // msg comes first here as field 1, unlike in RspTowerOfBabelInfo, where msg is field
            // 11.
            var tmp = source.msg;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // A currLayer of 0 is not sent, and the reader then leaves it at its default.
            var tmp = source.currLayer;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = source.resetNumber;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        // Extension data is written after field 3, so on the wire it always follows the known
        // fields.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(source, dest);
    }
    /// <summary>
    /// Reads RspTowerResetLayer. Fields may arrive in any order, because each header is dispatched
    /// on its own.
    /// </summary>
    private static global::Cmd.RspTowerResetLayer Read(global::Cmd.RspTowerResetLayer instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerResetLayer();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The existing msg is the merge target for the nested read.
                    var oldVal = instance.msg;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.msg = newVal;
                    }
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerResetLayer();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.currLayer = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerResetLayer();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // resetNumber takes the last value seen if field 3 is repeated in the stream.
                    instance.resetNumber = source.ReadInt32();
                    continue;
                }
                default:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTowerResetLayer();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        // Ensures that a message with no fields still decodes to a non-null object.
        if (instance == null)
        {
            instance = new global::Cmd.RspTowerResetLayer();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.RspTryPk
    /// </summary>
    private static void Write(global::Cmd.RspTryPk source, global::ProtoBuf.ProtoWriter dest)
    {
        // RspTryPk uses the same layout pattern: a nested msg, an integer, and a nested player.
        if (source.GetType() != typeof(global::Cmd.RspTryPk))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTryPk), source.GetType());
        }
        {
            var tmp = source.msg;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // rest is written only when non-zero.
            var tmp = source.rest;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // player is field 3 here but field 2 in RspTowerBuyReset, so the numbering is per
            // message.
            var tmp = source.player;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(source, dest);
    }
    /// <summary>
    /// Reads RspTryPk, merging nested msg and player into any values already present.
    /// </summary>
    private static global::Cmd.RspTryPk Read(global::Cmd.RspTryPk instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTryPk();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var oldVal = instance.msg;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.msg = newVal;
                    }
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTryPk();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // A varint for rest replaces any earlier value.
                    instance.rest = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTryPk();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The existing player is passed along so that nested fields merge into it.
                    var oldVal = instance.player;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.player = newVal;
                    }
                    continue;
                }
                default:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTryPk();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Unknown fields are stored on the instance so that they survive a later
                    // Write.
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        if (instance == null)
        {
            instance = new global::Cmd.RspTryPk();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.RspTurnoverCardInfo
    /// </summary>
    private static void Write(global::Cmd.RspTurnoverCardInfo source, global::ProtoBuf.ProtoWriter dest)
    {
        // RspTurnoverCardInfo mixes strings, a nested message, an integer and a repeated item
        // list.
        if (source.GetType() != typeof(global::Cmd.RspTurnoverCardInfo))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTurnoverCardInfo), source.GetType());
        }
        {
            var tmp = source.timeShow;
            if (tmp != null)
            {
                // An empty string is skipped just like null. So "" and null both decode to the
                // field's default, and a reader cannot tell them apart.
                if (tmp != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    // WriteString writes the string as UTF-8 bytes with a length prefix. Its tag
                    // is (1 << 3) | 2 = 10.
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
            }
        }
        {
            var tmp = source.price;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // The spelling freeTota is the member's real name. Zero is skipped like any other
            // integer default.
            var tmp = source.freeTota;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            var tmp = source.detail;
            if (tmp != null)
            {
                if (tmp != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
            }
        }
        {
            // Each BagItem is written as its own field-5 entry. A null or empty collection writes
            // no bytes.
            var data = source.item;
            if (data != null)
            {
                foreach (var tmp in data)
                {
                    // The tag (5 << 3) | 2 = 45 comes before every item.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
                }
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(source, dest);
    }
    /// <summary>
    /// Reads RspTurnoverCardInfo, taking strings as-is and merging the nested price.
    /// </summary>
    private static global::Cmd.RspTurnoverCardInfo Read(global::Cmd.RspTurnoverCardInfo instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTurnoverCardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // ReadString decodes the length-prefixed UTF-8 payload. The null check keeps
                    // any previous timeShow when nothing is returned.
                    var newVal = source.ReadString();
                    if (newVal != null)
                    {
                        instance.timeShow = newVal;
                    }
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTurnoverCardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var oldVal = instance.price;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    // The Read overload for the declared type of price merges into the existing
                    // value when one exists.
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.price = newVal;
                    }
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTurnoverCardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.freeTota = source.ReadInt32();
                    continue;
                }
                case 4:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTurnoverCardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // detail follows the same rule as timeShow.
                    var newVal = source.ReadString();
                    if (newVal != null)
                    {
                        instance.detail = newVal;
                    }
                    continue;
                }
                case 5:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTurnoverCardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // New elements are added after any items already in the list.
                    var list = instance.item;
                    if (list == null)
                    {
                        list = new global::System.Collections.Generic.List<global::Cmd.BagItem>();
                    }
                    // Field 5 is recorded so that runs of consecutive item headers are read in one
                    // loop.
                    var fieldNumber5 = source.FieldNumber;
                    do
                    {
                        var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each BagItem is decoded into a fresh object, because the argument is a
                        // null cast to BagItem.
                        var item = Read((global::Cmd.BagItem)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                        list.Add(item);
                    }
                    while (source.TryReadFieldHeader(fieldNumber5));
                    continue;
                }
                default:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspTurnoverCardInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // Any field number other than 1 through 5 is kept as raw extension data.
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        // A zero-length RspTurnoverCardInfo decodes to an empty object, not to null.
        if (instance == null)
        {
            instance = new global::Cmd.RspTurnoverCardInfo();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.RspUpdateHookTime
    /// </summary>
    private static void Write(global::Cmd.RspUpdateHookTime source, global::ProtoBuf.ProtoWriter dest)
    {
        // RspUpdateHookTime has the same field layout as RspTryPk, with remainTime in place of
        // rest.
        if (source.GetType() != typeof(global::Cmd.RspUpdateHookTime))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspUpdateHookTime), source.GetType());
        }
        {
            var tmp = source.msg;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // A remainTime of zero writes nothing, and the reader sees it as the default.
            var tmp = source.remainTime;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // A non-null player is written as a length-delimited nested message under tag 26,
            // which is (3 << 3) | 2.
            var tmp = source.player;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(source, dest);
    }
    /// <summary>
    /// Reads RspUpdateHookTime, one field header at a time, until its bytes are used up.
    /// </summary>
    private static global::Cmd.RspUpdateHookTime Read(global::Cmd.RspUpdateHookTime instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
        {
            switch (fieldNumber)
            {
                case 1:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspUpdateHookTime();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    var oldVal = instance.msg;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.msg = newVal;
                    }
                    continue;
                }
                case 2:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspUpdateHookTime();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // A later field-2 header overwrites remainTime.
                    instance.remainTime = source.ReadInt32();
                    continue;
                }
                case 3:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspUpdateHookTime();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    // The nested read merges into the existing player, and a null result keeps the
                    // old one.
                    var oldVal = instance.player;
                    var tmp = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    var newVal = Read(oldVal, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(tmp, source);
                    if (newVal != null)
                    {
                        instance.player = newVal;
                    }
                    continue;
                }
                default:
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.RspUpdateHookTime();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                    continue;
                }
            }
        }
        // Even with no fields read, the caller receives a new RspUpdateHookTime.
        if (instance == null)
        {
            instance = new global::Cmd.RspUpdateHookTime();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Serializer: CmdSerializer, for message Cmd.SenceRewardsInfo
    /// </summary>
    private static void Write(global::Cmd.SenceRewardsInfo source, global::ProtoBuf.ProtoWriter dest)
    {
        // SenceRewardsInfo, with the member spelling as it stands, holds two integers around one
        // nested rewardItem.
        if (source.GetType() != typeof(global::Cmd.SenceRewardsInfo))
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SenceRewardsInfo), source.GetType());
        }
        {
            // A reqStars of zero is not written. The header for a non-zero value is the single
            // byte 8.
            var tmp = source.reqStars;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        {
            // rewardItem is written as a length-delimited sub-message only when it is non-null.
            var tmp = source.rewardItem;
            if (tmp != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                var tmpToken = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                Write(tmp, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(tmpToken, dest);
            }
        }
        {
            // isGot is an int, not a bool, so any non-zero value is written as-is.
            var tmp = source.isGot;
            if (tmp != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
            }
        }
        // Unknown fields read earlier for this message are written again after field 3.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(source, dest);
    }

}

#endregion
