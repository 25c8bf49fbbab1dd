/*
 * Holds the protobuf-net write and read routines for one group of Cmd message types, used by the
 * CmdSerializer type model. Each Write checks that the object is exactly the declared type. It
 * then emits only the fields that are not at their default, in field-number order, and finally
 * re-emits any unknown fields kept from an earlier read. Each Read loops over field headers until
 * the reader reports the end of the current message or stream. It creates the target object the
 * first time any field arrives and routes field numbers it does not recognise into extension data.
 * Nested messages and list elements are handled by recursive calls to the matching Write or Read
 * overload, wrapped in StartSubItem/EndSubItem so their length prefixes stay consistent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
	public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Writes msg, player and bag as length-delimited nested messages under fields 1 to 3, then
		/// every itemArr entry under field 4. Null references are skipped entirely, so a decoder
		/// sees an absent field rather than an empty message.
		/// </summary>
		private static void Write(global::Cmd.HallUseItemRsp obj, global::ProtoBuf.ProtoWriter writer)
		{
			// The exact-type test rejects derived instances, because this writer only knows the
			// base layout and would silently drop any extra members a subclass carries.
			if (((global::Cmd.HallUseItemRsp)obj).GetType() != typeof(global::Cmd.HallUseItemRsp))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallUseItemRsp), ((object)obj).GetType());
			}
			if (obj.msg != null)
			{
				// Wire type String marks a length-delimited record, so the header for field 1 is
				// (1<<3)|2 = 10. StartSubItem reserves the length that EndSubItem fills in after
				// the nested Write returns, and the two calls must pair up in nesting order.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)obj.msg, writer);
				global::CmdSerializer.Write(obj.msg, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
			}
			if (obj.player != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)obj.player, writer);
				global::CmdSerializer.Write(obj.player, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
			}
			if (obj.bag != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)obj.bag, writer);
				global::CmdSerializer.Write(obj.bag, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
			}
			// itemArr is written unpacked: each Award gets its own field-4 header and length
			// prefix, so three awards produce three separate field-4 records. An empty list writes
			// nothing, which encodes the same as null.
			if (obj.itemArr != null)
			{
				// The List<T>.Enumerator struct is used directly, which avoids boxing, and the
				// list must not be modified while this loop runs or MoveNext throws.
				List<global::Cmd.Award>.Enumerator enumerator = obj.itemArr.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Cmd.Award current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
					global::CmdSerializer.Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
			// Fields captured as extension data during an earlier Read are appended after the
			// known ones, so a message decoded from a newer schema keeps its unknown fields when
			// written back out.
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Merges the wire data into obj, which may be null or an existing instance, and returns
		/// the result. Scalar fields take the last value seen, nested messages merge, and list
		/// entries are appended.
		/// </summary>
		private static global::Cmd.HallUseItemRsp Read(global::Cmd.HallUseItemRsp obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			// ReadFieldHeader returns the next field number, or 0 once the current sub-item or
			// stream is exhausted. A value of 0 therefore ends the loop, leaving the reader
			// positioned for the caller's EndSubItem.
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					// The instance is created lazily and registered with NoteObject before its
					// fields are filled in. This lets the reader track it while nested reads are
					// still in progress.
					if (obj == null)
					{
						global::Cmd.HallUseItemRsp hallUseItemRsp = new global::Cmd.HallUseItemRsp();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallUseItemRsp, reader);
						obj = hallUseItemRsp;
					}
					global::Cmd.HallUseItemRsp target = obj;
					// Passing the current msg as existing makes a repeated field 1 merge into the
					// earlier message instead of replacing it. For example, two field-1 records
					// that set different members end up as one Message holding both.
					global::Cmd.Message existing = obj.msg;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Cmd.Message value = global::CmdSerializer.Read(existing, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
					// The nested result is assigned only when it is non-null, so a read that
					// yields nothing leaves the previous msg in place.
					if (value != null)
					{
						target.msg = value;
					}
				}
				else if (num == 2)
				{
					if (obj == null)
					{
						global::Cmd.HallUseItemRsp hallUseItemRsp2 = new global::Cmd.HallUseItemRsp();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallUseItemRsp2, reader);
						obj = hallUseItemRsp2;
					}
					global::Cmd.HallUseItemRsp target = obj;
					// Same merge pattern as field 1: a later player record updates the existing
					// Player object rather than discarding it.
					global::Cmd.Player existing = obj.player;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Cmd.Player value = global::CmdSerializer.Read(existing, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
					if (value != null)
					{
						target.player = value;
					}
				}
				else if (num == 3)
				{
					if (obj == null)
					{
						global::Cmd.HallUseItemRsp hallUseItemRsp3 = new global::Cmd.HallUseItemRsp();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallUseItemRsp3, reader);
						obj = hallUseItemRsp3;
					}
					global::Cmd.HallUseItemRsp target = obj;
					// bag follows the same merge rule, so split field-3 records combine into one
					// HallRspForOpenBag.
					global::Cmd.HallRspForOpenBag existing = obj.bag;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Cmd.HallRspForOpenBag value = global::CmdSerializer.Read(existing, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
					if (value != null)
					{
						target.bag = value;
					}
				}
				else if (num == 4)
				{
					if (obj == null)
					{
						global::Cmd.HallUseItemRsp hallUseItemRsp4 = new global::Cmd.HallUseItemRsp();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallUseItemRsp4, reader);
						obj = hallUseItemRsp4;
					}
					List<global::Cmd.Award> list = obj.itemArr;
					if (list == null)
					{
						list = new List<global::Cmd.Award>();
					}
					// The current field number is captured so that TryReadFieldHeader only
					// consumes the next header when it is also field 4. A run of consecutive
					// awards is thus read in one pass, and any other header is left for the outer
					// loop to handle.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<global::Cmd.Award> items = list;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each element is read with a null target, so every field-4 record becomes
						// a fresh Award instead of merging into a previous entry.
						global::Cmd.Award item = global::CmdSerializer.Read((global::Cmd.Award)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
						items.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					// Field numbers this type does not know are stored as extension data rather
					// than being dropped, which is what lets Write re-emit them.
					if (obj == null)
					{
						global::Cmd.HallUseItemRsp hallUseItemRsp5 = new global::Cmd.HallUseItemRsp();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallUseItemRsp5, reader);
						obj = hallUseItemRsp5;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			// When the input has no fields at all, an empty instance is still created and
			// registered, so this method never returns null.
			if (obj == null)
			{
				global::Cmd.HallUseItemRsp hallUseItemRsp6 = new global::Cmd.HallUseItemRsp();
				global::ProtoBuf.ProtoReader.NoteObject((object)hallUseItemRsp6, reader);
				obj = hallUseItemRsp6;
			}
			return obj;
		}
		/// <summary>
		/// Writes eqSerId as a 64-bit varint under field 1 and from as a 32-bit varint under field
		/// 2. Zero values are skipped, so zero and absence decode identically.
		/// </summary>
		private static void Write(global::Cmd.HallWithdrawGem obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HallWithdrawGem)obj).GetType() != typeof(global::Cmd.HallWithdrawGem))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HallWithdrawGem), ((object)obj).GetType());
			}
			if (obj.eqSerId != 0L)
			{
				// A varint header for field 1 is (1<<3)|0 = 8, followed by the value's base-128
				// bytes. For example, eqSerId = 300 encodes as 0x08 0xAC 0x02.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt64(obj.eqSerId, writer);
			}
			if (obj.from != 0)
			{
				// For from = 5 the bytes are 0x10 then 0x05, since (2<<3)|0 = 16. Under the
				// protobuf int32 rules, a negative value is sign-extended to ten bytes.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.from, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads eqSerId and from into obj. If a field appears more than once, the last occurrence
		/// wins.
		/// </summary>
		private static global::Cmd.HallWithdrawGem Read(global::Cmd.HallWithdrawGem obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HallWithdrawGem hallWithdrawGem = new global::Cmd.HallWithdrawGem();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallWithdrawGem, reader);
						obj = hallWithdrawGem;
					}
					// Plain assignment means a second field-1 record overwrites the first rather
					// than combining with it.
					obj.eqSerId = reader.ReadInt64();
				}
				else if (num == 2)
				{
					if (obj == null)
					{
						global::Cmd.HallWithdrawGem hallWithdrawGem2 = new global::Cmd.HallWithdrawGem();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallWithdrawGem2, reader);
						obj = hallWithdrawGem2;
					}
					obj.from = reader.ReadInt32();
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HallWithdrawGem hallWithdrawGem3 = new global::Cmd.HallWithdrawGem();
						global::ProtoBuf.ProtoReader.NoteObject((object)hallWithdrawGem3, reader);
						obj = hallWithdrawGem3;
					}
					// Unrecognised fields are stored on the instance so that a later Write can
					// emit them again.
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HallWithdrawGem hallWithdrawGem4 = new global::Cmd.HallWithdrawGem();
				global::ProtoBuf.ProtoReader.NoteObject((object)hallWithdrawGem4, reader);
				obj = hallWithdrawGem4;
			}
			return obj;
		}
		/// <summary>
		/// Writes only cid, as a 64-bit varint under field 1. When cid is zero the payload holds
		/// nothing but any retained extension data, which may be empty.
		/// </summary>
		private static void Write(global::Cmd.HeroBatthleQuit obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBatthleQuit)obj).GetType() != typeof(global::Cmd.HeroBatthleQuit))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBatthleQuit), ((object)obj).GetType());
			}
			if (obj.cid != 0L)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt64(obj.cid, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads cid from field 1 and keeps all other fields as extension data. An empty payload
		/// still yields a new instance whose cid was never set by this method.
		/// </summary>
		private static global::Cmd.HeroBatthleQuit Read(global::Cmd.HeroBatthleQuit obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBatthleQuit heroBatthleQuit = new global::Cmd.HeroBatthleQuit();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBatthleQuit, reader);
						obj = heroBatthleQuit;
					}
					obj.cid = reader.ReadInt64();
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBatthleQuit heroBatthleQuit2 = new global::Cmd.HeroBatthleQuit();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBatthleQuit2, reader);
						obj = heroBatthleQuit2;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HeroBatthleQuit heroBatthleQuit3 = new global::Cmd.HeroBatthleQuit();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBatthleQuit3, reader);
				obj = heroBatthleQuit3;
			}
			return obj;
		}
		/// <summary>
		/// Writes characterShow as a nested message under field 1, then rank and sumPoint as 32-bit
		/// varints under fields 2 and 3. Each is omitted when null or zero.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleBillingInfo obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleBillingInfo)obj).GetType() != typeof(global::Cmd.HeroBattleBillingInfo))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleBillingInfo), ((object)obj).GetType());
			}
			if (obj.characterShow != null)
			{
				// The field-1 header byte is (1<<3)|2 = 10. The nested CharacterShow bytes follow
				// it inside a length prefix that EndSubItem completes.
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)obj.characterShow, writer);
				global::CmdSerializer.Write(obj.characterShow, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
			}
			if (obj.rank != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.rank, writer);
			}
			// A zero sumPoint is not written, so a reader cannot tell an explicit zero from a
			// missing value.
			if (obj.sumPoint != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.sumPoint, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads the billing entry. characterShow merges into any existing instance, while rank and
		/// sumPoint take the last value seen.
		/// </summary>
		private static global::Cmd.HeroBattleBillingInfo Read(global::Cmd.HeroBattleBillingInfo obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfo heroBattleBillingInfo = new global::Cmd.HeroBattleBillingInfo();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfo, reader);
						obj = heroBattleBillingInfo;
					}
					global::Cmd.HeroBattleBillingInfo target = obj;
					// The existing characterShow is handed to the nested Read so that several
					// field-1 records merge into one object.
					global::Cmd.CharacterShow existing = obj.characterShow;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Cmd.CharacterShow value = global::CmdSerializer.Read(existing, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
					if (value != null)
					{
						target.characterShow = value;
					}
				}
				else if (num == 2)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfo heroBattleBillingInfo2 = new global::Cmd.HeroBattleBillingInfo();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfo2, reader);
						obj = heroBattleBillingInfo2;
					}
					obj.rank = reader.ReadInt32();
				}
				else if (num == 3)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfo heroBattleBillingInfo3 = new global::Cmd.HeroBattleBillingInfo();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfo3, reader);
						obj = heroBattleBillingInfo3;
					}
					// A later field-3 record replaces an earlier sumPoint, for example 10 then 25
					// leaves 25.
					obj.sumPoint = reader.ReadInt32();
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfo heroBattleBillingInfo4 = new global::Cmd.HeroBattleBillingInfo();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfo4, reader);
						obj = heroBattleBillingInfo4;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HeroBattleBillingInfo heroBattleBillingInfo5 = new global::Cmd.HeroBattleBillingInfo();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfo5, reader);
				obj = heroBattleBillingInfo5;
			}
			return obj;
		}
		/// <summary>
		/// Writes level under field 1, every infos entry under field 2, billing under field 3 and
		/// pvpTitle as a string under field 4. The same HeroBattleBillingInfo writer serves both
		/// the list entries and the single billing entry.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleBillingInfoLable obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleBillingInfoLable)obj).GetType() != typeof(global::Cmd.HeroBattleBillingInfoLable))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleBillingInfoLable), ((object)obj).GetType());
			}
			if (obj.level != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.level, writer);
			}
			// Each infos entry gets its own field-2 header, so a list of two entries writes two
			// separate length-delimited records.
			if (obj.infos != null)
			{
				List<global::Cmd.HeroBattleBillingInfo>.Enumerator enumerator = obj.infos.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Cmd.HeroBattleBillingInfo current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
					global::CmdSerializer.Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
			if (obj.billing != null)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, writer);
				global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)obj.billing, writer);
				global::CmdSerializer.Write(obj.billing, writer);
				global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
			}
			// Both null and "" are skipped, so after a round trip a reader cannot tell an empty
			// title from a missing one.
			if (obj.pvpTitle != null && obj.pvpTitle != "")
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, writer);
				// WriteString emits the title as UTF-8 bytes behind a length prefix under field 4.
				// For example, a 3-byte title writes header 0x22, length 0x03, then the three
				// bytes.
				global::ProtoBuf.ProtoWriter.WriteString(obj.pvpTitle, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads a label: level by last value, infos entries appended, billing merged, and pvpTitle
		/// by last non-null string.
		/// </summary>
		private static global::Cmd.HeroBattleBillingInfoLable Read(global::Cmd.HeroBattleBillingInfoLable obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfoLable heroBattleBillingInfoLable = new global::Cmd.HeroBattleBillingInfoLable();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfoLable, reader);
						obj = heroBattleBillingInfoLable;
					}
					obj.level = reader.ReadInt32();
				}
				else if (num == 2)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfoLable heroBattleBillingInfoLable2 = new global::Cmd.HeroBattleBillingInfoLable();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfoLable2, reader);
						obj = heroBattleBillingInfoLable2;
					}
					List<global::Cmd.HeroBattleBillingInfo> list = obj.infos;
					if (list == null)
					{
						list = new List<global::Cmd.HeroBattleBillingInfo>();
					}
					// The captured field number lets TryReadFieldHeader consume a run of
					// consecutive field-2 records here. Any other header falls back to the outer
					// loop, and non-adjacent field-2 records re-enter this branch later.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<global::Cmd.HeroBattleBillingInfo> items = list;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// A null target means each infos record becomes its own
						// HeroBattleBillingInfo rather than merging into a neighbour.
						global::Cmd.HeroBattleBillingInfo item = global::CmdSerializer.Read((global::Cmd.HeroBattleBillingInfo)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
						items.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else if (num == 3)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfoLable heroBattleBillingInfoLable3 = new global::Cmd.HeroBattleBillingInfoLable();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfoLable3, reader);
						obj = heroBattleBillingInfoLable3;
					}
					global::Cmd.HeroBattleBillingInfoLable target = obj;
					// billing uses the merge path, unlike infos: the existing object is passed in
					// and updated.
					global::Cmd.HeroBattleBillingInfo existing = obj.billing;
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
					global::Cmd.HeroBattleBillingInfo value = global::CmdSerializer.Read(existing, reader);
					global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
					if (value != null)
					{
						target.billing = value;
					}
				}
				else if (num == 4)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfoLable heroBattleBillingInfoLable4 = new global::Cmd.HeroBattleBillingInfoLable();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfoLable4, reader);
						obj = heroBattleBillingInfoLable4;
					}
					global::Cmd.HeroBattleBillingInfoLable target = obj;
					// The title is assigned only when ReadString returns a non-null value, so the
					// previous pvpTitle survives otherwise.
					string text = reader.ReadString();
					if (text != null)
					{
						target.pvpTitle = text;
					}
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingInfoLable heroBattleBillingInfoLable5 = new global::Cmd.HeroBattleBillingInfoLable();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfoLable5, reader);
						obj = heroBattleBillingInfoLable5;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HeroBattleBillingInfoLable heroBattleBillingInfoLable6 = new global::Cmd.HeroBattleBillingInfoLable();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingInfoLable6, reader);
				obj = heroBattleBillingInfoLable6;
			}
			return obj;
		}
		/// <summary>
		/// The request has no known fields, so only retained extension data is written, and that
		/// output may be zero bytes long.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleBillingReq obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleBillingReq)obj).GetType() != typeof(global::Cmd.HeroBattleBillingReq))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleBillingReq), ((object)obj).GetType());
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Without known fields every header is routed to extension data, so there is no
		/// field-number dispatch.
		/// </summary>
		private static global::Cmd.HeroBattleBillingReq Read(global::Cmd.HeroBattleBillingReq obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				// The instance is created on the first field of any number, so that there is
				// somewhere to store the unknown data.
				if (obj == null)
				{
					global::Cmd.HeroBattleBillingReq heroBattleBillingReq = new global::Cmd.HeroBattleBillingReq();
					global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingReq, reader);
					obj = heroBattleBillingReq;
				}
				reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
			}
			// An empty payload, the usual case for this request, still returns a new registered
			// instance.
			if (obj == null)
			{
				global::Cmd.HeroBattleBillingReq heroBattleBillingReq2 = new global::Cmd.HeroBattleBillingReq();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingReq2, reader);
				obj = heroBattleBillingReq2;
			}
			return obj;
		}
		/// <summary>
		/// Writes each label under field 1. Each label in turn writes its own HeroBattleBillingInfo
		/// entries, so one call recurses two message levels deep.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleBillingRes obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleBillingRes)obj).GetType() != typeof(global::Cmd.HeroBattleBillingRes))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleBillingRes), ((object)obj).GetType());
			}
			if (obj.labels != null)
			{
				// An empty labels list writes no records and therefore encodes the same as a null
				// list.
				List<global::Cmd.HeroBattleBillingInfoLable>.Enumerator enumerator = obj.labels.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Cmd.HeroBattleBillingInfoLable current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
					global::CmdSerializer.Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads the label list from field 1 and keeps any other fields as extension data.
		/// </summary>
		private static global::Cmd.HeroBattleBillingRes Read(global::Cmd.HeroBattleBillingRes obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingRes heroBattleBillingRes = new global::Cmd.HeroBattleBillingRes();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingRes, reader);
						obj = heroBattleBillingRes;
					}
					List<global::Cmd.HeroBattleBillingInfoLable> list = obj.labels;
					if (list == null)
					{
						list = new List<global::Cmd.HeroBattleBillingInfoLable>();
					}
					// Consecutive field-1 records are consumed together by the do/while loop. A
					// different header ends the loop and goes back to ReadFieldHeader.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<global::Cmd.HeroBattleBillingInfoLable> items = list;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Every label is decoded into a new instance, which recursively decodes
						// that label's infos and billing.
						global::Cmd.HeroBattleBillingInfoLable item = global::CmdSerializer.Read((global::Cmd.HeroBattleBillingInfoLable)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
						items.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleBillingRes heroBattleBillingRes2 = new global::Cmd.HeroBattleBillingRes();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingRes2, reader);
						obj = heroBattleBillingRes2;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HeroBattleBillingRes heroBattleBillingRes3 = new global::Cmd.HeroBattleBillingRes();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleBillingRes3, reader);
				obj = heroBattleBillingRes3;
			}
			return obj;
		}
		/// <summary>
		/// Writes remainTime as a 32-bit varint under field 1, omitted when zero. For example,
		/// remainTime = 30 encodes as 0x08 0x1E.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleCountDown obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleCountDown)obj).GetType() != typeof(global::Cmd.HeroBattleCountDown))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleCountDown), ((object)obj).GetType());
			}
			if (obj.remainTime != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.remainTime, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads remainTime with last-value-wins semantics and keeps all other fields as extension
		/// data.
		/// </summary>
		private static global::Cmd.HeroBattleCountDown Read(global::Cmd.HeroBattleCountDown obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleCountDown heroBattleCountDown = new global::Cmd.HeroBattleCountDown();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleCountDown, reader);
						obj = heroBattleCountDown;
					}
					obj.remainTime = reader.ReadInt32();
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleCountDown heroBattleCountDown2 = new global::Cmd.HeroBattleCountDown();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleCountDown2, reader);
						obj = heroBattleCountDown2;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HeroBattleCountDown heroBattleCountDown3 = new global::Cmd.HeroBattleCountDown();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleCountDown3, reader);
				obj = heroBattleCountDown3;
			}
			return obj;
		}
		/// <summary>
		/// Writes rank, totalPoint, point and result as 32-bit varints under fields 1 to 4, then
		/// every reward BagItem under field 5. Each scalar is skipped at zero and the list is
		/// skipped at null.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleGameOver obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleGameOver)obj).GetType() != typeof(global::Cmd.HeroBattleGameOver))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleGameOver), ((object)obj).GetType());
			}
			if (obj.rank != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.rank, writer);
			}
			if (obj.totalPoint != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.totalPoint, writer);
			}
			if (obj.point != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.point, writer);
			}
			// A zero result is not written, so a decoder sees the same bytes whether result was
			// zero or never set.
			if (obj.result != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.result, writer);
			}
			if (obj.reward != null)
			{
				// Each BagItem gets its own field-5 header, so two items produce header 0x2A
				// twice, each followed by its own length-prefixed body; 0x2A is (5<<3)|2 = 42.
				List<global::Cmd.BagItem>.Enumerator enumerator = obj.reward.GetEnumerator();
				while (enumerator.MoveNext())
				{
					global::Cmd.BagItem current = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, writer);
					global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoWriter.StartSubItem((object)current, writer);
					global::CmdSerializer.Write(current, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(subItemToken, writer);
				}
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads the game-over record. The four scalars take the last value seen, and reward
		/// entries are collected from field 5.
		/// </summary>
		private static global::Cmd.HeroBattleGameOver Read(global::Cmd.HeroBattleGameOver obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGameOver heroBattleGameOver = new global::Cmd.HeroBattleGameOver();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver, reader);
						obj = heroBattleGameOver;
					}
					obj.rank = reader.ReadInt32();
				}
				else if (num == 2)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGameOver heroBattleGameOver2 = new global::Cmd.HeroBattleGameOver();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver2, reader);
						obj = heroBattleGameOver2;
					}
					obj.totalPoint = reader.ReadInt32();
				}
				else if (num == 3)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGameOver heroBattleGameOver3 = new global::Cmd.HeroBattleGameOver();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver3, reader);
						obj = heroBattleGameOver3;
					}
					// point and totalPoint are read independently, and nothing here checks how
					// they relate to each other.
					obj.point = reader.ReadInt32();
				}
				else if (num == 4)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGameOver heroBattleGameOver4 = new global::Cmd.HeroBattleGameOver();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver4, reader);
						obj = heroBattleGameOver4;
					}
					obj.result = reader.ReadInt32();
				}
				else if (num == 5)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGameOver heroBattleGameOver5 = new global::Cmd.HeroBattleGameOver();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver5, reader);
						obj = heroBattleGameOver5;
					}
					List<global::Cmd.BagItem> list = obj.reward;
					if (list == null)
					{
						list = new List<global::Cmd.BagItem>();
					}
					// Consecutive field-5 records are drained here in one pass through the
					// same-number check in TryReadFieldHeader.
					int fieldNumber = reader.FieldNumber;
					do
					{
						List<global::Cmd.BagItem> items = list;
						global::ProtoBuf.SubItemToken subItemToken = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						// Each reward record is read into a new BagItem, so duplicate items on the
						// wire stay as separate list entries.
						global::Cmd.BagItem item = global::CmdSerializer.Read((global::Cmd.BagItem)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(subItemToken, reader);
						items.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGameOver heroBattleGameOver6 = new global::Cmd.HeroBattleGameOver();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver6, reader);
						obj = heroBattleGameOver6;
					}
					// Any field above 5, or any field number this type does not know, is kept as
					// extension data.
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			if (obj == null)
			{
				global::Cmd.HeroBattleGameOver heroBattleGameOver7 = new global::Cmd.HeroBattleGameOver();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGameOver7, reader);
				obj = heroBattleGameOver7;
			}
			return obj;
		}
		/// <summary>
		/// Writes activity_id as a 32-bit varint under field 1, skipped at zero, followed by any
		/// retained extension data.
		/// </summary>
		private static void Write(global::Cmd.HeroBattleGetReward obj, global::ProtoBuf.ProtoWriter writer)
		{
			if (((global::Cmd.HeroBattleGetReward)obj).GetType() != typeof(global::Cmd.HeroBattleGetReward))
			{
				global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.HeroBattleGetReward), ((object)obj).GetType());
			}
			if (obj.activity_id != 0)
			{
				global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
				global::ProtoBuf.ProtoWriter.WriteInt32(obj.activity_id, writer);
			}
			global::ProtoBuf.ProtoWriter.AppendExtensionData((global::ProtoBuf.IExtensible)obj, writer);
		}
		/// <summary>
		/// Reads activity_id from field 1, with a later record overwriting an earlier one, and
		/// stores all other fields as extension data.
		/// </summary>
		private static global::Cmd.HeroBattleGetReward Read(global::Cmd.HeroBattleGetReward obj, global::ProtoBuf.ProtoReader reader)
		{
			int num;
			while ((num = reader.ReadFieldHeader()) > 0)
			{
				if (num == 1)
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGetReward heroBattleGetReward = new global::Cmd.HeroBattleGetReward();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGetReward, reader);
						obj = heroBattleGetReward;
					}
					obj.activity_id = reader.ReadInt32();
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.HeroBattleGetReward heroBattleGetReward2 = new global::Cmd.HeroBattleGetReward();
						global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGetReward2, reader);
						obj = heroBattleGetReward2;
					}
					reader.AppendExtensionData((global::ProtoBuf.IExtensible)obj);
				}
			}
			// With no fields present, a new instance is still created and registered, so the
			// caller always receives an object.
			if (obj == null)
			{
				global::Cmd.HeroBattleGetReward heroBattleGetReward3 = new global::Cmd.HeroBattleGetReward();
				global::ProtoBuf.ProtoReader.NoteObject((object)heroBattleGetReward3, reader);
				obj = heroBattleGetReward3;
			}
			return obj;
		}
	}
