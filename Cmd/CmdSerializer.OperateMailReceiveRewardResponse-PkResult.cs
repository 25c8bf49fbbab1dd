public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads an OperateMailReceiveRewardResponse from the current message or sub-item, looping
    /// until ReadFieldHeader returns 0, which marks the end of the enclosing length or stream. A
    /// non-null obj passed in has the incoming fields merged into it. Otherwise the instance is
    /// created on the first field, or at the end if no field arrives, so the method never returns
    /// null.
    /// </summary>
    private static Cmd.OperateMailReceiveRewardResponse Read(Cmd.OperateMailReceiveRewardResponse obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                // Creation waits until a field actually arrives so that a caller-supplied instance
                // is reused. NoteObject registers the new instance with the reader before any
                // child is read.
                if (obj == null) {
                    obj = new Cmd.OperateMailReceiveRewardResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field 1 is a length-delimited nested message. StartSubItem limits reading to its
                // length so the nested Read stops at the sub-item end, and the matching EndSubItem
                // must run afterwards to restore the outer limit.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Passing the current emailContent lets a repeated field 1 merge into the same
                // nested object instead of replacing it, following protobuf merge rules.
                Cmd.EmailContent emailContent = Read(obj.emailContent, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                // A null result from the nested Read leaves the existing value untouched rather
                // than clearing it.
                if (emailContent != null) {
                    obj.emailContent = emailContent;
                }
                continue;
            }
            if (field == 2) {
                if (obj == null) {
                    obj = new Cmd.OperateMailReceiveRewardResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field 2 uses the same sub-item bracket as field 1, merging into the existing
                // msg.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message msg = Read(obj.msg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (msg != null) {
                    obj.msg = msg;
                }
                continue;
            }
            if (field == 3) {
                if (obj == null) {
                    obj = new Cmd.OperateMailReceiveRewardResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field 3 is handled like fields 1 and 2, with the existing player as the merge
                // target.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Player player = Read(obj.player, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (player != null) {
                    obj.player = player;
                }
                continue;
            }
            if (field == 4) {
                if (obj == null) {
                    obj = new Cmd.OperateMailReceiveRewardResponse();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // Field 4 follows the same pattern for bag, the last known field of this message.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.HallRspForOpenBag bag = Read(obj.bag, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (bag != null) {
                    obj.bag = bag;
                }
                continue;
            }
            // Any field number other than 1 to 4 lands here. AppendExtensionData stores the raw
            // field on obj so a later Write can re-emit it unchanged.
            if (obj == null) {
                obj = new Cmd.OperateMailReceiveRewardResponse();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        // A body with zero fields still yields a fresh, registered instance.
        if (obj == null) {
            obj = new Cmd.OperateMailReceiveRewardResponse();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes an OperateMailRequest. The exact-type check sends a subclass instance to
    /// ThrowUnexpectedSubtype, since only the declared type's fields are written here.
    /// </summary>
    private static void Write(Cmd.OperateMailRequest obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.OperateMailRequest)) {
            ThrowUnexpectedSubtype(typeof(Cmd.OperateMailRequest), obj.GetType());
        }
        long id = obj.id;
        // Zero is the protobuf default and is omitted, so a reader leaves id at its default.
        // Example: id 300 writes header byte 0x08 (field 1 shifted left by 3, wire type 0), then
        // varint bytes 0xAC 0x02.
        if (id != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(id, writer);
        }
        // Extension data is written last, so unknown fields captured by Read come out after the
        // known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an OperateMailRequest with the same lazy-creation and merge rules as the other Read
    /// methods here.
    /// </summary>
    private static Cmd.OperateMailRequest Read(Cmd.OperateMailRequest obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.OperateMailRequest();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // If field 1 appears more than once, the last value wins, because each occurrence
                // overwrites id.
                obj.id = reader.ReadInt64();
                continue;
            }
            if (obj == null) {
                obj = new Cmd.OperateMailRequest();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.OperateMailRequest();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes an OperateRes after the same exact-type check used by every writer here.
    /// </summary>
    private static void Write(Cmd.OperateRes obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.OperateRes)) {
            ThrowUnexpectedSubtype(typeof(Cmd.OperateRes), obj.GetType());
        }
        bool result = obj.result;
        // Only true is written. False is the default and produces no bytes, so writing false
        // yields an empty body apart from any extension data.
        if (result) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(result, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an OperateRes. A message without field 1 leaves result at whatever the instance
    /// already holds.
    /// </summary>
    private static Cmd.OperateRes Read(Cmd.OperateRes obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.OperateRes();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.result = reader.ReadBoolean();
                continue;
            }
            if (obj == null) {
                obj = new Cmd.OperateRes();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.OperateRes();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes an OperateState as two optional varint fields.
    /// </summary>
    private static void Write(Cmd.OperateState obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.OperateState)) {
            ThrowUnexpectedSubtype(typeof(Cmd.OperateState), obj.GetType());
        }
        int actionId = obj.actionId;
        // A zero actionId is skipped. Example: actionId 5 writes header 0x08 and then byte 0x05.
        if (actionId != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(actionId, writer);
        }
        bool state = obj.state;
        // The state header is 0x10 (field 2, wire type 0), followed by 0x01, and it is written
        // only when state is true.
        if (state) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(state, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads an OperateState. Fields 1 and 2 may arrive in any order, and a duplicate overwrites
    /// the earlier value.
    /// </summary>
    private static Cmd.OperateState Read(Cmd.OperateState obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.OperateState();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.actionId = reader.ReadInt32();
                continue;
            }
            if (field == 2) {
                if (obj == null) {
                    obj = new Cmd.OperateState();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.state = reader.ReadBoolean();
                continue;
            }
            if (obj == null) {
                obj = new Cmd.OperateState();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.OperateState();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PcPosition, made up of a scalar id and a nested position.
    /// </summary>
    private static void Write(Cmd.PcPosition obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PcPosition)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PcPosition), obj.GetType());
        }
        long cid = obj.cid;
        // A zero cid is omitted like the other defaults.
        if (cid != 0L) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        }
        Cmd.Position pos = obj.pos;
        // A null pos is skipped entirely. Field 2 uses WireType.String because nested messages are
        // length-delimited, and EndSubItem completes the length once Write(pos) has produced the
        // bytes.
        if (pos != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(pos, writer);
            Write(pos, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PcPosition. Field 2 is read through a sub-item so the nested Read cannot consume
    /// bytes past the position's length.
    /// </summary>
    private static Cmd.PcPosition Read(Cmd.PcPosition obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.PcPosition();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.cid = reader.ReadInt64();
                continue;
            }
            if (field == 2) {
                if (obj == null) {
                    obj = new Cmd.PcPosition();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // The existing pos is passed in so that repeated occurrences of field 2 merge into
                // one Position.
                Cmd.Position pos = Read(obj.pos, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (pos != null) {
                    obj.pos = pos;
                }
                continue;
            }
            if (obj == null) {
                obj = new Cmd.PcPosition();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PcPosition();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PhoneInfo as up to four length-delimited string fields, in field-number order.
    /// </summary>
    private static void Write(Cmd.PhoneInfo obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PhoneInfo)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PhoneInfo), obj.GetType());
        }
        string os = obj.os;
        // Null and empty strings are both skipped, so after a round trip an empty os cannot be
        // told apart from a missing one. Example: os "ab" writes header 0x0A, length byte 0x02,
        // then the two UTF-8 bytes.
        if (!string.IsNullOrEmpty(os)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(os, writer);
        }
        string model = obj.model;
        if (!string.IsNullOrEmpty(model)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(model, writer);
        }
        string cpu = obj.cpu;
        if (!string.IsNullOrEmpty(cpu)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(cpu, writer);
        }
        string gpu = obj.gpu;
        if (!string.IsNullOrEmpty(gpu)) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(gpu, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PhoneInfo. Each string field simply overwrites its property, so a duplicate field
    /// keeps the last value.
    /// </summary>
    private static Cmd.PhoneInfo Read(Cmd.PhoneInfo obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.PhoneInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string os = reader.ReadString();
                // A null string is not assigned, so the property keeps its prior value.
                if (os != null) {
                    obj.os = os;
                }
                continue;
            }
            if (field == 2) {
                if (obj == null) {
                    obj = new Cmd.PhoneInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string model = reader.ReadString();
                if (model != null) {
                    obj.model = model;
                }
                continue;
            }
            if (field == 3) {
                if (obj == null) {
                    obj = new Cmd.PhoneInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string cpu = reader.ReadString();
                if (cpu != null) {
                    obj.cpu = cpu;
                }
                continue;
            }
            if (field == 4) {
                if (obj == null) {
                    obj = new Cmd.PhoneInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                string gpu = reader.ReadString();
                if (gpu != null) {
                    obj.gpu = gpu;
                }
                continue;
            }
            if (obj == null) {
                obj = new Cmd.PhoneInfo();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PhoneInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// PkArenaInfo has no known fields in this writer, so only extension data is emitted. Any
    /// content it carries survives only through that store.
    /// </summary>
    private static void Write(Cmd.PkArenaInfo obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PkArenaInfo)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PkArenaInfo), obj.GetType());
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Every field is unknown to this reader and goes to extension data, whatever its number. An
    /// empty body still yields a new instance.
    /// </summary>
    private static Cmd.PkArenaInfo Read(Cmd.PkArenaInfo obj, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (obj == null) {
                obj = new Cmd.PkArenaInfo();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PkArenaInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// PkArenaInfoList is written the same way as PkArenaInfo: the type check, then extension data
    /// only.
    /// </summary>
    private static void Write(Cmd.PkArenaInfoList obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PkArenaInfoList)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PkArenaInfoList), obj.GetType());
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// As with PkArenaInfo, all incoming fields are kept as extension data for a later Write.
    /// </summary>
    private static Cmd.PkArenaInfoList Read(Cmd.PkArenaInfoList obj, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (obj == null) {
                obj = new Cmd.PkArenaInfoList();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PkArenaInfoList();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// PkArenaLog declares no known fields here, so its bytes pass through extension data alone.
    /// </summary>
    private static void Write(Cmd.PkArenaLog obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PkArenaLog)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PkArenaLog), obj.GetType());
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PkArenaLog by storing each field as extension data, so a read followed by a write
    /// reproduces the fields.
    /// </summary>
    private static Cmd.PkArenaLog Read(Cmd.PkArenaLog obj, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (obj == null) {
                obj = new Cmd.PkArenaLog();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PkArenaLog();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// PkArenaTop is written like the other field-less types, relying on extension data.
    /// </summary>
    private static void Write(Cmd.PkArenaTop obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PkArenaTop)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PkArenaTop), obj.GetType());
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PkArenaTop, storing every field as extension data and creating an instance even for
    /// an empty body.
    /// </summary>
    private static Cmd.PkArenaTop Read(Cmd.PkArenaTop obj, ProtoBuf.ProtoReader reader) {
        while (reader.ReadFieldHeader() > 0) {
            if (obj == null) {
                obj = new Cmd.PkArenaTop();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PkArenaTop();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Writes a PkExChangeInfo as a nested item followed by two int32 fields.
    /// </summary>
    private static void Write(Cmd.PkExChangeInfo obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PkExChangeInfo)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PkExChangeInfo), obj.GetType());
        }
        Cmd.BagItem bagItem = obj.bagItem;
        // A null bagItem is omitted. Otherwise it is framed as a length-delimited sub-item under
        // field 1, header 0x0A.
        if (bagItem != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(bagItem, writer);
            Write(bagItem, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        int costHonor = obj.costHonor;
        // A zero costHonor is skipped. A negative value written as an int32 varint is
        // sign-extended and takes 10 bytes on the wire.
        if (costHonor != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(costHonor, writer);
        }
        int state = obj.state;
        // State 0 is the default and is not written, so a reader sees it only as the default
        // value.
        if (state != 0) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(state, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PkExChangeInfo. Field 1 is parsed inside a sub-item, and fields 2 and 3 are plain
    /// varints.
    /// </summary>
    private static Cmd.PkExChangeInfo Read(Cmd.PkExChangeInfo obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.PkExChangeInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                // Merging into the existing bagItem means two field-1 entries combine into one
                // object rather than the second replacing the first.
                Cmd.BagItem bagItem = Read(obj.bagItem, reader);
                ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if (bagItem != null) {
                    obj.bagItem = bagItem;
                }
                continue;
            }
            if (field == 2) {
                if (obj == null) {
                    obj = new Cmd.PkExChangeInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.costHonor = reader.ReadInt32();
                continue;
            }
            if (field == 3) {
                if (obj == null) {
                    obj = new Cmd.PkExChangeInfo();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.state = reader.ReadInt32();
                continue;
            }
            if (obj == null) {
                obj = new Cmd.PkExChangeInfo();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PkExChangeInfo();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
    /// <summary>
    /// Unlike the other writers here, both fields are written unconditionally, so zero values still
    /// produce bytes. Example: cid 0 and result 0 give 0x08 0x00 0x10 0x00, followed by any
    /// extension data.
    /// </summary>
    private static void Write(Cmd.PkResult obj, ProtoBuf.ProtoWriter writer) {
        if (obj.GetType() != typeof(Cmd.PkResult)) {
            ThrowUnexpectedSubtype(typeof(Cmd.PkResult), obj.GetType());
        }
        long cid = obj.cid;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
        int result = obj.result;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(result, writer);
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
    /// <summary>
    /// Reads a PkResult. Output from this file's Write always contains both fields, but other input
    /// may lack them, which leaves the defaults in place.
    /// </summary>
    private static Cmd.PkResult Read(Cmd.PkResult obj, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            if (field == 1) {
                if (obj == null) {
                    obj = new Cmd.PkResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                // When field 1 occurs more than once, the last cid wins.
                obj.cid = reader.ReadInt64();
                continue;
            }
            if (field == 2) {
                if (obj == null) {
                    obj = new Cmd.PkResult();
                    ProtoBuf.ProtoReader.NoteObject(obj, reader);
                }
                obj.result = reader.ReadInt32();
                continue;
            }
            // Unknown field numbers are kept as extension data, as in every reader here.
            if (obj == null) {
                obj = new Cmd.PkResult();
                ProtoBuf.ProtoReader.NoteObject(obj, reader);
            }
            reader.AppendExtensionData(obj);
        }
        if (obj == null) {
            obj = new Cmd.PkResult();
            ProtoBuf.ProtoReader.NoteObject(obj, reader);
        }
        return obj;
    }
}
