/*
 * Encodes and decodes five Cmd response messages to and from the protobuf wire format, as static
 * overloads on CmdSerializer, a protobuf-net TypeModel. Each Write first rejects subclasses, then
 * emits the known fields in ascending field-number order and skips values equal to their defaults.
 * Nested messages go to the Write overload for their type inside a length-prefixed sub-item, and
 * any stored extension data is appended last. Each Read loops over field headers until the reader
 * reports the end, creates the target lazily when the first field arrives, dispatches on the field
 * number, and keeps unknown numbers as extension data. Nested reads recurse through the matching
 * Read overloads between StartSubItem/EndSubItem pairs, which must stay balanced.
 * HallRspForOpenTreasureBox only has a Read here; the other four messages have a Write/Read pair.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
    public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
    {
        /// <summary>
        /// Decodes fields into the given instance, or into a new one when instance is null, and
        /// returns it. When an existing object is passed in, fields absent from the input keep
        /// their current values, so the call merges rather than replaces. The outer loop stops when
        /// ReadFieldHeader returns 0, which happens at the end of the stream or at the limit set by
        /// an enclosing sub-item.
        /// </summary>
        private static global::Cmd.HallRspForOpenTreasureBox Read(global::Cmd.HallRspForOpenTreasureBox instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            // ReadFieldHeader consumes one tag and returns its field number. For input beginning
            // 0A 00 it returns 1, because tag 0x0A is (1 << 3) | 2, that is field 1 with the
            // length-delimited wire type, and the 00 is an empty body.
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        {
                            // Every case repeats this lazy creation, so whichever field arrives
                            // first builds the object. NoteObject registers the new object with
                            // the reader before any nested read for it begins.
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForOpenTreasureBox newInstance = new global::Cmd.HallRspForOpenTreasureBox();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance, reader);
                                instance = newInstance;
                            }
                            global::Cmd.HallRspForOpenTreasureBox obj = instance;
                            // obj.msg is reference-type
                            global::Cmd.Message value = instance.msg;
                            // StartSubItem reads the length prefix and limits the reader to that
                            // many bytes, so the nested Read's loop sees 0 at the boundary.
                            // EndSubItem with the same token restores the outer limit; skipping or
                            // reordering it would make every following field misread.
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Cmd.Message value2 = global::CmdSerializer.Read(value, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            // Only a non-null result is assigned, so any msg already on the object
                            // is left in place if the nested call yields null.
                            if ((object)value2 != null)
                            {
                                obj.msg = value2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForOpenTreasureBox newInstance2 = new global::Cmd.HallRspForOpenTreasureBox();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance2, reader);
                                instance = newInstance2;
                            }
                            global::Cmd.HallRspForOpenTreasureBox obj2 = instance;
                            // obj2.bag is reference-type
                            global::Cmd.HallRspForOpenBag value3 = instance.bag;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Field 2 follows the same merge pattern as field 1, through the
                            // HallRspForOpenBag overload of Read. Cases can arrive in any order
                            // because each one fills only its own member.
                            global::Cmd.HallRspForOpenBag value4 = global::CmdSerializer.Read(value3, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value4 != null)
                            {
                                obj2.bag = value4;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForOpenTreasureBox newInstance3 = new global::Cmd.HallRspForOpenTreasureBox();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance3, reader);
                                instance = newInstance3;
                            }
                            global::Cmd.HallRspForOpenTreasureBox obj3 = instance;
                            // obj3.player is reference-type
                            global::Cmd.Player value5 = instance.player;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Field 3 merges into any existing player the same way; a player entry
                            // sent twice is combined rather than having the second one win
                            // outright.
                            global::Cmd.Player value6 = global::CmdSerializer.Read(value5, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value6 != null)
                            {
                                obj3.player = value6;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForOpenTreasureBox newInstance4 = new global::Cmd.HallRspForOpenTreasureBox();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance4, reader);
                                instance = newInstance4;
                            }
                            // Field 4 is a repeated message. Each Award arrives as its own
                            // length-delimited field-4 entry with its own header, so one header
                            // here may be followed directly by more entries with the same number.
                            global::System.Collections.Generic.List<global::Cmd.Award> list = instance.itemArr;
                            if (list == null)
                            {
                                list = new global::System.Collections.Generic.List<global::Cmd.Award>();
                            }
                            // The current field number is captured so the do-while keeps consuming
                            // headers only while they repeat it. Three consecutive field-4 entries
                            // give three Add calls in one pass. A field-4 entry that comes after
                            // some other field re-enters this case and appends further.
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                global::System.Collections.Generic.List<global::Cmd.Award> list2 = list;
                                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                // Each element is read from null, so every Award is a fresh object
                                // rather than a merge into the previous element, unlike the
                                // single-valued fields above.
                                global::Cmd.Award value7 = global::CmdSerializer.Read((global::Cmd.Award)null, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                // Elements are appended in wire order, so the order of the entries
                                // in the input is the order in the list.
                                list2.Add(value7);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            continue;
                        }
                }
                // Reached only for field numbers the switch does not handle, for example a field 5
                // in this message. The object is created here as well so the skipped data has a
                // place to be stored.
                if ((object)instance == null)
                {
                    global::Cmd.HallRspForOpenTreasureBox newInstance5 = new global::Cmd.HallRspForOpenTreasureBox();
                    global::ProtoBuf.ProtoReader.NoteObject((object)newInstance5, reader);
                    instance = newInstance5;
                }
                // AppendExtensionData consumes the unknown field's payload and stores it in the
                // instance's extension data. The Write methods in this class replay such data
                // through ProtoWriter.AppendExtensionData, so fields unknown to this code survive
                // a read-then-write cycle.
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
            }
            // Input with no fields at all, such as a zero-length sub-message, never enters the
            // loop body. This fallback still produces a default-valued object, so the return value
            // is never null.
            if ((object)instance == null)
            {
                global::Cmd.HallRspForOpenTreasureBox newInstance6 = new global::Cmd.HallRspForOpenTreasureBox();
                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance6, reader);
                instance = newInstance6;
            }
            return instance;
        }

        /// <summary>
        /// Emits only the message body. When the message is nested, the caller supplies the field
        /// header and the StartSubItem/EndSubItem pair around this call, as the msg block below
        /// does for Message.
        /// </summary>
        private static void Write(global::Cmd.HallRspForPreCleanAttrItem instance, global::ProtoBuf.ProtoWriter writer)
        {
            // instance must be non-null, because GetType on null throws before anything is
            // written. ThrowUnexpectedSubtype fires for any subclass, since only the members of
            // this exact type are encoded below.
            if ((object)instance.GetType() != typeof(global::Cmd.HallRspForPreCleanAttrItem))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForPreCleanAttrItem), instance.GetType());
            }
            // A null msg writes nothing, so a reader treats field 1 as absent and keeps whatever
            // msg its target already holds.
            global::Cmd.Message msg = instance.msg;
            if (msg != null)
            {
                // Field 1 with wire type String encodes as tag byte 0x0A. EndSubItem writes the
                // body's length prefix once the nested Write has produced the body and its size is
                // known.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, writer);
                global::CmdSerializer.Write(msg, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            string attr = instance.attr;
            // Null and empty strings are both skipped, so the two cannot be told apart after a
            // round trip; the reader leaves attr at its prior value in either case.
            if (attr != null && attr != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(attr, writer);
            }
            // Each Price in the list becomes a separate field-3 entry with tag 0x1A, in list
            // order. Read gathers the entries back with its TryReadFieldHeader loop. A null list
            // and an empty list both produce no bytes.
            global::System.Collections.Generic.List<global::Cmd.Price> price = instance.price;
            if (price != null)
            {
                global::System.Collections.Generic.List<global::Cmd.Price>.Enumerator enumerator = price.GetEnumerator();
                // The finally block disposes the enumerator even when a nested Write throws
                // partway through the list. Changing price while this loop runs makes MoveNext
                // throw InvalidOperationException.
                try
                {
                    while (enumerator.MoveNext())
                    {
                        global::Cmd.Price current = enumerator.Current;
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
                        global::CmdSerializer.Write(current, writer);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
                    }
                }
                finally
                {
                    ((global::System.IDisposable)enumerator).Dispose();
                }
            }
            // lockPrice is field 4, written after the repeated field 3 so field numbers stay
            // ascending; the Read below does not depend on this order because it dispatches on
            // each header.
            global::Cmd.Price lockPrice = instance.lockPrice;
            if (lockPrice != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem((object)lockPrice, writer);
                global::CmdSerializer.Write(lockPrice, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, writer);
            }
            // Extension data that Read captured from unknown fields is written after all known
            // fields, so unrecognised content is kept when the object is encoded again.
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Decodes a HallRspForPreCleanAttrItem with the same loop shape as the reader above: lazy
        /// creation, one case per known field, extension data for every other number, and a
        /// non-null result.
        /// </summary>
        private static global::Cmd.HallRspForPreCleanAttrItem Read(global::Cmd.HallRspForPreCleanAttrItem instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreCleanAttrItem newInstance = new global::Cmd.HallRspForPreCleanAttrItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance, reader);
                                instance = newInstance;
                            }
                            global::Cmd.HallRspForPreCleanAttrItem obj = instance;
                            // obj.msg is reference-type
                            global::Cmd.Message value = instance.msg;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The existing msg is passed in, so repeated field-1 entries merge
                            // into one Message.
                            global::Cmd.Message value2 = global::CmdSerializer.Read(value, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value2 != null)
                            {
                                obj.msg = value2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreCleanAttrItem newInstance2 = new global::Cmd.HallRspForPreCleanAttrItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance2, reader);
                                instance = newInstance2;
                            }
                            global::Cmd.HallRspForPreCleanAttrItem obj2 = instance;
                            // obj2.attr is string
                            string text = reader.ReadString();
                            // If field 2 appears twice, the second value overwrites the first: for
                            // scalar strings the last entry wins.
                            if (text != null)
                            {
                                obj2.attr = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreCleanAttrItem newInstance3 = new global::Cmd.HallRspForPreCleanAttrItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance3, reader);
                                instance = newInstance3;
                            }
                            // Field 3 collects Price elements. A run of consecutive field-3
                            // headers is drained by the do-while, matching the
                            // one-entry-per-element layout that Write produces.
                            global::System.Collections.Generic.List<global::Cmd.Price> list = instance.price;
                            if (list == null)
                            {
                                list = new global::System.Collections.Generic.List<global::Cmd.Price>();
                            }
                            int fieldNumber = reader.FieldNumber;
                            do
                            {
                                global::System.Collections.Generic.List<global::Cmd.Price> list2 = list;
                                token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                                global::Cmd.Price value3 = global::CmdSerializer.Read((global::Cmd.Price)null, reader);
                                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                // Each Price is read from null and appended in arrival order, so
                                // list positions mirror the order in which Write enumerated them.
                                list2.Add(value3);
                            }
                            while (reader.TryReadFieldHeader(fieldNumber));
                            continue;
                        }
                    case 4:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreCleanAttrItem newInstance4 = new global::Cmd.HallRspForPreCleanAttrItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance4, reader);
                                instance = newInstance4;
                            }
                            global::Cmd.HallRspForPreCleanAttrItem obj3 = instance;
                            // obj3.lockPrice is reference-type
                            global::Cmd.Price value4 = instance.lockPrice;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // lockPrice merges into an existing Price when there is one, whereas
                            // the list elements above always start from null. The same Price type
                            // is therefore read two ways depending on the field.
                            global::Cmd.Price value5 = global::CmdSerializer.Read(value4, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value5 != null)
                            {
                                obj3.lockPrice = value5;
                            }
                            continue;
                        }
                }
                if ((object)instance == null)
                {
                    global::Cmd.HallRspForPreCleanAttrItem newInstance5 = new global::Cmd.HallRspForPreCleanAttrItem();
                    global::ProtoBuf.ProtoReader.NoteObject((object)newInstance5, reader);
                    instance = newInstance5;
                }
                // A field 9 sent in this message, for example, is kept as extension data here
                // rather than discarded.
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
            }
            // Reached with a null instance only when no field was present at all.
            if ((object)instance == null)
            {
                global::Cmd.HallRspForPreCleanAttrItem newInstance6 = new global::Cmd.HallRspForPreCleanAttrItem();
                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance6, reader);
                instance = newInstance6;
            }
            return instance;
        }

        /// <summary>
        /// Encodes up to eleven fields: msg, attr, then nine numeric values, each omitted when it
        /// equals zero. An object with null msg, null or empty attr and all numbers at zero
        /// produces no bytes beyond any extension data.
        /// </summary>
        private static void Write(global::Cmd.HallRspForPreImproveItem instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)instance.GetType() != typeof(global::Cmd.HallRspForPreImproveItem))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForPreImproveItem), instance.GetType());
            }
            global::Cmd.Message msg = instance.msg;
            if (msg != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, writer);
                global::CmdSerializer.Write(msg, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            string attr = instance.attr;
            if (attr != null && attr != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(attr, writer);
            }
            int normalPrice = instance.normalPrice;
            // Zero is the default and is left out, so the reader cannot tell an explicit 0 from an
            // absent field. The result is 0 only if the target started at 0.
            if (normalPrice != 0)
            {
                // Int32 values go out as varints after tag 0x18: 300 encodes as AC 02, while a
                // negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(normalPrice, writer);
            }
            int normalPriceType = instance.normalPriceType;
            // Fields 4 and 5 use the same varint form with tags 0x20 and 0x28.
            if (normalPriceType != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(normalPriceType, writer);
            }
            int neededStone = instance.neededStone;
            if (neededStone != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(neededStone, writer);
            }
            float normalSuccRate = instance.normalSuccRate;
            // The float test uses != 0f, so -0f compares equal and is dropped, coming back as +0
            // on a fresh object. NaN is unequal to everything, so it is written.
            if (normalSuccRate != 0f)
            {
                // Fixed32 floats always take four little-endian bytes after the tag, here 0x35 for
                // field 6, so 0.5f is written as 35 00 00 00 3F whatever its magnitude.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, writer);
                global::ProtoBuf.ProtoWriter.WriteSingle(normalSuccRate, writer);
            }
            float superSuccRate = instance.superSuccRate;
            if (superSuccRate != 0f)
            {
                // Field 7 uses tag 0x3D; the two rates share the same encoding and differ only by
                // field number.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, writer);
                global::ProtoBuf.ProtoWriter.WriteSingle(superSuccRate, writer);
            }
            int imprStoneAmount = instance.imprStoneAmount;
            if (imprStoneAmount != 0)
            {
                // Fields 8 and 9 are varints with tags 0x40 and 0x48.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(imprStoneAmount, writer);
            }
            int nextCombatPower = instance.nextCombatPower;
            if (nextCombatPower != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(nextCombatPower, writer);
            }
            int maxStoneNum = instance.maxStoneNum;
            if (maxStoneNum != 0)
            {
                // Field 10 as a varint has tag 0x50, that is (10 << 3) | 0. It is still a single
                // byte, as every tag is up to field 15.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(maxStoneNum, writer);
            }
            float stoneSingleRate = instance.stoneSingleRate;
            if (stoneSingleRate != 0f)
            {
                // Field 11 is the last known field, with Fixed32 tag 0x5D.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Fixed32, writer);
                global::ProtoBuf.ProtoWriter.WriteSingle(stoneSingleRate, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Mirrors the Write above. Fields 3 to 11 are plain scalars assigned straight from the
        /// reader, so a repeated entry replaces the earlier value instead of merging.
        /// </summary>
        private static global::Cmd.HallRspForPreImproveItem Read(global::Cmd.HallRspForPreImproveItem instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance, reader);
                                instance = newInstance;
                            }
                            global::Cmd.HallRspForPreImproveItem obj = instance;
                            // obj.msg is reference-type
                            global::Cmd.Message value = instance.msg;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Field 1 is the only nested message in this type and uses the same
                            // merge-into-existing pattern as the other readers.
                            global::Cmd.Message value2 = global::CmdSerializer.Read(value, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value2 != null)
                            {
                                obj.msg = value2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance2 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance2, reader);
                                instance = newInstance2;
                            }
                            global::Cmd.HallRspForPreImproveItem obj2 = instance;
                            // obj2.attr is string
                            string text = reader.ReadString();
                            if (text != null)
                            {
                                obj2.attr = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance3 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance3, reader);
                                instance = newInstance3;
                            }
                            // ReadInt32 decodes the varint back to an int. The ten-byte form of a
                            // negative value becomes the original 32-bit number again, so -1
                            // round-trips as -1.
                            instance.normalPrice = reader.ReadInt32();
                            continue;
                        }
                    case 4:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance4 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance4, reader);
                                instance = newInstance4;
                            }
                            instance.normalPriceType = reader.ReadInt32();
                            continue;
                        }
                    case 5:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance5 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance5, reader);
                                instance = newInstance5;
                            }
                            instance.neededStone = reader.ReadInt32();
                            continue;
                        }
                    case 6:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance6 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance6, reader);
                                instance = newInstance6;
                            }
                            // ReadSingle takes the four bytes that WriteSingle produced, so 35 00
                            // 00 00 3F sets normalSuccRate to 0.5f.
                            instance.normalSuccRate = reader.ReadSingle();
                            continue;
                        }
                    case 7:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance7 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance7, reader);
                                instance = newInstance7;
                            }
                            // superSuccRate is read the same way, keyed only by field number 7.
                            instance.superSuccRate = reader.ReadSingle();
                            continue;
                        }
                    case 8:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance8 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance8, reader);
                                instance = newInstance8;
                            }
                            instance.imprStoneAmount = reader.ReadInt32();
                            continue;
                        }
                    case 9:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance9 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance9, reader);
                                instance = newInstance9;
                            }
                            instance.nextCombatPower = reader.ReadInt32();
                            continue;
                        }
                    case 10:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance10 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance10, reader);
                                instance = newInstance10;
                            }
                            instance.maxStoneNum = reader.ReadInt32();
                            continue;
                        }
                    case 11:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreImproveItem newInstance11 = new global::Cmd.HallRspForPreImproveItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance11, reader);
                                instance = newInstance11;
                            }
                            // stoneSingleRate is the third Fixed32 field, alongside 6 and 7; the
                            // remaining numeric cases use ReadInt32.
                            instance.stoneSingleRate = reader.ReadSingle();
                            continue;
                        }
                }
                // Any field number outside 1 to 11 reaches this point.
                if ((object)instance == null)
                {
                    global::Cmd.HallRspForPreImproveItem newInstance12 = new global::Cmd.HallRspForPreImproveItem();
                    global::ProtoBuf.ProtoReader.NoteObject((object)newInstance12, reader);
                    instance = newInstance12;
                }
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
            }
            if ((object)instance == null)
            {
                global::Cmd.HallRspForPreImproveItem newInstance13 = new global::Cmd.HallRspForPreImproveItem();
                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance13, reader);
                instance = newInstance13;
            }
            return instance;
        }

        /// <summary>
        /// Encodes seven fields: msg, the two strings fromAttr and targetAttr, and four ints. With
        /// fromAttr "ab" and price 5 and everything else at its default, the body is 12 02 61 62 20
        /// 05.
        /// </summary>
        private static void Write(global::Cmd.HallRspForPreInheritItem instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)instance.GetType() != typeof(global::Cmd.HallRspForPreInheritItem))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForPreInheritItem), instance.GetType());
            }
            global::Cmd.Message msg = instance.msg;
            if (msg != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, writer);
                global::CmdSerializer.Write(msg, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            string fromAttr = instance.fromAttr;
            // fromAttr and targetAttr are tested independently, so either can be present without
            // the other.
            if (fromAttr != null && fromAttr != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(fromAttr, writer);
            }
            string targetAttr = instance.targetAttr;
            if (targetAttr != null && targetAttr != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(targetAttr, writer);
            }
            // Here price is a single int written as a varint on field 4, unlike the repeated Price
            // messages on field 3 of HallRspForPreCleanAttrItem; the same member name has a
            // different shape in each message.
            int price = instance.price;
            if (price != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(price, writer);
            }
            int priceType = instance.priceType;
            if (priceType != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(priceType, writer);
            }
            int strengthenLv = instance.strengthenLv;
            // strengthenLv and rawrock follow on fields 6 and 7 (tags 0x30 and 0x38), each skipped
            // at zero.
            if (strengthenLv != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(strengthenLv, writer);
            }
            int rawrock = instance.rawrock;
            if (rawrock != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(rawrock, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Decodes a HallRspForPreInheritItem. Fields 2 and 3 are both strings and are told apart
        /// only by field number, so the numbers here must match those used in Write or fromAttr and
        /// targetAttr would be swapped.
        /// </summary>
        private static global::Cmd.HallRspForPreInheritItem Read(global::Cmd.HallRspForPreInheritItem instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance, reader);
                                instance = newInstance;
                            }
                            global::Cmd.HallRspForPreInheritItem obj = instance;
                            // obj.msg is reference-type
                            global::Cmd.Message value = instance.msg;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Cmd.Message value2 = global::CmdSerializer.Read(value, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value2 != null)
                            {
                                obj.msg = value2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance2 = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance2, reader);
                                instance = newInstance2;
                            }
                            global::Cmd.HallRspForPreInheritItem obj2 = instance;
                            // obj2.fromAttr is string
                            string text = reader.ReadString();
                            if (text != null)
                            {
                                obj2.fromAttr = text;
                            }
                            continue;
                        }
                    case 3:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance3 = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance3, reader);
                                instance = newInstance3;
                            }
                            global::Cmd.HallRspForPreInheritItem obj3 = instance;
                            // obj3.targetAttr is string
                            string text2 = reader.ReadString();
                            if (text2 != null)
                            {
                                obj3.targetAttr = text2;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance4 = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance4, reader);
                                instance = newInstance4;
                            }
                            // The four int fields 4 to 7 are read as plain varints; a later
                            // duplicate simply replaces the earlier value.
                            instance.price = reader.ReadInt32();
                            continue;
                        }
                    case 5:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance5 = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance5, reader);
                                instance = newInstance5;
                            }
                            instance.priceType = reader.ReadInt32();
                            continue;
                        }
                    case 6:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance6 = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance6, reader);
                                instance = newInstance6;
                            }
                            instance.strengthenLv = reader.ReadInt32();
                            continue;
                        }
                    case 7:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInheritItem newInstance7 = new global::Cmd.HallRspForPreInheritItem();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance7, reader);
                                instance = newInstance7;
                            }
                            instance.rawrock = reader.ReadInt32();
                            continue;
                        }
                }
                if ((object)instance == null)
                {
                    global::Cmd.HallRspForPreInheritItem newInstance8 = new global::Cmd.HallRspForPreInheritItem();
                    global::ProtoBuf.ProtoReader.NoteObject((object)newInstance8, reader);
                    instance = newInstance8;
                }
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
            }
            if ((object)instance == null)
            {
                global::Cmd.HallRspForPreInheritItem newInstance9 = new global::Cmd.HallRspForPreInheritItem();
                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance9, reader);
                instance = newInstance9;
            }
            return instance;
        }

        /// <summary>
        /// Writes fields 1 to 8. Here attr is field 6, after four price ints, so even members with
        /// the same name sit at different numbers than in the other messages in this class.
        /// </summary>
        private static void Write(global::Cmd.HallRspForPreInlayEq instance, global::ProtoBuf.ProtoWriter writer)
        {
            if ((object)instance.GetType() != typeof(global::Cmd.HallRspForPreInlayEq))
            {
                global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallRspForPreInlayEq), instance.GetType());
            }
            global::Cmd.Message msg = instance.msg;
            if (msg != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, writer);
                global::CmdSerializer.Write(msg, writer);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
            int inlayPrice = instance.inlayPrice;
            // inlayPrice goes out on field 2 with varint tag 0x10; as in the other writers, zero
            // is omitted.
            if (inlayPrice != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(inlayPrice, writer);
            }
            int inlayPriceType = instance.inlayPriceType;
            if (inlayPriceType != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(inlayPriceType, writer);
            }
            int withdrawPrice = instance.withdrawPrice;
            // withdrawPrice and withdrawPriceType take fields 4 and 5, after the inlay pair on 2
            // and 3.
            if (withdrawPrice != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(withdrawPrice, writer);
            }
            int withdrawPriceType = instance.withdrawPriceType;
            if (withdrawPriceType != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(withdrawPriceType, writer);
            }
            string attr = instance.attr;
            // attr uses tag 0x32 here, (6 << 3) | 2, and null and empty are skipped alike.
            if (attr != null && attr != "")
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
                global::ProtoBuf.ProtoWriter.WriteString(attr, writer);
            }
            int needStone = instance.needStone;
            if (needStone != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(needStone, writer);
            }
            // combatPower is the last known field, 8, written with tag 0x40 before any extension
            // data.
            int combatPower = instance.combatPower;
            if (combatPower != 0)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
                global::ProtoBuf.ProtoWriter.WriteInt32(combatPower, writer);
            }
            global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)instance, writer);
        }

        /// <summary>
        /// Decodes a HallRspForPreInlayEq with the same loop shape. Case 6 is a string while its
        /// neighbours are ints, and the field number alone decides whether ReadString or ReadInt32
        /// is used.
        /// </summary>
        private static global::Cmd.HallRspForPreInlayEq Read(global::Cmd.HallRspForPreInlayEq instance, global::ProtoBuf.ProtoReader reader)
        {
            int num;
            while ((num = reader.ReadFieldHeader()) > 0)
            {
                global::ProtoBuf.SubItemToken token;
                switch (num)
                {
                    case 1:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance, reader);
                                instance = newInstance;
                            }
                            global::Cmd.HallRspForPreInlayEq obj = instance;
                            // obj.msg is reference-type
                            global::Cmd.Message value = instance.msg;
                            token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            global::Cmd.Message value2 = global::CmdSerializer.Read(value, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            if ((object)value2 != null)
                            {
                                obj.msg = value2;
                            }
                            continue;
                        }
                    case 2:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance2 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance2, reader);
                                instance = newInstance2;
                            }
                            // Integer cases assign directly; an absent field leaves the member at
                            // the value the instance already had.
                            instance.inlayPrice = reader.ReadInt32();
                            continue;
                        }
                    case 3:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance3 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance3, reader);
                                instance = newInstance3;
                            }
                            instance.inlayPriceType = reader.ReadInt32();
                            continue;
                        }
                    case 4:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance4 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance4, reader);
                                instance = newInstance4;
                            }
                            instance.withdrawPrice = reader.ReadInt32();
                            continue;
                        }
                    case 5:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance5 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance5, reader);
                                instance = newInstance5;
                            }
                            instance.withdrawPriceType = reader.ReadInt32();
                            continue;
                        }
                    case 6:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance6 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance6, reader);
                                instance = newInstance6;
                            }
                            global::Cmd.HallRspForPreInlayEq obj2 = instance;
                            // obj2.attr is string
                            string text = reader.ReadString();
                            if (text != null)
                            {
                                obj2.attr = text;
                            }
                            continue;
                        }
                    case 7:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance7 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance7, reader);
                                instance = newInstance7;
                            }
                            instance.needStone = reader.ReadInt32();
                            continue;
                        }
                    case 8:
                        {
                            if ((object)instance == null)
                            {
                                global::Cmd.HallRspForPreInlayEq newInstance8 = new global::Cmd.HallRspForPreInlayEq();
                                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance8, reader);
                                instance = newInstance8;
                            }
                            // combatPower closes the known range; any number above 8 falls through
                            // to extension data below.
                            instance.combatPower = reader.ReadInt32();
                            continue;
                        }
                }
                if ((object)instance == null)
                {
                    global::Cmd.HallRspForPreInlayEq newInstance9 = new global::Cmd.HallRspForPreInlayEq();
                    global::ProtoBuf.ProtoReader.NoteObject((object)newInstance9, reader);
                    instance = newInstance9;
                }
                // Unknown fields are kept here so that writing this object again reproduces them
                // after field 8.
                reader.AppendExtensionData((global::ProtoBuf.IExtensible)instance);
            }
            if ((object)instance == null)
            {
                // Ensures an empty input still yields a usable default object instead of null.
                global::Cmd.HallRspForPreInlayEq newInstance10 = new global::Cmd.HallRspForPreInlayEq();
                global::ProtoBuf.ProtoReader.NoteObject((object)newInstance10, reader);
                instance = newInstance10;
            }
            return instance;
        }
    }
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
