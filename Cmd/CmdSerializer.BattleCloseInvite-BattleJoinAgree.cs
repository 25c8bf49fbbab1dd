/*
 * Reads and writes a set of battle-related message types in the protocol buffers wire format
 * through protobuf-net, as part of a partial TypeModel that holds a Write and a Read overload for
 * each message type. Each Write checks the object's exact runtime type and emits only fields whose
 * values are not zero, null or empty. It nests child messages as length-prefixed sub-items by
 * calling the matching overload, then appends any retained unknown fields. Each Read loops over
 * field headers until the reader reports the end of the current message, creates the target lazily
 * and registers it with the reader, assigns known fields by number and keeps unknown ones as
 * extension data. Nested messages are read by passing the existing child in, and on both sides
 * StartSubItem and EndSubItem bracket each nested call.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel {
    /// <summary>
    /// Fills obj, or a new instance when obj is null, from the reader until ReadFieldHeader returns
    /// zero at the end of this message. Field 1 goes to act, and any other field number is kept
    /// through AppendExtensionData. A message with no fields still yields a fresh instance from the
    /// block after the loop, so the result is not null.
    /// </summary>
    private static Cmd.BattleCloseInvite Read(Cmd.BattleCloseInvite obj, ProtoReader reader) {
        int field;
        // The assignment inside the condition reads the next header. Zero marks the end of the
        // enclosing message or sub-item, so the loop body only sees positive field numbers.
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                // Creation waits for the first field so a caller-supplied instance is reused and
                // merged into. NoteObject registers the new object with the reader before any of
                // its fields are assigned.
                if (((object)obj)==null) {
                    global::Cmd.BattleCloseInvite created=new global::Cmd.BattleCloseInvite();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                // A repeated field 1 overwrites the earlier value, so the last one on the wire
                // wins: act sent as 3 and then as 5 leaves act at 5.
                obj.act=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleCloseInvite created=new global::Cmd.BattleCloseInvite();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            // Any header other than 1 lands here. AppendExtensionData consumes that field's
            // payload and stores it on obj, which keeps the reader aligned with the next header
            // and lets a later Write pass the field on.
            reader.AppendExtensionData(obj);
        }
        // Reached when the input held no fields at all, such as an empty sub-item. An empty
        // message still produces an object holding its default values.
        if (((object)obj)==null) {
            global::Cmd.BattleCloseInvite created=new global::Cmd.BattleCloseInvite();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes cid as field 1 and towerId as field 2, each as a varint and only when non-zero, then
    /// any stored unknown fields.
    /// </summary>
    private static void Write(Cmd.BattleCombatNpcEnterTower obj, ProtoWriter writer) {
        // Compares the exact runtime type, so a derived class throws through
        // ThrowUnexpectedSubtype instead of being written as its base. Calling GetType on a null
        // obj throws NullReferenceException, so callers must pass a non-null object.
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleCombatNpcEnterTower)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCombatNpcEnterTower),((object)obj).GetType());
        }
        long cid=obj.cid;
        // Zero is the default and is left out entirely, and the reader then keeps whatever value
        // its instance already had. For cid 150 the output is the header byte 0x08 (field 1
        // shifted left 3, wire type 0) followed by 0x96 0x01.
        if (cid!=(long)0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt64(cid,writer);
        } else {
        }
        int towerId=obj.towerId;
        // Field 2 with wire type Variant gives the header byte 0x10. A negative towerId is still
        // written, and as a plain int32 varint it takes ten bytes under the protocol buffers
        // encoding.
        if (towerId!=0) {
            ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
            ProtoWriter.WriteInt32(towerId,writer);
        } else {
        }
        // Unknown fields kept from an earlier Read are written after the known ones, so fields
        // this side has no member for are passed on.
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Uses the same lazy-create loop as the other readers. Field 1 is read as a 64-bit varint into
    /// cid, field 2 as a 32-bit varint into towerId, and anything else is kept as extension data.
    /// </summary>
    private static Cmd.BattleCombatNpcEnterTower Read(Cmd.BattleCombatNpcEnterTower obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            // The field checks run in sequence and each match ends with continue. A header is
            // therefore handled by exactly one branch, and it reaches the extension path only when
            // no number matched.
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleCombatNpcEnterTower created=new global::Cmd.BattleCombatNpcEnterTower();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.cid=reader.ReadInt64();
                continue;
            }
            if (field!=2) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleCombatNpcEnterTower created=new global::Cmd.BattleCombatNpcEnterTower();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.towerId=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleCombatNpcEnterTower created=new global::Cmd.BattleCombatNpcEnterTower();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleCombatNpcEnterTower created=new global::Cmd.BattleCombatNpcEnterTower();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Emits only cid as field 1 and skips it when zero, so a zero cid gives a message that carries
    /// nothing beyond any stored extension data.
    /// </summary>
    private static void Write(Cmd.BattleConfirmTryToJoin obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleConfirmTryToJoin)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleConfirmTryToJoin),((object)obj).GetType());
        }
        long cid=obj.cid;
        if (cid!=(long)0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt64(cid,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Reads field 1 into cid as a 64-bit integer. Other numbers are kept as extension data, and an
    /// empty input returns a new default instance.
    /// </summary>
    private static Cmd.BattleConfirmTryToJoin Read(Cmd.BattleConfirmTryToJoin obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleConfirmTryToJoin created=new global::Cmd.BattleConfirmTryToJoin();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                // If field 1 appears more than once, only the last cid read remains.
                obj.cid=reader.ReadInt64();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleConfirmTryToJoin created=new global::Cmd.BattleConfirmTryToJoin();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleConfirmTryToJoin created=new global::Cmd.BattleConfirmTryToJoin();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes countDown as field 1 only when non-zero, so a countdown of 0 looks on the wire
    /// exactly like an absent field.
    /// </summary>
    private static void Write(Cmd.BattleCountDown obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleCountDown)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCountDown),((object)obj).GetType());
        }
        int countDown=obj.countDown;
        if (countDown!=0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt32(countDown,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Mirrors the writer: field 1 goes into countDown and everything else into extension data. If
    /// countDown was omitted because it was zero, the returned object holds whatever the
    /// constructor or the passed-in instance had, so merging into an instance with a non-zero
    /// countDown keeps that old value.
    /// </summary>
    private static Cmd.BattleCountDown Read(Cmd.BattleCountDown obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleCountDown created=new global::Cmd.BattleCountDown();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.countDown=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleCountDown created=new global::Cmd.BattleCountDown();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleCountDown created=new global::Cmd.BattleCountDown();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes type as field 1 and id as field 2, skipping each when zero, in ascending field order.
    /// </summary>
    private static void Write(Cmd.BattleEnterSpaceDoor obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleEnterSpaceDoor)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleEnterSpaceDoor),((object)obj).GetType());
        }
        int type=obj.type;
        if (type!=0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt32(type,writer);
        } else {
        }
        int id=obj.id;
        if (id!=0) {
            ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
            ProtoWriter.WriteInt32(id,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Accepts fields 1 and 2 in any order, because each header is matched on its own. For the
    /// input 0x10 0x07 0x08 0x02 the result is id 7 and type 2.
    /// </summary>
    private static Cmd.BattleEnterSpaceDoor Read(Cmd.BattleEnterSpaceDoor obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleEnterSpaceDoor created=new global::Cmd.BattleEnterSpaceDoor();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.type=reader.ReadInt32();
                continue;
            }
            if (field!=2) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleEnterSpaceDoor created=new global::Cmd.BattleEnterSpaceDoor();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.id=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleEnterSpaceDoor created=new global::Cmd.BattleEnterSpaceDoor();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleEnterSpaceDoor created=new global::Cmd.BattleEnterSpaceDoor();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes instanceId as field 1 and difficulty as field 2 as varints, omitting zeros. With
    /// instanceId 0 and difficulty 3 the body is just 0x10 0x03.
    /// </summary>
    private static void Write(Cmd.BattleGetPartyInfo obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleGetPartyInfo)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleGetPartyInfo),((object)obj).GetType());
        }
        int instanceId=obj.instanceId;
        if (instanceId!=0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt32(instanceId,writer);
        } else {
        }
        int difficulty=obj.difficulty;
        if (difficulty!=0) {
            ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
            ProtoWriter.WriteInt32(difficulty,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Reads instanceId from field 1 and difficulty from field 2. A difficulty sent twice keeps
    /// only the later value, and unknown numbers are stored on the object.
    /// </summary>
    private static Cmd.BattleGetPartyInfo Read(Cmd.BattleGetPartyInfo obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleGetPartyInfo created=new global::Cmd.BattleGetPartyInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.instanceId=reader.ReadInt32();
                continue;
            }
            if (field!=2) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleGetPartyInfo created=new global::Cmd.BattleGetPartyInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.difficulty=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleGetPartyInfo created=new global::Cmd.BattleGetPartyInfo();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleGetPartyInfo created=new global::Cmd.BattleGetPartyInfo();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes gateId as field 1 when non-zero, then the stored extension data.
    /// </summary>
    private static void Write(Cmd.BattleGetSenceInfo obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleGetSenceInfo)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleGetSenceInfo),((object)obj).GetType());
        }
        int gateId=obj.gateId;
        if (gateId!=0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt32(gateId,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Reads field 1 into gateId and keeps every other field as extension data. An input with no
    /// fields returns a default instance.
    /// </summary>
    private static Cmd.BattleGetSenceInfo Read(Cmd.BattleGetSenceInfo obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleGetSenceInfo created=new global::Cmd.BattleGetSenceInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.gateId=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleGetSenceInfo created=new global::Cmd.BattleGetSenceInfo();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleGetSenceInfo created=new global::Cmd.BattleGetSenceInfo();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes the nested pos message as field 1 when it is not null. It uses wire type String,
    /// which protocol buffers uses for every length-delimited payload, including embedded messages.
    /// </summary>
    private static void Write(Cmd.BattleInitPlayerSelfPos obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleInitPlayerSelfPos)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleInitPlayerSelfPos),((object)obj).GetType());
        }
        global::Cmd.Position pos=obj.pos;
        SubItemToken token;
        // A null pos is simply left out, so on the wire it cannot be told apart from a message
        // that never had a position.
        if (((object)pos)==null) {
        } else {
            ProtoWriter.WriteFieldHeader(1,WireType.String,writer);
            // StartSubItem and EndSubItem frame the nested write so the writer can place its
            // length prefix. The static type of pos selects the Cmd.Position overload, and
            // EndSubItem must get the same token that StartSubItem returned.
            token=ProtoWriter.StartSubItem((object)pos,writer);
            Write(pos,writer);
            ProtoWriter.EndSubItem(token,writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Reads field 1 as a nested Position and keeps other fields as extension data. StartSubItem
    /// bounds the nested read, so its inner loop stops at the end of the sub-item rather than the
    /// end of the whole stream.
    /// </summary>
    private static Cmd.BattleInitPlayerSelfPos Read(Cmd.BattleInitPlayerSelfPos obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            SubItemToken token;
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitPlayerSelfPos created=new global::Cmd.BattleInitPlayerSelfPos();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                global::Cmd.BattleInitPlayerSelfPos target=obj;
                // The current pos is handed to the nested Read as the instance to fill, so a
                // second field 1 is read against the same object rather than a fresh one.
                global::Cmd.Position existing=obj.pos;
                token=ProtoReader.StartSubItem(reader);
                global::Cmd.Position result=Read(existing,reader);
                ProtoReader.EndSubItem(token,reader);
                // Only a non-null result replaces pos, so this step never clears an existing
                // position.
                if (((object)result)!=null) {
                    target.pos=result;
                } else {
                }
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleInitPlayerSelfPos created=new global::Cmd.BattleInitPlayerSelfPos();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleInitPlayerSelfPos created=new global::Cmd.BattleInitPlayerSelfPos();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes seven int32 values as fields 1 through 7 in order: curr_cd, curr_price, curr_type,
    /// freeRebornLimit, pay_reborn_price, pay_reborn_Limit and pay_reborn_type. Each goes out as a
    /// varint and is omitted when zero.
    /// </summary>
    private static void Write(Cmd.BattleInitRebornInfo obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleInitRebornInfo)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleInitRebornInfo),((object)obj).GetType());
        }
        int currCd=obj.curr_cd;
        // With only curr_cd 30 and pay_reborn_type 2 set, the body is 0x08 0x1E 0x38 0x02. That is
        // two header-value pairs, with the other five fields absent.
        if (currCd!=0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt32(currCd,writer);
        } else {
        }
        int currPrice=obj.curr_price;
        if (currPrice!=0) {
            ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
            ProtoWriter.WriteInt32(currPrice,writer);
        } else {
        }
        int currType=obj.curr_type;
        if (currType!=0) {
            ProtoWriter.WriteFieldHeader(3,WireType.Variant,writer);
            ProtoWriter.WriteInt32(currType,writer);
        } else {
        }
        int freeRebornLimit=obj.freeRebornLimit;
        if (freeRebornLimit!=0) {
            ProtoWriter.WriteFieldHeader(4,WireType.Variant,writer);
            ProtoWriter.WriteInt32(freeRebornLimit,writer);
        } else {
        }
        int payRebornPrice=obj.pay_reborn_price;
        if (payRebornPrice!=0) {
            ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
            ProtoWriter.WriteInt32(payRebornPrice,writer);
        } else {
        }
        // Field 6 takes its value from pay_reborn_Limit, and the reader assigns field 6 back to
        // that same member, so the pair stays symmetric.
        int payRebornLimit=obj.pay_reborn_Limit;
        if (payRebornLimit!=0) {
            ProtoWriter.WriteFieldHeader(6,WireType.Variant,writer);
            ProtoWriter.WriteInt32(payRebornLimit,writer);
        } else {
        }
        int payRebornType=obj.pay_reborn_type;
        if (payRebornType!=0) {
            ProtoWriter.WriteFieldHeader(7,WireType.Variant,writer);
            ProtoWriter.WriteInt32(payRebornType,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Matches fields 1 to 7 through a chain of comparisons, each assigning one int32 member and
    /// then continuing. A number outside 1 to 7, such as 8, falls through all seven checks to
    /// AppendExtensionData.
    /// </summary>
    private static Cmd.BattleInitRebornInfo Read(Cmd.BattleInitRebornInfo obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.curr_cd=reader.ReadInt32();
                continue;
            }
            if (field!=2) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.curr_price=reader.ReadInt32();
                continue;
            }
            if (field!=3) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.curr_type=reader.ReadInt32();
                continue;
            }
            if (field!=4) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.freeRebornLimit=reader.ReadInt32();
                continue;
            }
            if (field!=5) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.pay_reborn_price=reader.ReadInt32();
                continue;
            }
            if (field!=6) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.pay_reborn_Limit=reader.ReadInt32();
                continue;
            }
            // Field 7 is the last known number, so past this check only the unknown-field path
            // remains.
            if (field!=7) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.pay_reborn_type=reader.ReadInt32();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleInitRebornInfo created=new global::Cmd.BattleInitRebornInfo();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes three nested messages (characterShow, price and portal as fields 1, 4 and 6), the
    /// string instanceName as field 3, and the int32 values instanceId and difficulty as fields 2
    /// and 5. Each field that is null, empty or zero is skipped.
    /// </summary>
    private static void Write(Cmd.BattleInviteInfo obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleInviteInfo)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleInviteInfo),((object)obj).GetType());
        }
        global::Cmd.CharacterShow characterShow=obj.characterShow;
        // One token variable serves all three nested writes. Each StartSubItem is paired with its
        // EndSubItem before the next nested field begins, so two sub-items are never open at once.
        SubItemToken token;
        if (((object)characterShow)==null) {
        } else {
            ProtoWriter.WriteFieldHeader(1,WireType.String,writer);
            token=ProtoWriter.StartSubItem((object)characterShow,writer);
            Write(characterShow,writer);
            ProtoWriter.EndSubItem(token,writer);
        }
        int instanceId=obj.instanceId;
        if (instanceId!=0) {
            ProtoWriter.WriteFieldHeader(2,WireType.Variant,writer);
            ProtoWriter.WriteInt32(instanceId,writer);
        } else {
        }
        string instanceName=obj.instanceName;
        // A null instanceName and an empty one are both omitted, so the reader cannot tell them
        // apart. A name such as "Cave" is written as the header 0x1A, a length byte 0x04 and its
        // UTF-8 bytes.
        if (((object)instanceName)==null) {
        } else if (!(instanceName=="")) {
            ProtoWriter.WriteFieldHeader(3,WireType.String,writer);
            ProtoWriter.WriteString(instanceName,writer);
        } else {
        }
        // Price is nested as field 4, with header 0x22, between the two scalars, so the output
        // order follows field numbers rather than the kind of field.
        global::Cmd.Price price=obj.price;
        if (((object)price)==null) {
        } else {
            ProtoWriter.WriteFieldHeader(4,WireType.String,writer);
            token=ProtoWriter.StartSubItem((object)price,writer);
            Write(price,writer);
            ProtoWriter.EndSubItem(token,writer);
        }
        int difficulty=obj.difficulty;
        if (difficulty!=0) {
            ProtoWriter.WriteFieldHeader(5,WireType.Variant,writer);
            ProtoWriter.WriteInt32(difficulty,writer);
        } else {
        }
        global::Cmd.Portal portal=obj.portal;
        if (((object)portal)==null) {
        } else {
            ProtoWriter.WriteFieldHeader(6,WireType.String,writer);
            token=ProtoWriter.StartSubItem((object)portal,writer);
            Write(portal,writer);
            ProtoWriter.EndSubItem(token,writer);
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Handles six known fields. The nested ones are read through sub-item framing against the
    /// current child, the string is assigned when non-null, and the int32 values are assigned
    /// directly. All other numbers become extension data.
    /// </summary>
    private static Cmd.BattleInviteInfo Read(Cmd.BattleInviteInfo obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            SubItemToken token;
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                global::Cmd.BattleInviteInfo target=obj;
                // The current characterShow is passed to the nested Read, and the member is set
                // only when that Read returns non-null.
                global::Cmd.CharacterShow existing=obj.characterShow;
                token=ProtoReader.StartSubItem(reader);
                global::Cmd.CharacterShow result=Read(existing,reader);
                ProtoReader.EndSubItem(token,reader);
                if (((object)result)!=null) {
                    target.characterShow=result;
                } else {
                }
                continue;
            }
            if (field!=2) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.instanceId=reader.ReadInt32();
                continue;
            }
            if (field!=3) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                global::Cmd.BattleInviteInfo target=obj;
                // instanceName is replaced only when ReadString gives a non-null value; otherwise
                // a name already on a passed-in object stays.
                string name=reader.ReadString();
                if (((object)name)!=null) {
                    target.instanceName=name;
                } else {
                }
                continue;
            }
            if (field!=4) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                global::Cmd.BattleInviteInfo target=obj;
                // Uses the same pattern as field 1, here for the Price child under field 4.
                global::Cmd.Price existing=obj.price;
                token=ProtoReader.StartSubItem(reader);
                global::Cmd.Price result=Read(existing,reader);
                ProtoReader.EndSubItem(token,reader);
                if (((object)result)!=null) {
                    target.price=result;
                } else {
                }
                continue;
            }
            if (field!=5) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.difficulty=reader.ReadInt32();
                continue;
            }
            if (field!=6) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                global::Cmd.BattleInviteInfo target=obj;
                // Portal under field 6 follows the same pattern. Each nested field has its own
                // StartSubItem and EndSubItem pair, so the outer loop resumes right after the
                // child's bytes.
                global::Cmd.Portal existing=obj.portal;
                token=ProtoReader.StartSubItem(reader);
                global::Cmd.Portal result=Read(existing,reader);
                ProtoReader.EndSubItem(token,reader);
                if (((object)result)!=null) {
                    target.portal=result;
                } else {
                }
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleInviteInfo created=new global::Cmd.BattleInviteInfo();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes cid as field 1 when non-zero. For the same cid the bytes match what the
    /// BattleConfirmTryToJoin writer produces, since both use field 1 as a 64-bit varint.
    /// </summary>
    private static void Write(Cmd.BattleInviteToJoin obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleInviteToJoin)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleInviteToJoin),((object)obj).GetType());
        }
        long cid=obj.cid;
        if (cid!=(long)0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt64(cid,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Reads field 1 into cid with ReadInt64 and stores other fields as extension data.
    /// </summary>
    private static Cmd.BattleInviteToJoin Read(Cmd.BattleInviteToJoin obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleInviteToJoin created=new global::Cmd.BattleInviteToJoin();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.cid=reader.ReadInt64();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleInviteToJoin created=new global::Cmd.BattleInviteToJoin();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleInviteToJoin created=new global::Cmd.BattleInviteToJoin();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes id as a 64-bit varint in field 1, skipping zero. WriteInt64 does not zigzag-encode,
    /// so a negative id takes ten bytes.
    /// </summary>
    private static void Write(Cmd.BattleItemPickUp obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleItemPickUp)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleItemPickUp),((object)obj).GetType());
        }
        long id=obj.id;
        if (id!=(long)0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt64(id,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
    /// <summary>
    /// Reads field 1 into id through ReadInt64, matching the 64-bit varint the writer above emits.
    /// Other fields are kept as extension data.
    /// </summary>
    private static Cmd.BattleItemPickUp Read(Cmd.BattleItemPickUp obj, ProtoReader reader) {
        int field;
        while ((field=reader.ReadFieldHeader())>0) {
            if (field!=1) {
            } else {
                if (((object)obj)==null) {
                    global::Cmd.BattleItemPickUp created=new global::Cmd.BattleItemPickUp();
                    ProtoReader.NoteObject((object)created,reader);
                    obj=created;
                }
                obj.id=reader.ReadInt64();
                continue;
            }
            if (((object)obj)==null) {
                global::Cmd.BattleItemPickUp created=new global::Cmd.BattleItemPickUp();
                ProtoReader.NoteObject((object)created,reader);
                obj=created;
            }
            reader.AppendExtensionData(obj);
        }
        if (((object)obj)==null) {
            global::Cmd.BattleItemPickUp created=new global::Cmd.BattleItemPickUp();
            ProtoReader.NoteObject((object)created,reader);
            obj=created;
        }
        return obj;
    }
    /// <summary>
    /// Writes cid as field 1 when non-zero, then appends any retained unknown fields. As with the
    /// other writers, obj must be non-null and of exactly this type.
    /// </summary>
    private static void Write(Cmd.BattleJoinAgree obj, ProtoWriter writer) {
        if ((object)(((object)obj).GetType())!=(object)typeof(Cmd.BattleJoinAgree)) {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleJoinAgree),((object)obj).GetType());
        }
        long cid=obj.cid;
        if (cid!=(long)0) {
            ProtoWriter.WriteFieldHeader(1,WireType.Variant,writer);
            ProtoWriter.WriteInt64(cid,writer);
        } else {
        }
        ProtoWriter.AppendExtensionData((IExtensible)obj,writer);
    }
}
