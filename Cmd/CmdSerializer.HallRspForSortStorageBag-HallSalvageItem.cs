/*
 * Converts several hall response messages and a salvage item to and from the protobuf wire format,
 * as part of the partial CmdSerializer type model. Each Write emits its message's fields in
 * ascending field-number order. Each Read accepts fields in any order and merges them into an
 * object it is given or creates. Nested messages such as bag, storage, msg and player go to the
 * Write or Read overload for their own type, wrapped in sub-item tokens that frame them as
 * length-delimited blobs. Zero integers and null references are left off the wire. Unknown field
 * numbers are kept as extension data, so they survive a read-then-write round trip.
 */
using global::System;
using global::System.Collections.Generic;

public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Writes bag, storage, msg and target as fields 1 to 4. For example, target = 5 becomes the
    /// tag byte 0x20 (field 4 shifted left three bits, wire type 0 for varint) followed by the
    /// single varint byte 0x05.
    /// </summary>
    private static void Write(global::Cmd.HallRspForSortStorageBag a, global::ProtoBuf.ProtoWriter b) {
        // A subclass instance is rejected here, because the steps below write only the fields of
        // this exact type.
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspForSortStorageBag)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForSortStorageBag), ((object)a).GetType());
        // One token variable is reused for every nested field. This works because each
        // StartSubItem/EndSubItem pair is closed before the next one opens.
        global::ProtoBuf.SubItemToken token;
        global::Cmd.HallRspForOpenBag bag = a.bag;
        if ((object)bag != null) {
            // WireType.String marks a length-delimited field, so the tag byte here is (1 << 3) | 2
            // = 0x0A. The nested message's length is settled when EndSubItem closes the token.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            // StartSubItem and EndSubItem must be paired with the same token around the nested
            // Write. Leaving out EndSubItem would leave the nested length prefix unfinished, and
            // every field written after it would land inside the wrong scope.
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, b);
            CmdSerializer.Write(bag, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenStorage storage = a.storage;
        if ((object)storage != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(storage, b);
            CmdSerializer.Write(storage, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        // A target of 0 is not written, so a reader finds no field 4 and keeps the default 0. Zero
        // and absent cannot be told apart on the wire. A negative target is still written, in the
        // ten-byte varint form that int32 uses for negative values.
        int target = a.target;
        if (target != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(target, b);
        }
        // Unknown fields captured by an earlier Read into this instance are appended after the
        // known ones, so they pass through unchanged.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Merges the incoming fields into a when the caller supplies one, and otherwise builds a new
    /// instance. The result is never null: even an input with no fields ends with a fresh default
    /// instance being created below.
    /// </summary>
    private static global::Cmd.HallRspForSortStorageBag Read(global::Cmd.HallRspForSortStorageBag a, global::ProtoBuf.ProtoReader b) {
        int field;
        // ReadFieldHeader returns 0 at the end of the current message, which ends the loop. When
        // this method runs as a nested read, that end is the boundary set by the caller's
        // StartSubItem, not the end of the whole stream.
        while ((field = b.ReadFieldHeader()) > 0) {
            // The instance is created only when the first field arrives, so a caller-supplied
            // object is filled in place. NoteObject registers the new object with the reader
            // before any nested read runs, which keeps the reader's object tracking in step.
            if ((object)a == null) {
                a = new global::Cmd.HallRspForSortStorageBag();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::ProtoBuf.SubItemToken token;
            switch (field) {
                case 1: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // The current a.bag is passed in, so a second occurrence of field 1 merges
                    // into the nested object already held instead of replacing it. This follows
                    // protobuf's rule that repeated embedded messages are merged.
                    global::Cmd.HallRspForOpenBag bag = CmdSerializer.Read(a.bag, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    // The null check keeps the existing bag whenever the nested read returns
                    // nothing to assign.
                    if ((object)bag != null) a.bag = bag;
                    break;
                }
                case 2: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenStorage storage = CmdSerializer.Read(a.storage, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)storage != null) a.storage = storage;
                    break;
                }
                case 3: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                // Plain integer fields are not merged. If field 4 appears twice, the last value on
                // the wire is the one kept.
                case 4:
                    a.target = b.ReadInt32();
                    break;
                default:
                    // Any other field number, for example a field 7, is stored in the instance's
                    // extension data rather than dropped. Write's AppendExtensionData later
                    // re-emits it.
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        // This branch runs only when the caller passed null and no field header was read, for
        // example with a zero-length sub-item. The default instance is still created and noted, so
        // callers always receive an object.
        if ((object)a == null) {
            a = new global::Cmd.HallRspForSortStorageBag();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Uses a different numbering from the sort response: msg is field 1, bag is 2 and storage is
    /// 3. Bytes from one of these two types therefore cannot be read as the other, even though they
    /// share the same three sub-messages.
    /// </summary>
    private static void Write(global::Cmd.HallRspForStorageBagSwapItem a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspForStorageBagSwapItem)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForStorageBagSwapItem), ((object)a).GetType());
        global::ProtoBuf.SubItemToken token;
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenBag bag = a.bag;
        if ((object)bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, b);
            CmdSerializer.Write(bag, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenStorage storage = a.storage;
        if ((object)storage != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(storage, b);
            CmdSerializer.Write(storage, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        // Extension data goes last here too, after the three nested messages. Absent fields add no
        // bytes, so an all-null instance writes only its extensions.
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Maps 1 to msg, 2 to bag and 3 to storage, matching the Write above. Each nested read
    /// receives the current value, so repeated fields merge into it.
    /// </summary>
    private static global::Cmd.HallRspForStorageBagSwapItem Read(global::Cmd.HallRspForStorageBagSwapItem a, global::ProtoBuf.ProtoReader b) {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) {
            if ((object)a == null) {
                a = new global::Cmd.HallRspForStorageBagSwapItem();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::ProtoBuf.SubItemToken token;
            switch (field) {
                case 1: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                case 2: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenBag bag = CmdSerializer.Read(a.bag, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)bag != null) a.bag = bag;
                    break;
                }
                case 3: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenStorage storage = CmdSerializer.Read(a.storage, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)storage != null) a.storage = storage;
                    break;
                }
                // Field 4, which carries target in the sort response, has no member in this type.
                // It therefore falls through to here and is kept as extension data.
                default:
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        if ((object)a == null) {
            a = new global::Cmd.HallRspForStorageBagSwapItem();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Emits msg, bag and player as fields 1, 2 and 3, each only when it is non-null.
    /// </summary>
    private static void Write(global::Cmd.HallRspForSynthesisEq a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspForSynthesisEq)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForSynthesisEq), ((object)a).GetType());
        global::ProtoBuf.SubItemToken token;
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenBag bag = a.bag;
        if ((object)bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, b);
            CmdSerializer.Write(bag, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        // The Player overload is chosen by the static type of the argument, so the player is
        // framed and written as its own nested message.
        global::Cmd.Player player = a.player;
        if ((object)player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(player, b);
            CmdSerializer.Write(player, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Mirrors the Write above. Field 3 is decoded through the Player overload of Read, and the
    /// result is assigned only when that read returns an object.
    /// </summary>
    private static global::Cmd.HallRspForSynthesisEq Read(global::Cmd.HallRspForSynthesisEq a, global::ProtoBuf.ProtoReader b) {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) {
            if ((object)a == null) {
                a = new global::Cmd.HallRspForSynthesisEq();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::ProtoBuf.SubItemToken token;
            switch (field) {
                case 1: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                case 2: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenBag bag = CmdSerializer.Read(a.bag, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)bag != null) a.bag = bag;
                    break;
                }
                case 3: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Player player = CmdSerializer.Read(a.player, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    // As with the other nested fields, the existing player is handed to the reader
                    // first, so a duplicate field 3 updates it instead of replacing it.
                    if ((object)player != null) a.player = player;
                    break;
                }
                default:
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        if ((object)a == null) {
            a = new global::Cmd.HallRspForSynthesisEq();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Has the same layout as the equipment synthesis response: msg is 1, bag is 2 and player is 3.
    /// Bytes written by either Write decode field for field through the other's Read.
    /// </summary>
    private static void Write(global::Cmd.HallRspForSynthesisGem a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspForSynthesisGem)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForSynthesisGem), ((object)a).GetType());
        global::ProtoBuf.SubItemToken token;
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenBag bag = a.bag;
        if ((object)bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, b);
            CmdSerializer.Write(bag, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.Player player = a.player;
        if ((object)player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(player, b);
            CmdSerializer.Write(player, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Reads fields 1 to 3 into msg, bag and player. Any other number is preserved as extension
    /// data instead of causing an error.
    /// </summary>
    private static global::Cmd.HallRspForSynthesisGem Read(global::Cmd.HallRspForSynthesisGem a, global::ProtoBuf.ProtoReader b) {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) {
            if ((object)a == null) {
                a = new global::Cmd.HallRspForSynthesisGem();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::ProtoBuf.SubItemToken token;
            switch (field) {
                case 1: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                case 2: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenBag bag = CmdSerializer.Read(a.bag, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)bag != null) a.bag = bag;
                    break;
                }
                case 3: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Player player = CmdSerializer.Read(a.player, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)player != null) a.player = player;
                    break;
                }
                default:
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        if ((object)a == null) {
            a = new global::Cmd.HallRspForSynthesisGem();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Swaps the numbers of bag and player compared with the synthesis responses: player is field 2
    /// and bag is field 3. Bytes from those types fed to this reader would send a bag sub-message
    /// to the Player reader.
    /// </summary>
    private static void Write(global::Cmd.HallRspForWithdrawGem a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspForWithdrawGem)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForWithdrawGem), ((object)a).GetType());
        global::ProtoBuf.SubItemToken token;
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.Player player = a.player;
        if ((object)player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(player, b);
            CmdSerializer.Write(player, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenBag bag = a.bag;
        if ((object)bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, b);
            CmdSerializer.Write(bag, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Follows this type's own numbering, so field 2 is read as Player and field 3 as the bag. It
    /// does not follow the synthesis layout.
    /// </summary>
    private static global::Cmd.HallRspForWithdrawGem Read(global::Cmd.HallRspForWithdrawGem a, global::ProtoBuf.ProtoReader b) {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) {
            if ((object)a == null) {
                a = new global::Cmd.HallRspForWithdrawGem();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::ProtoBuf.SubItemToken token;
            switch (field) {
                case 1: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                case 2: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // Field 2 is decoded through the Player overload here, matching the Write
                    // above, which puts player under field 2.
                    global::Cmd.Player player = CmdSerializer.Read(a.player, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)player != null) a.player = player;
                    break;
                }
                case 3: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenBag bag = CmdSerializer.Read(a.bag, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)bag != null) a.bag = bag;
                    break;
                }
                default:
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        if ((object)a == null) {
            a = new global::Cmd.HallRspForWithdrawGem();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes three integers as varints, followed by msg as field 4. For example, stone = 300 is
    /// written as the tag byte 0x08 and then the varint bytes 0xAC 0x02 (low seven bits 0x2C with
    /// the continuation bit set, then 0x02).
    /// </summary>
    private static void Write(global::Cmd.HallRspPreRefiningItem a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspPreRefiningItem)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspPreRefiningItem), ((object)a).GetType());
        int stone = a.stone;
        if (stone != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(stone, b);
        }
        int price = a.price;
        // A price of 0 is left out, just like stone and priceType, so a reader cannot distinguish
        // a zero price from one that was never sent.
        if (price != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(price, b);
        }
        int priceType = a.priceType;
        if (priceType != 0) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(priceType, b);
        }
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, b);
            // The token is declared only inside this branch because msg is the only nested message
            // in this type.
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Integer fields are read directly with ReadInt32 and need no sub-item framing. Only field 4
    /// opens a nested scope, which must be closed before the loop reads the next header.
    /// </summary>
    private static global::Cmd.HallRspPreRefiningItem Read(global::Cmd.HallRspPreRefiningItem a, global::ProtoBuf.ProtoReader b) {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) {
            if ((object)a == null) {
                a = new global::Cmd.HallRspPreRefiningItem();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            switch (field) {
                case 1:
                    // Each integer assignment overwrites the previous value, so a duplicate stone,
                    // price or priceType keeps the last value seen.
                    a.stone = b.ReadInt32();
                    break;
                case 2:
                    a.price = b.ReadInt32();
                    break;
                case 3:
                    a.priceType = b.ReadInt32();
                    break;
                case 4: {
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                default:
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        if ((object)a == null) {
            a = new global::Cmd.HallRspPreRefiningItem();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Uses the same msg 1, bag 2, player 3 layout as the two synthesis responses, with each nested
    /// field written only when it is non-null.
    /// </summary>
    private static void Write(global::Cmd.HallRspRefiningItem a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallRspRefiningItem)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspRefiningItem), ((object)a).GetType());
        global::ProtoBuf.SubItemToken token;
        global::Cmd.Message msg = a.msg;
        if ((object)msg != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(msg, b);
            CmdSerializer.Write(msg, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.HallRspForOpenBag bag = a.bag;
        if ((object)bag != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(bag, b);
            CmdSerializer.Write(bag, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::Cmd.Player player = a.player;
        if ((object)player != null) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, b);
            token = global::ProtoBuf.ProtoWriter.StartSubItem(player, b);
            CmdSerializer.Write(player, b);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
    /// <summary>
    /// Reads the same three nested fields. Any unmatched number is routed to extension data, so
    /// input from a wider message still parses.
    /// </summary>
    private static global::Cmd.HallRspRefiningItem Read(global::Cmd.HallRspRefiningItem a, global::ProtoBuf.ProtoReader b) {
        int field;
        while ((field = b.ReadFieldHeader()) > 0) {
            if ((object)a == null) {
                a = new global::Cmd.HallRspRefiningItem();
                global::ProtoBuf.ProtoReader.NoteObject(a, b);
            }
            global::ProtoBuf.SubItemToken token;
            switch (field) {
                case 1: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Message msg = CmdSerializer.Read(a.msg, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)msg != null) a.msg = msg;
                    break;
                }
                case 2: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.HallRspForOpenBag bag = CmdSerializer.Read(a.bag, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)bag != null) a.bag = bag;
                    break;
                }
                case 3: {
                    token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    global::Cmd.Player player = CmdSerializer.Read(a.player, b);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    if ((object)player != null) a.player = player;
                    break;
                }
                default:
                    b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
                    break;
            }
        }
        // Ensures an object comes back even for an empty sub-item when no instance was passed in,
        // matching every other Read in this type model.
        if ((object)a == null) {
            a = new global::Cmd.HallRspRefiningItem();
            global::ProtoBuf.ProtoReader.NoteObject(a, b);
        }
        return a;
    }
    /// <summary>
    /// Writes only serId, as a 64-bit varint under field 1 (tag byte 0x08), and then any extension
    /// data.
    /// </summary>
    private static void Write(global::Cmd.HallSalvageItem a, global::ProtoBuf.ProtoWriter b) {
        if ((object)((object)a).GetType() != (object)typeof(global::Cmd.HallSalvageItem)) ThrowUnexpectedSubtype(typeof(global::Cmd.HallSalvageItem), ((object)a).GetType());
        long serId = a.serId;
        // A serId of 0 is omitted. A negative serId is written in the ten-byte two's-complement
        // varint form, because WriteInt64 with Variant does not use zigzag encoding.
        if (serId != 0L) {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt64(serId, b);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)a, b);
    }
}
