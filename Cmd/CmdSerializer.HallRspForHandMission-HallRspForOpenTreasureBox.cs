public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializes a HallRspForHandMission as protobuf fields 1 to 6 in ascending order, then
    /// appends any retained unknown fields. The value must not be null, because GetType is called
    /// on it before anything is written. Null members and zero integers are left out, so the
    /// written size depends only on what is actually set.
    /// </summary>
    private static void Write(Cmd.HallRspForHandMission value, ProtoBuf.ProtoWriter writer)
    {
        // The runtime type must match exactly. A derived instance could carry members this writer
        // never emits, so it is rejected with an exception rather than written without them.
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForHandMission))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForHandMission), ((object)value).GetType());
        }
        // msg goes out as field 1 with wire type String (length-delimited). Its header byte is (1
        // << 3) | 2 = 0x0A, followed by the nested length and the nested bytes. A null msg writes
        // nothing, so a reader sees the field as absent.
        Cmd.Message message = value.msg;
        ProtoBuf.SubItemToken token;
        if (message != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            // StartSubItem reserves room for the length prefix, and EndSubItem fills it in once
            // the nested Write has produced its bytes. Each Start must be closed by its own End
            // before the next sub-item opens, or the prefixes would cover the wrong spans. The one
            // token variable is reused across sub-items only because of this strict pairing.
            token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            // Overload resolution on the static type picks the Message writer. The same Write name
            // dispatches this way for every nested type in the class.
            Write(message, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Each mission becomes its own field 2 entry with its own header and length, not one
        // packed block. For example, two missions produce the header byte 0x12 twice. An empty
        // list writes nothing, just like a null one, so the two cannot be told apart after a round
        // trip.
        System.Collections.Generic.List<Cmd.Mission> missions = value.mission_arr;
        if (missions != null)
        {
            // Iterates with List's struct enumerator. Adding or removing missions while the write
            // is running makes MoveNext throw InvalidOperationException.
            System.Collections.Generic.List<Cmd.Mission>.Enumerator enumerator = missions.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Cmd.Mission mission = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    token = ProtoBuf.ProtoWriter.StartSubItem(mission, writer);
                    Write(mission, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                // Runs even when a nested Write throws partway through the list.
                enumerator.Dispose();
            }
        }
        // A zero is skipped, following the protobuf default-value convention, so reading back
        // leaves gold at whatever the target object already holds. For example, gold = 150 encodes
        // as 0x18 0x96 0x01: the tag (3 << 3) | 0, then 150 as a two-byte varint. A negative value
        // is sign-extended and takes ten bytes as a varint.
        int gold = value.gold;
        if (gold != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(gold, writer);
        }
        // exp follows the same zero-skip rule as gold, under field 4 with tag byte 0x20.
        int exp = value.exp;
        if (exp != 0)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(exp, writer);
        }
        // bag is field 5. It is a complete HallRspForOpenBag message nested here, written by that
        // type's overload further down in this class.
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // player is the last declared field, number 6, written with the same length-prefix pattern
        // as msg and bag.
        Cmd.Player player = value.player;
        if (player != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Unknown fields captured by Read's AppendExtensionData are re-emitted last. This way a
        // message passed through this code keeps field numbers it does not itself handle.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message or
    /// sub-item. When a value is passed in, fields are merged into it. Otherwise the object is
    /// created lazily on the first field, or after the loop for an empty payload, so the result is
    /// never null. Fields may arrive in any order, and a repeated scalar overwrites the earlier
    /// one.
    /// </summary>
    private static Cmd.HallRspForHandMission Read(Cmd.HallRspForHandMission value, ProtoBuf.ProtoReader reader)
    {
        int num;
        // Field numbers are matched with nested if/else. Numbers 1 to 6 here must stay paired with
        // the numbers Write uses; otherwise data lands in the wrong member without any error.
        while ((num = reader.ReadFieldHeader()) > 0)
        {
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
                                    // Any other field number, such as 7, is kept as extension data
                                    // on the object so that Write can replay it.
                                    if (value == null)
                                    {
                                        Cmd.HallRspForHandMission hallRspForHandMission = new Cmd.HallRspForHandMission();
                                        // NoteObject registers the newly created instance with the
                                        // reader before any of its fields are read. Every creation
                                        // site in these methods does the same.
                                        ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission, reader);
                                        value = hallRspForHandMission;
                                    }
                                    reader.AppendExtensionData(value);
                                }
                                else
                                {
                                    if (value == null)
                                    {
                                        Cmd.HallRspForHandMission hallRspForHandMission2 = new Cmd.HallRspForHandMission();
                                        ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission2, reader);
                                        value = hallRspForHandMission2;
                                    }
                                    Cmd.HallRspForHandMission hallRspForHandMission3 = value;
                                    // The existing player is passed to the nested Read, so a
                                    // second field 6 merges into it instead of replacing it,
                                    // following protobuf's merge rule for embedded messages.
                                    Cmd.Player player = value.player;
                                    // StartSubItem limits the nested read to the length prefix
                                    // just consumed. EndSubItem then checks that the nested Read
                                    // used exactly that span before the outer loop continues.
                                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                                    Cmd.Player player2 = Read(player, reader);
                                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                                    // A null result from the nested Read leaves the current player
                                    // unchanged.
                                    if (player2 != null)
                                    {
                                        hallRspForHandMission3.player = player2;
                                    }
                                }
                            }
                            else
                            {
                                if (value == null)
                                {
                                    Cmd.HallRspForHandMission hallRspForHandMission4 = new Cmd.HallRspForHandMission();
                                    ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission4, reader);
                                    value = hallRspForHandMission4;
                                }
                                Cmd.HallRspForHandMission hallRspForHandMission5 = value;
                                // bag at field 5 is merged into any existing bag in the same way
                                // as player.
                                Cmd.HallRspForOpenBag bag = value.bag;
                                ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                                Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
                                ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                                if (hallRspForOpenBag != null)
                                {
                                    hallRspForHandMission5.bag = hallRspForOpenBag;
                                }
                            }
                        }
                        else
                        {
                            if (value == null)
                            {
                                Cmd.HallRspForHandMission hallRspForHandMission6 = new Cmd.HallRspForHandMission();
                                ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission6, reader);
                                value = hallRspForHandMission6;
                            }
                            // There is no zero check on the read side. An explicit 0 on the wire
                            // is stored, while an absent field 4 leaves exp untouched.
                            value.exp = reader.ReadInt32();
                        }
                    }
                    else
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForHandMission hallRspForHandMission7 = new Cmd.HallRspForHandMission();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission7, reader);
                            value = hallRspForHandMission7;
                        }
                        // gold comes from field 3. With 0x96 0x01 on the wire this yields 150.
                        value.gold = reader.ReadInt32();
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Cmd.HallRspForHandMission hallRspForHandMission8 = new Cmd.HallRspForHandMission();
                        ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission8, reader);
                        value = hallRspForHandMission8;
                    }
                    System.Collections.Generic.List<Cmd.Mission> list = value.mission_arr;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Cmd.Mission>();
                    }
                    // The current field number is captured so the inner loop can keep consuming
                    // consecutive field 2 entries without going back through the outer dispatch.
                    // TryReadFieldHeader only advances when the next header has this number, so an
                    // interleaved field ends the run, and later field 2 entries re-enter this
                    // branch.
                    int fieldNumber = reader.FieldNumber;
                    do
                    {
                        System.Collections.Generic.List<Cmd.Mission> list2 = list;
                        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element is read into a new instance, because the target passed is
                        // null, so elements are never merged with one another. Three consecutive
                        // field 2 entries append three missions to list.
                        Cmd.Mission mission = Read((Cmd.Mission)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                        list2.Add(mission);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                }
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForHandMission hallRspForHandMission9 = new Cmd.HallRspForHandMission();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission9, reader);
                    value = hallRspForHandMission9;
                }
                Cmd.HallRspForHandMission hallRspForHandMission10 = value;
                // msg at field 1 is merged into any message the object already holds.
                Cmd.Message msg = value.msg;
                ProtoBuf.SubItemToken token4 = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message message = Read(msg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token4, reader);
                if (message != null)
                {
                    hallRspForHandMission10.msg = message;
                }
            }
        }
        // A payload with no fields at all still yields a new, registered instance rather than
        // null.
        if (value == null)
        {
            Cmd.HallRspForHandMission hallRspForHandMission11 = new Cmd.HallRspForHandMission();
            ProtoBuf.ProtoReader.NoteObject(hallRspForHandMission11, reader);
            value = hallRspForHandMission11;
        }
        return value;
    }

    /// <summary>
    /// Serializes HallRspForHatchPetsEgg as three nested messages: msg at 1, bag at 2 and player at
    /// 3, each omitted when null, followed by any extension data. Unlike HallRspForHandMission, bag
    /// and player sit at 2 and 3 here, so field numbers must be checked per type when editing.
    /// </summary>
    private static void Write(Cmd.HallRspForHatchPetsEgg value, ProtoBuf.ProtoWriter writer)
    {
        // Same exact-type rule as the other writers: a derived instance throws before any byte is
        // written.
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForHatchPetsEgg))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForHatchPetsEgg), ((object)value).GetType());
        }
        Cmd.Message message = value.msg;
        ProtoBuf.SubItemToken token;
        if (message != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            // bag is length-delimited field 2, with header byte (2 << 3) | 2 = 0x12.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            // player is field 3, header byte 0x1A. Its nested bytes are produced by the Player
            // overload.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Re-emits unknown fields stored on this object by an earlier Read.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Mirrors the writer: field 1 goes to msg, 2 to bag, 3 to player, and every other number to
    /// extension data. Lazy creation and the non-null result follow the same pattern as the
    /// HallRspForHandMission reader.
    /// </summary>
    private static Cmd.HallRspForHatchPetsEgg Read(Cmd.HallRspForHatchPetsEgg value, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        // Unrecognised numbers are stored rather than skipped, so they survive a
                        // read and write cycle.
                        if (value == null)
                        {
                            Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg = new Cmd.HallRspForHatchPetsEgg();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForHatchPetsEgg, reader);
                            value = hallRspForHatchPetsEgg;
                        }
                        reader.AppendExtensionData(value);
                    }
                    else
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg2 = new Cmd.HallRspForHatchPetsEgg();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForHatchPetsEgg2, reader);
                            value = hallRspForHatchPetsEgg2;
                        }
                        Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg3 = value;
                        // The existing player is handed to the nested Read so a repeated field 3
                        // merges into it. A null result keeps the old one.
                        Cmd.Player player = value.player;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Cmd.Player player2 = Read(player, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (player2 != null)
                        {
                            hallRspForHatchPetsEgg3.player = player2;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg4 = new Cmd.HallRspForHatchPetsEgg();
                        ProtoBuf.ProtoReader.NoteObject(hallRspForHatchPetsEgg4, reader);
                        value = hallRspForHatchPetsEgg4;
                    }
                    Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg5 = value;
                    // Field 2 merges into the current bag when one is present.
                    Cmd.HallRspForOpenBag bag = value.bag;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    if (hallRspForOpenBag != null)
                    {
                        hallRspForHatchPetsEgg5.bag = hallRspForOpenBag;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg6 = new Cmd.HallRspForHatchPetsEgg();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForHatchPetsEgg6, reader);
                    value = hallRspForHatchPetsEgg6;
                }
                Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg7 = value;
                // Field 1 merges into the current msg; the sub-item token confines the nested Read
                // to its length prefix.
                Cmd.Message msg = value.msg;
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message message = Read(msg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                if (message != null)
                {
                    hallRspForHatchPetsEgg7.msg = message;
                }
            }
        }
        // With no fields read, a new instance is still created and registered before it is
        // returned.
        if (value == null)
        {
            Cmd.HallRspForHatchPetsEgg hallRspForHatchPetsEgg8 = new Cmd.HallRspForHatchPetsEgg();
            ProtoBuf.ProtoReader.NoteObject(hallRspForHatchPetsEgg8, reader);
            value = hallRspForHatchPetsEgg8;
        }
        return value;
    }

    /// <summary>
    /// Serializes HallRspForImproveItem with msg at 1, player at 2 and bag at 3. Player and bag are
    /// swapped compared with HallRspForHatchPetsEgg, so copying a block between these methods
    /// without renumbering would exchange the two on the wire.
    /// </summary>
    private static void Write(Cmd.HallRspForImproveItem value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForImproveItem))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForImproveItem), ((object)value).GetType());
        }
        Cmd.Message message = value.msg;
        ProtoBuf.SubItemToken token;
        if (message != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // player is field 2 in this type, header byte 0x12.
        Cmd.Player player = value.player;
        if (player != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // bag is field 3 in this type, header byte 0x1A.
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Unknown fields are appended after the three known ones.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Read counterpart: field 2 goes to player and field 3 to bag, matching this type's Write
    /// rather than the HatchPetsEgg layout.
    /// </summary>
    private static Cmd.HallRspForImproveItem Read(Cmd.HallRspForImproveItem value, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForImproveItem hallRspForImproveItem = new Cmd.HallRspForImproveItem();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForImproveItem, reader);
                            value = hallRspForImproveItem;
                        }
                        // Field numbers other than 1 to 3 are kept on the object as extension
                        // data.
                        reader.AppendExtensionData(value);
                    }
                    else
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForImproveItem hallRspForImproveItem2 = new Cmd.HallRspForImproveItem();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForImproveItem2, reader);
                            value = hallRspForImproveItem2;
                        }
                        Cmd.HallRspForImproveItem hallRspForImproveItem3 = value;
                        // Field 3 is the bag here; the existing bag is passed in so repeated
                        // entries merge.
                        Cmd.HallRspForOpenBag bag = value.bag;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (hallRspForOpenBag != null)
                        {
                            hallRspForImproveItem3.bag = hallRspForOpenBag;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Cmd.HallRspForImproveItem hallRspForImproveItem4 = new Cmd.HallRspForImproveItem();
                        ProtoBuf.ProtoReader.NoteObject(hallRspForImproveItem4, reader);
                        value = hallRspForImproveItem4;
                    }
                    Cmd.HallRspForImproveItem hallRspForImproveItem5 = value;
                    // Field 2 is the player here, merged into any existing player.
                    Cmd.Player player = value.player;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Player player2 = Read(player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    if (player2 != null)
                    {
                        hallRspForImproveItem5.player = player2;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForImproveItem hallRspForImproveItem6 = new Cmd.HallRspForImproveItem();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForImproveItem6, reader);
                    value = hallRspForImproveItem6;
                }
                Cmd.HallRspForImproveItem hallRspForImproveItem7 = value;
                // msg from field 1, merged the same way as the other nested members.
                Cmd.Message msg = value.msg;
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message message = Read(msg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                if (message != null)
                {
                    hallRspForImproveItem7.msg = message;
                }
            }
        }
        // An empty payload returns a fresh instance, never null.
        if (value == null)
        {
            Cmd.HallRspForImproveItem hallRspForImproveItem8 = new Cmd.HallRspForImproveItem();
            ProtoBuf.ProtoReader.NoteObject(hallRspForImproveItem8, reader);
            value = hallRspForImproveItem8;
        }
        return value;
    }

    /// <summary>
    /// HallRspForInheritItem uses the same layout as HallRspForImproveItem: msg at 1, player at 2,
    /// bag at 3, each length-delimited and omitted when null, then extension data.
    /// </summary>
    private static void Write(Cmd.HallRspForInheritItem value, ProtoBuf.ProtoWriter writer)
    {
        // The exact runtime type is required; a derived instance throws.
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForInheritItem))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForInheritItem), ((object)value).GetType());
        }
        Cmd.Message message = value.msg;
        ProtoBuf.SubItemToken token;
        if (message != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            // player is field 2, matching the numbering in this type's Read.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            // bag is field 3; its nested bytes come from the HallRspForOpenBag writer.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads fields 1 to 3 into msg, player and bag, merging nested messages into existing ones.
    /// Any other number goes to extension data, and the result is never null.
    /// </summary>
    private static Cmd.HallRspForInheritItem Read(Cmd.HallRspForInheritItem value, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForInheritItem hallRspForInheritItem = new Cmd.HallRspForInheritItem();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForInheritItem, reader);
                            value = hallRspForInheritItem;
                        }
                        // Unknown field numbers are preserved for the next Write.
                        reader.AppendExtensionData(value);
                    }
                    else
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForInheritItem hallRspForInheritItem2 = new Cmd.HallRspForInheritItem();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForInheritItem2, reader);
                            value = hallRspForInheritItem2;
                        }
                        Cmd.HallRspForInheritItem hallRspForInheritItem3 = value;
                        // Field 3 is merged into the current bag when present.
                        Cmd.HallRspForOpenBag bag = value.bag;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (hallRspForOpenBag != null)
                        {
                            hallRspForInheritItem3.bag = hallRspForOpenBag;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Cmd.HallRspForInheritItem hallRspForInheritItem4 = new Cmd.HallRspForInheritItem();
                        ProtoBuf.ProtoReader.NoteObject(hallRspForInheritItem4, reader);
                        value = hallRspForInheritItem4;
                    }
                    Cmd.HallRspForInheritItem hallRspForInheritItem5 = value;
                    // Field 2 is merged into the current player when present.
                    Cmd.Player player = value.player;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Player player2 = Read(player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    if (player2 != null)
                    {
                        hallRspForInheritItem5.player = player2;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForInheritItem hallRspForInheritItem6 = new Cmd.HallRspForInheritItem();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForInheritItem6, reader);
                    value = hallRspForInheritItem6;
                }
                Cmd.HallRspForInheritItem hallRspForInheritItem7 = value;
                // Field 1 is merged into the current msg when present.
                Cmd.Message msg = value.msg;
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message message = Read(msg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                if (message != null)
                {
                    hallRspForInheritItem7.msg = message;
                }
            }
        }
        // Creates the instance when the stream held no fields for this message.
        if (value == null)
        {
            Cmd.HallRspForInheritItem hallRspForInheritItem8 = new Cmd.HallRspForInheritItem();
            ProtoBuf.ProtoReader.NoteObject(hallRspForInheritItem8, reader);
            value = hallRspForInheritItem8;
        }
        return value;
    }

    /// <summary>
    /// HallRspForInlayEq has the same wire layout as HallRspForImproveItem and
    /// HallRspForInheritItem: msg at 1, player at 2, bag at 3, then extension data.
    /// </summary>
    private static void Write(Cmd.HallRspForInlayEq value, ProtoBuf.ProtoWriter writer)
    {
        // A value of any other runtime type is rejected before writing.
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForInlayEq))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForInlayEq), ((object)value).GetType());
        }
        Cmd.Message message = value.msg;
        ProtoBuf.SubItemToken token;
        if (message != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            // player is written as field 2 with a back-patched length prefix.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            // bag is written as field 3.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads msg, player and bag from fields 1, 2 and 3, merging nested messages into any existing
    /// instances. Other numbers go to extension data, and the returned object is never null.
    /// </summary>
    private static Cmd.HallRspForInlayEq Read(Cmd.HallRspForInlayEq value, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForInlayEq hallRspForInlayEq = new Cmd.HallRspForInlayEq();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForInlayEq, reader);
                            value = hallRspForInlayEq;
                        }
                        // Unknown fields are kept on the object so Write can emit them again.
                        reader.AppendExtensionData(value);
                    }
                    else
                    {
                        if (value == null)
                        {
                            Cmd.HallRspForInlayEq hallRspForInlayEq2 = new Cmd.HallRspForInlayEq();
                            ProtoBuf.ProtoReader.NoteObject(hallRspForInlayEq2, reader);
                            value = hallRspForInlayEq2;
                        }
                        Cmd.HallRspForInlayEq hallRspForInlayEq3 = value;
                        // Field 3 is merged into the existing bag.
                        Cmd.HallRspForOpenBag bag = value.bag;
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        if (hallRspForOpenBag != null)
                        {
                            hallRspForInlayEq3.bag = hallRspForOpenBag;
                        }
                    }
                }
                else
                {
                    if (value == null)
                    {
                        Cmd.HallRspForInlayEq hallRspForInlayEq4 = new Cmd.HallRspForInlayEq();
                        ProtoBuf.ProtoReader.NoteObject(hallRspForInlayEq4, reader);
                        value = hallRspForInlayEq4;
                    }
                    Cmd.HallRspForInlayEq hallRspForInlayEq5 = value;
                    // Field 2 is merged into the existing player.
                    Cmd.Player player = value.player;
                    ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Cmd.Player player2 = Read(player, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token2, reader);
                    if (player2 != null)
                    {
                        hallRspForInlayEq5.player = player2;
                    }
                }
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForInlayEq hallRspForInlayEq6 = new Cmd.HallRspForInlayEq();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForInlayEq6, reader);
                    value = hallRspForInlayEq6;
                }
                Cmd.HallRspForInlayEq hallRspForInlayEq7 = value;
                // Field 1 is merged into the existing msg.
                Cmd.Message msg = value.msg;
                ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(reader);
                Cmd.Message message = Read(msg, reader);
                ProtoBuf.ProtoReader.EndSubItem(token3, reader);
                if (message != null)
                {
                    hallRspForInlayEq7.msg = message;
                }
            }
        }
        // An empty message still produces a registered instance.
        if (value == null)
        {
            Cmd.HallRspForInlayEq hallRspForInlayEq8 = new Cmd.HallRspForInlayEq();
            ProtoBuf.ProtoReader.NoteObject(hallRspForInlayEq8, reader);
            value = hallRspForInlayEq8;
        }
        return value;
    }

    /// <summary>
    /// Serializes HallRspForOpenBag as a single repeated field 1 of BagItem messages, followed by
    /// extension data. This is the message the other response types in this class embed as their
    /// bag.
    /// </summary>
    private static void Write(Cmd.HallRspForOpenBag value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForOpenBag))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForOpenBag), ((object)value).GetType());
        }
        // Each item gets its own header byte 0x0A and its own length prefix. A null list and an
        // empty list both write no entries.
        System.Collections.Generic.List<Cmd.BagItem> list = value.item_arr;
        if (list != null)
        {
            // Changing item_arr while this loop runs makes MoveNext throw
            // InvalidOperationException; the finally block still disposes the enumerator.
            System.Collections.Generic.List<Cmd.BagItem>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Cmd.BagItem item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // Each BagItem is written by its own overload inside the sub-item span opened
                    // just above.
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        // Extension data is appended after all items.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads BagItem entries from field 1. Every other field number is stored as extension data.
    /// The object is created on the first field or at the end, so the result is never null.
    /// </summary>
    private static Cmd.HallRspForOpenBag Read(Cmd.HallRspForOpenBag value, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (value == null)
                {
                    Cmd.HallRspForOpenBag hallRspForOpenBag = new Cmd.HallRspForOpenBag();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForOpenBag, reader);
                    value = hallRspForOpenBag;
                }
                // Unknown numbers are preserved instead of dropped.
                reader.AppendExtensionData(value);
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForOpenBag hallRspForOpenBag2 = new Cmd.HallRspForOpenBag();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForOpenBag2, reader);
                    value = hallRspForOpenBag2;
                }
                System.Collections.Generic.List<Cmd.BagItem> list = value.item_arr;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Cmd.BagItem>();
                }
                // The field number is captured so that consecutive field 1 entries are read in one
                // inner loop. An entry after a different field returns through the outer loop to
                // this branch.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<Cmd.BagItem> list2 = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each BagItem is read into a new object. For example, two consecutive entries
                    // append two items to list, one after the other.
                    Cmd.BagItem bagItem = Read((Cmd.BagItem)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list2.Add(bagItem);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
        }
        // With no fields on the wire, an empty instance is created and returned.
        if (value == null)
        {
            Cmd.HallRspForOpenBag hallRspForOpenBag3 = new Cmd.HallRspForOpenBag();
            ProtoBuf.ProtoReader.NoteObject(hallRspForOpenBag3, reader);
            value = hallRspForOpenBag3;
        }
        return value;
    }

    /// <summary>
    /// Serializes HallRspForOpenStorage with the same wire shape as HallRspForOpenBag: repeated
    /// BagItem messages at field 1, then extension data. Only the member name, itemArr, differs, so
    /// the bytes of one can be read as the other.
    /// </summary>
    private static void Write(Cmd.HallRspForOpenStorage value, ProtoBuf.ProtoWriter writer)
    {
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForOpenStorage))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForOpenStorage), ((object)value).GetType());
        }
        // Each BagItem becomes its own field 1 entry, header byte 0x0A. A null or empty itemArr
        // writes nothing.
        System.Collections.Generic.List<Cmd.BagItem> list = value.itemArr;
        if (list != null)
        {
            System.Collections.Generic.List<Cmd.BagItem>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Cmd.BagItem item = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    // The nested BagItem writer fills the sub-item span, and EndSubItem then
                    // back-patches its length.
                    Write(item, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        // Unknown fields retained from a previous Read are written last.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }

    /// <summary>
    /// Reads repeated BagItem entries from field 1 and routes all other numbers to extension data.
    /// Returns a new or merged instance, never null.
    /// </summary>
    private static Cmd.HallRspForOpenStorage Read(Cmd.HallRspForOpenStorage value, ProtoBuf.ProtoReader reader)
    {
        int num;
        while ((num = reader.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (value == null)
                {
                    Cmd.HallRspForOpenStorage hallRspForOpenStorage = new Cmd.HallRspForOpenStorage();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForOpenStorage, reader);
                    value = hallRspForOpenStorage;
                }
                // Any field number other than 1 is kept on the object.
                reader.AppendExtensionData(value);
            }
            else
            {
                if (value == null)
                {
                    Cmd.HallRspForOpenStorage hallRspForOpenStorage2 = new Cmd.HallRspForOpenStorage();
                    ProtoBuf.ProtoReader.NoteObject(hallRspForOpenStorage2, reader);
                    value = hallRspForOpenStorage2;
                }
                System.Collections.Generic.List<Cmd.BagItem> list = value.itemArr;
                if (list == null)
                {
                    list = new System.Collections.Generic.List<Cmd.BagItem>();
                }
                // Consecutive field 1 entries are consumed by the inner loop without going back
                // through the outer dispatch.
                int fieldNumber = reader.FieldNumber;
                do
                {
                    System.Collections.Generic.List<Cmd.BagItem> list2 = list;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    // Each storage item is read into a fresh BagItem rather than merged with an
                    // earlier one.
                    Cmd.BagItem bagItem = Read((Cmd.BagItem)null, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    list2.Add(bagItem);
                }
                while (reader.TryReadFieldHeader(fieldNumber));
            }
        }
        // An empty payload yields an empty, registered instance.
        if (value == null)
        {
            Cmd.HallRspForOpenStorage hallRspForOpenStorage3 = new Cmd.HallRspForOpenStorage();
            ProtoBuf.ProtoReader.NoteObject(hallRspForOpenStorage3, reader);
            value = hallRspForOpenStorage3;
        }
        return value;
    }

    /// <summary>
    /// Serializes HallRspForOpenTreasureBox: msg at 1, bag at 2, player at 3, then a repeated Award
    /// message at field 4, and finally extension data. Null members are omitted, and the fields are
    /// emitted in ascending number order.
    /// </summary>
    private static void Write(Cmd.HallRspForOpenTreasureBox value, ProtoBuf.ProtoWriter writer)
    {
        // The runtime type must match exactly, or an exception is thrown before any output.
        if (((object)value).GetType() != (object)typeof(Cmd.HallRspForOpenTreasureBox))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HallRspForOpenTreasureBox), ((object)value).GetType());
        }
        Cmd.Message message = value.msg;
        ProtoBuf.SubItemToken token;
        if (message != null)
        {
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(message, writer);
            Write(message, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.HallRspForOpenBag bag = value.bag;
        if (bag != null)
        {
            // bag is field 2 here, as in HallRspForHatchPetsEgg, not field 3.
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
            Write(bag, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        Cmd.Player player = value.player;
        if (player != null)
        {
            // player is field 3, written with the same length-prefix pattern.
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
            token = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
            Write(player, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // Each award is its own field 4 entry with header byte (4 << 3) | 2 = 0x22. Three awards
        // produce three separate headers. A null or empty itemArr writes none.
        System.Collections.Generic.List<Cmd.Award> list = value.itemArr;
        if (list != null)
        {
            // Modifying itemArr during this loop makes MoveNext throw; the finally block still
            // disposes the enumerator.
            System.Collections.Generic.List<Cmd.Award>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    Cmd.Award award = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                    token = ProtoBuf.ProtoWriter.StartSubItem(award, writer);
                    // The token opened just above must be closed by EndSubItem before the next
                    // award starts, so that each length prefix covers only its own Award.
                    Write(award, writer);
                    ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
        // Unknown fields stored on this object are appended after the awards.
        ProtoBuf.ProtoWriter.AppendExtensionData(value, writer);
    }
}
