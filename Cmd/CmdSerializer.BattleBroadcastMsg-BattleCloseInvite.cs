/*
 * Converts several battle message types to and from the protobuf wire format, as one part of a
 * TypeModel-derived serializer class. Each type has a Write/Read pair chosen by overload on the
 * parameter type. A Write method emits fields in ascending field-number order, mostly skipping
 * default values, and ends by re-emitting any stored extension data. A Read method loops over
 * field headers until the current message or sub-item ends, creating the target object on demand
 * and merging each field into it. Nested messages and repeated entries recurse into the matching
 * overloads inside length-delimited sub-items framed by StartSubItem/EndSubItem token pairs.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class CmdSerializer : TypeModel
{
      /// <summary>
      /// Writes waveId with no default check, so a zero waveId still costs two bytes (tag 0x08,
      /// then 0x00); a waveId of 300 becomes 08 AC 02, a two-byte varint after the tag.
      /// </summary>
      private static void Write(global::Cmd.BattleBroadcastMsg obj, ProtoWriter writer)
      {
            // Rejects any derived type, because this writer only knows the fields of the exact
            // type; a null obj fails earlier, with a NullReferenceException from GetType.
            if (obj.GetType() != typeof(global::Cmd.BattleBroadcastMsg)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleBroadcastMsg), obj.GetType());
            int val = obj.waveId;
            // The header byte is (field << 3) | wire type, so field 1 as a varint is 0x08; a
            // negative waveId is sign-extended and takes ten varint bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "waveId"
            ProtoWriter.WriteInt32(val, writer);
            //interpolated 'IF' condition x2
            string val2 = obj.msg;
            // Both null and "" produce no field 2 at all, so a reader sees the same bytes for
            // either and leaves msg untouched.
            if(val2 != default(string))
            {
                  if(val2 != "")
                  {
                        // Field 2 with the length-delimited wire type gives tag 0x12, followed by
                        // the UTF-8 byte count and the bytes.
                        ProtoWriter.WriteFieldHeader(2, WireType.String, writer); //field = "msg"
                        ProtoWriter.WriteString(val2, writer);
                  }
            }
            // Unknown fields captured by Read's default branch are appended after the known
            // fields, so a message that round-trips through this type keeps data it does not
            // understand.
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// obj may be null or an existing instance; fields on the wire overwrite or merge into it,
      /// and the returned reference is the one to use because a new object is made when obj is
      /// null.
      /// </summary>
      private static global::Cmd.BattleBroadcastMsg Read(global::Cmd.BattleBroadcastMsg obj, ProtoReader reader)
      {
            int read_field;
            // ReadFieldHeader yields 0 at the end of the stream or the current sub-item, which
            // ends the loop; the header it consumes tells the switch which field follows.
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'waveId' can assign value directly.
                        case 1:
                        // The object is created lazily on the first field and registered with
                        // NoteObject right after construction, before any field or nested item is
                        // read into it.
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastMsg(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'waveId' can assign value directly.
                        obj.waveId = reader.ReadInt32();
                        break;
                        //case 2
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastMsg(); ProtoReader.NoteObject(obj, reader); }
                        //'msg' is not a local field.
                        global::Cmd.BattleBroadcastMsg local_msg = obj;
                        // The string is read whole; only a non-null result replaces msg, while an
                        // empty string on the wire does set msg to "".
                        string tmp2 = reader.ReadString();
                        if(tmp2 != null) local_msg.msg = tmp2;
                        break;
                        // Any field number other than 1 or 2 is not skipped but stored on obj as
                        // extension data, which Write later re-emits.
                        default:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastMsg(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            // When the input has no fields at all, the loop never runs, so this creates the
            // instance; every path therefore returns a non-null object unless reading throws.
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastMsg(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// cid and hpChange are omitted when zero; a negative hpChange such as -50 is still written,
      /// as a ten-byte varint after its tag, since int64 varints are not zigzag-encoded.
      /// </summary>
      private static void Write(global::Cmd.BattleBroadcastUsePotion obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleBroadcastUsePotion)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleBroadcastUsePotion), obj.GetType());
            long val = obj.cid;
            if(val != default(long))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "cid"
                  ProtoWriter.WriteInt64(val, writer);
            }
            long val2 = obj.hpChange;
            if(val2 != default(long))
            {
                  ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); //field = "hpChange"
                  ProtoWriter.WriteInt64(val2, writer);
            }
            // attr is nested as field 3 (tag 0x1A); a null attr writes nothing, and the reader
            // then keeps whatever attr the target already had.
            global::Cmd.CombatAttr val3 = obj.attr;
            if(val3 != null)
            {
                  ProtoWriter.WriteFieldHeader(3, WireType.String, writer); //field = "attr"
                  // The token from StartSubItem must be passed to the matching EndSubItem after
                  // the nested Write, which is how the writer fills in the length prefix of the
                  // nested bytes; unbalanced calls corrupt the framing.
                  SubItemToken token3 = ProtoWriter.StartSubItem(val3, writer);
                  Write(val3, writer);
                  ProtoWriter.EndSubItem(token3, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Reads a potion-use broadcast into obj or a new instance; the scalar fields are plain
      /// assignments, so a repeated cid on the wire leaves the last value.
      /// </summary>
      private static global::Cmd.BattleBroadcastUsePotion Read(global::Cmd.BattleBroadcastUsePotion obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'cid' can assign value directly.
                        case 1:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastUsePotion(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'cid' can assign value directly.
                        obj.cid = reader.ReadInt64();
                        break;
                        //case 2
                        //local field 'hpChange' can assign value directly.
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastUsePotion(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'hpChange' can assign value directly.
                        obj.hpChange = reader.ReadInt64();
                        break;
                        //case 3
                        case 3:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastUsePotion(); ProtoReader.NoteObject(obj, reader); }
                        //'attr' is not a local field.
                        global::Cmd.BattleBroadcastUsePotion local_attr = obj;
                        // The existing attr is handed to the nested Read, so a second field-3
                        // record merges into the same CombatAttr instead of replacing it,
                        // following protobuf merge rules.
                        global::Cmd.CombatAttr tmp = obj.attr;
                        // StartSubItem reads the length prefix and bounds the nested Read to it;
                        // the nested loop ends at that boundary and EndSubItem restores the outer
                        // limit.
                        SubItemToken sub_tmp = ProtoReader.StartSubItem(reader);
                        global::Cmd.CombatAttr tmp2 = Read(tmp, reader);
                        ProtoReader.EndSubItem(sub_tmp, reader);
                        // The nested Read's result is assigned only when non-null, so attr is not
                        // cleared through this path.
                        if(tmp2 != null) local_attr.attr = tmp2;
                        break;
                        default:
                        // Unknown fields are kept as extension data on the message, created first
                        // if this is the first field seen.
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastUsePotion(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleBroadcastUsePotion(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Only one known field; with change at zero and no extension data, the message body is
      /// empty, which is a valid encoding.
      /// </summary>
      private static void Write(global::Cmd.BattleChangeRoom obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleChangeRoom)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleChangeRoom), obj.GetType());
            int val = obj.change;
            if(val != default(int))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "change"
                  // A negative change is written as a ten-byte varint; a change of 1 gives the two
                  // bytes 08 01.
                  ProtoWriter.WriteInt32(val, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Reads a single int32 into change; unknown fields still make the instance exist and are
      /// stored for round-trip.
      /// </summary>
      private static global::Cmd.BattleChangeRoom Read(global::Cmd.BattleChangeRoom obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'change' can assign value directly.
                        case 1:
                        // Created on demand so that an object passed in by the caller is updated
                        // in place rather than replaced.
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleChangeRoom(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'change' can assign value directly.
                        obj.change = reader.ReadInt32();
                        break;
                        default:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleChangeRoom(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleChangeRoom(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Writes six fields in ascending order: cid, deadType, the nested deadPos, each drop entry,
      /// exp and suckHp; zero scalars and a null deadPos are omitted.
      /// </summary>
      private static void Write(global::Cmd.BattleCharacterDead obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleCharacterDead)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCharacterDead), obj.GetType());
            long val = obj.cid;
            if(val != default(long))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "cid"
                  ProtoWriter.WriteInt64(val, writer);
            }
            int val2 = obj.deadType;
            if(val2 != default(int))
            {
                  ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); //field = "deadType"
                  ProtoWriter.WriteInt32(val2, writer);
            }
            // deadPos goes out as field 3 inside a length-delimited sub-item, with the Position
            // overload of Write doing the inner encoding.
            global::Cmd.Position val3 = obj.deadPos;
            if(val3 != null)
            {
                  ProtoWriter.WriteFieldHeader(3, WireType.String, writer); //field = "deadPos"
                  SubItemToken token3 = ProtoWriter.StartSubItem(val3, writer);
                  Write(val3, writer);
                  ProtoWriter.EndSubItem(token3, writer);
            }
            // A null list and an empty list both write nothing; each non-null list element becomes
            // its own field-4 record (tag 0x22) rather than one packed block.
            System.Collections.Generic.List<global::Cmd.BattleCharacterDead.DropItem> lst = obj.dropItemArr;
            if(lst != null)          
            {
                  foreach(global::Cmd.BattleCharacterDead.DropItem val4 in lst)
                  {
                        ProtoWriter.WriteFieldHeader(4, WireType.String, writer); //field = "dropItemArr"
                        SubItemToken token4 = ProtoWriter.StartSubItem(val4, writer);
                        // Each element goes to the DropItem overload, which calls GetType on it,
                        // so the list must hold no null entries.
                        Write(val4, writer);
                        ProtoWriter.EndSubItem(token4, writer);
                  }
            }
            // exp and suckHp follow the drops; as int32 varints, values up to 127 take one byte
            // after their tag.
            int val5 = obj.exp;
            if(val5 != default(int))
            {
                  ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer); //field = "exp"
                  ProtoWriter.WriteInt32(val5, writer);
            }
            int val6 = obj.suckHp;
            if(val6 != default(int))
            {
                  ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer); //field = "suckHp"
                  ProtoWriter.WriteInt32(val6, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Reads a death event; scalar fields overwrite, deadPos merges into the existing Position,
      /// and drop entries are gathered by the loop in case 4.
      /// </summary>
      private static global::Cmd.BattleCharacterDead Read(global::Cmd.BattleCharacterDead obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'cid' can assign value directly.
                        case 1:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'cid' can assign value directly.
                        obj.cid = reader.ReadInt64();
                        break;
                        //case 2
                        //local field 'deadType' can assign value directly.
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'deadType' can assign value directly.
                        obj.deadType = reader.ReadInt32();
                        break;
                        //case 3
                        case 3:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        //'deadPos' is not a local field.
                        global::Cmd.BattleCharacterDead local_deadPos = obj;
                        global::Cmd.Position tmp3 = obj.deadPos;
                        SubItemToken sub_tmp3 = ProtoReader.StartSubItem(reader);
                        // The current deadPos is passed in so its fields are merged with what the
                        // wire holds, not rebuilt from scratch.
                        global::Cmd.Position tmp4 = Read(tmp3, reader);
                        ProtoReader.EndSubItem(sub_tmp3, reader);
                        if(tmp4 != null) local_deadPos.deadPos = tmp4;
                        break;
                        //case 4
                        case 4:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        //'dropItemArr' is not a local field.
                        System.Collections.Generic.List<global::Cmd.BattleCharacterDead.DropItem> lst = obj.dropItemArr;
                        // Starts from the existing list when one is present so that entries
                        // already on the object are kept and new ones are appended after them.
                        if(lst == null) lst = new System.Collections.Generic.List<global::Cmd.BattleCharacterDead.DropItem>();
                        // Captures the field number just read (4) so the inner loop continues only
                        // while the next header repeats that same number.
                        int field = reader.FieldNumber;
                        do
                        {
                              SubItemToken sub_tmp5 = ProtoReader.StartSubItem(reader);
                              // Each entry is read with a null target, so every drop is a fresh
                              // DropItem instance.
                              global::Cmd.BattleCharacterDead.DropItem tmp6 = Read((global::Cmd.BattleCharacterDead.DropItem)null, reader);
                              ProtoReader.EndSubItem(sub_tmp5, reader);
                              lst.Add(/*1*/tmp6);
                        } while (reader.TryReadFieldHeader(field));
                        break;
                        //case 5
                        //local field 'exp' can assign value directly.
                        case 5:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'exp' can assign value directly.
                        obj.exp = reader.ReadInt32();
                        break;
                        //case 6
                        //local field 'suckHp' can assign value directly.
                        case 6:
                        // suckHp is read as an int32 varint, matching the writer, so a ten-byte
                        // negative value decodes back to the same negative number.
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'suckHp' can assign value directly.
                        obj.suckHp = reader.ReadInt32();
                        break;
                        default:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Writes one drop entry: dropType as a varint when non-zero and item as a nested BagItem
      /// sub-item when non-null.
      /// </summary>
      private static void Write(global::Cmd.BattleCharacterDead.DropItem obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleCharacterDead.DropItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCharacterDead.DropItem), obj.GetType());
            int val = obj.dropType;
            if(val != default(int))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "dropType"
                  ProtoWriter.WriteInt32(val, writer);
            }
            // item is field 2 with tag 0x12; its content is encoded by the BagItem overload inside
            // the length prefix.
            global::Cmd.BagItem val2 = obj.item;
            if(val2 != null)
            {
                  ProtoWriter.WriteFieldHeader(2, WireType.String, writer); //field = "item"
                  SubItemToken token2 = ProtoWriter.StartSubItem(val2, writer);
                  Write(val2, writer);
                  ProtoWriter.EndSubItem(token2, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Called from the drop loop with a null target, so on that path a new DropItem is always
      /// created here, even for an empty sub-item.
      /// </summary>
      private static global::Cmd.BattleCharacterDead.DropItem Read(global::Cmd.BattleCharacterDead.DropItem obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'dropType' can assign value directly.
                        case 1:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead.DropItem(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'dropType' can assign value directly.
                        obj.dropType = reader.ReadInt32();
                        break;
                        //case 2
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead.DropItem(); ProtoReader.NoteObject(obj, reader); }
                        //'item' is not a local field.
                        global::Cmd.BattleCharacterDead.DropItem local_item = obj;
                        // The item already on the entry, if any, is passed in for merging; on the
                        // drop-loop path there is none, so the nested Read creates one.
                        global::Cmd.BagItem tmp1 = obj.item;
                        SubItemToken sub_tmp1 = ProtoReader.StartSubItem(reader);
                        global::Cmd.BagItem tmp2 = Read(tmp1, reader);
                        ProtoReader.EndSubItem(sub_tmp1, reader);
                        if(tmp2 != null) local_item.item = tmp2;
                        break;
                        default:
                        // Unknown fields inside a drop entry stay with that entry's extension
                        // data, not with the outer death message.
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead.DropItem(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterDead.DropItem(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Writes a character id and nested position; a message with cid 0 and no pos carries only
      /// extension data.
      /// </summary>
      private static void Write(global::Cmd.BattleCharacterPosition obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleCharacterPosition)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCharacterPosition), obj.GetType());
            long val = obj.cid;
            if(val != default(long))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "cid"
                  ProtoWriter.WriteInt64(val, writer);
            }
            global::Cmd.Position val2 = obj.pos;
            // A null pos is skipped, so Read on the other side does not touch its existing
            // position.
            if(val2 != null)
            {
                  ProtoWriter.WriteFieldHeader(2, WireType.String, writer); //field = "pos"
                  SubItemToken token2 = ProtoWriter.StartSubItem(val2, writer);
                  Write(val2, writer);
                  ProtoWriter.EndSubItem(token2, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Reads cid and merges pos; a position update with only field 2 keeps the target's previous
      /// cid.
      /// </summary>
      private static global::Cmd.BattleCharacterPosition Read(global::Cmd.BattleCharacterPosition obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'cid' can assign value directly.
                        case 1:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterPosition(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'cid' can assign value directly.
                        obj.cid = reader.ReadInt64();
                        break;
                        //case 2
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterPosition(); ProtoReader.NoteObject(obj, reader); }
                        //'pos' is not a local field.
                        global::Cmd.BattleCharacterPosition local_pos = obj;
                        // Passing the current pos lets partial position updates change only the
                        // coordinates present on the wire.
                        global::Cmd.Position tmp1 = obj.pos;
                        SubItemToken sub_tmp1 = ProtoReader.StartSubItem(reader);
                        global::Cmd.Position tmp2 = Read(tmp1, reader);
                        ProtoReader.EndSubItem(sub_tmp1, reader);
                        if(tmp2 != null) local_pos.pos = tmp2;
                        break;
                        default:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterPosition(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            // Guarantees a non-null result for an empty message, so callers can use the return
            // value without a null check.
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterPosition(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Writes a character snapshot mixing varint int64/int32 fields, fixed-width floats, a nested
      /// position and a repeated buff list, in field order 1 through 8.
      /// </summary>
      private static void Write(global::Cmd.BattleCharacterState obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleCharacterState)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCharacterState), obj.GetType());
            long val = obj.cid;
            if(val != default(long))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "cid"
                  ProtoWriter.WriteInt64(val, writer);
            }
            long val2 = obj.hp;
            if(val2 != default(long))
            {
                  ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); //field = "hp"
                  ProtoWriter.WriteInt64(val2, writer);
            }
            // A float compares equal to 0 for both 0.0 and -0.0, so either is omitted, while NaN
            // fails the comparison and is written.
            float val3 = obj.mp;
            if(val3 != default(float))
            {
                  // Floats use the Fixed32 wire type, so mp takes tag 0x1D plus exactly four bytes
                  // whatever its value.
                  ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer); //field = "mp"
                  ProtoWriter.WriteSingle(val3, writer);
            }
            global::Cmd.Position val4 = obj.pos;
            if(val4 != null)
            {
                  ProtoWriter.WriteFieldHeader(4, WireType.String, writer); //field = "pos"
                  SubItemToken token4 = ProtoWriter.StartSubItem(val4, writer);
                  Write(val4, writer);
                  ProtoWriter.EndSubItem(token4, writer);
            }
            // Each BuffState is its own field-5 record (tag 0x2A); null and empty lists both write
            // no buff entries.
            System.Collections.Generic.List<global::Cmd.BuffState> lst = obj.buffStatus;
            if(lst != null)          
            {
                  foreach(global::Cmd.BuffState val5 in lst)
                  {
                        ProtoWriter.WriteFieldHeader(5, WireType.String, writer); //field = "buffStatus"
                        SubItemToken token5 = ProtoWriter.StartSubItem(val5, writer);
                        Write(val5, writer);
                        ProtoWriter.EndSubItem(token5, writer);
                  }
            }
            // Tag for field 6 as Fixed32 is 0x35, and for speed on field 7 it is 0x3D, each
            // followed by four bytes.
            float val6 = obj.hit_rate;
            if(val6 != default(float))
            {
                  ProtoWriter.WriteFieldHeader(6, WireType.Fixed32, writer); //field = "hit_rate"
                  ProtoWriter.WriteSingle(val6, writer);
            }
            float val7 = obj.speed;
            if(val7 != default(float))
            {
                  ProtoWriter.WriteFieldHeader(7, WireType.Fixed32, writer); //field = "speed"
                  ProtoWriter.WriteSingle(val7, writer);
            }
            // ctype is field 8, whose header byte is 0x40; a zero ctype is omitted.
            int val8 = obj.ctype;
            if(val8 != default(int))
            {
                  ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer); //field = "ctype"
                  ProtoWriter.WriteInt32(val8, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Reads the snapshot; each case uses the reader call that matches the wire type chosen in
      /// Write, so ReadSingle pairs with the Fixed32 fields.
      /// </summary>
      private static global::Cmd.BattleCharacterState Read(global::Cmd.BattleCharacterState obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'cid' can assign value directly.
                        case 1:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'cid' can assign value directly.
                        obj.cid = reader.ReadInt64();
                        break;
                        //case 2
                        //local field 'hp' can assign value directly.
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'hp' can assign value directly.
                        obj.hp = reader.ReadInt64();
                        break;
                        //case 3
                        //local field 'mp' can assign value directly.
                        case 3:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'mp' can assign value directly.
                        obj.mp = reader.ReadSingle();
                        break;
                        //case 4
                        case 4:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //'pos' is not a local field.
                        global::Cmd.BattleCharacterState local_pos = obj;
                        global::Cmd.Position tmp4 = obj.pos;
                        SubItemToken sub_tmp4 = ProtoReader.StartSubItem(reader);
                        // The current pos is handed to the nested Read so a snapshot can update
                        // position fields in place.
                        global::Cmd.Position tmp5 = Read(tmp4, reader);
                        ProtoReader.EndSubItem(sub_tmp4, reader);
                        if(tmp5 != null) local_pos.pos = tmp5;
                        break;
                        //case 5
                        case 5:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //'buffStatus' is not a local field.
                        System.Collections.Generic.List<global::Cmd.BuffState> lst = obj.buffStatus;
                        // Reuses the existing buff list when present, so entries read here are
                        // appended after any already on the object.
                        if(lst == null) lst = new System.Collections.Generic.List<global::Cmd.BuffState>();
                        int field = reader.FieldNumber;
                        do
                        {
                              SubItemToken sub_tmp9 = ProtoReader.StartSubItem(reader);
                              // A null target makes each buff entry a new BuffState instance.
                              global::Cmd.BuffState tmp10 = Read((global::Cmd.BuffState)null, reader);
                              ProtoReader.EndSubItem(sub_tmp9, reader);
                              lst.Add(/*1*/tmp10);
                        } while (reader.TryReadFieldHeader(field));
                        break;
                        //case 6
                        //local field 'hit_rate' can assign value directly.
                        case 6:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'hit_rate' can assign value directly.
                        obj.hit_rate = reader.ReadSingle();
                        break;
                        //case 7
                        //local field 'speed' can assign value directly.
                        case 7:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'speed' can assign value directly.
                        obj.speed = reader.ReadSingle();
                        break;
                        //case 8
                        //local field 'ctype' can assign value directly.
                        case 8:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'ctype' can assign value directly.
                        obj.ctype = reader.ReadInt32();
                        break;
                        default:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleCharacterState(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Writes a skill hit report: sid and combo_count as varints when non-zero, then one nested
      /// record per hit entry.
      /// </summary>
      private static void Write(global::Cmd.BattleClientSkillHitted obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleClientSkillHitted)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleClientSkillHitted), obj.GetType());
            int val = obj.sid;
            if(val != default(int))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "sid"
                  ProtoWriter.WriteInt32(val, writer);
            }
            int val2 = obj.combo_count;
            if(val2 != default(int))
            {
                  ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer); //field = "combo_count"
                  ProtoWriter.WriteInt32(val2, writer);
            }
            // Entries are written in list order as separate field-3 records (tag 0x1A), and each
            // must be non-null since the nested Write calls GetType on it.
            System.Collections.Generic.List<global::Cmd.BeHitInfo> lst = obj.beHitInfo;
            if(lst != null)          
            {
                  foreach(global::Cmd.BeHitInfo val3 in lst)
                  {
                        ProtoWriter.WriteFieldHeader(3, WireType.String, writer); //field = "beHitInfo"
                        SubItemToken token3 = ProtoWriter.StartSubItem(val3, writer);
                        Write(val3, writer);
                        ProtoWriter.EndSubItem(token3, writer);
                  }
            }
            ProtoWriter.AppendExtensionData(obj, writer);
      }
    
      /// <summary>
      /// Reads a skill hit report; scalars overwrite and hit entries are gathered from runs of
      /// field-3 records.
      /// </summary>
      private static global::Cmd.BattleClientSkillHitted Read(global::Cmd.BattleClientSkillHitted obj, ProtoReader reader)
      {
            int read_field;
            while((read_field = reader.ReadFieldHeader()) > 0)
                  switch(read_field)
                  {
                        //case 1
                        //local field 'sid' can assign value directly.
                        case 1:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleClientSkillHitted(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'sid' can assign value directly.
                        obj.sid = reader.ReadInt32();
                        break;
                        //case 2
                        //local field 'combo_count' can assign value directly.
                        case 2:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleClientSkillHitted(); ProtoReader.NoteObject(obj, reader); }
                        //local field 'combo_count' can assign value directly.
                        obj.combo_count = reader.ReadInt32();
                        break;
                        //case 3
                        case 3:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleClientSkillHitted(); ProtoReader.NoteObject(obj, reader); }
                        //'beHitInfo' is not a local field.
                        System.Collections.Generic.List<global::Cmd.BeHitInfo> lst = obj.beHitInfo;
                        // Starts from the existing beHitInfo list when one is present, so new hits
                        // are added after any already held.
                        if(lst == null) lst = new System.Collections.Generic.List<global::Cmd.BeHitInfo>();
                        int field = reader.FieldNumber;
                        do
                        {
                              SubItemToken sub_tmp10 = ProtoReader.StartSubItem(reader);
                              // Each hit entry is a new BeHitInfo, read inside its own
                              // length-delimited sub-item.
                              global::Cmd.BeHitInfo tmp11 = Read((global::Cmd.BeHitInfo)null, reader);
                              ProtoReader.EndSubItem(sub_tmp10, reader);
                              lst.Add(/*1*/tmp11);
                        } while (reader.TryReadFieldHeader(field));
                        break;
                        default:
                        if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleClientSkillHitted(); ProtoReader.NoteObject(obj, reader); }
                        reader.AppendExtensionData(obj);
                        break;
                  }
            if(object.ReferenceEquals(obj, null)) { obj = new global::Cmd.BattleClientSkillHitted(); ProtoReader.NoteObject(obj, reader); }
            return obj;
      }
    
      /// <summary>
      /// Writes the invite-closing message; its only known field is act, omitted when zero.
      /// </summary>
      private static void Write(global::Cmd.BattleCloseInvite obj, ProtoWriter writer)
      {
            if (obj.GetType() != typeof(global::Cmd.BattleCloseInvite)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleCloseInvite), obj.GetType());
            int val = obj.act;
            if(val != default(int))
            {
                  ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer); //field = "act"
                  // An act of 2 is written as 08 02; a negative act takes ten varint bytes after
                  // the tag.
                  ProtoWriter.WriteInt32(val, writer);
            }
            // Extension data is appended after act, so unknown fields read earlier are preserved
            // when the message is written again.
            ProtoWriter.AppendExtensionData(obj, writer);
      }
}
