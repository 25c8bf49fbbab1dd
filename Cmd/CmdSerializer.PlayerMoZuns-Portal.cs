/*
 * Static Read and Write overloads on this partial TypeModel convert several Cmd message types to
 * and from the protobuf wire format using protobuf-net's ProtoReader and ProtoWriter. Each Write
 * first checks the exact runtime type. It then emits every non-default field in field-number order
 * with its wire type, hands nested messages to the matching Write overload inside a
 * length-prefixed sub-item, and ends with any preserved extension data. Each Read loops over field
 * headers until the current message ends and creates the instance lazily on the first field, or at
 * the end if no field arrived. It dispatches on the field number and routes unknown numbers into
 * extension data. Nested and repeated messages call back into other Read and Write overloads, so
 * the overloads work together as one recursive serializer.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Reads a PlayerMoZuns from the current scope of source. The caller may pass an existing
    /// instance to fill, or null to have one created. The loop ends when ReadFieldHeader returns
    /// zero, which happens at the end of the enclosing data or sub-item. Because of the fallback
    /// after the loop, the method never returns null, even for an empty message.
    /// </summary>
    private static global::Cmd.PlayerMoZuns Read(global::Cmd.PlayerMoZuns instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                // The object is created only when the first field arrives. It is registered with
                // NoteObject immediately, before any nested content is read, so the reader knows
                // the object being built while it descends into the units.
                if (instance == null)
                {
                    instance = new global::Cmd.PlayerMoZuns();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                List<global::Cmd.MoZunUnit> moZunUnits = instance.moZunUnits;
                // When the instance has no list yet, a fresh list is made locally so the run of
                // units below has somewhere to be collected.
                if (moZunUnits == null)
                {
                    moZunUnits = new List<global::Cmd.MoZunUnit>();
                }
                // Unpacked repeated messages arrive as one header per element. The current field
                // number is saved so the do/while can keep consuming consecutive field-1 entries.
                // With three units in a row, the body runs three times, and TryReadFieldHeader
                // then fails on whatever follows, leaving that header for the outer loop.
                int fieldNumber = source.FieldNumber;
                do
                {
                    List<global::Cmd.MoZunUnit> list = moZunUnits;
                    // Each element is length-delimited. StartSubItem limits the reader to that
                    // element's bytes, and the nested Read is given default so it builds a new
                    // MoZunUnit. EndSubItem then returns the reader to this message's scope before
                    // the element is added.
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.MoZunUnit instance2 = global::CmdSerializer.Read(default(global::Cmd.MoZunUnit), source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    list.Add(instance2);
                }
                while (source.TryReadFieldHeader(fieldNumber));
                // Skipping the shared code below returns to the outer loop, which reads the header
                // that TryReadFieldHeader declined to consume.
                continue;
            }
            if (instance == null)
            {
                instance = new global::Cmd.PlayerMoZuns();
                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
            }
            // A field number with no case here is stored as extension data on the instance rather
            // than discarded, so a later Write on the same object can emit it again through
            // AppendExtensionData.
            source.AppendExtensionData(instance);
        }
        // Zero bytes for this message means the loop body never ran. In that case a new,
        // registered instance is still produced here.
        bool flag = instance == null;
        if (flag)
        {
            instance = new global::Cmd.PlayerMoZuns();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a PlayerPKResult into dest. Default values are skipped: a cid of 0 produces no bytes
    /// at all, and when the message is read back, cid stays whatever the new instance was
    /// constructed with.
    /// </summary>
    private static void Write(global::Cmd.PlayerPKResult instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance makes ThrowUnexpectedSubtype throw,
        // because this method writes only the fields it knows for PlayerPKResult.
        bool flag = instance.GetType() != typeof(global::Cmd.PlayerPKResult);
        if (flag)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PlayerPKResult), instance.GetType());
        }
        long num = instance.cid;
        if (num != 0L)
        {
            // Field 1 uses the Variant wire type with a 64-bit value. A negative cid is encoded in
            // the full ten-byte varint form, while small positive values take one or two bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        // Unknown fields captured when this object was read are written after the known ones, so
        // an object that is read and then written again keeps fields this code has no case for.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Uses the same loop shape as the PlayerMoZuns reader: lazy creation on the first field, field
    /// 1 into cid, and anything else into extension data. If field 1 appears twice, the second
    /// ReadInt64 overwrites the first, so the last value on the wire wins.
    /// </summary>
    private static global::Cmd.PlayerPKResult Read(global::Cmd.PlayerPKResult instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num == 1)
            {
                if (instance == null)
                {
                    instance = new global::Cmd.PlayerPKResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                instance.cid = source.ReadInt64();
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.PlayerPKResult();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
        }
        bool flag = instance == null;
        if (flag)
        {
            instance = new global::Cmd.PlayerPKResult();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes the PK statistics as fields 1 to 6 in ascending order. The ints are Variant encoded
    /// and the two rates are Fixed32. Each value that equals zero is omitted.
    /// </summary>
    private static void Write(global::Cmd.PlayerPKResultRsp instance, global::ProtoBuf.ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(global::Cmd.PlayerPKResultRsp);
        if (flag)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PlayerPKResultRsp), instance.GetType());
        }
        int num = instance.currentBilling;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        int num2 = instance.challengeTotal;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        // Floats take the Fixed32 wire type, four bytes each. The != 0f test treats -0f as equal
        // to zero, so a negative zero is not written. NaN compares unequal to zero, so it is
        // written.
        float num3 = instance.challengeWinRate;
        if (num3 != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num3, dest);
        }
        int num4 = instance.beChallengedTotal;
        if (num4 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
        }
        float num5 = instance.beChallengedWinRate;
        if (num5 != 0f)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, dest);
            global::ProtoBuf.ProtoWriter.WriteSingle(num5, dest);
        }
        int num6 = instance.bestBilling;
        if (num6 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Dispatches through a chain of nested != tests. Each of fields 1 to 6 lands in its own else
    /// branch, and every other number falls through to the innermost branch, which stores extension
    /// data. Fields may arrive in any order, and each branch creates the instance if needed before
    /// assigning.
    /// </summary>
    private static global::Cmd.PlayerPKResultRsp Read(global::Cmd.PlayerPKResultRsp instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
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
                                    if (instance == null)
                                    {
                                        instance = new global::Cmd.PlayerPKResultRsp();
                                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                    }
                                    source.AppendExtensionData(instance);
                                }
                                else
                                {
                                    if (instance == null)
                                    {
                                        instance = new global::Cmd.PlayerPKResultRsp();
                                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                    }
                                    instance.bestBilling = source.ReadInt32();
                                }
                            }
                            else
                            {
                                if (instance == null)
                                {
                                    instance = new global::Cmd.PlayerPKResultRsp();
                                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                }
                                // ReadSingle consumes the four-byte Fixed32 value that the writer
                                // uses for fields 3 and 5.
                                instance.beChallengedWinRate = source.ReadSingle();
                            }
                        }
                        else
                        {
                            if (instance == null)
                            {
                                instance = new global::Cmd.PlayerPKResultRsp();
                                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            instance.beChallengedTotal = source.ReadInt32();
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.PlayerPKResultRsp();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.challengeWinRate = source.ReadSingle();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.PlayerPKResultRsp();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.challengeTotal = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.PlayerPKResultRsp();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // Field 1 is the outermost else because the chain tests inequality first. Reading
                // a field twice leaves the later value, as with every scalar here.
                instance.currentBilling = source.ReadInt32();
            }
        }
        bool flag = instance == null;
        if (flag)
        {
            instance = new global::Cmd.PlayerPKResultRsp();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a PNPC with nine fields: scalars, a nested Position, a string, repeated ints and
    /// three repeated message lists. A null list or a null nested object is skipped entirely, so a
    /// null list and an empty list produce the same bytes.
    /// </summary>
    private static void Write(global::Cmd.PNPC instance, global::ProtoBuf.ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(global::Cmd.PNPC);
        if (flag)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PNPC), instance.GetType());
        }
        long num = instance.cid;
        if (num != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(num, dest);
        }
        global::Cmd.Position pos = instance.pos;
        bool flag2 = pos != null;
        if (flag2)
        {
            // A nested message is written as field 2 with the String (length-delimited) wire type.
            // StartSubItem and EndSubItem surround the nested Write so the length prefix can be
            // completed once the size of the Position is known.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(pos, dest);
            global::CmdSerializer.Write(pos, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        int num2 = instance.res_id;
        if (num2 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
        }
        // funcIdArr is written unpacked, with its own field-4 header before each element. A list
        // [7, 9] therefore becomes two header-plus-varint pairs rather than one length-prefixed
        // block. The reader below accepts both forms.
        List<int> list = instance.funcIdArr;
        bool flag3 = list != null;
        if (flag3)
        {
            List<int> list2 = list;
            foreach (int value in list2)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }
        List<global::Cmd.Mission> missions = instance.missions;
        bool flag4 = missions != null;
        if (flag4)
        {
            List<global::Cmd.Mission> list3 = missions;
            // Each Mission is written as its own length-delimited field-5 entry, with the sub-item
            // wrapped around the Mission writer. Element order in the list is the order on the
            // wire.
            foreach (global::Cmd.Mission mission in list3)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mission, dest);
                global::CmdSerializer.Write(mission, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        string name = instance.name;
        // Null and empty strings are both left out, so a reader cannot tell them apart; either one
        // produces no field 6.
        bool flag5 = name != null && name != "";
        if (flag5)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(name, dest);
        }
        List<global::Cmd.PNPC.SellItem> itemArr = instance.itemArr;
        bool flag6 = itemArr != null;
        if (flag6)
        {
            List<global::Cmd.PNPC.SellItem> list4 = itemArr;
            // Sell items follow the same pattern as missions, one length-delimited field-7 entry
            // per element, encoded by the SellItem writer further down.
            foreach (global::Cmd.PNPC.SellItem sellItem in list4)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(sellItem, dest);
                global::CmdSerializer.Write(sellItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        // needRefresh is a plain int, written only when it is non-zero, like the other scalars.
        int num3 = instance.needRefresh;
        if (num3 != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
        }
        List<global::Cmd.Talk> talk = instance.talk;
        bool flag7 = talk != null;
        if (flag7)
        {
            List<global::Cmd.Talk> list5 = talk;
            foreach (global::Cmd.Talk talk2 in list5)
            {
                // Talk entries use field 9 with the String wire type, one sub-item per element.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(talk2, dest);
                global::CmdSerializer.Write(talk2, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Uses the same nested dispatch as above, nine cases deep. Repeated fields 4, 5, 7 and 9 each
    /// drain a run of same-numbered entries in a do/while before returning to the outer loop. A
    /// later run of the same field, separated by other fields, enters its branch again.
    /// </summary>
    private static global::Cmd.PNPC Read(global::Cmd.PNPC instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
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
                                    if (num != 7)
                                    {
                                        if (num != 8)
                                        {
                                            if (num != 9)
                                            {
                                                if (instance == null)
                                                {
                                                    instance = new global::Cmd.PNPC();
                                                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                                }
                                                source.AppendExtensionData(instance);
                                            }
                                            else
                                            {
                                                if (instance == null)
                                                {
                                                    instance = new global::Cmd.PNPC();
                                                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                                }
                                                List<global::Cmd.Talk> list = instance.talk;
                                                bool flag = list == null;
                                                if (flag)
                                                {
                                                    list = new List<global::Cmd.Talk>();
                                                }
                                                // The Talk run is read like the MoZunUnit run: the
                                                // saved field number keeps the do/while going while
                                                // the next header is still field 9, and each element
                                                // is read as a new Talk.
                                                int fieldNumber = source.FieldNumber;
                                                do
                                                {
                                                    List<global::Cmd.Talk> obj = list;
                                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                                    global::Cmd.Talk instance2 = global::CmdSerializer.Read(default(global::Cmd.Talk), source);
                                                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                                    obj.Add(instance2);
                                                }
                                                while (source.TryReadFieldHeader(fieldNumber));
                                            }
                                        }
                                        else
                                        {
                                            if (instance == null)
                                            {
                                                instance = new global::Cmd.PNPC();
                                                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                            }
                                            // The needRefresh int is read as a Variant. Like other
                                            // scalars, it overwrites any earlier value.
                                            instance.needRefresh = source.ReadInt32();
                                        }
                                    }
                                    else
                                    {
                                        if (instance == null)
                                        {
                                            instance = new global::Cmd.PNPC();
                                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                        }
                                        List<global::Cmd.PNPC.SellItem> list2 = instance.itemArr;
                                        bool flag2 = list2 == null;
                                        if (flag2)
                                        {
                                            list2 = new List<global::Cmd.PNPC.SellItem>();
                                        }
                                        // Sell items are read one sub-item at a time. Passing
                                        // default to the SellItem reader gives each element its
                                        // own new object.
                                        int fieldNumber2 = source.FieldNumber;
                                        do
                                        {
                                            List<global::Cmd.PNPC.SellItem> obj2 = list2;
                                            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                            global::Cmd.PNPC.SellItem instance3 = global::CmdSerializer.Read(default(global::Cmd.PNPC.SellItem), source);
                                            global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                            obj2.Add(instance3);
                                        }
                                        while (source.TryReadFieldHeader(fieldNumber2));
                                    }
                                }
                                else
                                {
                                    if (instance == null)
                                    {
                                        instance = new global::Cmd.PNPC();
                                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                    }
                                    global::Cmd.PNPC pnpc = instance;
                                    // The string is assigned only when ReadString returns
                                    // non-null, so a present field 6 never sets name to null.
                                    string text = source.ReadString();
                                    bool flag3 = text != null;
                                    if (flag3)
                                    {
                                        pnpc.name = text;
                                    }
                                }
                            }
                            else
                            {
                                if (instance == null)
                                {
                                    instance = new global::Cmd.PNPC();
                                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                                }
                                List<global::Cmd.Mission> list3 = instance.missions;
                                bool flag4 = list3 == null;
                                if (flag4)
                                {
                                    list3 = new List<global::Cmd.Mission>();
                                }
                                // Missions are read in the same run-draining loop, each element
                                // bounded by its own sub-item token.
                                int fieldNumber3 = source.FieldNumber;
                                do
                                {
                                    List<global::Cmd.Mission> obj3 = list3;
                                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                    global::Cmd.Mission instance4 = global::CmdSerializer.Read(default(global::Cmd.Mission), source);
                                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                                    obj3.Add(instance4);
                                }
                                while (source.TryReadFieldHeader(fieldNumber3));
                            }
                        }
                        else
                        {
                            if (instance == null)
                            {
                                instance = new global::Cmd.PNPC();
                                global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                            }
                            List<int> list4 = instance.funcIdArr;
                            bool flag5 = list4 == null;
                            if (flag5)
                            {
                                list4 = new List<int>();
                            }
                            // Repeated ints may arrive packed or unpacked. If the wire type is not
                            // String, each value has its own header and the do/while reads the
                            // run. If it is String, the values sit in one length-prefixed block,
                            // and HasSubValue keeps reading varints until that block is used up.
                            // For example, a packed [7, 9] holds a length of 2 followed by the
                            // varints 7 and 9.
                            bool flag6 = source.WireType != global::ProtoBuf.WireType.String;
                            if (flag6)
                            {
                                int fieldNumber4 = source.FieldNumber;
                                do
                                {
                                    list4.Add(source.ReadInt32());
                                }
                                while (source.TryReadFieldHeader(fieldNumber4));
                            }
                            else
                            {
                                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                                while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                                {
                                    list4.Add(source.ReadInt32());
                                }
                                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                            }
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.PNPC();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        // res_id is read as a 32-bit Variant value.
                        instance.res_id = source.ReadInt32();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.PNPC();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::Cmd.PNPC pnpc2 = instance;
                    // The current pos is passed to the Position reader so that reader can fill the
                    // existing object. The result is stored back only when it is non-null, so an
                    // existing pos is never cleared by this field.
                    global::Cmd.Position pos = instance.pos;
                    global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                    global::Cmd.Position position = global::CmdSerializer.Read(pos, source);
                    global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                    bool flag7 = position != null;
                    if (flag7)
                    {
                        pnpc2.pos = position;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.PNPC();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                // cid is read as a 64-bit Variant, matching WriteInt64 in the writer.
                instance.cid = source.ReadInt64();
            }
        }
        bool flag8 = instance == null;
        if (flag8)
        {
            instance = new global::Cmd.PNPC();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a sell item: the nested BagItem as a length-delimited field 1, type as a Variant when
    /// non-zero, and effect only when true. A false effect produces no bytes, because false is the
    /// default.
    /// </summary>
    private static void Write(global::Cmd.PNPC.SellItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(global::Cmd.PNPC.SellItem);
        if (flag)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PNPC.SellItem), instance.GetType());
        }
        global::Cmd.BagItem item = instance.item;
        bool flag2 = item != null;
        if (flag2)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
            global::CmdSerializer.Write(item, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        int num = instance.type;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        bool flag3 = instance.effect;
        if (flag3)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            // WriteBoolean writes a Variant, so a true value takes a single byte after the field-3
            // header.
            global::ProtoBuf.ProtoWriter.WriteBoolean(flag3, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads a sell item with the same three-case dispatch. Unknown numbers go to extension data,
    /// and an empty sub-item still yields a new SellItem.
    /// </summary>
    private static global::Cmd.PNPC.SellItem Read(global::Cmd.PNPC.SellItem instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.PNPC.SellItem();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.PNPC.SellItem();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.effect = source.ReadBoolean();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.PNPC.SellItem();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    instance.type = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.PNPC.SellItem();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                global::Cmd.PNPC.SellItem sellItem = instance;
                // The existing BagItem is handed to its reader so that reader can fill it. The
                // returned object replaces item only when it is non-null.
                global::Cmd.BagItem bagItem = instance.item;
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                global::Cmd.BagItem item = global::CmdSerializer.Read(bagItem, source);
                global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                bool flag = item != null;
                if (flag)
                {
                    sellItem.item = item;
                }
            }
        }
        bool flag2 = instance == null;
        if (flag2)
        {
            instance = new global::Cmd.PNPC.SellItem();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a bulletin as three fields. title and content are skipped when null or empty, and
    /// type is skipped when it is zero.
    /// </summary>
    private static void Write(global::Cmd.PopupBulletin instance, global::ProtoBuf.ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(global::Cmd.PopupBulletin);
        if (flag)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.PopupBulletin), instance.GetType());
        }
        string title = instance.title;
        bool flag2 = title != null && title != "";
        if (flag2)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(title, dest);
        }
        string content = instance.content;
        bool flag3 = content != null && content != "";
        if (flag3)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(content, dest);
        }
        int num = instance.type;
        if (num != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
        }
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }

    /// <summary>
    /// Reads the bulletin fields in any order. Each string is assigned only when ReadString returns
    /// non-null, so a string already on a passed-in instance survives a null result.
    /// </summary>
    private static global::Cmd.PopupBulletin Read(global::Cmd.PopupBulletin instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (num != 3)
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.PopupBulletin();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.PopupBulletin();
                            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                        }
                        instance.type = source.ReadInt32();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.PopupBulletin();
                        global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                    }
                    global::Cmd.PopupBulletin popupBulletin = instance;
                    string text = source.ReadString();
                    bool flag = text != null;
                    if (flag)
                    {
                        popupBulletin.content = text;
                    }
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.PopupBulletin();
                    global::ProtoBuf.ProtoReader.NoteObject(instance, source);
                }
                global::Cmd.PopupBulletin popupBulletin2 = instance;
                string text2 = source.ReadString();
                bool flag2 = text2 != null;
                if (flag2)
                {
                    popupBulletin2.title = text2;
                }
            }
        }
        bool flag3 = instance == null;
        if (flag3)
        {
            instance = new global::Cmd.PopupBulletin();
            global::ProtoBuf.ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a Portal in field order 1 to 11. pos and mapInfo are nested messages wrapped in
    /// sub-items, key is a string, targetCid is 64-bit, and the rest are 32-bit ints. Each field is
    /// omitted when it is null, empty or zero.
    /// </summary>
    private static void Write(global::Cmd.Portal instance, global::ProtoBuf.ProtoWriter dest)
    {
        bool flag = instance.GetType() != typeof(global::Cmd.Portal);
        if (flag)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.Portal), instance.GetType());
        }
        global::Cmd.Position pos = instance.pos;
        bool flag2 = pos != null;
        if (flag2)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(pos, dest);
            global::CmdSerializer.Write(pos, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        int res_id = instance.res_id;
        if (res_id != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(res_id, dest);
        }
        int type = instance.type;
        if (type != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(type, dest);
        }
        int target = instance.target;
        if (target != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(target, dest);
        }
        int lv_limit = instance.lv_limit;
        if (lv_limit != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(lv_limit, dest);
        }
        global::Cmd.MapInfo mapInfo = instance.mapInfo;
        bool flag3 = mapInfo != null;
        if (flag3)
        {
            // mapInfo is written as a length-delimited field 6 through its own Write overload, and
            // only when it is non-null.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(mapInfo, dest);
            global::CmdSerializer.Write(mapInfo, dest);
            global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
        }
        string key = instance.key;
        // An empty key is treated like a null one and produces no field 7.
        bool flag4 = key != null && key != "";
        if (flag4)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(key, dest);
        }
        // targetCid uses WriteInt64 under a Variant header, the same encoding as the cid fields in
        // the other messages.
        long targetCid = instance.targetCid;
        if (targetCid != 0L)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt64(targetCid, dest);
        }
        int status = instance.status;
        if (status != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(status, dest);
        }
        int targetDirect = instance.targetDirect;
        if (targetDirect != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(targetDirect, dest);
        }
        int difficulty = instance.difficulty;
        if (difficulty != 0)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(difficulty, dest);
        }
        // Preserved unknown fields come last, after field 11, which also keeps any extension field
        // numbers beyond this message's known range.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
    }
}
