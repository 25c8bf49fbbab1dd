/*
 * Reads and writes several battle messages in protocol buffer wire format, as static overloads on
 * the shared CmdSerializer type model, one pair per message type. Each Read loops over field
 * headers until the reader reports zero and dispatches on the field number. It creates and
 * registers its object with NoteObject only once it needs one, or at the end if no field arrived,
 * and keeps unknown field numbers as extension data. Each Write rejects subclasses, omits fields
 * at their default value and appends that extension data last, so unknown fields survive a round
 * trip. Nested messages are framed by StartSubItem/EndSubItem pairs and recurse into the matching
 * overload.
 */
using Cmd;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Fills instance, or a new BattleSenceInfo when instance is null, from the current message.
	/// Fields 1 to 5 are varint ints, 6 to 8 are repeated sub-messages and 9 is one nested Message.
	/// Passing an existing instance merges into it: a scalar overwrites, so a field that appears
	/// twice keeps its last value.
	/// </summary>
	private static BattleSenceInfo Read(BattleSenceInfo instance, ProtoReader source)
	{
		int fieldNumber;
		// ReadFieldHeader yields 0 at the end of the message or of the enclosing sub-item, which
		// ends the loop; any positive number is a field to dispatch.
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					// The object is created inside each case rather than up front, so empty input
					// with a caller-supplied instance leaves that instance as it was; NoteObject
					// registers a new object with the reader before any member is set.
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo, source);
						instance = battleSenceInfo;
					}
					instance.gateId = source.ReadInt32();
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo1 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo1, source);
						instance = battleSenceInfo1;
					}
					instance.totalTimes = source.ReadInt32();
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo2 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo2, source);
						instance = battleSenceInfo2;
					}
					instance.reqHp = source.ReadInt32();
					continue;
				}
				case 4:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo3 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo3, source);
						instance = battleSenceInfo3;
					}
					instance.reqTimes = source.ReadInt32();
					continue;
				}
				case 5:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo4 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo4, source);
						instance = battleSenceInfo4;
					}
					instance.stars = source.ReadInt32();
					continue;
				}
				case 6:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo5 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo5, source);
						instance = battleSenceInfo5;
					}
					List<SenceRewardsInfo> rewards = instance.rewards;
					if (rewards == null)
					{
						rewards = new List<SenceRewardsInfo>();
					}
					// Keeps the current field number so the loop below goes on consuming entries
					// while the next header carries the same number; three consecutive field-6
					// entries are read in one pass, while a field 6 that appears again after a
					// field 7 re-enters this case.
					int num = source.FieldNumber;
					do
					{
						List<SenceRewardsInfo> senceRewardsInfos = rewards;
						// Each element is length-delimited: StartSubItem bounds the reader to its
						// bytes, the element's Read then sees a header of 0 at that bound, and
						// EndSubItem returns the reader to the outer message.
						SubItemToken subItemToken = ProtoReader.StartSubItem(source);
						// Null is passed so each element is read as its own object instead of
						// being merged into an earlier one.
						SenceRewardsInfo senceRewardsInfo = CmdSerializer.Read((SenceRewardsInfo)null, source);
						ProtoReader.EndSubItem(subItemToken, source);
						senceRewardsInfos.Add(senceRewardsInfo);
					}
					while (source.TryReadFieldHeader(num));
					continue;
				}
				case 7:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo6 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo6, source);
						instance = battleSenceInfo6;
					}
					List<BattleSenceInfo.CopyDesription> copys = instance.copys;
					if (copys == null)
					{
						copys = new List<BattleSenceInfo.CopyDesription>();
					}
					// Same consecutive-run reading as field 6, here for CopyDesription elements.
					int fieldNumber1 = source.FieldNumber;
					do
					{
						List<BattleSenceInfo.CopyDesription> copyDesriptions = copys;
						SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
						BattleSenceInfo.CopyDesription copyDesription = CmdSerializer.Read((BattleSenceInfo.CopyDesription)null, source);
						ProtoReader.EndSubItem(subItemToken1, source);
						copyDesriptions.Add(copyDesription);
					}
					while (source.TryReadFieldHeader(fieldNumber1));
					continue;
				}
				case 8:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo7 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo7, source);
						instance = battleSenceInfo7;
					}
					List<BattleSenceInfo.GateInfo> gateInfos = instance.gateInfos;
					if (gateInfos == null)
					{
						gateInfos = new List<BattleSenceInfo.GateInfo>();
					}
					// Same consecutive-run reading again, for GateInfo elements under field 8.
					int num1 = source.FieldNumber;
					do
					{
						List<BattleSenceInfo.GateInfo> gateInfos1 = gateInfos;
						SubItemToken subItemToken2 = ProtoReader.StartSubItem(source);
						BattleSenceInfo.GateInfo gateInfo = CmdSerializer.Read((BattleSenceInfo.GateInfo)null, source);
						ProtoReader.EndSubItem(subItemToken2, source);
						gateInfos1.Add(gateInfo);
					}
					while (source.TryReadFieldHeader(num1));
					continue;
				}
				case 9:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo8 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo8, source);
						instance = battleSenceInfo8;
					}
					SubItemToken subItemToken3 = ProtoReader.StartSubItem(source);
					// The current msg is handed in, so a second field-9 entry merges into the
					// existing Message instead of replacing it. The result is stored only when
					// non-null, so a null return never clears a value already held.
					Message message = CmdSerializer.Read(instance.msg, source);
					ProtoReader.EndSubItem(subItemToken3, source);
					if (message != null)
					{
						instance.msg = message;
					}
					continue;
				}
				default:
				{
					if (instance == null)
					{
						BattleSenceInfo battleSenceInfo10 = new BattleSenceInfo();
						ProtoReader.NoteObject(battleSenceInfo10, source);
						instance = battleSenceInfo10;
					}
					// Field numbers not handled above are stored on the instance as extension data
					// rather than dropped, so the matching Write can emit them again.
					source.AppendExtensionData(instance);
					continue;
				}
			}
		}
		// For an empty message with no instance supplied, an empty BattleSenceInfo is still built
		// and returned, so this method never returns null.
		if (instance == null)
		{
			BattleSenceInfo battleSenceInfo11 = new BattleSenceInfo();
			ProtoReader.NoteObject(battleSenceInfo11, source);
			instance = battleSenceInfo11;
		}
		return instance;
	}

	/// <summary>
	/// Writes the three strings as length-delimited fields 1 to 3; instance must not be null,
	/// because GetType is called on it first.
	/// </summary>
	private static void Write(BattleSenceInfo.CopyDesription instance, ProtoWriter dest)
	{
		// Only the exact type is accepted; ThrowUnexpectedSubtype raises for a derived type
		// instead of writing it as this base type.
		if (instance.GetType() != typeof(BattleSenceInfo.CopyDesription))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleSenceInfo.CopyDesription), instance.GetType());
		}
		string str = instance.luckConsume;
		// Null and the empty string both count as the default and are omitted; a luckConsume of ""
		// writes no bytes for field 1, and a reader then leaves its own member as it was.
		if (str != null && str != "")
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoWriter.WriteString(str, dest);
		}
		string str1 = instance.luckReward;
		if (str1 != null && str1 != "")
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoWriter.WriteString(str1, dest);
		}
		string str2 = instance.luckDrop;
		if (str2 != null && str2 != "")
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoWriter.WriteString(str2, dest);
		}
		// Appended after the known fields, so any unknown fields kept from an earlier read are
		// emitted last.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads fields 1 to 3 as strings into luckConsume, luckReward and luckDrop; any other number
	/// goes to extension data, and the usual lazy creation applies.
	/// </summary>
	private static BattleSenceInfo.CopyDesription Read(BattleSenceInfo.CopyDesription instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (instance == null)
					{
						BattleSenceInfo.CopyDesription copyDesription = new BattleSenceInfo.CopyDesription();
						ProtoReader.NoteObject(copyDesription, source);
						instance = copyDesription;
					}
					string luckConsume = source.ReadString();
					// Assigned only when ReadString returns a value, so otherwise the member keeps
					// what it held.
					if (luckConsume != null)
					{
						instance.luckConsume = luckConsume;
					}
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						BattleSenceInfo.CopyDesription copyDesription1 = new BattleSenceInfo.CopyDesription();
						ProtoReader.NoteObject(copyDesription1, source);
						instance = copyDesription1;
					}
					string luckReward = source.ReadString();
					if (luckReward != null)
					{
						instance.luckReward = luckReward;
					}
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						BattleSenceInfo.CopyDesription copyDesription2 = new BattleSenceInfo.CopyDesription();
						ProtoReader.NoteObject(copyDesription2, source);
						instance = copyDesription2;
					}
					string luckDrop = source.ReadString();
					if (luckDrop != null)
					{
						instance.luckDrop = luckDrop;
					}
					continue;
				}
				default:
				{
					if (instance == null)
					{
						BattleSenceInfo.CopyDesription copyDesription3 = new BattleSenceInfo.CopyDesription();
						ProtoReader.NoteObject(copyDesription3, source);
						instance = copyDesription3;
					}
					source.AppendExtensionData(instance);
					continue;
				}
			}
		}
		if (instance == null)
		{
			BattleSenceInfo.CopyDesription copyDesription4 = new BattleSenceInfo.CopyDesription();
			ProtoReader.NoteObject(copyDesription4, source);
			instance = copyDesription4;
		}
		return instance;
	}

	/// <summary>
	/// Writes gateId, times and difficulty as varint fields 1 to 3, leaving out zeros, then starGot
	/// as a repeated field 4.
	/// </summary>
	private static void Write(BattleSenceInfo.GateInfo instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(BattleSenceInfo.GateInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleSenceInfo.GateInfo), instance.GetType());
		}
		int num = instance.gateId;
		if (num != 0)
		{
			// Varint is the int32 wire type; a negative value such as -1 takes ten bytes, because
			// WriteInt32 sign-extends it to 64 bits.
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		int num1 = instance.times;
		if (num1 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num1, dest);
		}
		int num2 = instance.difficulty;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		List<int> ints = instance.starGot;
		// A null list writes nothing, and so does an empty one, so a reader cannot tell the two
		// apart.
		if (ints != null)
		{
			// Each element gets its own field-4 header (unpacked form), and zeros are kept:
			// starGot [2, 0, 3] writes three header-and-varint pairs, unlike the scalar fields,
			// where 0 is dropped.
			foreach (int current in ints)
			{
				ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
				ProtoWriter.WriteInt32(current, dest);
			}
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads the three scalar ints and the starGot values. starGot is accepted in both repeated
	/// encodings, so input from writers that pack it is read as well.
	/// </summary>
	private static BattleSenceInfo.GateInfo Read(BattleSenceInfo.GateInfo instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (instance == null)
					{
						BattleSenceInfo.GateInfo gateInfo = new BattleSenceInfo.GateInfo();
						ProtoReader.NoteObject(gateInfo, source);
						instance = gateInfo;
					}
					instance.gateId = source.ReadInt32();
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						BattleSenceInfo.GateInfo gateInfo1 = new BattleSenceInfo.GateInfo();
						ProtoReader.NoteObject(gateInfo1, source);
						instance = gateInfo1;
					}
					instance.times = source.ReadInt32();
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						BattleSenceInfo.GateInfo gateInfo2 = new BattleSenceInfo.GateInfo();
						ProtoReader.NoteObject(gateInfo2, source);
						instance = gateInfo2;
					}
					instance.difficulty = source.ReadInt32();
					continue;
				}
				case 4:
				{
					if (instance == null)
					{
						BattleSenceInfo.GateInfo gateInfo3 = new BattleSenceInfo.GateInfo();
						ProtoReader.NoteObject(gateInfo3, source);
						instance = gateInfo3;
					}
					List<int> ints = instance.starGot;
					if (ints == null)
					{
						ints = new List<int>();
					}
					// The wire type chooses the path: a varint header means one value per header,
					// while a length-delimited (String) header means a packed block of varints
					// under a single header.
					if (source.WireType != ProtoBuf.WireType.String)
					{
						// Unpacked path: reads this value and every directly following field-4
						// entry, which is the form the Write above produces.
						int num = source.FieldNumber;
						do
						{
							ints.Add(source.ReadInt32());
						}
						while (source.TryReadFieldHeader(num));
						continue;
					}
					else
					{
						// Packed path: HasSubValue stays true until the block's length prefix is
						// used up, so a block holding the varints 1, 2 and 3 adds three values
						// before EndSubItem.
						SubItemToken subItemToken = ProtoReader.StartSubItem(source);
						while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
						{
							ints.Add(source.ReadInt32());
						}
						ProtoReader.EndSubItem(subItemToken, source);
						continue;
					}
				}
				default:
				{
					if (instance == null)
					{
						BattleSenceInfo.GateInfo gateInfo4 = new BattleSenceInfo.GateInfo();
						ProtoReader.NoteObject(gateInfo4, source);
						instance = gateInfo4;
					}
					source.AppendExtensionData(instance);
					continue;
				}
			}
		}
		if (instance == null)
		{
			BattleSenceInfo.GateInfo gateInfo5 = new BattleSenceInfo.GateInfo();
			ProtoReader.NoteObject(gateInfo5, source);
			instance = gateInfo5;
		}
		return instance;
	}

	/// <summary>
	/// Writes cid as a 64-bit varint in field 1, then two optional nested messages: hitterPos in
	/// field 2 and beHittedCntx in field 3.
	/// </summary>
	private static void Write(BattleServerSkillHitted instance, ProtoWriter dest)
	{
		long num;
		if (instance.GetType() != typeof(BattleServerSkillHitted))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleServerSkillHitted), instance.GetType());
		}
		num = instance.cid;
		// 0 is the default and is omitted; a negative cid is still written, and as a plain
		// two's-complement varint it takes ten bytes.
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		Position hitterPos = instance.hitterPos;
		if (hitterPos != null)
		{
			// Nested messages use the String (length-delimited) wire type; StartSubItem opens the
			// length prefix and EndSubItem completes it once the nested Write has finished.
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(hitterPos, dest);
			CmdSerializer.Write(hitterPos, dest);
			ProtoWriter.EndSubItem(subItemToken, dest);
		}
		BattleBeHittedByServer beHittedCntx = instance.beHittedCntx;
		if (beHittedCntx != null)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			SubItemToken subItemToken1 = ProtoWriter.StartSubItem(beHittedCntx, dest);
			CmdSerializer.Write(beHittedCntx, dest);
			ProtoWriter.EndSubItem(subItemToken1, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads cid and the two nested messages, merging into the given instance in the same way as
	/// the other Read overloads.
	/// </summary>
	private static BattleServerSkillHitted Read(BattleServerSkillHitted instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (instance == null)
					{
						BattleServerSkillHitted battleServerSkillHitted = new BattleServerSkillHitted();
						ProtoReader.NoteObject(battleServerSkillHitted, source);
						instance = battleServerSkillHitted;
					}
					instance.cid = source.ReadInt64();
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						BattleServerSkillHitted battleServerSkillHitted1 = new BattleServerSkillHitted();
						ProtoReader.NoteObject(battleServerSkillHitted1, source);
						instance = battleServerSkillHitted1;
					}
					SubItemToken subItemToken = ProtoReader.StartSubItem(source);
					// The existing hitterPos is handed in, so repeated field-2 entries merge into
					// one Position; both branches below continue the loop and differ only in
					// whether the result is stored.
					Position position = CmdSerializer.Read(instance.hitterPos, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if (position != null)
					{
						instance.hitterPos = position;
						continue;
					}
					else
					{
						continue;
					}
				}
				case 3:
				{
					if (instance == null)
					{
						BattleServerSkillHitted battleServerSkillHitted2 = new BattleServerSkillHitted();
						ProtoReader.NoteObject(battleServerSkillHitted2, source);
						instance = battleServerSkillHitted2;
					}
					SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
					// Same merge-then-store-if-non-null handling as field 2, for beHittedCntx.
					BattleBeHittedByServer battleBeHittedByServer = CmdSerializer.Read(instance.beHittedCntx, source);
					ProtoReader.EndSubItem(subItemToken1, source);
					if (battleBeHittedByServer != null)
					{
						instance.beHittedCntx = battleBeHittedByServer;
						continue;
					}
					else
					{
						continue;
					}
				}
				default:
				{
					if (instance == null)
					{
						BattleServerSkillHitted battleServerSkillHitted3 = new BattleServerSkillHitted();
						ProtoReader.NoteObject(battleServerSkillHitted3, source);
						instance = battleServerSkillHitted3;
					}
					source.AppendExtensionData(instance);
					continue;
				}
			}
		}
		if (instance == null)
		{
			BattleServerSkillHitted battleServerSkillHitted4 = new BattleServerSkillHitted();
			ProtoReader.NoteObject(battleServerSkillHitted4, source);
			instance = battleServerSkillHitted4;
		}
		return instance;
	}

	/// <summary>
	/// Writes each npc entry as its own length-delimited field 1, in list order; a null list writes
	/// only the extension data.
	/// </summary>
	private static void Write(BattleShowNPC instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(BattleShowNPC))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleShowNPC), instance.GetType());
		}
		List<BattleNPC> npc = instance.npc;
		if (npc != null)
		{
			foreach (BattleNPC current in npc)
			{
				ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(current, dest);
				CmdSerializer.Write(current, dest);
				ProtoWriter.EndSubItem(subItemToken, dest);
			}
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// With one known field, an if/else takes the place of the switch used elsewhere: any number
	/// other than 1 is kept as extension data, and field 1 is read as a run of BattleNPC
	/// sub-messages.
	/// </summary>
	private static BattleShowNPC Read(BattleShowNPC instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BattleShowNPC battleShowNPC = new BattleShowNPC();
					ProtoReader.NoteObject(battleShowNPC, source);
					instance = battleShowNPC;
				}
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					BattleShowNPC battleShowNPC1 = new BattleShowNPC();
					ProtoReader.NoteObject(battleShowNPC1, source);
					instance = battleShowNPC1;
				}
				List<BattleNPC> npc = instance.npc;
				if (npc == null)
				{
					npc = new List<BattleNPC>();
				}
				// Consecutive field-1 entries are read in one run, each element built from a null
				// instance so that none of them merges into another.
				int num = source.FieldNumber;
				do
				{
					List<BattleNPC> battleNPCs = npc;
					SubItemToken subItemToken = ProtoReader.StartSubItem(source);
					BattleNPC battleNPC = CmdSerializer.Read((BattleNPC)null, source);
					ProtoReader.EndSubItem(subItemToken, source);
					battleNPCs.Add(battleNPC);
				}
				while (source.TryReadFieldHeader(num));
			}
		}
		if (instance == null)
		{
			BattleShowNPC battleShowNPC2 = new BattleShowNPC();
			ProtoReader.NoteObject(battleShowNPC2, source);
			instance = battleShowNPC2;
		}
		return instance;
	}

	/// <summary>
	/// Writes each showPcInfo entry as a separate length-delimited field 1, in list order, through
	/// the BattleShowPCInfo Write below.
	/// </summary>
	private static void Write(BattleShowPC instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(BattleShowPC))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleShowPC), instance.GetType());
		}
		List<BattleShowPC.BattleShowPCInfo> showPcInfo = instance.showPcInfo;
		if (showPcInfo != null)
		{
			foreach (BattleShowPC.BattleShowPCInfo current in showPcInfo)
			{
				ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(current, dest);
				CmdSerializer.Write(current, dest);
				ProtoWriter.EndSubItem(subItemToken, dest);
			}
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Same structure as BattleShowNPC's Read, with BattleShowPCInfo elements under field 1 and
	/// every other number kept as extension data.
	/// </summary>
	private static BattleShowPC Read(BattleShowPC instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BattleShowPC battleShowPC = new BattleShowPC();
					ProtoReader.NoteObject(battleShowPC, source);
					instance = battleShowPC;
				}
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					BattleShowPC battleShowPC1 = new BattleShowPC();
					ProtoReader.NoteObject(battleShowPC1, source);
					instance = battleShowPC1;
				}
				List<BattleShowPC.BattleShowPCInfo> showPcInfo = instance.showPcInfo;
				if (showPcInfo == null)
				{
					showPcInfo = new List<BattleShowPC.BattleShowPCInfo>();
				}
				// Consumes the run of consecutive field-1 entries; a later, separate run re-enters
				// this branch.
				int num = source.FieldNumber;
				do
				{
					List<BattleShowPC.BattleShowPCInfo> battleShowPCInfos = showPcInfo;
					SubItemToken subItemToken = ProtoReader.StartSubItem(source);
					BattleShowPC.BattleShowPCInfo battleShowPCInfo = CmdSerializer.Read((BattleShowPC.BattleShowPCInfo)null, source);
					ProtoReader.EndSubItem(subItemToken, source);
					battleShowPCInfos.Add(battleShowPCInfo);
				}
				while (source.TryReadFieldHeader(num));
			}
		}
		if (instance == null)
		{
			BattleShowPC battleShowPC2 = new BattleShowPC();
			ProtoReader.NoteObject(battleShowPC2, source);
			instance = battleShowPC2;
		}
		return instance;
	}

	/// <summary>
	/// Fields go out in number order: nested pc (1), status varint (2), nested combatAttr (3),
	/// standUpSuperTime varint (4); null sub-messages and zero ints are left out.
	/// </summary>
	private static void Write(BattleShowPC.BattleShowPCInfo instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(BattleShowPC.BattleShowPCInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleShowPC.BattleShowPCInfo), instance.GetType());
		}
		PcPosition pc = instance.pc;
		if (pc != null)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(pc, dest);
			CmdSerializer.Write(pc, dest);
			ProtoWriter.EndSubItem(subItemToken, dest);
		}
		int num = instance.status;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		CombatAttr combatAttr = instance.combatAttr;
		if (combatAttr != null)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			SubItemToken subItemToken1 = ProtoWriter.StartSubItem(combatAttr, dest);
			CmdSerializer.Write(combatAttr, dest);
			ProtoWriter.EndSubItem(subItemToken1, dest);
		}
		int num1 = instance.standUpSuperTime;
		if (num1 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num1, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Reads the four fields of one BattleShowPCInfo; pc and combatAttr merge into the objects
	/// already held, while status and standUpSuperTime are overwritten.
	/// </summary>
	private static BattleShowPC.BattleShowPCInfo Read(BattleShowPC.BattleShowPCInfo instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			switch (fieldNumber)
			{
				case 1:
				{
					if (instance == null)
					{
						BattleShowPC.BattleShowPCInfo battleShowPCInfo = new BattleShowPC.BattleShowPCInfo();
						ProtoReader.NoteObject(battleShowPCInfo, source);
						instance = battleShowPCInfo;
					}
					SubItemToken subItemToken = ProtoReader.StartSubItem(source);
					PcPosition pcPosition = CmdSerializer.Read(instance.pc, source);
					ProtoReader.EndSubItem(subItemToken, source);
					if (pcPosition != null)
					{
						instance.pc = pcPosition;
					}
					continue;
				}
				case 2:
				{
					if (instance == null)
					{
						BattleShowPC.BattleShowPCInfo battleShowPCInfo1 = new BattleShowPC.BattleShowPCInfo();
						ProtoReader.NoteObject(battleShowPCInfo1, source);
						instance = battleShowPCInfo1;
					}
					// status is sent only when non-zero, so an absent field 2 leaves status as it
					// was before this read.
					instance.status = source.ReadInt32();
					continue;
				}
				case 3:
				{
					if (instance == null)
					{
						BattleShowPC.BattleShowPCInfo battleShowPCInfo2 = new BattleShowPC.BattleShowPCInfo();
						ProtoReader.NoteObject(battleShowPCInfo2, source);
						instance = battleShowPCInfo2;
					}
					SubItemToken subItemToken1 = ProtoReader.StartSubItem(source);
					CombatAttr combatAttr = CmdSerializer.Read(instance.combatAttr, source);
					ProtoReader.EndSubItem(subItemToken1, source);
					if (combatAttr != null)
					{
						instance.combatAttr = combatAttr;
					}
					continue;
				}
				case 4:
				{
					if (instance == null)
					{
						BattleShowPC.BattleShowPCInfo battleShowPCInfo3 = new BattleShowPC.BattleShowPCInfo();
						ProtoReader.NoteObject(battleShowPCInfo3, source);
						instance = battleShowPCInfo3;
					}
					instance.standUpSuperTime = source.ReadInt32();
					continue;
				}
				default:
				{
					if (instance == null)
					{
						BattleShowPC.BattleShowPCInfo battleShowPCInfo4 = new BattleShowPC.BattleShowPCInfo();
						ProtoReader.NoteObject(battleShowPCInfo4, source);
						instance = battleShowPCInfo4;
					}
					source.AppendExtensionData(instance);
					continue;
				}
			}
		}
		if (instance == null)
		{
			BattleShowPC.BattleShowPCInfo battleShowPCInfo5 = new BattleShowPC.BattleShowPCInfo();
			ProtoReader.NoteObject(battleShowPCInfo5, source);
			instance = battleShowPCInfo5;
		}
		return instance;
	}

	/// <summary>
	/// Writes only scene_id, as field 1; a scene_id of 0 yields a body holding nothing but any
	/// extension data.
	/// </summary>
	private static void Write(BattleSingleModeInit instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(BattleSingleModeInit))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleSingleModeInit), instance.GetType());
		}
		int num = instance.scene_id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Field 1 is the only known number; later field-1 entries overwrite earlier ones, so input
	/// with scene_id 5 then 7 ends with 7.
	/// </summary>
	private static BattleSingleModeInit Read(BattleSingleModeInit instance, ProtoReader source)
	{
		int fieldNumber;
		while ((fieldNumber = source.ReadFieldHeader()) > 0)
		{
			if (fieldNumber != 1)
			{
				if (instance == null)
				{
					BattleSingleModeInit battleSingleModeInit = new BattleSingleModeInit();
					ProtoReader.NoteObject(battleSingleModeInit, source);
					instance = battleSingleModeInit;
				}
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					BattleSingleModeInit battleSingleModeInit1 = new BattleSingleModeInit();
					ProtoReader.NoteObject(battleSingleModeInit1, source);
					instance = battleSingleModeInit1;
				}
				instance.scene_id = source.ReadInt32();
			}
		}
		if (instance == null)
		{
			BattleSingleModeInit battleSingleModeInit2 = new BattleSingleModeInit();
			ProtoReader.NoteObject(battleSingleModeInit2, source);
			instance = battleSingleModeInit2;
		}
		return instance;
	}

	/// <summary>
	/// Writes id, range, limit, cd and rsp as varint fields 1 to 5 in that order, skipping each
	/// that is 0; with id 12, cd 3 and the rest 0, only fields 1 and 4 are written, followed by any
	/// extension data.
	/// </summary>
	private static void Write(BattleSkill instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(BattleSkill))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleSkill), instance.GetType());
		}
		int num = instance.id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		int num1 = instance.range;
		if (num1 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num1, dest);
		}
		int num2 = instance.limit;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = instance.cd;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		int num4 = instance.rsp;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}
}
