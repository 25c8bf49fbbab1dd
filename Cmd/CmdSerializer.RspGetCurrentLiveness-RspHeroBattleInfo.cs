/*
 * Converts several response messages and one nested reward-state record to and from the protobuf
 * wire format, as static Write/Read pairs on the CmdSerializer type model (RspHeroBattleInfo has
 * only Write here). Each Write rejects subclasses and emits every non-default field with its field
 * number and wire type. It recurses into the matching Write overload for embedded messages inside
 * a length-prefixed sub-item, then re-emits any unknown fields kept from an earlier read. Each
 * Read loops over field headers until none are left, creates the target object only when the first
 * field arrives, dispatches on the field number and stores unrecognised fields as extension data.
 * An input with no fields still yields a new empty instance, so Read never returns null.
 */
using Cmd;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;

public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Writes the two integer fields of a reward-state record as varints. Example: state 3 and
	/// livenessRequired 0 produce only the key byte 0x08 (field 1 shifted left three bits, wire
	/// type 0 for varint) followed by the varint byte 0x03.
	/// </summary>
	private static void Write(RspGetCurrentLiveness.CurrentRewardState a, ProtoWriter b)
	{
		// The field layout below matches this exact type only, so a derived instance makes
		// ThrowUnexpectedSubtype throw instead of being written with its extra members missing.
		if (a.GetType() != typeof(RspGetCurrentLiveness.CurrentRewardState))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetCurrentLiveness.CurrentRewardState), a.GetType());
		}
		int num = a.state;
		// Zero is skipped rather than written. On read, a missing field leaves the target
		// untouched, so a nonzero value already held by a reused object would survive a zero that
		// was never sent.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		else
		{
		}
		int num2 = a.livenessRequired;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		else
		{
		}
		// Unknown fields captured by an earlier Read are appended after the known ones, so data
		// this schema does not describe survives a read-then-write round trip.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Fills a, or a fresh object when a is null, from the current message. If a field number
	/// appears twice, the later value overwrites the earlier one, following protobuf's
	/// last-one-wins rule for scalars.
	/// </summary>
	private static RspGetCurrentLiveness.CurrentRewardState Read(RspGetCurrentLiveness.CurrentRewardState a, ProtoReader b)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 when the current message or sub-item has no more fields, which
		// ends the loop.
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			// Each field-number test falls through its empty branch to the next test. A match does
			// its work and continues the loop, so exactly one branch handles each header.
			if (fieldNumber != 1)
			{
			}
			else
			{
				// The object is created lazily on the first field, and NoteObject registers it
				// with the reader before any value is stored into it.
				if (a == null)
				{
					RspGetCurrentLiveness.CurrentRewardState current = new RspGetCurrentLiveness.CurrentRewardState();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				a.state = b.ReadInt32();
				continue;
			}
			if (fieldNumber != 2)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetCurrentLiveness.CurrentRewardState current2 = new RspGetCurrentLiveness.CurrentRewardState();
					ProtoReader.NoteObject(current2, b);
					a = current2;
				}
				a.livenessRequired = b.ReadInt32();
				continue;
			}
			// Any other field number reaches this point, and its raw bytes are kept as extension
			// data on the object so a later Write can re-emit them.
			if (a == null)
			{
				RspGetCurrentLiveness.CurrentRewardState current3 = new RspGetCurrentLiveness.CurrentRewardState();
				ProtoReader.NoteObject(current3, b);
				a = current3;
			}
			b.AppendExtensionData(a);
		}
		// Reached when the message had no fields at all; returning a new default instance keeps
		// the result non-null.
		if (a == null)
		{
			RspGetCurrentLiveness.CurrentRewardState current4 = new RspGetCurrentLiveness.CurrentRewardState();
			ProtoReader.NoteObject(current4, b);
			a = current4;
		}
		return a;
	}

	/// <summary>
	/// Serialises three embedded messages (fields 1 to 3), an optional string (field 4) and a
	/// repeated BagItem list (field 5) in ascending field order. Null members are skipped rather
	/// than written as empty messages.
	/// </summary>
	private static void Write(RspGetFestivalInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspGetFestivalInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetFestivalInfo), a.GetType());
		}
		Message message = a.msg;
		if (message != null)
		{
			// Embedded messages use the length-delimited wire type. StartSubItem opens the
			// sub-item, the nested Write produces the body, and EndSubItem completes the length
			// prefix once the body size is known, so the three calls must stay paired in this
			// order.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(message, b);
			Write(message, b);
			ProtoWriter.EndSubItem(token, b);
		}
		else
		{
		}
		Player player = a.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token2 = ProtoWriter.StartSubItem(player, b);
			Write(player, b);
			ProtoWriter.EndSubItem(token2, b);
		}
		else
		{
		}
		HallRspForOpenBag hallRspForOpenBag = a.bag;
		if (hallRspForOpenBag != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken token3 = ProtoWriter.StartSubItem(hallRspForOpenBag, b);
			Write(hallRspForOpenBag, b);
			ProtoWriter.EndSubItem(token3, b);
		}
		else
		{
		}
		string exchangeInfo = a.exchangeInfo;
		if (exchangeInfo != null)
		{
			// Both null and the empty string are omitted, so a reader cannot tell them apart, and
			// the field on the read side keeps the value the object already had.
			if (!(exchangeInfo == ""))
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				ProtoWriter.WriteString(exchangeInfo, b);
			}
			else
			{
			}
		}
		else
		{
		}
		List<BagItem> item = a.item;
		if (item != null)
		{
			List<BagItem> list = item;
			// A repeated field is written as one header plus sub-item per element, not as a packed
			// block. An empty list writes nothing, exactly like null.
			foreach (BagItem item2 in list)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, b);
				SubItemToken token4 = ProtoWriter.StartSubItem(item2, b);
				Write(item2, b);
				ProtoWriter.EndSubItem(token4, b);
			}
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// For each embedded message, the current member value is passed to the nested Read. A second
	/// occurrence of the same field number therefore merges into the object built by the first,
	/// which is protobuf's rule for embedded messages.
	/// </summary>
	private static RspGetFestivalInfo Read(RspGetFestivalInfo a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFestivalInfo current = new RspGetFestivalInfo();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				RspGetFestivalInfo obj = a;
				Message msg = a.msg;
				SubItemToken token = ProtoReader.StartSubItem(b);
				Message message = Read(msg, b);
				ProtoReader.EndSubItem(token, b);
				if (message != null)
				{
					obj.msg = message;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 2)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFestivalInfo current2 = new RspGetFestivalInfo();
					ProtoReader.NoteObject(current2, b);
					a = current2;
				}
				RspGetFestivalInfo obj2 = a;
				Player player = a.player;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				Player player2 = Read(player, b);
				ProtoReader.EndSubItem(token2, b);
				if (player2 != null)
				{
					obj2.player = player2;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 3)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFestivalInfo current3 = new RspGetFestivalInfo();
					ProtoReader.NoteObject(current3, b);
					a = current3;
				}
				RspGetFestivalInfo obj3 = a;
				HallRspForOpenBag bag = a.bag;
				SubItemToken token3 = ProtoReader.StartSubItem(b);
				HallRspForOpenBag hallRspForOpenBag = Read(bag, b);
				ProtoReader.EndSubItem(token3, b);
				if (hallRspForOpenBag != null)
				{
					obj3.bag = hallRspForOpenBag;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 4)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFestivalInfo current4 = new RspGetFestivalInfo();
					ProtoReader.NoteObject(current4, b);
					a = current4;
				}
				RspGetFestivalInfo obj4 = a;
				// ReadString decodes the length-delimited bytes as UTF-8 text.
				string text = b.ReadString();
				if (text != null)
				{
					obj4.exchangeInfo = text;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 5)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFestivalInfo current5 = new RspGetFestivalInfo();
					ProtoReader.NoteObject(current5, b);
					a = current5;
				}
				List<BagItem> list = a.item;
				if (list == null)
				{
					list = new List<BagItem>();
				}
				// The current field number is saved so the do/while can keep consuming elements
				// while the very next header repeats it. TryReadFieldHeader advances only on a
				// match, so a different field ends the run and goes back to the outer loop. A
				// later run of field 5 returns to this branch.
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<BagItem> list2 = list;
					SubItemToken token4 = ProtoReader.StartSubItem(b);
					// Each element is read into a brand-new BagItem (null seed), because repeated
					// entries are separate messages rather than merges into one.
					BagItem bagItem = Read((BagItem)null, b);
					ProtoReader.EndSubItem(token4, b);
					list2.Add(bagItem);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			if (a == null)
			{
				RspGetFestivalInfo current6 = new RspGetFestivalInfo();
				ProtoReader.NoteObject(current6, b);
				a = current6;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			RspGetFestivalInfo current7 = new RspGetFestivalInfo();
			ProtoReader.NoteObject(current7, b);
			a = current7;
		}
		return a;
	}

	/// <summary>
	/// Writes two strings (fields 1 and 3), an integer level limit (field 2) and repeated
	/// RewardInfo entries (field 4). Example: timeShow "" and lvLimit 10 emit key 0x10 (field 2,
	/// varint) and the byte 0x0A for field 2, and nothing for field 1.
	/// </summary>
	private static void Write(RspGetFolliInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspGetFolliInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetFolliInfo), a.GetType());
		}
		string timeShow = a.timeShow;
		if (timeShow != null)
		{
			if (!(timeShow == ""))
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				ProtoWriter.WriteString(timeShow, b);
			}
			else
			{
			}
		}
		else
		{
		}
		int lvLimit = a.lvLimit;
		if (lvLimit != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(lvLimit, b);
		}
		else
		{
		}
		string detail = a.detail;
		if (detail != null)
		{
			if (!(detail == ""))
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				ProtoWriter.WriteString(detail, b);
			}
			else
			{
			}
		}
		else
		{
		}
		List<RewardInfo> infoArr = a.infoArr;
		if (infoArr != null)
		{
			List<RewardInfo> list = infoArr;
			foreach (RewardInfo item in list)
			{
				// The key for each element is (4 << 3) | 2 = 34, marking field 4 with the
				// length-delimited wire type.
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Reads the same four fields back. Because Write never emits a zero lvLimit or an empty
	/// string, those members stay at whatever the target object held before the read.
	/// </summary>
	private static RspGetFolliInfo Read(RspGetFolliInfo a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliInfo current = new RspGetFolliInfo();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				RspGetFolliInfo obj = a;
				string text = b.ReadString();
				if (text != null)
				{
					obj.timeShow = text;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 2)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliInfo current2 = new RspGetFolliInfo();
					ProtoReader.NoteObject(current2, b);
					a = current2;
				}
				// ReadInt32 decodes the varint produced by WriteInt32 on the writing side.
				a.lvLimit = b.ReadInt32();
				continue;
			}
			if (fieldNumber != 3)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliInfo current3 = new RspGetFolliInfo();
					ProtoReader.NoteObject(current3, b);
					a = current3;
				}
				RspGetFolliInfo obj2 = a;
				string text2 = b.ReadString();
				if (text2 != null)
				{
					obj2.detail = text2;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 4)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliInfo current4 = new RspGetFolliInfo();
					ProtoReader.NoteObject(current4, b);
					a = current4;
				}
				List<RewardInfo> list = a.infoArr;
				if (list == null)
				{
					list = new List<RewardInfo>();
				}
				// Consecutive field-4 entries are consumed in one pass of the do/while, and each
				// gets its own fresh RewardInfo.
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<RewardInfo> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					RewardInfo value = Read((RewardInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list2.Add(value);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			if (a == null)
			{
				RspGetFolliInfo current5 = new RspGetFolliInfo();
				ProtoReader.NoteObject(current5, b);
				a = current5;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			RspGetFolliInfo current6 = new RspGetFolliInfo();
			ProtoReader.NoteObject(current6, b);
			a = current6;
		}
		return a;
	}

	/// <summary>
	/// Emits a reply wrapper with message, bag, player and a nested RspGetFolliInfo. Here bag is
	/// field 2 and player is field 3, the reverse of RspGetFestivalInfo, so numbers must follow
	/// each type's own schema rather than a shared pattern.
	/// </summary>
	private static void Write(RspGetFolliReward a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspGetFolliReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetFolliReward), a.GetType());
		}
		Message message = a.msg;
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(message, b);
			Write(message, b);
			ProtoWriter.EndSubItem(token, b);
		}
		else
		{
		}
		HallRspForOpenBag hallRspForOpenBag = a.bag;
		if (hallRspForOpenBag != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token2 = ProtoWriter.StartSubItem(hallRspForOpenBag, b);
			Write(hallRspForOpenBag, b);
			ProtoWriter.EndSubItem(token2, b);
		}
		else
		{
		}
		Player player = a.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken token3 = ProtoWriter.StartSubItem(player, b);
			Write(player, b);
			ProtoWriter.EndSubItem(token3, b);
		}
		else
		{
		}
		RspGetFolliInfo info = a.info;
		if (info != null)
		{
			// The nested info is written by the RspGetFolliInfo overload above, so its strings,
			// level limit and reward list are embedded together as one length-delimited field 4.
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken token4 = ProtoWriter.StartSubItem(info, b);
			Write(info, b);
			ProtoWriter.EndSubItem(token4, b);
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Each known field merges into the current member value. A reply that carries field 4 twice
	/// ends with one RspGetFolliInfo holding the fields of both, with later scalars winning.
	/// </summary>
	private static RspGetFolliReward Read(RspGetFolliReward a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliReward current = new RspGetFolliReward();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				RspGetFolliReward obj = a;
				Message msg = a.msg;
				SubItemToken token = ProtoReader.StartSubItem(b);
				Message message = Read(msg, b);
				ProtoReader.EndSubItem(token, b);
				if (message != null)
				{
					obj.msg = message;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 2)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliReward current2 = new RspGetFolliReward();
					ProtoReader.NoteObject(current2, b);
					a = current2;
				}
				RspGetFolliReward obj2 = a;
				HallRspForOpenBag bag = a.bag;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				HallRspForOpenBag hallRspForOpenBag = Read(bag, b);
				ProtoReader.EndSubItem(token2, b);
				if (hallRspForOpenBag != null)
				{
					obj2.bag = hallRspForOpenBag;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 3)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliReward current3 = new RspGetFolliReward();
					ProtoReader.NoteObject(current3, b);
					a = current3;
				}
				RspGetFolliReward obj3 = a;
				Player player = a.player;
				SubItemToken token3 = ProtoReader.StartSubItem(b);
				Player player2 = Read(player, b);
				ProtoReader.EndSubItem(token3, b);
				if (player2 != null)
				{
					obj3.player = player2;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 4)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetFolliReward current4 = new RspGetFolliReward();
					ProtoReader.NoteObject(current4, b);
					a = current4;
				}
				RspGetFolliReward obj4 = a;
				RspGetFolliInfo info = a.info;
				SubItemToken token4 = ProtoReader.StartSubItem(b);
				// Calls the RspGetFolliInfo Read above, passing the existing info so that repeated
				// occurrences merge into it instead of replacing it.
				RspGetFolliInfo rspGetFolliInfo = Read(info, b);
				ProtoReader.EndSubItem(token4, b);
				if (rspGetFolliInfo != null)
				{
					obj4.info = rspGetFolliInfo;
				}
				else
				{
				}
				continue;
			}
			if (a == null)
			{
				RspGetFolliReward current5 = new RspGetFolliReward();
				ProtoReader.NoteObject(current5, b);
				a = current5;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			RspGetFolliReward current6 = new RspGetFolliReward();
			ProtoReader.NoteObject(current6, b);
			a = current6;
		}
		return a;
	}

	/// <summary>
	/// Holds a single repeated field: every PkExChangeInfo in list is written under field 1 as its
	/// own sub-message, in list order.
	/// </summary>
	private static void Write(RspGetHonorTreasureBoxList a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspGetHonorTreasureBoxList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetHonorTreasureBoxList), a.GetType());
		}
		List<PkExChangeInfo> list2 = a.list;
		if (list2 != null)
		{
			List<PkExChangeInfo> list = list2;
			foreach (PkExChangeInfo item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Collects consecutive field-1 sub-messages into new PkExChangeInfo objects. Fields with other
	/// numbers are kept only as extension data.
	/// </summary>
	private static RspGetHonorTreasureBoxList Read(RspGetHonorTreasureBoxList a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetHonorTreasureBoxList current = new RspGetHonorTreasureBoxList();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				List<PkExChangeInfo> list = a.list;
				if (list == null)
				{
					list = new List<PkExChangeInfo>();
				}
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<PkExChangeInfo> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					PkExChangeInfo value = Read((PkExChangeInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list2.Add(value);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			if (a == null)
			{
				RspGetHonorTreasureBoxList current2 = new RspGetHonorTreasureBoxList();
				ProtoReader.NoteObject(current2, b);
				a = current2;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			RspGetHonorTreasureBoxList current3 = new RspGetHonorTreasureBoxList();
			ProtoReader.NoteObject(current3, b);
			a = current3;
		}
		return a;
	}

	/// <summary>
	/// Writes two repeated lists: LivenessInfo entries under field 1, then LiveRewardInfo entries
	/// under field 2. All of field 1 precedes field 2 here, but the Read side does not depend on
	/// that order.
	/// </summary>
	private static void Write(RspGetLivenessInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspGetLivenessInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetLivenessInfo), a.GetType());
		}
		List<LivenessInfo> livenessInfo = a.livenessInfo;
		if (livenessInfo != null)
		{
			List<LivenessInfo> list = livenessInfo;
			foreach (LivenessInfo item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		else
		{
		}
		List<LiveRewardInfo> liveReward = a.liveReward;
		if (liveReward != null)
		{
			List<LiveRewardInfo> list2 = liveReward;
			foreach (LiveRewardInfo item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken token2 = ProtoWriter.StartSubItem(item2, b);
				Write(item2, b);
				ProtoWriter.EndSubItem(token2, b);
			}
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Handles fields 1 and 2 independently. If they arrive interleaved, each run ends at the first
	/// header with a different number, and the outer loop sends the next run to its own branch.
	/// </summary>
	private static RspGetLivenessInfo Read(RspGetLivenessInfo a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetLivenessInfo current = new RspGetLivenessInfo();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				List<LivenessInfo> list = a.livenessInfo;
				if (list == null)
				{
					list = new List<LivenessInfo>();
				}
				// Saved so the inner loop can test for repeats of the same field number without
				// consuming a header meant for field 2 or an unknown field.
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<LivenessInfo> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(b);
					LivenessInfo value = Read((LivenessInfo)null, b);
					ProtoReader.EndSubItem(token, b);
					list2.Add(value);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
				continue;
			}
			if (fieldNumber != 2)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetLivenessInfo current2 = new RspGetLivenessInfo();
					ProtoReader.NoteObject(current2, b);
					a = current2;
				}
				List<LiveRewardInfo> list3 = a.liveReward;
				if (list3 == null)
				{
					list3 = new List<LiveRewardInfo>();
				}
				int fieldNumber3 = b.FieldNumber;
				do
				{
					List<LiveRewardInfo> list4 = list3;
					SubItemToken token2 = ProtoReader.StartSubItem(b);
					LiveRewardInfo value2 = Read((LiveRewardInfo)null, b);
					ProtoReader.EndSubItem(token2, b);
					list4.Add(value2);
				}
				while (b.TryReadFieldHeader(fieldNumber3));
				continue;
			}
			if (a == null)
			{
				RspGetLivenessInfo current3 = new RspGetLivenessInfo();
				ProtoReader.NoteObject(current3, b);
				a = current3;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			RspGetLivenessInfo current4 = new RspGetLivenessInfo();
			ProtoReader.NoteObject(current4, b);
			a = current4;
		}
		return a;
	}

	/// <summary>
	/// Writes message, player and bag under fields 1, 2 and 3, the same numbering as the festival
	/// reply but without its string and list; each is skipped when null.
	/// </summary>
	private static void Write(RspGetLivenessReward a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspGetLivenessReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspGetLivenessReward), a.GetType());
		}
		Message message = a.msg;
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken token = ProtoWriter.StartSubItem(message, b);
			Write(message, b);
			ProtoWriter.EndSubItem(token, b);
		}
		else
		{
		}
		Player player = a.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken token2 = ProtoWriter.StartSubItem(player, b);
			Write(player, b);
			ProtoWriter.EndSubItem(token2, b);
		}
		else
		{
		}
		HallRspForOpenBag hallRspForOpenBag = a.bag;
		if (hallRspForOpenBag != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken token3 = ProtoWriter.StartSubItem(hallRspForOpenBag, b);
			Write(hallRspForOpenBag, b);
			ProtoWriter.EndSubItem(token3, b);
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Fields 1 to 3 each pass the current member to the matching nested Read and store the
	/// non-null result. Any other field number goes to extension data.
	/// </summary>
	private static RspGetLivenessReward Read(RspGetLivenessReward a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetLivenessReward current = new RspGetLivenessReward();
					ProtoReader.NoteObject(current, b);
					a = current;
				}
				RspGetLivenessReward obj = a;
				Message msg = a.msg;
				SubItemToken token = ProtoReader.StartSubItem(b);
				Message message = Read(msg, b);
				ProtoReader.EndSubItem(token, b);
				if (message != null)
				{
					obj.msg = message;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 2)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetLivenessReward current2 = new RspGetLivenessReward();
					ProtoReader.NoteObject(current2, b);
					a = current2;
				}
				RspGetLivenessReward obj2 = a;
				Player player = a.player;
				SubItemToken token2 = ProtoReader.StartSubItem(b);
				Player player2 = Read(player, b);
				ProtoReader.EndSubItem(token2, b);
				if (player2 != null)
				{
					obj2.player = player2;
				}
				else
				{
				}
				continue;
			}
			if (fieldNumber != 3)
			{
			}
			else
			{
				if (a == null)
				{
					RspGetLivenessReward current3 = new RspGetLivenessReward();
					ProtoReader.NoteObject(current3, b);
					a = current3;
				}
				RspGetLivenessReward obj3 = a;
				HallRspForOpenBag bag = a.bag;
				SubItemToken token3 = ProtoReader.StartSubItem(b);
				HallRspForOpenBag hallRspForOpenBag = Read(bag, b);
				ProtoReader.EndSubItem(token3, b);
				if (hallRspForOpenBag != null)
				{
					obj3.bag = hallRspForOpenBag;
				}
				else
				{
				}
				continue;
			}
			if (a == null)
			{
				RspGetLivenessReward current4 = new RspGetLivenessReward();
				ProtoReader.NoteObject(current4, b);
				a = current4;
			}
			b.AppendExtensionData(a);
		}
		if (a == null)
		{
			RspGetLivenessReward current5 = new RspGetLivenessReward();
			ProtoReader.NoteObject(current5, b);
			a = current5;
		}
		return a;
	}

	/// <summary>
	/// Writes each HeroBattleLable in labels as its own field-1 sub-message, then re-emits unknown
	/// fields kept from a previous read. A null or empty labels list yields a message body holding
	/// only that extension data.
	/// </summary>
	private static void Write(RspHeroBattleInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(RspHeroBattleInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RspHeroBattleInfo), a.GetType());
		}
		List<HeroBattleLable> labels = a.labels;
		if (labels != null)
		{
			List<HeroBattleLable> list = labels;
			foreach (HeroBattleLable item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken token = ProtoWriter.StartSubItem(item, b);
				Write(item, b);
				ProtoWriter.EndSubItem(token, b);
			}
		}
		else
		{
		}
		ProtoWriter.AppendExtensionData(a, b);
	}
}
