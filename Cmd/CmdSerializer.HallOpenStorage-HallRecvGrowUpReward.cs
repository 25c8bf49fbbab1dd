/*
 * Converts a group of Cmd message classes to and from the protocol buffer wire format by hand, as
 * static Read and Write overloads on the CmdSerializer type model. Each Write checks that the
 * object is exactly the expected class, emits each non-zero scalar or each list element under its
 * field number and wire type, then writes back any unknown fields kept from an earlier read. Each
 * Read loops over field headers until the reader reports the end of the message, creates the
 * target object on first need, stores known fields and keeps the rest as extension data. Nested
 * Cmd.Mission entries go through the Mission overloads of Read and Write, bracketed by
 * StartSubItem and EndSubItem calls that must stay paired.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CmdSerializer : TypeModel {

    /// <summary>
    /// Reads one HallOpenStorage message into obj, or into a new instance when obj is null, and
    /// always returns a non-null object. Passing an existing obj merges the stream into it: a field
    /// present in the stream overwrites the current value, and a missing field keeps it.
    /// </summary>
    private static Cmd.HallOpenStorage Read(Cmd.HallOpenStorage obj, ProtoReader protoReader) {
        int num;
        // ReadFieldHeader returns the next field number, or 0 at the end of the current message or
        // sub-item, which ends the loop. For example a tag byte 0x08 decodes to field 1 with the
        // Variant wire type.
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                // The object is created lazily, only when a field actually arrives, so a
                // caller-supplied obj is filled in place rather than replaced. NoteObject
                // registers the new instance with the reader before any field is assigned to it.
                if (obj == null) {
                    Cmd.HallOpenStorage hallOpenStorage = new Cmd.HallOpenStorage();
                    ProtoReader.NoteObject(hallOpenStorage, protoReader);
                    obj = hallOpenStorage;
                }
                // Field 1 is read as a 32-bit varint; a value absent from the stream leaves action
                // at whatever obj already held, which is 0 for a fresh instance.
                obj.action = protoReader.ReadInt32();
                continue;
            }
            // Any field number other than 1 lands here; the object still has to exist because the
            // unknown data is stored on it.
            if (obj == null) {
                Cmd.HallOpenStorage hallOpenStorage = new Cmd.HallOpenStorage();
                ProtoReader.NoteObject(hallOpenStorage, protoReader);
                obj = hallOpenStorage;
            }
            // Keeps the unrecognised field's raw bytes on obj, so a later Write of the same object
            // emits them again and data from a wider schema survives a round trip.
            protoReader.AppendExtensionData(obj);
        }
        // An empty message has no field headers at all, so the loop never creates the object; this
        // step still produces an instance with default values so callers never receive null.
        if (obj == null) {
            Cmd.HallOpenStorage hallOpenStorage2 = new Cmd.HallOpenStorage();
            ProtoReader.NoteObject(hallOpenStorage2, protoReader);
            obj = hallOpenStorage2;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallOpenTreasureBox as up to two varint fields: serId as field 1 and itemIndex as
    /// field 2, each only when non-zero.
    /// </summary>
    private static void Write(Cmd.HallOpenTreasureBox obj, ProtoWriter protoWriter) {
        // The serializer only handles the exact class; a subclass instance is rejected through
        // ThrowUnexpectedSubtype instead of being written with its extra members silently dropped.
        if (obj.GetType() != typeof(Cmd.HallOpenTreasureBox)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallOpenTreasureBox), obj.GetType());
        }
        long serId = obj.serId;
        // Zero is the default for the field and is not written, so reading a message without field
        // 1 yields the same 0. A serId of 300 is written as tag 0x08 followed by the two varint
        // bytes 0xAC 0x02.
        if (serId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(serId, protoWriter);
        } else {
        }
        int num = obj.itemIndex;
        if (num != 0) {
            // Field 2 with the Variant wire type gives the tag byte 0x10. A negative itemIndex is
            // written as a sign-extended 64-bit varint and takes ten bytes.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(num, protoWriter);
        } else {
        }
        // Unknown fields captured by an earlier Read are appended after the known ones, so they
        // appear last in the output regardless of their original position.
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallOpenTreasureBox with the same loop as the other Read overloads: field 1 fills
    /// serId as a 64-bit varint, field 2 fills itemIndex as a 32-bit varint, anything else is kept
    /// as extension data.
    /// </summary>
    private static Cmd.HallOpenTreasureBox Read(Cmd.HallOpenTreasureBox obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallOpenTreasureBox hallOpenTreasureBox = new Cmd.HallOpenTreasureBox();
                    ProtoReader.NoteObject(hallOpenTreasureBox, protoReader);
                    obj = hallOpenTreasureBox;
                }
                // If field 1 appears more than once, each occurrence overwrites the previous
                // value, so the last one in the stream wins.
                obj.serId = protoReader.ReadInt64();
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    Cmd.HallOpenTreasureBox hallOpenTreasureBox = new Cmd.HallOpenTreasureBox();
                    ProtoReader.NoteObject(hallOpenTreasureBox, protoReader);
                    obj = hallOpenTreasureBox;
                }
                obj.itemIndex = protoReader.ReadInt32();
                continue;
            }
            // Reached for any field number other than 1 and 2; the reader consumes the field's
            // bytes while storing them, so the loop stays aligned on the next header.
            if (obj == null) {
                Cmd.HallOpenTreasureBox hallOpenTreasureBox = new Cmd.HallOpenTreasureBox();
                ProtoReader.NoteObject(hallOpenTreasureBox, protoReader);
                obj = hallOpenTreasureBox;
            }
            protoReader.AppendExtensionData(obj);
        }
        // Covers the case of an empty message, so the method returns a default-valued object
        // rather than null.
        if (obj == null) {
            Cmd.HallOpenTreasureBox hallOpenTreasureBox = new Cmd.HallOpenTreasureBox();
            ProtoReader.NoteObject(hallOpenTreasureBox, protoReader);
            obj = hallOpenTreasureBox;
        }
        return obj;
    }

    /// <summary>
    /// Writes each entry of mission_arr as its own occurrence of field 1, a length-delimited nested
    /// message; a null list writes nothing for field 1, the same as an empty list.
    /// </summary>
    private static void Write(Cmd.HallPcMissionList obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPcMissionList)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPcMissionList), obj.GetType());
        }
        List<Cmd.Mission> mission_arr = obj.mission_arr;
        if (mission_arr == null) {
        } else {
            // The list is enumerated while writing, so it must not be modified during the call.
            List<Cmd.Mission> list = mission_arr;
            foreach (Cmd.Mission list2 in list) {
                // Field 1 with the String wire type gives the tag byte 0x0A, followed by the
                // nested message's length and bytes.
                ProtoWriter.WriteFieldHeader(1, WireType.String, protoWriter);
                // StartSubItem opens the length-delimited block and returns a token; the nested
                // Mission Write must run between it and the matching EndSubItem, which uses the
                // token to close the block with the right length.
                SubItemToken num = ProtoWriter.StartSubItem(list2, protoWriter);
                // The Mission overload performs its own exact-type check, so a null or subclassed
                // entry in the list is handled there.
                CmdSerializer.Write(list2, protoWriter);
                ProtoWriter.EndSubItem(num, protoWriter);
            }
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPcMissionList, collecting every occurrence of field 1 as a Cmd.Mission; other
    /// fields are kept as extension data.
    /// </summary>
    private static Cmd.HallPcMissionList Read(Cmd.HallPcMissionList obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPcMissionList hallPcMissionList = new Cmd.HallPcMissionList();
                    ProtoReader.NoteObject(hallPcMissionList, protoReader);
                    obj = hallPcMissionList;
                }
                // When obj already holds a mission list, newly read entries are appended after the
                // existing ones rather than replacing them.
                List<Cmd.Mission> list = obj.mission_arr;
                if (list == null) {
                    list = new List<Cmd.Mission>();
                }
                // Remembers the current field number so the inner loop can keep consuming entries
                // only while the next header repeats the same field.
                int fieldNumber0 = protoReader.FieldNumber;
                do {
                    List<Cmd.Mission> list2 = list;
                    // The token marks the end of this entry's length-delimited block, so the
                    // nested Read stops at that boundary and EndSubItem can confirm the whole
                    // block was consumed.
                    SubItemToken num2 = ProtoReader.StartSubItem(protoReader);
                    // Passing null makes the Mission Read build a fresh instance for each entry,
                    // so entries never share an object.
                    Cmd.Mission mission = CmdSerializer.Read((Cmd.Mission)null, protoReader);
                    ProtoReader.EndSubItem(num2, protoReader);
                    list2.Add(mission);
                } while (protoReader.TryReadFieldHeader(fieldNumber0));
                continue;
            }
            if (obj == null) {
                Cmd.HallPcMissionList hallPcMissionList = new Cmd.HallPcMissionList();
                ProtoReader.NoteObject(hallPcMissionList, protoReader);
                obj = hallPcMissionList;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPcMissionList hallPcMissionList = new Cmd.HallPcMissionList();
            ProtoReader.NoteObject(hallPcMissionList, protoReader);
            obj = hallPcMissionList;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallPreCleanAttrItem as fromSerId in field 1 as a 64-bit varint and from in field 2
    /// as a 32-bit varint, skipping either when it is zero.
    /// </summary>
    private static void Write(Cmd.HallPreCleanAttrItem obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreCleanAttrItem)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreCleanAttrItem), obj.GetType());
        }
        long fromSerId = obj.fromSerId;
        if (fromSerId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(fromSerId, protoWriter);
        } else {
        }
        int from = obj.from;
        if (from != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(from, protoWriter);
        } else {
        }
        // Replays unknown fields stored on the object by a previous Read, after the two known
        // fields.
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreCleanAttrItem; fields 1 and 2 map to fromSerId and from, any other field is
    /// kept as extension data, and an empty message still yields a default instance.
    /// </summary>
    private static Cmd.HallPreCleanAttrItem Read(Cmd.HallPreCleanAttrItem obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreCleanAttrItem hallPreCleanAttrItem = new Cmd.HallPreCleanAttrItem();
                    ProtoReader.NoteObject(hallPreCleanAttrItem, protoReader);
                    obj = hallPreCleanAttrItem;
                }
                obj.fromSerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    Cmd.HallPreCleanAttrItem hallPreCleanAttrItem = new Cmd.HallPreCleanAttrItem();
                    ProtoReader.NoteObject(hallPreCleanAttrItem, protoReader);
                    obj = hallPreCleanAttrItem;
                }
                obj.from = protoReader.ReadInt32();
                continue;
            }
            if (obj == null) {
                Cmd.HallPreCleanAttrItem hallPreCleanAttrItem = new Cmd.HallPreCleanAttrItem();
                ProtoReader.NoteObject(hallPreCleanAttrItem, protoReader);
                obj = hallPreCleanAttrItem;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreCleanAttrItem hallPreCleanAttrItem = new Cmd.HallPreCleanAttrItem();
            ProtoReader.NoteObject(hallPreCleanAttrItem, protoReader);
            obj = hallPreCleanAttrItem;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallPreImproveItem with the same layout as HallPreCleanAttrItem: itemSerId as field 1
    /// (64-bit) and from as field 2 (32-bit), each omitted when zero.
    /// </summary>
    private static void Write(Cmd.HallPreImproveItem obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreImproveItem)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreImproveItem), obj.GetType());
        }
        long itemSerId = obj.itemSerId;
        if (itemSerId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(itemSerId, protoWriter);
        } else {
        }
        int from = obj.from;
        if (from != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(from, protoWriter);
        } else {
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreImproveItem; a field seen twice keeps its last value, and unknown field numbers
    /// are kept on the object for later writing.
    /// </summary>
    private static Cmd.HallPreImproveItem Read(Cmd.HallPreImproveItem obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreImproveItem hallPreImproveItem = new Cmd.HallPreImproveItem();
                    ProtoReader.NoteObject(hallPreImproveItem, protoReader);
                    obj = hallPreImproveItem;
                }
                obj.itemSerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    Cmd.HallPreImproveItem hallPreImproveItem = new Cmd.HallPreImproveItem();
                    ProtoReader.NoteObject(hallPreImproveItem, protoReader);
                    obj = hallPreImproveItem;
                }
                obj.from = protoReader.ReadInt32();
                continue;
            }
            if (obj == null) {
                Cmd.HallPreImproveItem hallPreImproveItem = new Cmd.HallPreImproveItem();
                ProtoReader.NoteObject(hallPreImproveItem, protoReader);
                obj = hallPreImproveItem;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreImproveItem hallPreImproveItem = new Cmd.HallPreImproveItem();
            ProtoReader.NoteObject(hallPreImproveItem, protoReader);
            obj = hallPreImproveItem;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallPreInheritItem as two pairs of a 64-bit id and a 32-bit value: fromSerId and from
    /// as fields 1 and 2, targetSerId and target as fields 3 and 4.
    /// </summary>
    private static void Write(Cmd.HallPreInheritItem obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreInheritItem)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreInheritItem), obj.GetType());
        }
        long fromSerId = obj.fromSerId;
        if (fromSerId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(fromSerId, protoWriter);
        } else {
        }
        int from = obj.from;
        if (from != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(from, protoWriter);
        } else {
        }
        // Each field is checked for zero on its own, so a message with only the target pair set
        // carries just fields 3 and 4; on reading, the absent fields 1 and 2 stay 0.
        long targetSerId = obj.targetSerId;
        if (targetSerId != 0L) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(targetSerId, protoWriter);
        } else {
        }
        int target = obj.target;
        if (target != 0) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(target, protoWriter);
        } else {
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreInheritItem, dispatching fields 1 to 4 through a chain of number checks; each
    /// matched branch ends with continue so it never falls through to the extension-data step.
    /// </summary>
    private static Cmd.HallPreInheritItem Read(Cmd.HallPreInheritItem obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
                    ProtoReader.NoteObject(hallPreInheritItem, protoReader);
                    obj = hallPreInheritItem;
                }
                obj.fromSerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
                    ProtoReader.NoteObject(hallPreInheritItem, protoReader);
                    obj = hallPreInheritItem;
                }
                obj.from = protoReader.ReadInt32();
                continue;
            }
            // Field 3 is read as a 64-bit varint into targetSerId, matching WriteInt64 on the
            // writing side; reading it as 32-bit would truncate ids above the int range.
            if (num != 3) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
                    ProtoReader.NoteObject(hallPreInheritItem, protoReader);
                    obj = hallPreInheritItem;
                }
                obj.targetSerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 4) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
                    ProtoReader.NoteObject(hallPreInheritItem, protoReader);
                    obj = hallPreInheritItem;
                }
                obj.target = protoReader.ReadInt32();
                continue;
            }
            // Only field numbers outside 1 to 4 reach this point.
            if (obj == null) {
                Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
                ProtoReader.NoteObject(hallPreInheritItem, protoReader);
                obj = hallPreInheritItem;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreInheritItem hallPreInheritItem = new Cmd.HallPreInheritItem();
            ProtoReader.NoteObject(hallPreInheritItem, protoReader);
            obj = hallPreInheritItem;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallPreInlayEq as six varint fields: eqSerId as field 1, gem1SerId to gem4SerId as
    /// fields 2 to 5, and from as field 6, each skipped when zero.
    /// </summary>
    private static void Write(Cmd.HallPreInlayEq obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreInlayEq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreInlayEq), obj.GetType());
        }
        long eqSerId = obj.eqSerId;
        if (eqSerId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(eqSerId, protoWriter);
        } else {
        }
        // An empty gem slot holds 0 and is left out of the output, so for example a message with
        // only gems 1 and 3 set writes fields 1, 2, 4 and 6.
        long gem1SerId = obj.gem1SerId;
        if (gem1SerId != 0L) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(gem1SerId, protoWriter);
        } else {
        }
        long gem2SerId = obj.gem2SerId;
        if (gem2SerId != 0L) {
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(gem2SerId, protoWriter);
        } else {
        }
        long gem3SerId = obj.gem3SerId;
        if (gem3SerId != 0L) {
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(gem3SerId, protoWriter);
        } else {
        }
        long gem4SerId = obj.gem4SerId;
        if (gem4SerId != 0L) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(gem4SerId, protoWriter);
        } else {
        }
        int from = obj.from;
        if (from != 0) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(from, protoWriter);
        } else {
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreInlayEq; fields 2 to 5 fill the four gem ids in order, so the slot number of
    /// each gem is given by its field number, not by its position in the stream.
    /// </summary>
    private static Cmd.HallPreInlayEq Read(Cmd.HallPreInlayEq obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                    ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                    obj = hallPreInlayEq;
                }
                obj.eqSerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                    ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                    obj = hallPreInlayEq;
                }
                obj.gem1SerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 3) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                    ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                    obj = hallPreInlayEq;
                }
                obj.gem2SerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 4) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                    ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                    obj = hallPreInlayEq;
                }
                obj.gem3SerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 5) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                    ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                    obj = hallPreInlayEq;
                }
                obj.gem4SerId = protoReader.ReadInt64();
                continue;
            }
            if (num != 6) {
            } else {
                if (obj == null) {
                    Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                    ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                    obj = hallPreInlayEq;
                }
                obj.from = protoReader.ReadInt32();
                continue;
            }
            // Field numbers above 6 or any other unmatched number are stored as extension data.
            if (obj == null) {
                Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
                ProtoReader.NoteObject(hallPreInlayEq, protoReader);
                obj = hallPreInlayEq;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreInlayEq hallPreInlayEq = new Cmd.HallPreInlayEq();
            ProtoReader.NoteObject(hallPreInlayEq, protoReader);
            obj = hallPreInlayEq;
        }
        return obj;
    }

    /// <summary>
    /// Writes serIdList as one varint occurrence of field 1 per element, in list order, without
    /// packing; a null list writes nothing for field 1.
    /// </summary>
    private static void Write(Cmd.HallPreRefiningItem obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreRefiningItem)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreRefiningItem), obj.GetType());
        }
        List<long> serIdList = obj.serIdList;
        if (serIdList == null) {
        } else {
            List<long> list = serIdList;
            foreach (long serId in list) {
                // Each element gets its own tag, so a list of 300 and 5 is written as 0x08 0xAC
                // 0x02 0x08 0x05.
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
                ProtoWriter.WriteInt64(serId, protoWriter);
            }
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreRefiningItem, accepting serIdList either as repeated varint fields or as one
    /// packed length-delimited block.
    /// </summary>
    private static Cmd.HallPreRefiningItem Read(Cmd.HallPreRefiningItem obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreRefiningItem hallPreRefiningItem = new Cmd.HallPreRefiningItem();
                    ProtoReader.NoteObject(hallPreRefiningItem, protoReader);
                    obj = hallPreRefiningItem;
                }
                // An existing list on obj is appended to, so reading into a populated object adds
                // the stream's ids after the current ones.
                List<long> list = obj.serIdList;
                if (list == null) {
                    list = new List<long>();
                }
                // The wire type tells the two encodings apart: Variant means one id per field
                // header, String means a packed block holding several varints after a single
                // length.
                if (protoReader.WireType != WireType.String) {
                    // In the unpacked form consecutive field 1 entries are taken in one pass; for
                    // example 0x08 0xAC 0x02 0x08 0x05 yields 300 then 5 before control returns to
                    // the outer loop.
                    int fieldNumber0 = protoReader.FieldNumber;
                    do {
                        list.Add(protoReader.ReadInt64());
                    } while (protoReader.TryReadFieldHeader(fieldNumber0));
                } else {
                    // In the packed form the block is opened as a sub-item so HasSubValue can tell
                    // when its length is used up.
                    SubItemToken num2 = ProtoReader.StartSubItem(protoReader);
                    // Reads varints until the packed block is exhausted; an empty block adds
                    // nothing. EndSubItem must follow so the reader resumes after the block.
                    while (ProtoReader.HasSubValue(WireType.Variant, protoReader)) {
                        list.Add(protoReader.ReadInt64());
                    }
                    ProtoReader.EndSubItem(num2, protoReader);
                }
                continue;
            }
            if (obj == null) {
                Cmd.HallPreRefiningItem hallPreRefiningItem = new Cmd.HallPreRefiningItem();
                ProtoReader.NoteObject(hallPreRefiningItem, protoReader);
                obj = hallPreRefiningItem;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreRefiningItem hallPreRefiningItem = new Cmd.HallPreRefiningItem();
            ProtoReader.NoteObject(hallPreRefiningItem, protoReader);
            obj = hallPreRefiningItem;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallPreSalvageItem as its single serId in field 1, omitted when zero.
    /// </summary>
    private static void Write(Cmd.HallPreSalvageItem obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreSalvageItem)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreSalvageItem), obj.GetType());
        }
        long serId = obj.serId;
        if (serId != 0L) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt64(serId, protoWriter);
        } else {
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreSalvageItem; field 1 fills serId and every other field is kept as extension
    /// data.
    /// </summary>
    private static Cmd.HallPreSalvageItem Read(Cmd.HallPreSalvageItem obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreSalvageItem hallPreSalvageItem = new Cmd.HallPreSalvageItem();
                    ProtoReader.NoteObject(hallPreSalvageItem, protoReader);
                    obj = hallPreSalvageItem;
                }
                obj.serId = protoReader.ReadInt64();
                continue;
            }
            if (obj == null) {
                Cmd.HallPreSalvageItem hallPreSalvageItem = new Cmd.HallPreSalvageItem();
                ProtoReader.NoteObject(hallPreSalvageItem, protoReader);
                obj = hallPreSalvageItem;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreSalvageItem hallPreSalvageItem = new Cmd.HallPreSalvageItem();
            ProtoReader.NoteObject(hallPreSalvageItem, protoReader);
            obj = hallPreSalvageItem;
        }
        return obj;
    }

    /// <summary>
    /// Writes serIdArr with the same unpacked repeated layout as serIdList: one tag and one 64-bit
    /// varint per element, in list order.
    /// </summary>
    private static void Write(Cmd.HallPreSynthesisEq obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreSynthesisEq)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreSynthesisEq), obj.GetType());
        }
        List<long> serIdArr = obj.serIdArr;
        if (serIdArr == null) {
        } else {
            List<long> list = serIdArr;
            foreach (long serId in list) {
                ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
                ProtoWriter.WriteInt64(serId, protoWriter);
            }
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreSynthesisEq with the same two-form handling as HallPreRefiningItem, so a sender
    /// may use packed or unpacked encoding for field 1.
    /// </summary>
    private static Cmd.HallPreSynthesisEq Read(Cmd.HallPreSynthesisEq obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreSynthesisEq hallPreSynthesisEq = new Cmd.HallPreSynthesisEq();
                    ProtoReader.NoteObject(hallPreSynthesisEq, protoReader);
                    obj = hallPreSynthesisEq;
                }
                List<long> list = obj.serIdArr;
                if (list == null) {
                    list = new List<long>();
                }
                // Checked once per field header, so a stream that mixes a packed block with
                // separate unpacked entries for field 1 appends both in stream order.
                if (protoReader.WireType != WireType.String) {
                    int fieldNumber0 = protoReader.FieldNumber;
                    do {
                        list.Add(protoReader.ReadInt64());
                    } while (protoReader.TryReadFieldHeader(fieldNumber0));
                } else {
                    SubItemToken num2 = ProtoReader.StartSubItem(protoReader);
                    while (ProtoReader.HasSubValue(WireType.Variant, protoReader)) {
                        list.Add(protoReader.ReadInt64());
                    }
                    ProtoReader.EndSubItem(num2, protoReader);
                }
                continue;
            }
            if (obj == null) {
                Cmd.HallPreSynthesisEq hallPreSynthesisEq = new Cmd.HallPreSynthesisEq();
                ProtoReader.NoteObject(hallPreSynthesisEq, protoReader);
                obj = hallPreSynthesisEq;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreSynthesisEq hallPreSynthesisEq = new Cmd.HallPreSynthesisEq();
            ProtoReader.NoteObject(hallPreSynthesisEq, protoReader);
            obj = hallPreSynthesisEq;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallPreSynthesisGem as serId in field 1.
    /// </summary>
    private static void Write(Cmd.HallPreSynthesisGem obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallPreSynthesisGem)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallPreSynthesisGem), obj.GetType());
        }
        long serId = obj.serId;
        // Unlike the other scalar fields here, serId is written without a zero check, so a zero id
        // still produces tag 0x08 followed by the byte 0x00.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
        ProtoWriter.WriteInt64(serId, protoWriter);
        // Unknown fields kept from a previous Read are written after field 1.
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallPreSynthesisGem; field 1 fills serId, so the zero written unconditionally by Write
    /// reads back as 0, the same as when the field is absent.
    /// </summary>
    private static Cmd.HallPreSynthesisGem Read(Cmd.HallPreSynthesisGem obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallPreSynthesisGem hallPreSynthesisGem = new Cmd.HallPreSynthesisGem();
                    ProtoReader.NoteObject(hallPreSynthesisGem, protoReader);
                    obj = hallPreSynthesisGem;
                }
                obj.serId = protoReader.ReadInt64();
                continue;
            }
            if (obj == null) {
                Cmd.HallPreSynthesisGem hallPreSynthesisGem = new Cmd.HallPreSynthesisGem();
                ProtoReader.NoteObject(hallPreSynthesisGem, protoReader);
                obj = hallPreSynthesisGem;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallPreSynthesisGem hallPreSynthesisGem = new Cmd.HallPreSynthesisGem();
            ProtoReader.NoteObject(hallPreSynthesisGem, protoReader);
            obj = hallPreSynthesisGem;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallRecvFirstRechargeReward as its action value in field 1, omitted when zero.
    /// </summary>
    private static void Write(Cmd.HallRecvFirstRechargeReward obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallRecvFirstRechargeReward)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRecvFirstRechargeReward), obj.GetType());
        }
        // A negative action would be sign-extended to a ten-byte varint; 0 writes nothing and
        // reads back as the default 0.
        int action = obj.action;
        if (action != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(action, protoWriter);
        } else {
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallRecvFirstRechargeReward; field 1 fills action, unknown fields go to extension
    /// data, and an empty message yields a default instance.
    /// </summary>
    private static Cmd.HallRecvFirstRechargeReward Read(Cmd.HallRecvFirstRechargeReward obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallRecvFirstRechargeReward hallRecvFirstRechargeReward = new Cmd.HallRecvFirstRechargeReward();
                    ProtoReader.NoteObject(hallRecvFirstRechargeReward, protoReader);
                    obj = hallRecvFirstRechargeReward;
                }
                obj.action = protoReader.ReadInt32();
                continue;
            }
            if (obj == null) {
                Cmd.HallRecvFirstRechargeReward hallRecvFirstRechargeReward = new Cmd.HallRecvFirstRechargeReward();
                ProtoReader.NoteObject(hallRecvFirstRechargeReward, protoReader);
                obj = hallRecvFirstRechargeReward;
            }
            protoReader.AppendExtensionData(obj);
        }
        if (obj == null) {
            Cmd.HallRecvFirstRechargeReward hallRecvFirstRechargeReward = new Cmd.HallRecvFirstRechargeReward();
            ProtoReader.NoteObject(hallRecvFirstRechargeReward, protoReader);
            obj = hallRecvFirstRechargeReward;
        }
        return obj;
    }

    /// <summary>
    /// Writes HallRecvGrowUpReward as rewardType in field 1 and typeValue in field 2, both 32-bit
    /// varints written only when non-zero.
    /// </summary>
    private static void Write(Cmd.HallRecvGrowUpReward obj, ProtoWriter protoWriter) {
        if (obj.GetType() != typeof(Cmd.HallRecvGrowUpReward)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRecvGrowUpReward), obj.GetType());
        }
        int rewardType = obj.rewardType;
        if (rewardType != 0) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(rewardType, protoWriter);
        } else {
        }
        // Checked on its own, so a non-zero typeValue is written even when rewardType is 0, and
        // the reader then leaves rewardType at its default.
        int typeValue = obj.typeValue;
        if (typeValue != 0) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, protoWriter);
            ProtoWriter.WriteInt32(typeValue, protoWriter);
        } else {
        }
        ProtoWriter.AppendExtensionData(obj, protoWriter);
    }

    /// <summary>
    /// Reads HallRecvGrowUpReward; fields 1 and 2 fill rewardType and typeValue, any other field is
    /// kept as extension data so it can be written again.
    /// </summary>
    private static Cmd.HallRecvGrowUpReward Read(Cmd.HallRecvGrowUpReward obj, ProtoReader protoReader) {
        int num;
        while ((num = protoReader.ReadFieldHeader()) > 0) {
            if (num != 1) {
            } else {
                if (obj == null) {
                    Cmd.HallRecvGrowUpReward hallRecvGrowUpReward = new Cmd.HallRecvGrowUpReward();
                    ProtoReader.NoteObject(hallRecvGrowUpReward, protoReader);
                    obj = hallRecvGrowUpReward;
                }
                obj.rewardType = protoReader.ReadInt32();
                continue;
            }
            if (num != 2) {
            } else {
                if (obj == null) {
                    Cmd.HallRecvGrowUpReward hallRecvGrowUpReward = new Cmd.HallRecvGrowUpReward();
                    ProtoReader.NoteObject(hallRecvGrowUpReward, protoReader);
                    obj = hallRecvGrowUpReward;
                }
                obj.typeValue = protoReader.ReadInt32();
                continue;
            }
            if (obj == null) {
                Cmd.HallRecvGrowUpReward hallRecvGrowUpReward = new Cmd.HallRecvGrowUpReward();
                ProtoReader.NoteObject(hallRecvGrowUpReward, protoReader);
                obj = hallRecvGrowUpReward;
            }
            protoReader.AppendExtensionData(obj);
        }
        // As in every Read overload here, this guarantees a non-null result even when the message
        // contained no fields.
        if (obj == null) {
            Cmd.HallRecvGrowUpReward hallRecvGrowUpReward = new Cmd.HallRecvGrowUpReward();
            ProtoReader.NoteObject(hallRecvGrowUpReward, protoReader);
            obj = hallRecvGrowUpReward;
        }
        return obj;
    }
}
