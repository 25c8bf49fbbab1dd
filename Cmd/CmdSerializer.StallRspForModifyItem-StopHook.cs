/*
 * Converts a group of stall, swap and hook command messages to and from the protobuf wire format
 * with protobuf-net's ProtoWriter and ProtoReader, using one Write and one Read overload per
 * message type. Each Write checks the exact runtime type, emits the non-default fields with their
 * numbers and wire types, then re-emits unknown fields kept from an earlier read. Each Read loops
 * over field headers, creates the object when first needed, dispatches on the field number and
 * keeps unrecognized numbers as extension data. Nested messages and list elements go through the
 * matching overload inside a length-delimited sub-item.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Emits msg as field 1 and each element of itemArr as repeated field 2, both length-delimited,
    /// so their tag bytes are 0x0A and 0x12 (field number shifted left three bits, OR wire type 2).
    /// </summary>
    private static void Write(Cmd.StallRspForModifyItem value, ProtoWriter writer) {
        // The check compares exact runtime types, so a subclass of the declared type is rejected
        // instead of being written with only the base fields.
        if (value.GetType() != typeof(Cmd.StallRspForModifyItem)) { ThrowUnexpectedSubtype(typeof(Cmd.StallRspForModifyItem), value.GetType()); }
        Cmd.Message msg = null;
        msg = value.msg;
        // StartSubItem and EndSubItem bracket the nested Write so the writer can put the byte
        // length in front of the nested message; a null msg is left off the wire, and the reader
        // then leaves the target's msg as it was.
        if (msg != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(msg, writer); Write(msg, writer); ProtoWriter.EndSubItem(token, writer); }
        List<Cmd.BagItem> items = null;
        items = value.itemArr;
        // Each element gets its own header and sub-item, which is the unpacked repeated encoding;
        // a null list and an empty list both write nothing, so the two cannot be told apart after
        // a round trip.
        if (items != null) { foreach (Cmd.BagItem item in items) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token, writer); } }
        // Unknown fields captured by an earlier Read are appended after all known fields, so data
        // this model has no member for survives being passed through.
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Takes an existing instance to merge into, or null; callers must use the returned instance,
    /// because a new one may have been created here.
    /// </summary>
    private static Cmd.StallRspForModifyItem Read(Cmd.StallRspForModifyItem value, ProtoReader reader) {
        int field;
        // ReadFieldHeader returns zero at the end of the message or sub-item, which ends the loop.
        // Each branch creates the object and registers it with NoteObject before reading children.
        // Field 1 passes the existing msg in, so a repeated field 1 merges into the same nested
        // object, and a null result keeps the old one. Field 2 reads each element with a null
        // seed, and the do/while keeps taking consecutive field-2 headers through
        // TryReadFieldHeader, so a run of three BagItem entries is handled in one pass of the
        // outer loop.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallRspForModifyItem created = new Cmd.StallRspForModifyItem(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForModifyItem target = value; Cmd.Message current = value.msg; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.Message result = Read(current, reader); ProtoReader.EndSubItem(token, reader); if (result != null) { target.msg = result; } } else if (field == 2) { if (value == null) { Cmd.StallRspForModifyItem created = new Cmd.StallRspForModifyItem(); ProtoReader.NoteObject(created, reader); value = created; } List<Cmd.BagItem> list = value.itemArr; if (list == null) { list = new List<Cmd.BagItem>(); } int fieldNumber = reader.FieldNumber; do { List<Cmd.BagItem> target = list; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.BagItem item = Read((Cmd.BagItem)null, reader); ProtoReader.EndSubItem(token, reader); target.Add(item); } while (reader.TryReadFieldHeader(fieldNumber)); } else { if (value == null) { Cmd.StallRspForModifyItem created = new Cmd.StallRspForModifyItem(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        // An empty payload never enters the loop, so this still returns a new, registered instance
        // rather than null.
        if (value == null) { Cmd.StallRspForModifyItem created = new Cmd.StallRspForModifyItem(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Same layout as the modify-item response except that field 2 is an int32 varint; an availTime
    /// of 0 is not written, so a reader sees 0 only through the field being absent.
    /// </summary>
    private static void Write(Cmd.StallRspForModifyStallName value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallRspForModifyStallName)) { ThrowUnexpectedSubtype(typeof(Cmd.StallRspForModifyStallName), value.GetType()); }
        Cmd.Message msg = null;
        msg = value.msg;
        if (msg != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(msg, writer); Write(msg, writer); ProtoWriter.EndSubItem(token, writer); }
        int availTime = value.availTime;
        // The tag byte for field 2 with wire type 0 is 0x10; a value of 300 then follows as the
        // varint bytes 0xAC 0x02.
        if (availTime != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(availTime, writer); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// When value is not null this merges: fields absent from the input keep what the instance
    /// already held, so an omitted availTime does not reset an old nonzero value.
    /// </summary>
    private static Cmd.StallRspForModifyStallName Read(Cmd.StallRspForModifyStallName value, ProtoReader reader) {
        int field;
        // A repeated field 2 overwrites availTime each time, so the last occurrence in the stream
        // wins, while field 1 merges into the existing msg.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallRspForModifyStallName created = new Cmd.StallRspForModifyStallName(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForModifyStallName target = value; Cmd.Message current = value.msg; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.Message result = Read(current, reader); ProtoReader.EndSubItem(token, reader); if (result != null) { target.msg = result; } } else if (field == 2) { if (value == null) { Cmd.StallRspForModifyStallName created = new Cmd.StallRspForModifyStallName(); ProtoReader.NoteObject(created, reader); value = created; } value.availTime = reader.ReadInt32(); } else { if (value == null) { Cmd.StallRspForModifyStallName created = new Cmd.StallRspForModifyStallName(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallRspForModifyStallName created = new Cmd.StallRspForModifyStallName(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Wire layout is identical to StallRspForModifyStallName: msg as field 1 and availTime as
    /// field 2, each skipped when null or zero.
    /// </summary>
    private static void Write(Cmd.StallRspForRefresh value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallRspForRefresh)) { ThrowUnexpectedSubtype(typeof(Cmd.StallRspForRefresh), value.GetType()); }
        Cmd.Message msg = null;
        msg = value.msg;
        if (msg != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(msg, writer); Write(msg, writer); ProtoWriter.EndSubItem(token, writer); }
        int availTime = value.availTime;
        if (availTime != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(availTime, writer); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads the same two fields as the modify-name response; since only field numbers and wire
    /// types are on the wire, either reader can parse the other's bytes.
    /// </summary>
    private static Cmd.StallRspForRefresh Read(Cmd.StallRspForRefresh value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallRspForRefresh created = new Cmd.StallRspForRefresh(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForRefresh target = value; Cmd.Message current = value.msg; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.Message result = Read(current, reader); ProtoReader.EndSubItem(token, reader); if (result != null) { target.msg = result; } } else if (field == 2) { if (value == null) { Cmd.StallRspForRefresh created = new Cmd.StallRspForRefresh(); ProtoReader.NoteObject(created, reader); value = created; } value.availTime = reader.ReadInt32(); } else { if (value == null) { Cmd.StallRspForRefresh created = new Cmd.StallRspForRefresh(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallRspForRefresh created = new Cmd.StallRspForRefresh(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Writes four fields in number order: name, availTime, the repeated itemArr and msg, with msg
    /// carried here as field 4 rather than field 1.
    /// </summary>
    private static void Write(Cmd.StallRspForSellList value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallRspForSellList)) { ThrowUnexpectedSubtype(typeof(Cmd.StallRspForSellList), value.GetType()); }
        string name = null;
        name = value.name;
        // Both null and the empty string are left off, so an empty name reads back as whatever the
        // target already had, not as an empty string.
        if (name != null) { if (name != "") { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); ProtoWriter.WriteString(name, writer); } }
        int availTime = value.availTime;
        if (availTime != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(availTime, writer); }
        List<Cmd.BagItem> items = null;
        items = value.itemArr;
        // Items go out as repeated field 3, tag byte 0x1A, one length-delimited sub-item per
        // element.
        if (items != null) { foreach (Cmd.BagItem item in items) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token, writer); } }
        Cmd.Message msg = null;
        msg = value.msg;
        // msg as field 4 uses tag byte 0x22; its nested content is written by the Message
        // overload.
        if (msg != null) { ProtoWriter.WriteFieldHeader(4, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(msg, writer); Write(msg, writer); ProtoWriter.EndSubItem(token, writer); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StallRspForSellList Read(Cmd.StallRspForSellList value, ProtoReader reader) {
        int field;
        // A null result from ReadString leaves name unchanged. Field 3 reads BagItem elements like
        // the other lists, grouping consecutive field-3 headers in the inner do/while, and field 4
        // merges into the existing msg. Dispatch is by number, so the fields may arrive in any
        // order.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallRspForSellList created = new Cmd.StallRspForSellList(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForSellList target = value; string text = reader.ReadString(); if (text != null) { target.name = text; } } else if (field == 2) { if (value == null) { Cmd.StallRspForSellList created = new Cmd.StallRspForSellList(); ProtoReader.NoteObject(created, reader); value = created; } value.availTime = reader.ReadInt32(); } else if (field == 3) { if (value == null) { Cmd.StallRspForSellList created = new Cmd.StallRspForSellList(); ProtoReader.NoteObject(created, reader); value = created; } List<Cmd.BagItem> list = value.itemArr; if (list == null) { list = new List<Cmd.BagItem>(); } int fieldNumber = reader.FieldNumber; do { List<Cmd.BagItem> target = list; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.BagItem item = Read((Cmd.BagItem)null, reader); ProtoReader.EndSubItem(token, reader); target.Add(item); } while (reader.TryReadFieldHeader(fieldNumber)); } else if (field == 4) { if (value == null) { Cmd.StallRspForSellList created = new Cmd.StallRspForSellList(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForSellList target = value; Cmd.Message current = value.msg; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.Message result = Read(current, reader); ProtoReader.EndSubItem(token, reader); if (result != null) { target.msg = result; } } else { if (value == null) { Cmd.StallRspForSellList created = new Cmd.StallRspForSellList(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallRspForSellList created = new Cmd.StallRspForSellList(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Has one repeated field, sellItemArr as field 1, and no msg.
    /// </summary>
    private static void Write(Cmd.StallRspForSellRecord value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallRspForSellRecord)) { ThrowUnexpectedSubtype(typeof(Cmd.StallRspForSellRecord), value.GetType()); }
        List<Cmd.BagItem> items = null;
        items = value.sellItemArr;
        if (items != null) { foreach (Cmd.BagItem item in items) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token, writer); } }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StallRspForSellRecord Read(Cmd.StallRspForSellRecord value, ProtoReader reader) {
        int field;
        // With a single known field, every header other than 1 goes to AppendExtensionData, even
        // numbers that other message types in this class recognize.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallRspForSellRecord created = new Cmd.StallRspForSellRecord(); ProtoReader.NoteObject(created, reader); value = created; } List<Cmd.BagItem> list = value.sellItemArr; if (list == null) { list = new List<Cmd.BagItem>(); } int fieldNumber = reader.FieldNumber; do { List<Cmd.BagItem> target = list; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.BagItem item = Read((Cmd.BagItem)null, reader); ProtoReader.EndSubItem(token, reader); target.Add(item); } while (reader.TryReadFieldHeader(fieldNumber)); } else { if (value == null) { Cmd.StallRspForSellRecord created = new Cmd.StallRspForSellRecord(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallRspForSellRecord created = new Cmd.StallRspForSellRecord(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Writes msg as field 1, a nested HallRspForOpenBag as field 2 and itemArr as repeated field
    /// 3; the bag goes through its own Write overload inside a sub-item just like msg.
    /// </summary>
    private static void Write(Cmd.StallRspForSwap value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallRspForSwap)) { ThrowUnexpectedSubtype(typeof(Cmd.StallRspForSwap), value.GetType()); }
        Cmd.Message msg = null;
        msg = value.msg;
        if (msg != null) { ProtoWriter.WriteFieldHeader(1, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(msg, writer); Write(msg, writer); ProtoWriter.EndSubItem(token, writer); }
        Cmd.HallRspForOpenBag bag = null;
        bag = value.bag;
        if (bag != null) { ProtoWriter.WriteFieldHeader(2, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(bag, writer); Write(bag, writer); ProtoWriter.EndSubItem(token, writer); }
        List<Cmd.BagItem> items = null;
        items = value.itemArr;
        if (items != null) { foreach (Cmd.BagItem item in items) { ProtoWriter.WriteFieldHeader(3, WireType.String, writer); SubItemToken token = ProtoWriter.StartSubItem(item, writer); Write(item, writer); ProtoWriter.EndSubItem(token, writer); } }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StallRspForSwap Read(Cmd.StallRspForSwap value, ProtoReader reader) {
        int field;
        // Field 2 passes the existing bag as the seed, so a later bag field merges into the same
        // object instead of replacing it, and a null result keeps the previous bag.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallRspForSwap created = new Cmd.StallRspForSwap(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForSwap target = value; Cmd.Message current = value.msg; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.Message result = Read(current, reader); ProtoReader.EndSubItem(token, reader); if (result != null) { target.msg = result; } } else if (field == 2) { if (value == null) { Cmd.StallRspForSwap created = new Cmd.StallRspForSwap(); ProtoReader.NoteObject(created, reader); value = created; } Cmd.StallRspForSwap target = value; Cmd.HallRspForOpenBag current = value.bag; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.HallRspForOpenBag result = Read(current, reader); ProtoReader.EndSubItem(token, reader); if (result != null) { target.bag = result; } } else if (field == 3) { if (value == null) { Cmd.StallRspForSwap created = new Cmd.StallRspForSwap(); ProtoReader.NoteObject(created, reader); value = created; } List<Cmd.BagItem> list = value.itemArr; if (list == null) { list = new List<Cmd.BagItem>(); } int fieldNumber = reader.FieldNumber; do { List<Cmd.BagItem> target = list; SubItemToken token = ProtoReader.StartSubItem(reader); Cmd.BagItem item = Read((Cmd.BagItem)null, reader); ProtoReader.EndSubItem(token, reader); target.Add(item); } while (reader.TryReadFieldHeader(fieldNumber)); } else { if (value == null) { Cmd.StallRspForSwap created = new Cmd.StallRspForSwap(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallRspForSwap created = new Cmd.StallRspForSwap(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Carries a single int64 cid as field 1; a cid of 0 leaves the body empty apart from extension
    /// data.
    /// </summary>
    private static void Write(Cmd.StallSellList value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallSellList)) { ThrowUnexpectedSubtype(typeof(Cmd.StallSellList), value.GetType()); }
        long cid = value.cid;
        // Only zero is skipped, so negative cids are still written after the tag byte 0x08.
        if (cid != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt64(cid, writer); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StallSellList Read(Cmd.StallSellList value, ProtoReader reader) {
        int field;
        // ReadInt64 matches the varint written by WriteInt64; if field 1 repeats, the last value
        // is kept.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallSellList created = new Cmd.StallSellList(); ProtoReader.NoteObject(created, reader); value = created; } value.cid = reader.ReadInt64(); } else { if (value == null) { Cmd.StallSellList created = new Cmd.StallSellList(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallSellList created = new Cmd.StallSellList(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Same single-field layout as StallSellList, so both types produce identical bytes for the
    /// same cid.
    /// </summary>
    private static void Write(Cmd.StallSellRecord value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallSellRecord)) { ThrowUnexpectedSubtype(typeof(Cmd.StallSellRecord), value.GetType()); }
        long cid = value.cid;
        if (cid != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt64(cid, writer); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StallSellRecord Read(Cmd.StallSellRecord value, ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallSellRecord created = new Cmd.StallSellRecord(); ProtoReader.NoteObject(created, reader); value = created; } value.cid = reader.ReadInt64(); } else { if (value == null) { Cmd.StallSellRecord created = new Cmd.StallSellRecord(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallSellRecord created = new Cmd.StallSellRecord(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Eight scalar fields numbered 1 to 8, each omitted when zero. For example, from = 3 and
    /// unitPrice = 500 with all else 0 encode as 0x08 0x03 0x18 0xF4 0x03, with fields 2 and 4 to 8
    /// absent.
    /// </summary>
    private static void Write(Cmd.StallSwap value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StallSwap)) { ThrowUnexpectedSubtype(typeof(Cmd.StallSwap), value.GetType()); }
        int from = value.from;
        if (from != 0) { ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); ProtoWriter.WriteInt32(from, writer); }
        int target = value.target;
        if (target != 0) { ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); ProtoWriter.WriteInt32(target, writer); }
        long unitPrice = value.unitPrice;
        // unitPrice, fromId and targetId are int64 written with WriteInt64, while the other five
        // are int32; Read must use the same width for each number.
        if (unitPrice != 0) { ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer); ProtoWriter.WriteInt64(unitPrice, writer); }
        long fromId = value.fromId;
        if (fromId != 0) { ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer); ProtoWriter.WriteInt64(fromId, writer); }
        long targetId = value.targetId;
        if (targetId != 0) { ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); ProtoWriter.WriteInt64(targetId, writer); }
        int fromIndex = value.fromIndex;
        if (fromIndex != 0) { ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); ProtoWriter.WriteInt32(fromIndex, writer); }
        int targetIndex = value.targetIndex;
        if (targetIndex != 0) { ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer); ProtoWriter.WriteInt32(targetIndex, writer); }
        int priceType = value.priceType;
        if (priceType != 0) { ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer); ProtoWriter.WriteInt32(priceType, writer); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StallSwap Read(Cmd.StallSwap value, ProtoReader reader) {
        int field;
        // Each branch assigns its scalar directly, so on a merge any field missing from the input
        // keeps the instance's earlier value, such as a targetIndex from a previous read.
        while ((field = reader.ReadFieldHeader()) > 0) { if (field == 1) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.from = reader.ReadInt32(); } else if (field == 2) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.target = reader.ReadInt32(); } else if (field == 3) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.unitPrice = reader.ReadInt64(); } else if (field == 4) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.fromId = reader.ReadInt64(); } else if (field == 5) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.targetId = reader.ReadInt64(); } else if (field == 6) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.fromIndex = reader.ReadInt32(); } else if (field == 7) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.targetIndex = reader.ReadInt32(); } else if (field == 8) { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } value.priceType = reader.ReadInt32(); } else { if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); } }
        if (value == null) { Cmd.StallSwap created = new Cmd.StallSwap(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// StartHook has no known fields, so its body holds only preserved extension data and is empty
    /// when none was captured.
    /// </summary>
    private static void Write(Cmd.StartHook value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StartHook)) { ThrowUnexpectedSubtype(typeof(Cmd.StartHook), value.GetType()); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
    private static Cmd.StartHook Read(Cmd.StartHook value, ProtoReader reader) {
        int field;
        // Every header is routed to extension data, so the loop only creates the instance and
        // keeps whatever content arrives.
        while ((field = reader.ReadFieldHeader()) > 0) { if (value == null) { Cmd.StartHook created = new Cmd.StartHook(); ProtoReader.NoteObject(created, reader); value = created; } reader.AppendExtensionData(value); }
        // An empty body still yields a new, registered instance.
        if (value == null) { Cmd.StartHook created = new Cmd.StartHook(); ProtoReader.NoteObject(created, reader); value = created; }
        return value;
    }
    /// <summary>
    /// Like StartHook, writes nothing but extension data after the exact-type check.
    /// </summary>
    private static void Write(Cmd.StopHook value, ProtoWriter writer) {
        if (value.GetType() != typeof(Cmd.StopHook)) { ThrowUnexpectedSubtype(typeof(Cmd.StopHook), value.GetType()); }
        ProtoWriter.AppendExtensionData(value, writer);
    }
}
