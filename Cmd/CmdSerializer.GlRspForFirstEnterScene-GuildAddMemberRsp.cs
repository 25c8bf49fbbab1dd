/*
 * Converts a set of Cmd message types to and from the protobuf wire format through protobuf-net's
 * ProtoReader and ProtoWriter. Each Write method rejects subtypes, emits every field that differs
 * from its default as a header plus value, and then appends any extension data held on the
 * instance. Each Read method loops over field headers until the reader reports zero. It branches
 * on the field number, creates the target instance on first need and registers it with the reader,
 * and reads nested messages between StartSubItem and EndSubItem through the matching Read
 * overload. Field numbers it does not recognise are kept as extension data, so re-writing an
 * object puts them back on the wire.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using System.Collections.Generic;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Fills a GlRspForFirstEnterScene from the reader, or merges into the one passed in, and
    /// returns it. Fields 1 to 29 map to named members; any other positive number is kept as
    /// extension data. When a field number repeats, a scalar member ends up with the last value
    /// read. A nested message member is merged with the value it already holds rather than
    /// replaced. A repeated member gets the new elements added after any existing ones.
    /// </summary>
    private static global::Cmd.GlRspForFirstEnterScene Read(global::Cmd.GlRspForFirstEnterScene instance, ProtoReader source)
    {
        // Holds the current field number; ReadFieldHeader also records the wire type, which the
        // list branches check further down.
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the enclosing sub-item, which
        // ends the loop. Fields can therefore arrive in any order, and a field that never appears
        // leaves its member untouched.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            // One token is shared by every branch that opens a sub-item; each branch starts and
            // ends its own sub-item within the same pass, so the variable is never held across
            // loop iterations.
            SubItemToken token;
            // The nested tests peel off one field number per level: 1 is msg, 2 sceneId, 3
            // sceneType, 4 mapInfo, 5 storageBagPrice, 6 player, 7 missionInfo and 8
            // professionDetail. Each match runs the else branch at the matching depth further
            // down. For example, num = 3 fails the first two tests, passes the third, and lands in
            // the sceneType branch.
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
                                            // Continuing the chain: 9 is guideNumberLimit, 10
                                            // stallRate, 11 blackList, 12 bulletinList, 13
                                            // popupBulletin, 14 drinkBloodBottleCD, 15
                                            // difficultyAction and 16 pidHpRatio.
                                            if (num != 9)
                                            {
                                                if (num != 10)
                                                {
                                                    if (num != 11)
                                                    {
                                                        if (num != 12)
                                                        {
                                                            if (num != 13)
                                                            {
                                                                if (num != 14)
                                                                {
                                                                    if (num != 15)
                                                                    {
                                                                        if (num != 16)
                                                                        {
                                                                            // Continuing the chain: 17 is firstRechargeStatus,
                                                                            // 18 actionpointRecoverMinute, 19
                                                                            // lastActionpointRecoverTime, 20 actionpointExpRate,
                                                                            // 21 actionpointItemRate, 22 hookTimeRemain, 23
                                                                            // hookTimePrice, 24 disableRecharge, 25
                                                                            // maxEquipmentLv, 26 maxEquipmentQuality, 27
                                                                            // functionList, 28 carnivalFlag and 29
                                                                            // selectStoneOpen.
                                                                            if (num != 17)
                                                                            {
                                                                                if (num != 18)
                                                                                {
                                                                                    if (num != 19)
                                                                                    {
                                                                                        if (num != 20)
                                                                                        {
                                                                                            if (num != 21)
                                                                                            {
                                                                                                if (num != 22)
                                                                                                {
                                                                                                    if (num != 23)
                                                                                                    {
                                                                                                        if (num != 24)
                                                                                                        {
                                                                                                            if (num != 25)
                                                                                                            {
                                                                                                                if (num != 26)
                                                                                                                {
                                                                                                                    if (num != 27)
                                                                                                                    {
                                                                                                                        if (num != 28)
                                                                                                                        {
                                                                                                                            if (num != 29)
                                                                                                                            {
                                                                                                                                // Reached for any field number above 29, because the
                                                                                                                                // loop condition already excludes zero and below.
                                                                                                                                // The instance must exist before the unknown field
                                                                                                                                // can be attached to it.
                                                                                                                                if (instance == null)
                                                                                                                                {
                                                                                                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                                    // NoteObject registers the new object with the
                                                                                                                                    // reader's reference tracking before any member is
                                                                                                                                    // filled. Each branch repeats this pair, so
                                                                                                                                    // whichever field arrives first creates and
                                                                                                                                    // registers the object exactly once.
                                                                                                                                    ProtoReader.NoteObject(instance, source);
                                                                                                                                }
                                                                                                                                // Copies the unrecognised field, header and payload,
                                                                                                                                // into the instance's extension store. This moves
                                                                                                                                // the reader past the field so the loop can
                                                                                                                                // continue, and lets a later Write emit it again
                                                                                                                                // unchanged.
                                                                                                                                source.AppendExtensionData(instance);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (instance == null)
                                                                                                                                {
                                                                                                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                                    ProtoReader.NoteObject(instance, source);
                                                                                                                                }
                                                                                                                                // Field 29, read as a varint int32; a second
                                                                                                                                // occurrence overwrites the first.
                                                                                                                                instance.selectStoneOpen = source.ReadInt32();
                                                                                                                            }
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (instance == null)
                                                                                                                            {
                                                                                                                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                                ProtoReader.NoteObject(instance, source);
                                                                                                                            }
                                                                                                                            // Field 28, read as a varint; protobuf treats any
                                                                                                                            // non-zero value as true, so a wire value of 2 still
                                                                                                                            // gives true.
                                                                                                                            instance.carnivalFlag = source.ReadBoolean();
                                                                                                                        }
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if (instance == null)
                                                                                                                        {
                                                                                                                            instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                            ProtoReader.NoteObject(instance, source);
                                                                                                                        }
                                                                                                                        // Field 27, a repeated int32 that may arrive in
                                                                                                                        // either of the two protobuf encodings for repeated
                                                                                                                        // scalars, so both are handled.
                                                                                                                        global::System.Collections.Generic.List<int> fieldValue = instance.functionList;
                                                                                                                        if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<int>();
                                                                                                                        // The packed form uses wire type String: one
                                                                                                                        // length-prefixed block holding back-to-back
                                                                                                                        // varints. For example, the values 3 and 5 packed
                                                                                                                        // are a length of 2 followed by bytes 03 and 05, and
                                                                                                                        // the inner loop adds 3 and then 5.
                                                                                                                        if (source.WireType == WireType.String)
                                                                                                                        {
                                                                                                                            token = ProtoReader.StartSubItem(source);
                                                                                                                            // HasSubValue keeps returning true while bytes
                                                                                                                            // remain inside the length-prefixed block. The loop
                                                                                                                            // therefore stops exactly at the block's end, and an
                                                                                                                            // empty block adds nothing.
                                                                                                                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                                                                                                                            {
                                                                                                                                fieldValue.Add(source.ReadInt32());
                                                                                                                            }
                                                                                                                            // Closing the sub-item checks that the reader ended
                                                                                                                            // exactly at the block boundary and restores the
                                                                                                                            // outer message's limit, so the outer loop resumes
                                                                                                                            // at the next field.
                                                                                                                            ProtoReader.EndSubItem(token, source);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            // The unpacked form repeats the header once per
                                                                                                                            // element. The field number is remembered so that
                                                                                                                            // TryReadFieldHeader consumes the next header only
                                                                                                                            // when it carries the same number. A different
                                                                                                                            // number is left unread for the outer loop, which
                                                                                                                            // then dispatches it normally.
                                                                                                                            int field = source.FieldNumber;
                                                                                                                            do
                                                                                                                            {
                                                                                                                                // The first element's header has already been read
                                                                                                                                // by the outer loop, so the do-while reads a value
                                                                                                                                // before it tests for another header.
                                                                                                                                fieldValue.Add(source.ReadInt32());
                                                                                                                            } while (source.TryReadFieldHeader(field));
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (instance == null)
                                                                                                                    {
                                                                                                                        instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                        ProtoReader.NoteObject(instance, source);
                                                                                                                    }
                                                                                                                    // Field 26, varint int32.
                                                                                                                    instance.maxEquipmentQuality = source.ReadInt32();
                                                                                                                }
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (instance == null)
                                                                                                                {
                                                                                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                    ProtoReader.NoteObject(instance, source);
                                                                                                                }
                                                                                                                // Field 25, varint int32.
                                                                                                                instance.maxEquipmentLv = source.ReadInt32();
                                                                                                            }
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (instance == null)
                                                                                                            {
                                                                                                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                                ProtoReader.NoteObject(instance, source);
                                                                                                            }
                                                                                                            // Field 24, varint int32.
                                                                                                            instance.disableRecharge = source.ReadInt32();
                                                                                                        }
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (instance == null)
                                                                                                        {
                                                                                                            instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                            ProtoReader.NoteObject(instance, source);
                                                                                                        }
                                                                                                        // Field 23, a repeated nested message. Messages are
                                                                                                        // never packed, so only the one-header-per-element
                                                                                                        // form exists and no wire-type test is needed.
                                                                                                        global::System.Collections.Generic.List<global::Cmd.HookTimeItem> fieldValue = instance.hookTimePrice;
                                                                                                        if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<global::Cmd.HookTimeItem>();
                                                                                                        int field = source.FieldNumber;
                                                                                                        do
                                                                                                        {
                                                                                                            // Each element is its own length-prefixed block.
                                                                                                            // Read is passed null, so every element is a fresh
                                                                                                            // HookTimeItem rather than a merge into an earlier
                                                                                                            // one.
                                                                                                            token = ProtoReader.StartSubItem(source);
                                                                                                            fieldValue.Add(Read((global::Cmd.HookTimeItem)null, source));
                                                                                                            ProtoReader.EndSubItem(token, source);
                                                                                                        } while (source.TryReadFieldHeader(field));
                                                                                                    }
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (instance == null)
                                                                                                    {
                                                                                                        instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                        ProtoReader.NoteObject(instance, source);
                                                                                                    }
                                                                                                    // Field 22, varint int32.
                                                                                                    instance.hookTimeRemain = source.ReadInt32();
                                                                                                }
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (instance == null)
                                                                                                {
                                                                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                    ProtoReader.NoteObject(instance, source);
                                                                                                }
                                                                                                // Field 21, varint int32.
                                                                                                instance.actionpointItemRate = source.ReadInt32();
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (instance == null)
                                                                                            {
                                                                                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                                ProtoReader.NoteObject(instance, source);
                                                                                            }
                                                                                            // Field 20, varint int32.
                                                                                            instance.actionpointExpRate = source.ReadInt32();
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (instance == null)
                                                                                        {
                                                                                            instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                            ProtoReader.NoteObject(instance, source);
                                                                                        }
                                                                                        // Field 19, varint int32.
                                                                                        instance.lastActionpointRecoverTime = source.ReadInt32();
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (instance == null)
                                                                                    {
                                                                                        instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                        ProtoReader.NoteObject(instance, source);
                                                                                    }
                                                                                    // Field 18, varint int32.
                                                                                    instance.actionpointRecoverMinute = source.ReadInt32();
                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                if (instance == null)
                                                                                {
                                                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                    ProtoReader.NoteObject(instance, source);
                                                                                }
                                                                                // Field 17, varint int32.
                                                                                instance.firstRechargeStatus = source.ReadInt32();
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (instance == null)
                                                                            {
                                                                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                                ProtoReader.NoteObject(instance, source);
                                                                            }
                                                                            // Field 16, repeated int32, read in packed or
                                                                            // unpacked form by the same wire-type test that
                                                                            // field 27 uses.
                                                                            global::System.Collections.Generic.List<int> fieldValue = instance.pidHpRatio;
                                                                            if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<int>();
                                                                            if (source.WireType == WireType.String)
                                                                            {
                                                                                token = ProtoReader.StartSubItem(source);
                                                                                while (ProtoReader.HasSubValue(WireType.Variant, source))
                                                                                {
                                                                                    fieldValue.Add(source.ReadInt32());
                                                                                }
                                                                                ProtoReader.EndSubItem(token, source);
                                                                            }
                                                                            else
                                                                            {
                                                                                // Unpacked branch: for example, three headers for
                                                                                // field 16 in a row with values 1, 2 and 3 add all
                                                                                // three here in one pass of the do-while.
                                                                                int field = source.FieldNumber;
                                                                                do
                                                                                {
                                                                                    fieldValue.Add(source.ReadInt32());
                                                                                } while (source.TryReadFieldHeader(field));
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        if (instance == null)
                                                                        {
                                                                            instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                            ProtoReader.NoteObject(instance, source);
                                                                        }
                                                                        // Field 15, a repeated nested message, read one
                                                                        // length-prefixed DifficultyAction per header.
                                                                        global::System.Collections.Generic.List<global::Cmd.DifficultyAction> fieldValue = instance.difficultyAction;
                                                                        if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<global::Cmd.DifficultyAction>();
                                                                        int field = source.FieldNumber;
                                                                        do
                                                                        {
                                                                            token = ProtoReader.StartSubItem(source);
                                                                            // Passing null makes the DifficultyAction reader
                                                                            // build a new element for each entry, so elements
                                                                            // never share state.
                                                                            fieldValue.Add(Read((global::Cmd.DifficultyAction)null, source));
                                                                            ProtoReader.EndSubItem(token, source);
                                                                        } while (source.TryReadFieldHeader(field));
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (instance == null)
                                                                    {
                                                                        instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                        ProtoReader.NoteObject(instance, source);
                                                                    }
                                                                    // Field 14, varint int32.
                                                                    instance.drinkBloodBottleCD = source.ReadInt32();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                if (instance == null)
                                                                {
                                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                    ProtoReader.NoteObject(instance, source);
                                                                }
                                                                // Field 13, a repeated nested message; each header
                                                                // carries one PopupBulletin block.
                                                                global::System.Collections.Generic.List<global::Cmd.PopupBulletin> fieldValue = instance.popupBulletin;
                                                                if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<global::Cmd.PopupBulletin>();
                                                                int field = source.FieldNumber;
                                                                do
                                                                {
                                                                    token = ProtoReader.StartSubItem(source);
                                                                    fieldValue.Add(Read((global::Cmd.PopupBulletin)null, source));
                                                                    ProtoReader.EndSubItem(token, source);
                                                                } while (source.TryReadFieldHeader(field));
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (instance == null)
                                                            {
                                                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                                                ProtoReader.NoteObject(instance, source);
                                                            }
                                                            // Field 12, a repeated nested message; each header
                                                            // carries one Bulletin block.
                                                            global::System.Collections.Generic.List<global::Cmd.Bulletin> fieldValue = instance.bulletinList;
                                                            if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<global::Cmd.Bulletin>();
                                                            int field = source.FieldNumber;
                                                            do
                                                            {
                                                                token = ProtoReader.StartSubItem(source);
                                                                fieldValue.Add(Read((global::Cmd.Bulletin)null, source));
                                                                ProtoReader.EndSubItem(token, source);
                                                            } while (source.TryReadFieldHeader(field));
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (instance == null)
                                                        {
                                                            instance = new global::Cmd.GlRspForFirstEnterScene();
                                                            ProtoReader.NoteObject(instance, source);
                                                        }
                                                        // Field 11, a repeated int64 that may be packed or
                                                        // unpacked. Values are read as varints, so a
                                                        // negative id takes the full ten-byte varint width.
                                                        global::System.Collections.Generic.List<long> fieldValue = instance.blackList;
                                                        if (fieldValue == null) fieldValue = new global::System.Collections.Generic.List<long>();
                                                        if (source.WireType == WireType.String)
                                                        {
                                                            token = ProtoReader.StartSubItem(source);
                                                            // Packed elements are checked against the Variant
                                                            // wire type, because the block has no per-element
                                                            // headers to supply one.
                                                            while (ProtoReader.HasSubValue(WireType.Variant, source))
                                                            {
                                                                fieldValue.Add(source.ReadInt64());
                                                            }
                                                            ProtoReader.EndSubItem(token, source);
                                                        }
                                                        else
                                                        {
                                                            int field = source.FieldNumber;
                                                            do
                                                            {
                                                                // Unpacked branch: each value has its own header
                                                                // with field number 11, and the run stops at the
                                                                // first header with another number.
                                                                fieldValue.Add(source.ReadInt64());
                                                            } while (source.TryReadFieldHeader(field));
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    if (instance == null)
                                                    {
                                                        instance = new global::Cmd.GlRspForFirstEnterScene();
                                                        ProtoReader.NoteObject(instance, source);
                                                    }
                                                    // Field 10, read as a 32-bit float, which protobuf
                                                    // sends as four fixed bytes rather than as a varint.
                                                    instance.stallRate = source.ReadSingle();
                                                }
                                            }
                                            else
                                            {
                                                if (instance == null)
                                                {
                                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                                    ProtoReader.NoteObject(instance, source);
                                                }
                                                // Field 9, varint int32.
                                                instance.guideNumberLimit = source.ReadInt32();
                                            }
                                        }
                                        else
                                        {
                                            if (instance == null)
                                            {
                                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                                ProtoReader.NoteObject(instance, source);
                                            }
                                            // Field 8, a length-prefixed UTF-8 string.
                                            string nameFieldValue = source.ReadString();
                                            // The member is assigned only when the read yields a
                                            // non-null string; otherwise the value it already
                                            // holds is kept.
                                            if (nameFieldValue != null)
                                            {
                                                instance.professionDetail = nameFieldValue;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (instance == null)
                                        {
                                            instance = new global::Cmd.GlRspForFirstEnterScene();
                                            ProtoReader.NoteObject(instance, source);
                                        }
                                        // Field 7: the nested MissionInfo is read inside its own
                                        // length-prefixed block, so its field loop ends at the
                                        // block boundary and not at the end of the outer message.
                                        token = ProtoReader.StartSubItem(source);
                                        // Passing the current missionInfo makes a repeated field 7
                                        // merge into the existing object instead of replacing it.
                                        global::Cmd.MissionInfo nameFieldValue = Read(instance.missionInfo, source);
                                        ProtoReader.EndSubItem(token, source);
                                        // The result is stored back so that a member that started
                                        // out null picks up the object created by the nested Read.
                                        if (nameFieldValue != null)
                                        {
                                            instance.missionInfo = nameFieldValue;
                                        }
                                    }
                                }
                                else
                                {
                                    if (instance == null)
                                    {
                                        instance = new global::Cmd.GlRspForFirstEnterScene();
                                        ProtoReader.NoteObject(instance, source);
                                    }
                                    // Field 6: the nested Player is merged into any existing
                                    // player the same way missionInfo is.
                                    token = ProtoReader.StartSubItem(source);
                                    global::Cmd.Player nameFieldValue = Read(instance.player, source);
                                    ProtoReader.EndSubItem(token, source);
                                    if (nameFieldValue != null)
                                    {
                                        instance.player = nameFieldValue;
                                    }
                                }
                            }
                            else
                            {
                                if (instance == null)
                                {
                                    instance = new global::Cmd.GlRspForFirstEnterScene();
                                    ProtoReader.NoteObject(instance, source);
                                }
                                // Field 5: a nested HallRspForGetStorageBagExpandPrice, read and
                                // merged inside its own sub-item.
                                token = ProtoReader.StartSubItem(source);
                                global::Cmd.HallRspForGetStorageBagExpandPrice nameFieldValue = Read(instance.storageBagPrice, source);
                                ProtoReader.EndSubItem(token, source);
                                if (nameFieldValue != null)
                                {
                                    instance.storageBagPrice = nameFieldValue;
                                }
                            }
                        }
                        else
                        {
                            if (instance == null)
                            {
                                instance = new global::Cmd.GlRspForFirstEnterScene();
                                ProtoReader.NoteObject(instance, source);
                            }
                            // Field 4: a nested MapInfo, read and merged inside its own sub-item.
                            token = ProtoReader.StartSubItem(source);
                            global::Cmd.MapInfo nameFieldValue = Read(instance.mapInfo, source);
                            ProtoReader.EndSubItem(token, source);
                            if (nameFieldValue != null)
                            {
                                instance.mapInfo = nameFieldValue;
                            }
                        }
                    }
                    else
                    {
                        if (instance == null)
                        {
                            instance = new global::Cmd.GlRspForFirstEnterScene();
                            ProtoReader.NoteObject(instance, source);
                        }
                        // Field 3, varint int32.
                        instance.sceneType = source.ReadInt32();
                    }
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.GlRspForFirstEnterScene();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // Field 2, varint int32.
                    instance.sceneId = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GlRspForFirstEnterScene();
                    ProtoReader.NoteObject(instance, source);
                }
                // Field 1: the nested Message is read inside its own sub-item and merged into any
                // msg already present.
                token = ProtoReader.StartSubItem(source);
                global::Cmd.Message nameFieldValue = Read(instance.msg, source);
                ProtoReader.EndSubItem(token, source);
                if (nameFieldValue != null)
                {
                    instance.msg = nameFieldValue;
                }
            }
        }
        // An empty body, or a zero-length sub-item, leaves the loop without entering any branch.
        // Without this step null would be returned; instead the caller always receives an instance
        // with default members.
        if (instance == null)
        {
            instance = new global::Cmd.GlRspForFirstEnterScene();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GlRspForGetRandName: field 1 is the name, followed by any extension data.
    /// </summary>
    private static void Write(global::Cmd.GlRspForGetRandName instance, ProtoWriter dest)
    {
        // An exact type match is required. A subclass would carry members this writer never emits,
        // so ThrowUnexpectedSubtype stops the write instead of silently losing data.
        if (instance.GetType() != typeof(global::Cmd.GlRspForGetRandName))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GlRspForGetRandName), instance.GetType());
        string fieldValue = instance.name;
        // Only null is skipped here. An empty name is still written, as header 1 followed by a
        // zero length, which differs from the guildName writer below that also skips the empty
        // string.
        if (fieldValue != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(fieldValue, dest);
        }
        // Emits any unknown fields that were captured when the instance was read. Because they
        // come after the known fields, a read-then-write round trip keeps them, though not always
        // in their original position.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a GlRspForGetRandName: field 1 is the name string, and every other field number
    /// becomes extension data.
    /// </summary>
    private static global::Cmd.GlRspForGetRandName Read(global::Cmd.GlRspForGetRandName instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GlRspForGetRandName();
                    ProtoReader.NoteObject(instance, source);
                }
                // AppendExtensionData both stores and skips the unknown field, so the loop moves
                // forward and does not stall on it.
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GlRspForGetRandName();
                    ProtoReader.NoteObject(instance, source);
                }
                // A repeated field 1 simply replaces the name with the later value.
                string nameFieldValue = source.ReadString();
                if (nameFieldValue != null)
                {
                    instance.name = nameFieldValue;
                }
            }
        }
        // Guarantees a non-null result when the message body holds no fields.
        if (instance == null)
        {
            instance = new global::Cmd.GlRspForGetRandName();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildAddMember: field 1 carries guildId as a varint.
    /// </summary>
    private static void Write(global::Cmd.GuildAddMember instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildAddMember))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildAddMember), instance.GetType());
        int fieldValue = instance.guildId;
        // A zero guildId is left off the wire. On reading, the absent field leaves the member at
        // its default of 0, so 0 round-trips without costing any bytes.
        if (fieldValue != 0)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            // WriteInt32 sends a negative id as a ten-byte varint, which matches how ReadInt32 in
            // the matching Read decodes it.
            ProtoWriter.WriteInt32(fieldValue, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a GuildAddMember: field 1 fills guildId, and any other number is kept as extension
    /// data.
    /// </summary>
    private static global::Cmd.GuildAddMember Read(global::Cmd.GuildAddMember instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMember();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMember();
                    ProtoReader.NoteObject(instance, source);
                }
                // If field 1 arrives more than once, the last value read wins.
                instance.guildId = source.ReadInt32();
            }
        }
        // An empty body still produces an instance, with guildId left at 0.
        if (instance == null)
        {
            instance = new global::Cmd.GuildAddMember();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildAddMemberAgree: field 1 is cid as an int64 varint and field 2 is type as an
    /// int32 varint, each left out when it is zero.
    /// </summary>
    private static void Write(global::Cmd.GuildAddMemberAgree instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildAddMemberAgree))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildAddMemberAgree), instance.GetType());
        long fieldValue = instance.cid;
        // For example, with cid = 0 and type = 1, only header 2 and the value 1 are written. A
        // reader then sees cid as absent and keeps its default of 0.
        if (fieldValue != 0L)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt64(fieldValue, dest);
        }
        int typeValue = instance.type;
        if (typeValue != 0)
        {
            // Field 2 is written after field 1, but the reader accepts the two in either order.
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(typeValue, dest);
        }
        // Extension data goes last, after the known fields.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a GuildAddMemberAgree: field 1 fills cid and field 2 fills type.
    /// </summary>
    private static global::Cmd.GuildAddMemberAgree Read(global::Cmd.GuildAddMemberAgree instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                // A number other than 1 or 2 falls through to extension data and does not raise an
                // error.
                if (num != 2)
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.GuildAddMemberAgree();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.GuildAddMemberAgree();
                        ProtoReader.NoteObject(instance, source);
                    }
                    instance.type = source.ReadInt32();
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMemberAgree();
                    ProtoReader.NoteObject(instance, source);
                }
                // cid is decoded as an int64 varint, matching WriteInt64 on the writing side.
                instance.cid = source.ReadInt64();
            }
        }
        // An empty body yields an instance with both members at zero.
        if (instance == null)
        {
            instance = new global::Cmd.GuildAddMemberAgree();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildAddMemberAgreeNotice: a single nested Player in field 1, written as a
    /// length-prefixed block.
    /// </summary>
    private static void Write(global::Cmd.GuildAddMemberAgreeNotice instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildAddMemberAgreeNotice))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildAddMemberAgreeNotice), instance.GetType());
        global::Cmd.Player fieldValue = instance.player;
        // A null player writes nothing, and a reader then leaves its own player member as it was.
        if (fieldValue != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // StartSubItem opens a length-prefixed block for the nested message. EndSubItem then
            // fixes the length to the bytes actually written by the Player writer, so both calls
            // must bracket exactly that one Write.
            SubItemToken writeGroupToken = ProtoWriter.StartSubItem(fieldValue, dest);
            // Overload resolution on the static type Cmd.Player picks the Player writer from this
            // partial class.
            Write(fieldValue, dest);
            ProtoWriter.EndSubItem(writeGroupToken, dest);
        }
        // The notice's own extension data follows the nested block, outside the player's length
        // prefix.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a GuildAddMemberAgreeNotice: field 1 is a nested Player, and other numbers become
    /// extension data.
    /// </summary>
    private static global::Cmd.GuildAddMemberAgreeNotice Read(global::Cmd.GuildAddMemberAgreeNotice instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMemberAgreeNotice();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMemberAgreeNotice();
                    ProtoReader.NoteObject(instance, source);
                }
                // The sub-item limits the nested Player reader to its block, so its field loop
                // stops at the block's end and returns control to this loop.
                SubItemToken token = ProtoReader.StartSubItem(source);
                // Passing the current player merges a repeated field 1 into the same object
                // instead of discarding the earlier one.
                global::Cmd.Player nameFieldValue = Read(instance.player, source);
                ProtoReader.EndSubItem(token, source);
                // The result is stored back so that a player that started out null receives the
                // object created by the nested Read.
                if (nameFieldValue != null)
                {
                    instance.player = nameFieldValue;
                }
            }
        }
        // With no fields present, the notice is returned with a null player.
        if (instance == null)
        {
            instance = new global::Cmd.GuildAddMemberAgreeNotice();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildAddMemberAgreeRsp: field 1 is a nested Message block and field 2 is cid as an
    /// int64 varint.
    /// </summary>
    private static void Write(global::Cmd.GuildAddMemberAgreeRsp instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildAddMemberAgreeRsp))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildAddMemberAgreeRsp), instance.GetType());
        global::Cmd.Message fieldValue = instance.msg;
        if (fieldValue != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            // The Message is written inside its own length-prefixed block, so a reader can skip or
            // bound it without knowing its layout.
            SubItemToken writeGroupToken = ProtoWriter.StartSubItem(fieldValue, dest);
            Write(fieldValue, dest);
            ProtoWriter.EndSubItem(writeGroupToken, dest);
        }
        long cidValue = instance.cid;
        // A zero cid is left off the wire, and the reader then keeps its default of 0.
        if (cidValue != 0L)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt64(cidValue, dest);
        }
        // Unknown fields captured on read follow the known ones.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a GuildAddMemberAgreeRsp: field 1 is the nested Message and field 2 is cid.
    /// </summary>
    private static global::Cmd.GuildAddMemberAgreeRsp Read(global::Cmd.GuildAddMemberAgreeRsp instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (num != 2)
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.GuildAddMemberAgreeRsp();
                        ProtoReader.NoteObject(instance, source);
                    }
                    source.AppendExtensionData(instance);
                }
                else
                {
                    if (instance == null)
                    {
                        instance = new global::Cmd.GuildAddMemberAgreeRsp();
                        ProtoReader.NoteObject(instance, source);
                    }
                    // cid is read as an int64 varint; a repeated field 2 overwrites the earlier
                    // value.
                    instance.cid = source.ReadInt64();
                }
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMemberAgreeRsp();
                    ProtoReader.NoteObject(instance, source);
                }
                // The nested Message is read inside a sub-item and merged into any msg already
                // present.
                SubItemToken token = ProtoReader.StartSubItem(source);
                global::Cmd.Message nameFieldValue = Read(instance.msg, source);
                ProtoReader.EndSubItem(token, source);
                // The result is stored back so that a msg that started out null picks up the
                // object created by the nested Read.
                if (nameFieldValue != null)
                {
                    instance.msg = nameFieldValue;
                }
            }
        }
        // An empty body returns an instance whose msg is null and whose cid is 0.
        if (instance == null)
        {
            instance = new global::Cmd.GuildAddMemberAgreeRsp();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildAddMemberByName: field 1 is guildName as a length-prefixed string.
    /// </summary>
    private static void Write(global::Cmd.GuildAddMemberByName instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildAddMemberByName))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildAddMemberByName), instance.GetType());
        string fieldValue = instance.guildName;
        // Both null and the empty string are skipped. A reader that finds field 1 absent keeps its
        // own guildName, so an empty name is not carried on the wire.
        if (fieldValue != null && fieldValue != "")
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(fieldValue, dest);
        }
        ProtoWriter.AppendExtensionData(instance, dest);
    }
    /// <summary>
    /// Reads a GuildAddMemberByName: field 1 fills guildName, and other numbers become extension
    /// data.
    /// </summary>
    private static global::Cmd.GuildAddMemberByName Read(global::Cmd.GuildAddMemberByName instance, ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            if (num != 1)
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMemberByName();
                    ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            else
            {
                if (instance == null)
                {
                    instance = new global::Cmd.GuildAddMemberByName();
                    ProtoReader.NoteObject(instance, source);
                }
                // A zero-length field 1 sent by another writer is still read and assigned here,
                // even though this type's writer never emits one.
                string nameFieldValue = source.ReadString();
                if (nameFieldValue != null)
                {
                    instance.guildName = nameFieldValue;
                }
            }
        }
        // An empty body yields an instance whose guildName is left at its default.
        if (instance == null)
        {
            instance = new global::Cmd.GuildAddMemberByName();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }

    /// <summary>
    /// Writes a GuildAddMemberRsp: field 1 is a nested Message and field 2 a nested GuildDetail,
    /// each in its own length-prefixed block.
    /// </summary>
    private static void Write(global::Cmd.GuildAddMemberRsp instance, ProtoWriter dest)
    {
        if (instance.GetType() != typeof(global::Cmd.GuildAddMemberRsp))
            TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.GuildAddMemberRsp), instance.GetType());
        global::Cmd.Message fieldValue = instance.msg;
        // A null msg is skipped entirely: no header and no block are written.
        if (fieldValue != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken writeGroupToken = ProtoWriter.StartSubItem(fieldValue, dest);
            Write(fieldValue, dest);
            ProtoWriter.EndSubItem(writeGroupToken, dest);
        }
        global::Cmd.GuildDetail guildDetailValue = instance.guildDetail;
        // A null guildDetail is skipped the same way. Each block gets its own token, so the two
        // length prefixes are computed independently.
        if (guildDetailValue != null)
        {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            SubItemToken writeGroupToken = ProtoWriter.StartSubItem(guildDetailValue, dest);
            // Overload resolution on Cmd.GuildDetail selects the GuildDetail writer from this
            // partial class, and that writer emits only the nested message's fields.
            Write(guildDetailValue, dest);
            ProtoWriter.EndSubItem(writeGroupToken, dest);
        }
        // Extension data comes after both nested blocks, at the outer message's level.
        ProtoWriter.AppendExtensionData(instance, dest);
    }
}
