/*
 * Converts several response message types to and from the protocol buffer wire format using
 * protobuf-net's low-level ProtoReader and ProtoWriter, as one part of the partial CmdSerializer
 * type model. Each Write method first checks the exact runtime type. It then emits the set fields
 * in ascending field-number order, leaving out nulls, empty strings and zero integers, recursing
 * into the matching Write overload for nested messages, and finally appending stored extension
 * data. Each Read method loops over field headers until the current message or sub-message ends,
 * creates its target lazily, dispatches on the field number and recurses into nested Read
 * overloads between StartSubItem/EndSubItem pairs. Unrecognised fields are kept as extension data,
 * so a message that is read and then written again carries them along. The Write and Read for a
 * type must agree on the field numbers and wire types used here.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel {

	 /// <summary>
	 /// Reads a RspExchangeHonorTreasureBox whose fields 1, 2 and 3 are the nested msg, player and
	 /// bag messages. When obj is non-null the incoming fields are merged into it; otherwise a new
	 /// instance is built.
	 /// </summary>
	 private static Cmd.RspExchangeHonorTreasureBox Read(Cmd.RspExchangeHonorTreasureBox obj, ProtoReader reader) {
		 int field;
		 // ReadFieldHeader returns 0 when the current bounded region ends. When this method runs
		 // inside a sub-item, the loop therefore stops at the end of the nested message, not at
		 // the end of the whole stream.
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 SubItemToken token;
			 // The chain of inverted ifs works as a switch on the field number. Every matched
			 // branch ends in continue, so only unmatched fields fall through to the
			 // extension-data code at the bottom of the loop.
			 if (field != 1) {
			 } else {
				 // The target is created only once a field actually arrives. NoteObject registers
				 // the new instance with the reader before any of its fields are filled in.
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeHonorTreasureBox created = new global::Cmd.RspExchangeHonorTreasureBox();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeHonorTreasureBox target = obj;
				 // The existing nested object is handed to the nested Read. A second occurrence of
				 // field 1 in the stream is therefore merged into the first one rather than
				 // replacing it.
				 global::Cmd.Message current = obj.msg;
 				 // StartSubItem reads the length prefix and limits the reader to that many bytes.
 				 // EndSubItem then restores the outer limit and checks that the nested Read
 				 // stopped exactly at the boundary.
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.Message value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 // A non-null result replaces the field. Otherwise the field keeps its previous
				 // value.
				 if ((object)value != null) {
					 target.msg = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 2) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeHonorTreasureBox created = new global::Cmd.RspExchangeHonorTreasureBox();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeHonorTreasureBox target = obj;
				 // Same merge pattern as field 1, applied to the nested player message.
				 global::Cmd.Player current = obj.player;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.Player value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.player = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 3) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeHonorTreasureBox created = new global::Cmd.RspExchangeHonorTreasureBox();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeHonorTreasureBox target = obj;
				 // Same merge pattern again, for the nested bag message.
				 global::Cmd.HallRspForOpenBag current = obj.bag;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.HallRspForOpenBag value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.bag = value;
				 } else {
				 }
				 continue;
			 }
			 // The field number matched nothing above, so the target is still created.
			 // AppendExtensionData stores the raw bytes of the unknown field on the object instead
			 // of dropping them.
			 if ((object)obj == null) {
				 global::Cmd.RspExchangeHonorTreasureBox created = new global::Cmd.RspExchangeHonorTreasureBox();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 // An input with no field headers at all still yields a fresh instance, so this method
		 // returns a non-null object even for an empty message.
		 if ((object)obj == null) {
			 global::Cmd.RspExchangeHonorTreasureBox created = new global::Cmd.RspExchangeHonorTreasureBox();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }

	 /// <summary>
	 /// Writes a RspExchangeInfo as fields 1 to 6. The field numbers must match the Read overload
	 /// for the same type further down.
	 /// </summary>
	 private static void Write(global::Cmd.RspExchangeInfo obj, global::ProtoBuf.ProtoWriter writer) {
		 // Only the exact type is accepted. A derived instance could hold data this method does
		 // not know how to write, so it is rejected through ThrowUnexpectedSubtype. Every nested
		 // Write call in this class is guarded by a null check before it is made.
		 if ((object)((object)obj).GetType() != (object)typeof(global::Cmd.RspExchangeInfo)) {
			 global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspExchangeInfo), ((object)obj).GetType());
		 }
		 global::Cmd.Message msg = obj.msg;
		 global::ProtoBuf.SubItemToken token;
		 if ((object)msg == null) {
		 } else {
			 // A length-delimited header for field 1 encodes as the single byte (1 << 3) | 2 =
			 // 0x0A.
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			 // StartSubItem and EndSubItem bracket the nested message's bytes so that the writer
			 // can complete its length prefix once the size is known.
			 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)msg, writer);
			 Write(msg, writer);
			 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		 }
		 int awardType = obj.awardType;
		 // Zero is left out entirely. A reader that never sees field 2 leaves awardType at
		 // whatever the new instance holds. For example, awardType 3 is written as 0x10 0x03.
		 if (awardType != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			 // WriteInt32 with the Variant wire type sends a negative value such as -1 as a
			 // ten-byte varint.
			 global::ProtoBuf.ProtoWriter.WriteInt32(awardType, writer);
		 } else {
		 }
		 global::Cmd.Player player = obj.player;
		 if ((object)player == null) {
		 } else {
			 // Field 3 carries the nested player message and follows the same sub-item bracketing
			 // as field 1.
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, writer);
			 Write(player, writer);
			 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		 }
		 global::Cmd.HallRspForOpenBag bag = obj.bag;
		 if ((object)bag == null) {
		 } else {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
			 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)bag, writer);
			 Write(bag, writer);
			 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		 }
		 // Field 5 is written only when a turnover-card message is present.
		 global::Cmd.RspTurnoverCardInfo cardInfo = obj.rspTurnoverCardInfo;
		 if ((object)cardInfo == null) {
		 } else {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
			 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)cardInfo, writer);
			 Write(cardInfo, writer);
			 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		 }
		 // Each element gets its own field-6 header, 0x32, so the field is written unpacked. A
		 // null list and an empty list both write nothing.
		 global::System.Collections.Generic.List<global::Cmd.BagItem> items = obj.item;
		 if (items == null) {
		 } else {
			 global::System.Collections.Generic.List<global::Cmd.BagItem> list = items;
			 global::System.Collections.Generic.List<global::Cmd.BagItem>.Enumerator iterator = list.GetEnumerator();
			 while (iterator.MoveNext()) {
				 global::Cmd.BagItem item = iterator.Current;
				 global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
				 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)item, writer);
				 Write(item, writer);
				 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			 }

		 }
		 // Extension data captured during an earlier Read is written after all known fields.
		 global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	 }

	 /// <summary>
	 /// Mirror of the Write above. Fields 1, 3, 4 and 5 merge nested messages, field 2 is a varint
	 /// and field 6 is a repeated message list.
	 /// </summary>
	 private static global::Cmd.RspExchangeInfo Read(global::Cmd.RspExchangeInfo obj, global::ProtoBuf.ProtoReader reader) {
		 int field;
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 ProtoBuf.SubItemToken token;
			 if (field != 1) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeInfo target = obj;
				 global::Cmd.Message current = obj.msg;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.Message value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.msg = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 2) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 // A plain varint read. If field 2 appears more than once, the last value wins.
				 obj.awardType = reader.ReadInt32();
				 continue;
			 }
			 if (field != 3) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeInfo target = obj;
				 global::Cmd.Player current = obj.player;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.Player value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.player = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 4) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeInfo target = obj;
				 global::Cmd.HallRspForOpenBag current = obj.bag;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.HallRspForOpenBag value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.bag = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 5) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspExchangeInfo target = obj;
				 global::Cmd.RspTurnoverCardInfo current = obj.rspTurnoverCardInfo;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.RspTurnoverCardInfo value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.rspTurnoverCardInfo = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 6) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 // When obj already holds a list, the newly read elements are added after its
				 // existing entries.
				 global::System.Collections.Generic.List<global::Cmd.BagItem> list = obj.item;
				 if (list == null) {
					 list = new global::System.Collections.Generic.List<global::Cmd.BagItem>();
				 }
				 // The field number is remembered so that TryReadFieldHeader consumes the next
				 // header only if it is field 6 again. Adjacent elements are read in this inner
				 // loop, while a later, non-adjacent field 6 comes back through the outer loop.
				 int fieldNumber = reader.FieldNumber;
				 do {
					 global::System.Collections.Generic.List<global::Cmd.BagItem> target = list;
 				 	 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					 // Null is passed so that each element is a fresh instance rather than a merge
					 // into an earlier element.
					 global::Cmd.BagItem item = Read((global::Cmd.BagItem) null, reader);
 				 	 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					 target.Add(item);
				 } while (reader.TryReadFieldHeader(fieldNumber));
				 continue;
			 }
			 if ((object)obj == null) {
				 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 if ((object)obj == null) {
			 global::Cmd.RspExchangeInfo created = new global::Cmd.RspExchangeInfo();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }

	 /// <summary>
	 /// Writes a RspFestivalInfo with three string fields (1 to 3) followed by a repeated
	 /// ActivityExchangeInfo field 4.
	 /// </summary>
	 private static void Write(global::Cmd.RspFestivalInfo obj, global::ProtoBuf.ProtoWriter writer) {
		 if ((object)((object)obj).GetType() != (object)typeof(global::Cmd.RspFestivalInfo)) {
			 global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspFestivalInfo), ((object)obj).GetType());
		 }
		 string timeShow = obj.timeShow;
		 if (timeShow == null) {
		 } else if (!(timeShow == "")) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			 // WriteString emits the length of the UTF-8 bytes and then the bytes themselves.
			 global::ProtoBuf.ProtoWriter.WriteString(timeShow, writer);
		 } else {
		 }
		 string detail = obj.detail;
		 if (detail == null) {
		 } else if (!(detail == "")) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			 global::ProtoBuf.ProtoWriter.WriteString(detail, writer);
		 } else {
		 }
		 string exchangeInfo = obj.exchangeInfo;
		 if (exchangeInfo == null) {
		 } else if (!(exchangeInfo == "")) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
			 global::ProtoBuf.ProtoWriter.WriteString(exchangeInfo, writer);
		 } else {
		 }
		 // Each ActivityExchangeInfo is written as its own length-delimited field-4 entry, in list
		 // order.
		 global::System.Collections.Generic.List<global::Cmd.ActivityExchangeInfo> infos = obj.infos;
		 if (infos == null) {
		 } else {
			 global::System.Collections.Generic.List<global::Cmd.ActivityExchangeInfo> list = infos;
			 global::System.Collections.Generic.List<global::Cmd.ActivityExchangeInfo>.Enumerator iterator = list.GetEnumerator();
			 while (iterator.MoveNext()) {
				 global::Cmd.ActivityExchangeInfo info = iterator.Current;
				 global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)info, writer);
				 Write(info, writer);
				 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			 }

		 }
		 global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	 }

	 /// <summary>
	 /// Reads a RspFestivalInfo. String fields overwrite the previous value, and field 4 collects
	 /// list elements.
	 /// </summary>
	 private static global::Cmd.RspFestivalInfo Read(global::Cmd.RspFestivalInfo obj, global::ProtoBuf.ProtoReader reader) {
		 int field;
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 if (field != 1) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFestivalInfo created = new global::Cmd.RspFestivalInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspFestivalInfo target = obj;
				 // For string fields, unlike nested messages, a repeated occurrence replaces the
				 // earlier value.
				 string value = reader.ReadString();
				 if (value != null) {
					 target.timeShow = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 2) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFestivalInfo created = new global::Cmd.RspFestivalInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspFestivalInfo target = obj;
				 string value = reader.ReadString();
				 if (value != null) {
					 target.detail = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 3) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFestivalInfo created = new global::Cmd.RspFestivalInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspFestivalInfo target = obj;
				 string value = reader.ReadString();
				 if (value != null) {
					 target.exchangeInfo = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 4) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFestivalInfo created = new global::Cmd.RspFestivalInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::System.Collections.Generic.List<global::Cmd.ActivityExchangeInfo> list = obj.infos;
				 if (list == null) {
					 list = new global::System.Collections.Generic.List<global::Cmd.ActivityExchangeInfo>();
				 }
				 // Consecutive field-4 entries are consumed together, as in the other list reads
				 // in this class.
				 int fieldNumber = reader.FieldNumber;
				 do {
					 global::System.Collections.Generic.List<global::Cmd.ActivityExchangeInfo> target = list;
					 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					 // Each element is read into a new ActivityExchangeInfo because null is
					 // passed.
					 global::Cmd.ActivityExchangeInfo info = Read((global::Cmd.ActivityExchangeInfo) null, reader);
					 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					 target.Add(info);
				 } while (reader.TryReadFieldHeader(fieldNumber));
				 continue;
			 }
			 if ((object)obj == null) {
				 global::Cmd.RspFestivalInfo created = new global::Cmd.RspFestivalInfo();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 if ((object)obj == null) {
			 global::Cmd.RspFestivalInfo created = new global::Cmd.RspFestivalInfo();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }

	 /// <summary>
	 /// Writes a RspFollisInfo. Its only known content is the repeated FolliInfo list in field 1,
	 /// followed by extension data.
	 /// </summary>
	 private static void Write(global::Cmd.RspFollisInfo obj, global::ProtoBuf.ProtoWriter writer) {
		 if ((object)((object)obj).GetType() != (object)typeof(global::Cmd.RspFollisInfo)) {
			 global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspFollisInfo), ((object)obj).GetType());
		 }
		 global::System.Collections.Generic.List<global::Cmd.RspFollisInfo.FolliInfo> follis = obj.follis;
		 if (follis == null) {
		 } else {
			 global::System.Collections.Generic.List<global::Cmd.RspFollisInfo.FolliInfo> list = follis;
			 global::System.Collections.Generic.List<global::Cmd.RspFollisInfo.FolliInfo>.Enumerator iterator = list.GetEnumerator();
			 while (iterator.MoveNext()) {
				 global::Cmd.RspFollisInfo.FolliInfo folli = iterator.Current;
				 // Field 1 is length-delimited, so every element starts with header byte 0x0A.
				 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem((object)folli, writer);
				 Write(folli, writer);
				 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			 }

		 }
		 global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	 }

	 /// <summary>
	 /// Reads a RspFollisInfo. Field 1 is the repeated FolliInfo list, and every other field
	 /// becomes extension data.
	 /// </summary>
	 private static global::Cmd.RspFollisInfo Read(global::Cmd.RspFollisInfo obj, global::ProtoBuf.ProtoReader reader) {
		 int field;
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 if (field != 1) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFollisInfo created = new global::Cmd.RspFollisInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::System.Collections.Generic.List<global::Cmd.RspFollisInfo.FolliInfo> list = obj.follis;
				 if (list == null) {
					 list = new global::System.Collections.Generic.List<global::Cmd.RspFollisInfo.FolliInfo>();
				 }
				 // The inner do-while keeps reading FolliInfo entries for as long as the next
				 // header is field 1 again.
				 int fieldNumber = reader.FieldNumber;
				 do {
					 global::System.Collections.Generic.List<global::Cmd.RspFollisInfo.FolliInfo> target = list;
					 global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					 global::Cmd.RspFollisInfo.FolliInfo folli = Read((global::Cmd.RspFollisInfo.FolliInfo) null, reader);
					 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					 target.Add(folli);
				 } while (reader.TryReadFieldHeader(fieldNumber));
				 continue;
			 }
			 if ((object)obj == null) {
				 global::Cmd.RspFollisInfo created = new global::Cmd.RspFollisInfo();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 if ((object)obj == null) {
			 global::Cmd.RspFollisInfo created = new global::Cmd.RspFollisInfo();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }

	 /// <summary>
	 /// Writes a FolliInfo as a title string (field 1) and four int32 varints (fields 2 to 5),
	 /// skipping empty or zero values.
	 /// </summary>
	 private static void Write(global::Cmd.RspFollisInfo.FolliInfo obj, global::ProtoBuf.ProtoWriter writer) {
		 if ((object)((object)obj).GetType() != (object)typeof(global::Cmd.RspFollisInfo.FolliInfo)) {
			 global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspFollisInfo.FolliInfo), ((object)obj).GetType());
		 }
		 string title = obj.title;
		 if (title == null) {
		 } else if (!(title == "")) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			 global::ProtoBuf.ProtoWriter.WriteString(title, writer);
		 } else {
		 }
		 int folliType = obj.folliType;
		 // For example, folliType 2 with folliId 0 produces 0x10 0x02 and no bytes for field 3.
		 if (folliType != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(folliType, writer);
		 } else {
		 }
		 int folliId = obj.folliId;
		 if (folliId != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(folliId, writer);
		 } else {
		 }
		 int buttonStatus = obj.buttonStatus;
		 // Fields 4 and 5 follow the same zero-skipping rule, with headers 0x20 and 0x28.
		 if (buttonStatus != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(buttonStatus, writer);
		 } else {
		 }
		 int feeTimes = obj.feeTimes;
		 if (feeTimes != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(feeTimes, writer);
		 } else {
		 }
		 global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	 }

	 /// <summary>
	 /// Reads a FolliInfo. Each int field takes the last value seen, and the title takes the last
	 /// non-null string.
	 /// </summary>
	 private static global::Cmd.RspFollisInfo.FolliInfo Read(global::Cmd.RspFollisInfo.FolliInfo obj, global::ProtoBuf.ProtoReader reader) {
		 int field;
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 if (field != 1) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspFollisInfo.FolliInfo target = obj;
				 string value = reader.ReadString();
				 if (value != null) {
					 target.title = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 2) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 // Field 2 is read as a varint int32. A negative value arrives as the ten-byte
				 // form produced by WriteInt32.
				 obj.folliType = reader.ReadInt32();
				 continue;
			 }
			 if (field != 3) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 obj.folliId = reader.ReadInt32();
				 continue;
			 }
			 if (field != 4) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 obj.buttonStatus = reader.ReadInt32();
				 continue;
			 }
			 if (field != 5) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 obj.feeTimes = reader.ReadInt32();
				 continue;
			 }
			 // An unknown field inside a FolliInfo is kept on that FolliInfo, not on the enclosing
			 // RspFollisInfo, because the reader is bounded by the sub-item.
			 if ((object)obj == null) {
				 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 if ((object)obj == null) {
			 global::Cmd.RspFollisInfo.FolliInfo created = new global::Cmd.RspFollisInfo.FolliInfo();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }

	 /// <summary>
	 /// Writes a RspGetCurrentLiveness as a nested player (field 1) and two repeated message lists
	 /// (fields 2 and 3).
	 /// </summary>
	 private static void Write(global::Cmd.RspGetCurrentLiveness obj, global::ProtoBuf.ProtoWriter writer) {
		 if ((object)((object)obj).GetType() != (object)typeof(global::Cmd.RspGetCurrentLiveness)) {
			 global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspGetCurrentLiveness), ((object)obj).GetType());
		 }
		 global::Cmd.Player player = obj.player;
		 // The single token variable is reused for every sub-item. Each StartSubItem is closed by
		 // its matching EndSubItem before the next one opens.
		 global::ProtoBuf.SubItemToken token;
		 if ((object)player == null) {
		 } else {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)player, writer);
			 Write(player, writer);
			 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		 }
		 // Every CurrentLiveCount gets its own field-2 header, 0x12.
		 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentLiveCount> liveCounts = obj.currentLiveCount;
		 if (liveCounts == null) {
		 } else {
			 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentLiveCount> liveList = liveCounts;
			 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentLiveCount>.Enumerator liveIterator = liveList.GetEnumerator();
			 while (liveIterator.MoveNext()) {
				 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount liveCount = liveIterator.Current;
				 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)liveCount, writer);
				 Write(liveCount, writer);
				 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			 }

		 }
		 // Every CurrentRewardState gets its own field-3 header, 0x1A, and is written after all
		 // field-2 entries.
		 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentRewardState> rewardStates = obj.currentRewardState;
		 if (rewardStates == null) {
		 } else {
			 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentRewardState> rewardList = rewardStates;
			 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentRewardState>.Enumerator rewardIterator = rewardList.GetEnumerator();
			 while (rewardIterator.MoveNext()) {
				 global::Cmd.RspGetCurrentLiveness.CurrentRewardState rewardState = rewardIterator.Current;
				 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				 token = global::ProtoBuf.ProtoWriter.StartSubItem((object)rewardState, writer);
				 Write(rewardState, writer);
				 global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
			 }

		 }
		 global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	 }

	 /// <summary>
	 /// Reads a RspGetCurrentLiveness. The player is merged, and the two lists are filled from
	 /// consecutive runs of fields 2 and 3.
	 /// </summary>
	 private static global::Cmd.RspGetCurrentLiveness Read(global::Cmd.RspGetCurrentLiveness obj, global::ProtoBuf.ProtoReader reader) {
		 int field;
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 ProtoBuf.SubItemToken token;
			 if (field != 1) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspGetCurrentLiveness created = new global::Cmd.RspGetCurrentLiveness();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::Cmd.RspGetCurrentLiveness target = obj;
				 // The existing player is passed in so that repeated field-1 data merges into it.
				 global::Cmd.Player current = obj.player;
 				 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
				 global::Cmd.Player value = Read(current, reader);
 				 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
				 if ((object)value != null) {
					 target.player = value;
				 } else {
				 }
				 continue;
			 }
			 if (field != 2) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspGetCurrentLiveness created = new global::Cmd.RspGetCurrentLiveness();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentLiveCount> list = obj.currentLiveCount;
				 if (list == null) {
					 list = new global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentLiveCount>();
				 }
				 // The remembered field number keeps this inner loop on field 2 only. A field-3
				 // header ends the run and is handled by the outer loop.
				 int fieldNumber = reader.FieldNumber;
				 do {
					 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentLiveCount> target = list;
 				 	 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount liveCount = Read((global::Cmd.RspGetCurrentLiveness.CurrentLiveCount) null, reader);
 				 	 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					 target.Add(liveCount);
				 } while (reader.TryReadFieldHeader(fieldNumber));
				 continue;
			 }
			 if (field != 3) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspGetCurrentLiveness created = new global::Cmd.RspGetCurrentLiveness();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentRewardState> list = obj.currentRewardState;
				 if (list == null) {
					 list = new global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentRewardState>();
				 }
				 // The same consecutive-run handling is applied to the reward-state entries in
				 // field 3.
				 int fieldNumber = reader.FieldNumber;
				 do {
					 global::System.Collections.Generic.List<global::Cmd.RspGetCurrentLiveness.CurrentRewardState> target = list;
 				 	 token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					 global::Cmd.RspGetCurrentLiveness.CurrentRewardState rewardState = Read((global::Cmd.RspGetCurrentLiveness.CurrentRewardState) null, reader);
 				 	 global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
					 target.Add(rewardState);
				 } while (reader.TryReadFieldHeader(fieldNumber));
				 continue;
			 }
			 if ((object)obj == null) {
				 global::Cmd.RspGetCurrentLiveness created = new global::Cmd.RspGetCurrentLiveness();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 if ((object)obj == null) {
			 global::Cmd.RspGetCurrentLiveness created = new global::Cmd.RspGetCurrentLiveness();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }

	 /// <summary>
	 /// Writes a CurrentLiveCount as three int32 varints. For example, id 5, count 0 and level 12
	 /// become 0x08 0x05 0x18 0x0C, with count omitted.
	 /// </summary>
	 private static void Write(global::Cmd.RspGetCurrentLiveness.CurrentLiveCount obj, global::ProtoBuf.ProtoWriter writer) {
		 if ((object)((object)obj).GetType() != (object)typeof(global::Cmd.RspGetCurrentLiveness.CurrentLiveCount)) {
			 global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspGetCurrentLiveness.CurrentLiveCount), ((object)obj).GetType());
		 }
		 int id = obj.id;
		 if (id != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		 } else {
		 }
		 int count = obj.count;
		 if (count != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(count, writer);
		 } else {
		 }
		 int level = obj.level;
		 if (level != (int)0) {
			 global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			 global::ProtoBuf.ProtoWriter.WriteInt32(level, writer);
		 } else {
		 }
		 global::ProtoBuf.ProtoWriter.AppendExtensionData((IExtensible)obj, writer);
	 }

	 /// <summary>
	 /// Reads a CurrentLiveCount. Given the bytes 0x08 0x05 0x18 0x0C it sets id to 5 and level to
	 /// 12, and count keeps the new instance's value.
	 /// </summary>
	 private static global::Cmd.RspGetCurrentLiveness.CurrentLiveCount Read(global::Cmd.RspGetCurrentLiveness.CurrentLiveCount obj, global::ProtoBuf.ProtoReader reader) {
		 int field;
		 while ((field = reader.ReadFieldHeader()) > 0) {
			 if (field != 1) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount created = new global::Cmd.RspGetCurrentLiveness.CurrentLiveCount();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 obj.id = reader.ReadInt32();
				 continue;
			 }
			 if (field != 2) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount created = new global::Cmd.RspGetCurrentLiveness.CurrentLiveCount();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 obj.count = reader.ReadInt32();
				 continue;
			 }
			 if (field != 3) {
			 } else {
				 if ((object)obj == null) {
					 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount created = new global::Cmd.RspGetCurrentLiveness.CurrentLiveCount();
					 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
					 obj = created;
				 }
				 obj.level = reader.ReadInt32();
				 continue;
			 }
			 // Fields other than 1 to 3 are stored as extension data on this CurrentLiveCount.
			 if ((object)obj == null) {
				 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount created = new global::Cmd.RspGetCurrentLiveness.CurrentLiveCount();
				 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
				 obj = created;
			 }
			 reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
		 }
		 // A zero-length CurrentLiveCount sub-message still produces an instance, so the caller's
		 // list receives an element for every entry in the stream.
		 if ((object)obj == null) {
			 global::Cmd.RspGetCurrentLiveness.CurrentLiveCount created = new global::Cmd.RspGetCurrentLiveness.CurrentLiveCount();
			 global::ProtoBuf.ProtoReader.NoteObject((object)created, reader);
			 obj = created;
		 }
		 return obj;
	 }
}
