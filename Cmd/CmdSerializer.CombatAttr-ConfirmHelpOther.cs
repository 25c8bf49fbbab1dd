/*
 * Serializes CombatAttr, CombatPowerResponse, CommentInfo and ConfirmHelpOther through
 * protobuf-net's ProtoWriter and ProtoReader, as part of CmdSerializer, a TypeModel. Each Write
 * rejects derived types and emits only members that differ from their zero or null default, in
 * ascending field-number order. It brackets nested messages with StartSubItem and EndSubItem and
 * ends with any stored extension data. Each Read loops over field headers, builds its target only
 * when needed, merges into an instance it is given, and stores unrecognised field numbers as
 * extension data. CombatAttr hands each element to the BuffState overloads, and CommentInfo hands
 * itemInfo to the BagItem overloads.
 */
using System.Collections.Generic;
using ProtoBuf;
using System;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Walks the CombatAttr members in field-number order, writing each float as a Fixed32 field
    /// and each long or int as a Varint field, with the buffStatus elements placed between fields
    /// 20 and 22. Header size follows the field number: speed in field 1 costs one header byte plus
    /// four value bytes. dps in field 19 needs a two-byte header, since (19 &lt;&lt; 3) | 5 = 157,
    /// for six bytes in all. The caller owns b; this method opens and closes only the tokens for
    /// buffStatus elements.
    /// </summary>
    private static void Write(global::Cmd.CombatAttr a, global::ProtoBuf.ProtoWriter b)
    {
        // Only the exact CombatAttr type is accepted; a derived instance throws rather than being
        // written with only its base fields.
        if (((object)a).GetType() != typeof(global::Cmd.CombatAttr)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.CombatAttr), ((object)a).GetType());
        // Fields equal to their default (0, 0f, 0L) are skipped, so a reader cannot tell an
        // explicit zero from an absent field; both leave the member at its default. Note that -0f
        // compares equal to 0f and is also dropped, while NaN is never equal and is always
        // written.
        if(((global::Cmd.CombatAttr)a).speed != default(float))    {
            // Float fields use Fixed32, four little-endian bytes regardless of value, so 1.5f
            // always costs 4 bytes after the header.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).speed, b);
        }
        // Zero-skipping matters most when merging: hp = 0 writes nothing, so reading that message
        // into an object whose hp is 50 leaves 50, not 0.
        if(((global::Cmd.CombatAttr)a).hp != default(long))    {
            // Longs go out as Varint; a negative hp is sign-extended to 64 bits and takes the full
            // 10 bytes, whereas hp = 300 takes 2 bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt64(((global::Cmd.CombatAttr)a).hp, b);
        }
        // Fields 3 to 19 repeat the float pattern, with only the member and the field number
        // changing. Because members at 0 add nothing, a CombatAttr holding only speed = 1 and no
        // extension data encodes as exactly five bytes: 0D 00 00 80 3F, the header followed by
        // 1.0f in little-endian order.
        if(((global::Cmd.CombatAttr)a).strength != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).strength, b);
        }
        if(((global::Cmd.CombatAttr)a).dexterity != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).dexterity, b);
        }
        if(((global::Cmd.CombatAttr)a).intelligence != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).intelligence, b);
        }
        if(((global::Cmd.CombatAttr)a).vitality != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).vitality, b);
        }
        if(((global::Cmd.CombatAttr)a).ac != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).ac, b);
        }
        if(((global::Cmd.CombatAttr)a).@as != default(float))    {
            // The @ prefix only lets the keyword as serve as a member name; the member is still
            // written under field 8 and read back by case 8.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).@as, b);
        }
        if(((global::Cmd.CombatAttr)a).chc != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).chc, b);
        }
        if(((global::Cmd.CombatAttr)a).chd != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).chd, b);
        }
        if(((global::Cmd.CombatAttr)a).dodge != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).dodge, b);
        }
        if(((global::Cmd.CombatAttr)a).attackMin != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).attackMin, b);
        }
        if(((global::Cmd.CombatAttr)a).attackMax != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).attackMax, b);
        }
        if(((global::Cmd.CombatAttr)a).cdChangeRate != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).cdChangeRate, b);
        }
        if(((global::Cmd.CombatAttr)a).mf != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).mf, b);
        }
        if(((global::Cmd.CombatAttr)a).expChangeRate != default(float))    {
            // expChangeRate is the first field whose header no longer fits in one byte: (16 << 3)
            // | 5 = 133, which encodes as the two varint bytes 85 01.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).expChangeRate, b);
        }
        if(((global::Cmd.CombatAttr)a).goldChangeRate != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).goldChangeRate, b);
        }
        if(((global::Cmd.CombatAttr)a).bloodSuckRate != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).bloodSuckRate, b);
        }
        if(((global::Cmd.CombatAttr)a).dps != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).dps, b);
        }
        // maxHp uses the same Varint path as hp; for example, maxHp = 100000 is written as the
        // header A0 01 followed by the three value bytes A0 8D 06.
        if(((global::Cmd.CombatAttr)a).maxHp != default(long))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt64(((global::Cmd.CombatAttr)a).maxHp, b);
        }
        // Guards the foreach below, which would throw on a null list; with the guard, a null
        // buffStatus contributes no bytes.
        if (((global::Cmd.CombatAttr)a).buffStatus != null)
        {
            global::System.Collections.Generic.List<global::Cmd.BuffState> listValue = ((global::Cmd.CombatAttr)a).buffStatus;
            // Elements go out in list order, and the reader adds them back in that order, so
            // element positions survive a round trip.
            foreach (var currentItem in listValue)
            {
                // Each element repeats its own header, here (21 << 3) | 2 = 170, encoded as AA 01.
                // Wire type String marks the payload as length-delimited, so a reader can step
                // over one element without understanding BuffState.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, b);
                // StartSubItem reserves the length prefix for the nested message and EndSubItem
                // back-fills it, so the token must be closed on the same writer before any other
                // field header is written.
                global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(currentItem, b);
                // The static type BuffState selects the BuffState overload of Write, which fills
                // the space opened by the token just above.
                Write(currentItem, b);
                // Once the element's size is known it is written in front of its bytes; a
                // BuffState that writes 6 bytes produces AA 01 06 followed by those 6 bytes.
                global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
            }
        }
        // Writing resumes at field 22 after the list, so the output runs fields 1 to 20, then the
        // field-21 entries, then fields 22 to 33.
        if(((global::Cmd.CombatAttr)a).doubleHitRate != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).doubleHitRate, b);
        }
        if(((global::Cmd.CombatAttr)a).speedRate != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).speedRate, b);
        }
        if(((global::Cmd.CombatAttr)a).hpRate != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).hpRate, b);
        }
        if(((global::Cmd.CombatAttr)a).baseAc != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).baseAc, b);
        }
        if(((global::Cmd.CombatAttr)a).baseAttackMin != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).baseAttackMin, b);
        }
        if(((global::Cmd.CombatAttr)a).baseAttackMax != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).baseAttackMax, b);
        }
        // bindMoney shows the varint cost directly: 127 fits in one byte, 7F, while 128 already
        // takes two, 80 01.
        if(((global::Cmd.CombatAttr)a).bindMoney != default(long))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt64(((global::Cmd.CombatAttr)a).bindMoney, b);
        }
        // actionPoint and maxActionPoint are the only int members. A non-negative int gives the
        // same varint bytes as a long of equal value, so actionPoint = 5 is the single byte 05
        // after the header E8 01.
        if(((global::Cmd.CombatAttr)a).actionPoint != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatAttr)a).actionPoint, b);
        }
        if(((global::Cmd.CombatAttr)a).maxActionPoint != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatAttr)a).maxActionPoint, b);
        }
        // Fields 31 to 33 return to the float pattern and are the last known fields written.
        if(((global::Cmd.CombatAttr)a).chcResistance != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).chcResistance, b);
        }
        if(((global::Cmd.CombatAttr)a).chdResistance != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Fixed32, b);
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).chdResistance, b);
        }
        if(((global::Cmd.CombatAttr)a).doubleHitResistance != default(float))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Fixed32, b);
            // Each element of buffStatus is written as its own length-delimited field 21 (not
            // packed), so Read appends one BuffState per occurrence; a null list writes nothing
            // and an empty list writes nothing too, so the two cannot be told apart after a round
            // trip.
            global::ProtoBuf.ProtoWriter.WriteSingle(((global::Cmd.CombatAttr)a).doubleHitResistance, b);
        }
        // Unknown fields captured on Read are appended last, after all known fields, so they
        // survive a read-modify-write round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)(global::Cmd.CombatAttr)a, b);
    }
    
    /// <summary>
    /// Reads fields until ReadFieldHeader returns 0 at the end of the message or sub-item. When a
    /// is non-null the incoming fields overwrite the matching members of that instance; fields not
    /// present keep their current values.
    /// </summary>
    private static global::Cmd.CombatAttr Read(global::Cmd.CombatAttr a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        // Each pass consumes one header. The reader keeps that field's number and wire type, so
        // the ReadSingle, ReadInt64 or sub-item call inside the matching case reads exactly that
        // field's value.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            // The case numbers mirror the field numbers that Write uses, so renumbering a member
            // means changing both places together. A number changed on one side only would arrive
            // here under a number the other side does not expect and end up in extension data,
            // while the member stays at its default.
            switch (num)
            {
                case 1:
                    // The instance is created lazily on the first field seen; NoteObject registers
                    // it with the reader so reference tracking sees the object before its members
                    // are filled.
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).speed = (float)b.ReadSingle();
                    // continue jumps straight back to the while, so control bypasses the
                    // unknown-field code under the switch. With break in its place, control would
                    // fall into the extension-data code after every handled field.
                    continue;
                case 2:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).hp = (long)b.ReadInt64();
                    // hp is read with ReadInt64, the counterpart of WriteInt64, so a negative hp
                    // written as ten sign-extended bytes comes back as the same negative number.
                    continue;
                case 3:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).strength = (float)b.ReadSingle();
                    continue;
                case 4:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).dexterity = (float)b.ReadSingle();
                    continue;
                case 5:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).intelligence = (float)b.ReadSingle();
                    continue;
                case 6:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).vitality = (float)b.ReadSingle();
                    continue;
                case 7:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).ac = (float)b.ReadSingle();
                    continue;
                case 8:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).@as = (float)b.ReadSingle();
                    continue;
                case 9:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).chc = (float)b.ReadSingle();
                    continue;
                case 10:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).chd = (float)b.ReadSingle();
                    continue;
                case 11:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).dodge = (float)b.ReadSingle();
                    continue;
                // attackMin and attackMax are stored independently as they arrive; nothing here
                // requires attackMin to be at most attackMax.
                case 12:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).attackMin = (float)b.ReadSingle();
                    continue;
                case 13:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).attackMax = (float)b.ReadSingle();
                    continue;
                case 14:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).cdChangeRate = (float)b.ReadSingle();
                    continue;
                case 15:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).mf = (float)b.ReadSingle();
                    continue;
                case 16:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).expChangeRate = (float)b.ReadSingle();
                    continue;
                case 17:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).goldChangeRate = (float)b.ReadSingle();
                    continue;
                case 18:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).bloodSuckRate = (float)b.ReadSingle();
                    continue;
                case 19:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).dps = (float)b.ReadSingle();
                    continue;
                // maxHp arrives under the two-byte header A0 01, yet ReadFieldHeader hands the
                // switch the plain number 20; header size never affects which case runs.
                case 20:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).maxHp = (long)b.ReadInt64();
                    continue;
                // A BuffState list arriving on the wire is added to the existing buffStatus when a
                // is reused, so merging into a populated object appends rather than replaces.
                case 21:
                    // A message whose only content is field-21 entries still gets its CombatAttr
                    // here, before any element is read.
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    // When buffStatus is null a fresh list is built here, but the shown code never
                    // assigns it back to the object, so elements read into it are reachable only
                    // through listValue.
                    var listValue = ((global::Cmd.CombatAttr)a).buffStatus;
                    if(listValue == null)
                    {
                        listValue = new System.Collections.Generic.List<global::Cmd.BuffState>();
                    }
                    // The field number is captured so the do/while can keep consuming consecutive
                    // field-21 headers in one pass; TryReadFieldHeader leaves any other header
                    // unread for the outer loop.
                    int fieldNumber = b.FieldNumber;
                    // A do/while fits because ReadFieldHeader has already consumed the first
                    // field-21 header, so one element must be read before checking for more. Three
                    // adjacent entries are handled in one pass through this case, not three.
                    do
                    {
                        var tmpList = listValue;
                        // StartSubItem and EndSubItem must bracket the nested Read exactly;
                        // EndSubItem checks the reader stopped at the declared length, so a nested
                        // reader that under- or over-reads fails here.
                        var token3 = global::ProtoBuf.ProtoReader.StartSubItem(b);
                        // Each buff is read with a null target, so every element becomes a new
                        // BuffState instead of merging into an existing list entry.
                        var tmp3 = Read((global::Cmd.BuffState)null, b);
                        global::ProtoBuf.ProtoReader.EndSubItem(token3, b);
                        // The element is added only after EndSubItem returns, so a BuffState whose
                        // length check fails is not added.
                        tmpList.Add(tmp3);
                    }
                    while (b.TryReadFieldHeader(fieldNumber));
                    // Field-21 entries separated by other fields, such as 21, 22, 21, are all read
                    // in; the second field-21 entry is handled by a fresh pass through this case.
                    continue;
                case 22:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).doubleHitRate = (float)b.ReadSingle();
                    continue;
                case 23:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).speedRate = (float)b.ReadSingle();
                    continue;
                case 24:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).hpRate = (float)b.ReadSingle();
                    continue;
                case 25:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).baseAc = (float)b.ReadSingle();
                    continue;
                case 26:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).baseAttackMin = (float)b.ReadSingle();
                    continue;
                case 27:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).baseAttackMax = (float)b.ReadSingle();
                    continue;
                case 28:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).bindMoney = (long)b.ReadInt64();
                    continue;
                // actionPoint and maxActionPoint come back through ReadInt32, matching the
                // WriteInt32 used to write them; the two values are not compared.
                case 29:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).actionPoint = (int)b.ReadInt32();
                    continue;
                case 30:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).maxActionPoint = (int)b.ReadInt32();
                    continue;
                case 31:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).chcResistance = (float)b.ReadSingle();
                    continue;
                case 32:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).chdResistance = (float)b.ReadSingle();
                    continue;
                // Field 33 is the highest known number, and Write emits it last among the known
                // fields, just before the extension data.
                case 33:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatAttr();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatAttr)a).doubleHitResistance = (float)b.ReadSingle();
                    continue;
            }
            // Any field number not handled by the switch falls through here and is stored as
            // extension data instead of being skipped, so unknown fields are kept and rewritten by
            // Write.
            if(a == null)
            {
                // Creating the object before the field is stored means that even a message made
                // only of unknown fields yields a CombatAttr that carries them.
                var tmp = new global::Cmd.CombatAttr();
                global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                a = tmp;
            }
            // AppendExtensionData reads the field's value itself into a's extension store, so the
            // loop can go straight on to the next header. The first unknown field also causes that
            // store to be created.
            b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
        }
        // An empty message, with no fields at all, still yields a new default instance, so Read
        // never returns null.
        if(a == null)
        {
            var tmp = new global::Cmd.CombatAttr();
            global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
            a = tmp;
        }
        // When a was supplied, this is that same object, so a caller may keep using its own
        // reference after the merge.
        return (global::Cmd.CombatAttr)a;
    }
    
    /// <summary>
    /// Same zero-skipping pattern as CombatAttr: all thirteen int fields are Varint, and a zero
    /// value is omitted from the output.
    /// </summary>
    private static void Write(global::Cmd.CombatPowerResponse a, global::ProtoBuf.ProtoWriter b)
    {
        // GetType dereferences a, so a null argument throws a NullReferenceException before any
        // byte is written; callers must pass a non-null instance.
        if (((object)a).GetType() != typeof(global::Cmd.CombatPowerResponse)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.CombatPowerResponse), ((object)a).GetType());
        // All thirteen fields have one-byte headers; fullCombatPower = 1500 is written as 08 DC
        // 0B.
        if(((global::Cmd.CombatPowerResponse)a).fullCombatPower != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
            // A negative int is sign-extended before Varint encoding, so for example -1 occupies
            // 10 bytes on the wire.
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullCombatPower, b);
        }
        // The current and full members come in pairs, from 2 and 3 up to 12 and 13. Each is
        // written on its own, so a zero in one member of a pair drops only that field.
        if(((global::Cmd.CombatPowerResponse)a).currentLevel != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).currentLevel, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).fullLevel != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullLevel, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).currentSkill != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).currentSkill, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).fullSkill != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullSkill, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).currentEquipment != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).currentEquipment, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).fullEquipment != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullEquipment, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).currentStrength != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).currentStrength, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).fullStrength != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullStrength, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).currentClean != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).currentClean, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).fullClean != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullClean, b);
        }
        if(((global::Cmd.CombatPowerResponse)a).currentInlay != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).currentInlay, b);
        }
        // fullInlay, field 13, is the last known field; when every member is zero, the writer
        // produces only extension data.
        if(((global::Cmd.CombatPowerResponse)a).fullInlay != default(int))    {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, b);
            global::ProtoBuf.ProtoWriter.WriteInt32(((global::Cmd.CombatPowerResponse)a).fullInlay, b);
        }
        // Extension data comes after the known fields, so a CombatPowerResponse that was read with
        // an unknown field 14 writes fields 1 to 13 and then 14.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)(global::Cmd.CombatPowerResponse)a, b);
    }
    
    /// <summary>
    /// Each case overwrites one int member; a field repeated on the wire leaves the last value
    /// read.
    /// </summary>
    private static global::Cmd.CombatPowerResponse Read(global::Cmd.CombatPowerResponse a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        // For the bytes 08 DC 0B 10 05, the loop runs twice, setting fullCombatPower to 1500 and
        // currentLevel to 5, and stops when the header read returns 0.
        while ((num = b.ReadFieldHeader()) > 0)
        {
            // Every case assigns directly with no sub-item handling, since all thirteen members
            // are scalars.
            switch (num)
            {
                case 1:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullCombatPower = (int)b.ReadInt32();
                    continue;
                case 2:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).currentLevel = (int)b.ReadInt32();
                    continue;
                case 3:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullLevel = (int)b.ReadInt32();
                    continue;
                case 4:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).currentSkill = (int)b.ReadInt32();
                    continue;
                case 5:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullSkill = (int)b.ReadInt32();
                    continue;
                case 6:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).currentEquipment = (int)b.ReadInt32();
                    continue;
                case 7:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullEquipment = (int)b.ReadInt32();
                    continue;
                case 8:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).currentStrength = (int)b.ReadInt32();
                    continue;
                case 9:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullStrength = (int)b.ReadInt32();
                    continue;
                case 10:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).currentClean = (int)b.ReadInt32();
                    continue;
                case 11:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullClean = (int)b.ReadInt32();
                    continue;
                case 12:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).currentInlay = (int)b.ReadInt32();
                    continue;
                case 13:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CombatPowerResponse();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    ((global::Cmd.CombatPowerResponse)a).fullInlay = (int)b.ReadInt32();
                    continue;
            }
            // Reached only for field numbers outside 1 to 13, such as 14, whose bytes are kept in
            // the extension store and written out again by Write.
            if(a == null)
            {
                var tmp = new global::Cmd.CombatPowerResponse();
                global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                a = tmp;
            }
            b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
        }
        // An input with no fields at all, zero bytes, still returns a new CombatPowerResponse with
        // all thirteen members at 0.
        if(a == null)
        {
            var tmp = new global::Cmd.CombatPowerResponse();
            global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
            a = tmp;
        }
        return (global::Cmd.CombatPowerResponse)a;
    }
    
    /// <summary>
    /// itemInfo is written only when non-null, as a length-delimited sub-message in field 1; a null
    /// item produces a message holding only extension data.
    /// </summary>
    private static void Write(global::Cmd.CommentInfo a, global::ProtoBuf.ProtoWriter b)
    {
        if (((object)a).GetType() != typeof(global::Cmd.CommentInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.CommentInfo), ((object)a).GetType());
        // itemInfo is read once into a local, so the null test and the nested write both use the
        // same reference.
        var vTryGetValue = ((global::Cmd.CommentInfo)a).itemInfo;
        // When itemInfo is null, the whole field is skipped, header included, so a merging reader
        // never sees field 1 and leaves its own itemInfo as it was.
        if (vTryGetValue != null)
        {
            // For field 1 with wire type String, the header is the single byte 0A, followed by the
            // length of the BagItem bytes.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
            global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(vTryGetValue, b);
            // This overload resolves to the BagItem writer by the static type of vTryGetValue.
            Write(vTryGetValue, b);
            // Closing the token before AppendExtensionData keeps the extension bytes outside the
            // length-delimited span that belongs to the BagItem.
            global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
        }
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)(global::Cmd.CommentInfo)a, b);
    }
    
    /// <summary>
    /// Field 1 merges into any itemInfo already present instead of replacing it, because the
    /// existing BagItem is passed to the nested Read.
    /// </summary>
    private static global::Cmd.CommentInfo Read(global::Cmd.CommentInfo a, global::ProtoBuf.ProtoReader b)
    {
        int num;
        while ((num = b.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if(a == null)
                    {
                        var tmp = new global::Cmd.CommentInfo();
                        global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                        a = tmp;
                    }
                    // tmp_a keeps a typed reference to the target, so the assignment after the
                    // nested read needs no further cast.
                    global::Cmd.CommentInfo tmp_a = (global::Cmd.CommentInfo)a;
                    global::System.Object tmp_vTryGetValue = ((global::Cmd.CommentInfo)a).itemInfo;
                    // Until the matching EndSubItem, the BagItem reader's ReadFieldHeader returns
                    // 0 at the end of this sub-item rather than at the end of the whole message,
                    // and that is what stops its loop.
                    var token = global::ProtoBuf.ProtoReader.StartSubItem(b);
                    // The as-cast yields null when itemInfo is null, and the nested Read then
                    // creates a new BagItem.
                    var tmp1 = Read(tmp_vTryGetValue as global::Cmd.BagItem, b);
                    // EndSubItem also restores the outer message's bounds, so the next
                    // ReadFieldHeader continues with CommentInfo's own fields.
                    global::ProtoBuf.ProtoReader.EndSubItem(token, b);
                    // Since the nested Read never returns null, this check always passes and
                    // itemInfo is reassigned, to the same instance when merging.
                    if(tmp1 != default(global::System.Object))
                        tmp_a.itemInfo = (global::Cmd.BagItem)tmp1;
                    // A second field 1 later in the same message merges into the BagItem produced
                    // by the first, because itemInfo is no longer null by then.
                    continue;
            }
            // Any number other than 1 is unknown to CommentInfo and goes to its extension store.
            if(a == null)
            {
                var tmp = new global::Cmd.CommentInfo();
                global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
                a = tmp;
            }
            b.AppendExtensionData((global::ProtoBuf.IExtensible)a);
        }
        if(a == null)
        {
            var tmp = new global::Cmd.CommentInfo();
            global::ProtoBuf.ProtoReader.NoteObject(tmp, b);
            a = tmp;
        }
        return (global::Cmd.CommentInfo)a;
    }
    
    /// <summary>
    /// ConfirmHelpOther has no known fields, so only its extension data is written; an instance
    /// read from the wire round-trips any fields it carried through that data.
    /// </summary>
    private static void Write(global::Cmd.ConfirmHelpOther a, global::ProtoBuf.ProtoWriter b)
    {
        // The same exact-type check as in the other writers runs even though no member is written,
        // so a derived instance is still rejected.
        if (((object)a).GetType() != typeof(global::Cmd.ConfirmHelpOther)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.ConfirmHelpOther), ((object)a).GetType());
        // When no extension data was stored, this call adds nothing and the message body is empty.
        ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)(global::Cmd.ConfirmHelpOther)a, b);
    }
    
}
