    public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
    {
                    #region StopHook
        private static global::Cmd.StopHook Read(global::Cmd.StopHook instance, global::ProtoBuf.ProtoReader source)
        {
            int num;
            while((num = source.ReadFieldHeader()) > 0)
            {
                if(instance == null)
                {
                    instance = new global::Cmd.StopHook();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if(instance == null)
            {
                instance = new global::Cmd.StopHook();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemBulletin
        /// <summary>
        /// Writes a SystemBulletin message. Each entry in bulletinList becomes its own field-1
        /// record holding a length-delimited sub-message, and any extension data stored on the
        /// instance follows the entries.
        /// </summary>
        private static void Write(global::Cmd.SystemBulletin instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Requires the exact type, so a subclass is rejected because this writer only knows
            // the declared fields. Calling GetType on a null instance throws
            // NullReferenceException, so callers must pass a non-null object.
            if(((object)instance).GetType() != typeof(global::Cmd.SystemBulletin)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemBulletin), ((object)instance).GetType());
            System.Collections.Generic.List<global::Cmd.Bulletin> tmpBulletins;
            {
                tmpBulletins = (instance.bulletinList);
                // A null list and an empty list both write nothing for field 1. A reader cannot
                // tell the two apart, because either way field 1 is absent from the stream.
                if(tmpBulletins != null)
                {
                    // The count is read once before the loop, and the loop indexes from 0 to that
                    // count.
                    int i, count = tmpBulletins.Count;
                    for(i = 0 ; i < count; i++)
                    {
                        // Each element gets its own header, which is the unpacked encoding for
                        // repeated messages. For example, three bulletins produce three separate
                        // field-1 records, each with its own length prefix.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        // The token from StartSubItem must be passed to EndSubItem once the nested
                        // Write returns. Together the two calls close the length-delimited field
                        // that this call opens, so they must stay paired and in this order.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpBulletins[i], dest);
                        // Because the element's static type is Bulletin, this call resolves to the
                        // Bulletin overload of Write, not to this method.
                        Write(tmpBulletins[i], dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            // Extension data goes after all known fields. Unknown fields that Read captured
            // through AppendExtensionData are therefore written back out, and so survive a
            // read-then-write round trip.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads a SystemBulletin message. If instance is non-null, decoded data merges into it; if
        /// it is null, an object is created lazily. Field 1 is decoded as a run of Bulletin
        /// sub-messages, and every other field number goes to extension data.
        /// </summary>
        private static global::Cmd.SystemBulletin Read(global::Cmd.SystemBulletin instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the message or the current sub-item, which
            // ends the loop. Positive values are field numbers.
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        // The object is created only once a field is seen. NoteObject registers it
                        // with the reader straight after construction, before any of its content
                        // is read.
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemBulletin();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // When a caller passes in an instance whose list already has items, the
                        // decoded bulletins are added after them rather than replacing them.
                        System.Collections.Generic.List<global::Cmd.Bulletin> tmpBulletins = instance.bulletinList;
                        if(tmpBulletins == null)
                        {
                            tmpBulletins = new System.Collections.Generic.List<global::Cmd.Bulletin>();
                        }
                        // Stores the current field number (1 here), so the inner loop keeps going
                        // only while the next header carries the same number.
                        int num = source.FieldNumber;
                        // A do-while is used because the outer loop has already read the header of
                        // the first element. The body must therefore run once before
                        // TryReadFieldHeader is asked about the next one.
                        do
                        {
                            System.Collections.Generic.List<global::Cmd.Bulletin> tmpBulletins2 = tmpBulletins;
                            // Enters the length-delimited payload. The nested Read stops at the
                            // end of this sub-item, and EndSubItem then moves the reader past it.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the Bulletin overload of Read create a fresh
                            // object for each element, so no element shares state with another.
                            global::Cmd.Bulletin tmpBulletins3 = (Read((global::Cmd.Bulletin)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            tmpBulletins2.Add(tmpBulletins3);
                        } while(source.TryReadFieldHeader(num));
                        // Skips the extension-data step, so only field numbers without a case
                        // reach AppendExtensionData.
                        continue;
                }
                // Reached for any field number other than 1. Such a field still needs an instance
                // to hold its extension data.
                if(instance == null)
                {
                    instance = new global::Cmd.SystemBulletin();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // Consumes the unknown field's payload and stores it on the instance. This keeps
                // the reader aligned and lets the Write overload re-emit the field.
                source.AppendExtensionData(instance);
            }
            // A zero-length message never enters the loop, so this fallback guarantees a non-null
            // result.
            if(instance == null)
            {
                instance = new global::Cmd.SystemBulletin();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemConsumePrice
        /// <summary>
        /// Writes SystemConsumePrice as three int32 fields, numbered 1 to 3 and encoded as varints,
        /// followed by extension data.
        /// </summary>
        private static void Write(global::Cmd.SystemConsumePrice instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Same exact-type guard as the other writers. A null instance throws here before any
            // bytes are written.
            if(((object)instance).GetType() != typeof(global::Cmd.SystemConsumePrice)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemConsumePrice), ((object)instance).GetType());
            {
                int tmp = (instance.price);
                // Zero values are skipped, as is usual for implicit-presence fields. When Read
                // merges into an existing instance, a zero sent this way leaves the existing value
                // unchanged, because no field-1 record arrives to overwrite it.
                if(tmp != default(int))
                {
                    // Worked example: price 300 encodes as header byte 0x08 (field 1 shifted left
                    // by three, with wire type 0) followed by the varint bytes 0xAC 0x02. A
                    // negative int32 takes ten bytes as a varint.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.priceType);
                if(tmp != default(int))
                {
                    // The header for field 2 with wire type Variant is the single byte 0x10.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.eventId);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // Any fields that were kept from an earlier read are appended after the three known
            // ones.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemConsumePrice, accepting fields in any order. If the same field number
        /// appears twice, the later value overwrites the earlier one, because each case simply
        /// assigns.
        /// </summary>
        private static global::Cmd.SystemConsumePrice Read(global::Cmd.SystemConsumePrice instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemConsumePrice();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // ReadInt32 decodes the varint that WriteInt32 produced on the write side.
                        instance.price = source.ReadInt32();
                        continue;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemConsumePrice();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.priceType = source.ReadInt32();
                        continue;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemConsumePrice();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.eventId = source.ReadInt32();
                        continue;
                }
                // Any number other than 1, 2 or 3 lands here and is stored as extension data
                // rather than dropped.
                if(instance == null)
                {
                    instance = new global::Cmd.SystemConsumePrice();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // An empty payload yields a new instance with constructor defaults, and the method
            // never returns null.
            if(instance == null)
            {
                instance = new global::Cmd.SystemConsumePrice();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemDisplayPortals
        /// <summary>
        /// Writes SystemDisplayPortals. Each entry of portal_arr becomes a separate field-1 record
        /// holding a length-delimited Portal sub-message, using the same pattern as SystemBulletin.
        /// </summary>
        private static void Write(global::Cmd.SystemDisplayPortals instance, global::ProtoBuf.ProtoWriter dest)
        {
            if(((object)instance).GetType() != typeof(global::Cmd.SystemDisplayPortals)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemDisplayPortals), ((object)instance).GetType());
            System.Collections.Generic.List<global::Cmd.Portal> tmpportal_arrs;
            {
                tmpportal_arrs = (instance.portal_arr);
                // A null list writes nothing, exactly as an empty list does.
                if(tmpportal_arrs != null)
                {
                    int i, count = tmpportal_arrs.Count;
                    for(i = 0 ; i < count; i++)
                    {
                        // One header is written per element, so N portals produce N field-1
                        // records.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpportal_arrs[i], dest);
                        // The element's static type selects the Portal overload of Write.
                        Write(tmpportal_arrs[i], dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            // Extension data follows the list, after all known fields.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemDisplayPortals. Consecutive field-1 records are gathered as Portal
        /// sub-messages, and other numbers are kept as extension data.
        /// </summary>
        private static global::Cmd.SystemDisplayPortals Read(global::Cmd.SystemDisplayPortals instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemDisplayPortals();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Starts from the instance's existing list, so decoded portals are
                        // appended when a populated instance is passed in.
                        System.Collections.Generic.List<global::Cmd.Portal> tmpportal_arrs = instance.portal_arr;
                        if(tmpportal_arrs == null)
                        {
                            tmpportal_arrs = new System.Collections.Generic.List<global::Cmd.Portal>();
                        }
                        // Holds field number 1 for the inner loop's TryReadFieldHeader check.
                        int num = source.FieldNumber;
                        do
                        {
                            System.Collections.Generic.List<global::Cmd.Portal> tmpportal_arrs2 = tmpportal_arrs;
                            // The token must be handed back to EndSubItem after the nested Read,
                            // so the reader leaves this sub-item's bounds.
                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the Portal overload of Read create a new object
                            // for each element.
                            global::Cmd.Portal tmpportal_arrs3 = (Read((global::Cmd.Portal)null, source));
                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            tmpportal_arrs2.Add(tmpportal_arrs3);
                        } while(source.TryReadFieldHeader(num));
                        continue;
                }
                // Reached for unknown field numbers, whose payloads are preserved on the instance.
                if(instance == null)
                {
                    instance = new global::Cmd.SystemDisplayPortals();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // Ensures a non-null result even for a zero-length message.
            if(instance == null)
            {
                instance = new global::Cmd.SystemDisplayPortals();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemEnteredScene
        /// <summary>
        /// Writes SystemEnteredScene in ascending field order: int32 fields 1 to 4, a string at 6,
        /// and an int64 at 7. No field 5 is written.
        /// </summary>
        private static void Write(global::Cmd.SystemEnteredScene instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Exact-type guard. A null instance throws before output starts.
            if(((object)instance).GetType() != typeof(global::Cmd.SystemEnteredScene)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemEnteredScene), ((object)instance).GetType());
            {
                int tmp = (instance.id);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.type);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // The header for field 3 as a varint is byte 0x18.
                int tmp = (instance.d_lv);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.mode);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                string tmp = (instance.key);
                // Null and the empty string are both skipped, so neither produces a field-6
                // record.
                if(tmp != null && tmp != "")
                {
                    // WireType.String marks a length-delimited payload, and WriteString writes the
                    // text as UTF-8 bytes preceded by their byte count.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
            }
            {
                long tmp = (instance.targetCid);
                // The long is compared against 0L, so a zero targetCid is omitted like the int
                // fields.
                if(tmp != default(long))
                {
                    // Field 7 as a varint has header byte 0x38. WriteInt64 encodes the full 64-bit
                    // value, so large ids keep every bit.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
                }
            }
            // Unknown fields kept on the instance are written last.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemEnteredScene. Cases cover exactly the numbers the writer emits (1, 2, 3, 4,
        /// 6, 7), and anything else, including 5, goes to extension data.
        /// </summary>
        private static global::Cmd.SystemEnteredScene Read(global::Cmd.SystemEnteredScene instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnteredScene();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.id = source.ReadInt32();
                        continue;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnteredScene();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.type = source.ReadInt32();
                        continue;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnteredScene();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.d_lv = source.ReadInt32();
                        continue;
                    case 4:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnteredScene();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.mode = source.ReadInt32();
                        continue;
                    // Field 6 carries the string written as key.
                    case 6:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnteredScene();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        {
                            string tmp = (source.ReadString());
                            // Only a non-null read result is assigned, so a null result leaves the
                            // current key in place. An explicitly sent empty string from another
                            // writer is still assigned.
                            if(tmp != null) instance.key = tmp;
                        }
                        continue;
                    case 7:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnteredScene();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // ReadInt64 matches WriteInt64 on the write side, so the value is read as
                        // 64-bit and never truncated to int.
                        instance.targetCid = source.ReadInt64();
                        continue;
                }
                // Any field number without a case ends up in the instance's extension data.
                if(instance == null)
                {
                    instance = new global::Cmd.SystemEnteredScene();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // A zero-length payload still returns a new instance.
            if(instance == null)
            {
                instance = new global::Cmd.SystemEnteredScene();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemEnterPortal
        /// <summary>
        /// Writes SystemEnterPortal as four int32 varint fields numbered 1 to 4. Zeros are omitted,
        /// then extension data follows.
        /// </summary>
        private static void Write(global::Cmd.SystemEnterPortal instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Exact-type guard. A null instance throws here.
            if(((object)instance).GetType() != typeof(global::Cmd.SystemEnterPortal)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemEnterPortal), ((object)instance).GetType());
            {
                int tmp = (instance.scene_id);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.scene_type);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // The header for field 3 is byte 0x18, with a varint payload.
                int tmp = (instance.d_lv);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.mode);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // Preserved unknown fields are re-emitted after the four known ones.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemEnterPortal. Fields 1 to 4 are assigned directly, and a later duplicate
        /// overwrites an earlier value.
        /// </summary>
        private static global::Cmd.SystemEnterPortal Read(global::Cmd.SystemEnterPortal instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnterPortal();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.scene_id = source.ReadInt32();
                        continue;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnterPortal();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.scene_type = source.ReadInt32();
                        continue;
                    case 3:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnterPortal();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.d_lv = source.ReadInt32();
                        continue;
                    case 4:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemEnterPortal();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.mode = source.ReadInt32();
                        continue;
                }
                // Numbers other than 1 to 4 are preserved as extension data.
                if(instance == null)
                {
                    instance = new global::Cmd.SystemEnterPortal();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // Guarantees a non-null return when no fields were present.
            if(instance == null)
            {
                instance = new global::Cmd.SystemEnterPortal();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemGetFeedbackList
        /// <summary>
        /// Writes SystemGetFeedbackList, whose single int32 field is action at number 1, followed
        /// by extension data.
        /// </summary>
        private static void Write(global::Cmd.SystemGetFeedbackList instance, global::ProtoBuf.ProtoWriter dest)
        {
            if(((object)instance).GetType() != typeof(global::Cmd.SystemGetFeedbackList)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemGetFeedbackList), ((object)instance).GetType());
            {
                int tmp = (instance.action);
                // An action of 0 produces no bytes for field 1. An instance whose action is 0 and
                // which has no extension data therefore encodes to an empty payload.
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // Extension data is the only other output.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemGetFeedbackList. Field 1 sets action, and every other number is stored as
        /// extension data.
        /// </summary>
        private static global::Cmd.SystemGetFeedbackList Read(global::Cmd.SystemGetFeedbackList instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemGetFeedbackList();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.action = source.ReadInt32();
                        continue;
                }
                if(instance == null)
                {
                    instance = new global::Cmd.SystemGetFeedbackList();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // An empty payload, such as one written when action was 0, decodes to a new instance
            // here.
            if(instance == null)
            {
                instance = new global::Cmd.SystemGetFeedbackList();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemGetPcInfo
        /// <summary>
        /// Writes SystemGetPcInfo with an int64 cid as field 1 and an int32 isNeedRelation as field
        /// 2, each skipped when zero.
        /// </summary>
        private static void Write(global::Cmd.SystemGetPcInfo instance, global::ProtoBuf.ProtoWriter dest)
        {
            if(((object)instance).GetType() != typeof(global::Cmd.SystemGetPcInfo)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemGetPcInfo), ((object)instance).GetType());
            {
                // cid is a long and is written with WriteInt64, so values above the int32 range
                // are kept intact.
                long tmp = (instance.cid);
                if(tmp != default(long))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(tmp, dest);
                }
            }
            {
                // isNeedRelation is an int rather than a bool, and any nonzero value is sent. For
                // example, 1 encodes as header 0x10 followed by the byte 0x01.
                int tmp = (instance.isNeedRelation);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // Known fields are written first, then extension data.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemGetPcInfo. The cid field is read as 64-bit to match the writer, and unknown
        /// numbers are preserved.
        /// </summary>
        private static global::Cmd.SystemGetPcInfo Read(global::Cmd.SystemGetPcInfo instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemGetPcInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // Must stay ReadInt64, because it pairs with WriteInt64 on the write side.
                        instance.cid = source.ReadInt64();
                        continue;
                    case 2:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemGetPcInfo();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.isNeedRelation = source.ReadInt32();
                        continue;
                }
                if(instance == null)
                {
                    instance = new global::Cmd.SystemGetPcInfo();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // Returns a new instance when the payload held no fields.
            if(instance == null)
            {
                instance = new global::Cmd.SystemGetPcInfo();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemGetQQGroups
        /// <summary>
        /// Writes SystemGetQQGroups, which has the same shape as SystemGetFeedbackList: one int32
        /// action at field 1, then extension data.
        /// </summary>
        private static void Write(global::Cmd.SystemGetQQGroups instance, global::ProtoBuf.ProtoWriter dest)
        {
            if(((object)instance).GetType() != typeof(global::Cmd.SystemGetQQGroups)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemGetQQGroups), ((object)instance).GetType());
            {
                // A zero action writes nothing.
                int tmp = (instance.action);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Reads SystemGetQQGroups. Field 1 sets action, and other numbers become extension data.
        /// </summary>
        private static global::Cmd.SystemGetQQGroups Read(global::Cmd.SystemGetQQGroups instance, global::ProtoBuf.ProtoReader source)
        {
            int field;
            while((field = source.ReadFieldHeader()) > 0)
            {
                switch(field)
                {
                    case 1:
                        if(instance == null)
                        {
                            instance = new global::Cmd.SystemGetQQGroups();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.action = source.ReadInt32();
                        continue;
                }
                if(instance == null)
                {
                    instance = new global::Cmd.SystemGetQQGroups();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            // A zero-length message still yields a non-null instance.
            if(instance == null)
            {
                instance = new global::Cmd.SystemGetQQGroups();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        #endregion
                    #region SystemInitScene
        /// <summary>
        /// Writes SystemInitScene as 22 fields in ascending order, numbered 1 to 22. Scalars are
        /// omitted at 0 or when null or empty, nested messages 4, 5, 7 and 8 are omitted when null,
        /// and field 19 is a repeated sub-message. Extension data comes last.
        /// </summary>
        private static void Write(global::Cmd.SystemInitScene instance, global::ProtoBuf.ProtoWriter dest)
        {
            // Exact-type guard. A null instance throws before anything is written.
            if(((object)instance).GetType() != typeof(global::Cmd.SystemInitScene)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.SystemInitScene), ((object)instance).GetType());
            {
                int tmp = (instance.id);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                string tmp = (instance.title);
                // An empty or null title is omitted from field 2.
                if(tmp != null && tmp != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
            }
            {
                int tmp = (instance.type);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // A nested message is written whenever the reference is non-null, so a receiver
                // can tell a present sub-message from an absent one.
                global::Cmd.MapInfo tmp = (instance.mapInfo);
                if(tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                    // Opens the length-delimited field 4. It must be closed by the EndSubItem
                    // below using the same token.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    // The static type MapInfo selects that overload of Write.
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // Field 5 holds a Message sub-object. Null skips it entirely.
                global::Cmd.Message tmp = (instance.msg);
                if(tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                    // The start and end sub-item calls bracket exactly one nested Write.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                int tmp = (instance.positionInterval);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // Field 7 holds a Position sub-message and is written only when pos is non-null.
                global::Cmd.Position tmp = (instance.pos);
                if(tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // Field 8 holds a Player sub-message, and the same null rule applies.
                global::Cmd.Player tmp = (instance.player);
                if(tmp != null)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmp, dest);
                    Write(tmp, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
            {
                // Field 9 has header byte 0x48, followed by the varint value.
                int tmp = (instance.timeLimit);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.inviteStatus);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // towerHp at field 11 and towerMaxHp at field 14 are independent fields. Each is
                // dropped when zero, with no link between them in this writer.
                int tmp = (instance.towerHp);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.backgroundMusic);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.remainTime);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.towerMaxHp);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.screenSeq);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                string tmp = (instance.detail);
                // detail follows the same null-or-empty skip as title and is written as
                // length-delimited field 16.
                if(tmp != null && tmp != "")
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(tmp, dest);
                }
            }
            {
                int tmp = (instance.autoAttackLimit);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                int tmp = (instance.openTown);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // The repeated field 19 is written between fields 18 and 20, which keeps the whole
            // output in ascending field order.
            System.Collections.Generic.List<global::Cmd.DifficultyInfo> tmpdifficultyInfos;
            {
                tmpdifficultyInfos = (instance.difficultyInfo);
                // A null or empty difficultyInfo list writes nothing for field 19.
                if(tmpdifficultyInfos != null)
                {
                    int i, count = tmpdifficultyInfos.Count;
                    for(i = 0 ; i < count; i++)
                    {
                        // Each DifficultyInfo gets its own field-19 header. For example, two
                        // entries give two records, each with its own length prefix.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(tmpdifficultyInfos[i], dest);
                        // Resolves to the DifficultyInfo overload of Write, based on the element's
                        // static type.
                        Write(tmpdifficultyInfos[i], dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
            {
                // forbid_blood_bottle is an int written as a varint at field 20, and only nonzero
                // values are sent.
                int tmp = (instance.forbid_blood_bottle);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // unread_mail_count at field 21 is omitted when zero, so a reader sees no record
                // in that case.
                int tmp = (instance.unread_mail_count);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            {
                // pk_remain_time at field 22 is the highest field number this writer emits.
                int tmp = (instance.pk_remain_time);
                if(tmp != default(int))
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
                }
            }
            // Any extension data held by the instance is appended after field 22.
            global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        #endregion
    }
