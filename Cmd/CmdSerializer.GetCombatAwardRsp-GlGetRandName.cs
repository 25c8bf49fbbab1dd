/*
 * Converts the Cmd message types between objects and the protocol buffer wire format through
 * static Write and Read overloads on a TypeModel subclass, with the C# compiler picking each
 * overload by the static type of its first argument. Write checks the exact runtime type, emits
 * each field whose value is not its default as a field header followed by its payload, and then
 * replays any unknown fields kept from an earlier read. Read loops over field headers until the
 * reader reports zero. It creates the target object only once data arrives, stores the field
 * numbers it knows and keeps every other field as extension data. Nested messages are framed with
 * StartSubItem and EndSubItem, and the nested Read gets the object already held in that field, so
 * repeated occurrences merge into it.
 */
using ProtoBuf;
using ProtoBuf.Compiler;
using ProtoBuf.Meta;
using System;

public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Fills a passed-in GetCombatAwardRsp, or creates one, from the current message or sub-item; a
	/// non-null instance is merged into rather than replaced. All five known fields hold nested
	/// messages, so each branch opens a length-delimited sub-item, hands it to the Read overload
	/// for that field's type and closes it before the next header is read.
	/// </summary>
	private static Cmd.GetCombatAwardRsp Read(Cmd.GetCombatAwardRsp instance, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns the field number of the next key, and zero at the end of the
		// enclosing message or sub-item, which ends the loop; a payload with no fields never
		// enters it.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// The object is made lazily on the first field seen, so a caller's existing
				// instance is reused; NoteObject registers a newly made object with the reader
				// before any nested content is read into it.
				if (instance == null)
				{
					Cmd.GetCombatAwardRsp getCombatAwardRsp = new Cmd.GetCombatAwardRsp();
					ProtoReader.NoteObject(getCombatAwardRsp, reader);
					instance = getCombatAwardRsp;
				}
				Cmd.GetCombatAwardRsp target = instance;
				// The value already in field 1 is passed down, so a second occurrence of field 1
				// in the stream merges into the Message held so far instead of starting a fresh
				// one.
				Cmd.Message current = instance.msg;
				// StartSubItem reads the length prefix and limits the reader to that many bytes,
				// so the nested Read sees a zero header at the sub-message's end; EndSubItem with
				// the same token restores the outer limit and checks where the nested read
				// stopped, so the two calls must stay paired in this order.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Cmd.Message message = CmdSerializer.Read(current, reader);
				ProtoReader.EndSubItem(token, reader);
				// Only a non-null result is stored, so the field keeps its earlier value if the
				// nested read returns nothing.
				if (message != null)
				{
					target.msg = message;
				}
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						Cmd.GetCombatAwardRsp getCombatAwardRsp2 = new Cmd.GetCombatAwardRsp();
						ProtoReader.NoteObject(getCombatAwardRsp2, reader);
						instance = getCombatAwardRsp2;
					}
					Cmd.GetCombatAwardRsp target = instance;
					// Field 2 follows the same merge pattern with the Player overload; keeping the
					// current value lets split occurrences of field 2 combine.
					Cmd.Player current = instance.player;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Cmd.Player player = CmdSerializer.Read(current, reader);
					ProtoReader.EndSubItem(token, reader);
					if (player != null)
					{
						target.player = player;
					}
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							Cmd.GetCombatAwardRsp getCombatAwardRsp3 = new Cmd.GetCombatAwardRsp();
							ProtoReader.NoteObject(getCombatAwardRsp3, reader);
							instance = getCombatAwardRsp3;
						}
						Cmd.GetCombatAwardRsp target = instance;
						// Field 3 merges into the bag already held, using the HallRspForOpenBag
						// overload.
						Cmd.HallRspForOpenBag current = instance.bag;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Cmd.HallRspForOpenBag hallRspForOpenBag = CmdSerializer.Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						if (hallRspForOpenBag != null)
						{
							target.bag = hallRspForOpenBag;
						}
					}
					else
					{
						if (num == 4)
						{
							if (instance == null)
							{
								Cmd.GetCombatAwardRsp getCombatAwardRsp4 = new Cmd.GetCombatAwardRsp();
								ProtoReader.NoteObject(getCombatAwardRsp4, reader);
								instance = getCombatAwardRsp4;
							}
							Cmd.GetCombatAwardRsp target = instance;
							// Field 4 merges into combatActivity through the RspCombatActivity
							// overload.
							Cmd.RspCombatActivity current = instance.combatActivity;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							Cmd.RspCombatActivity rspCombatActivity = CmdSerializer.Read(current, reader);
							ProtoReader.EndSubItem(token, reader);
							if (rspCombatActivity != null)
							{
								target.combatActivity = rspCombatActivity;
							}
						}
						else
						{
							if (num == 5)
							{
								if (instance == null)
								{
									Cmd.GetCombatAwardRsp getCombatAwardRsp5 = new Cmd.GetCombatAwardRsp();
									ProtoReader.NoteObject(getCombatAwardRsp5, reader);
									instance = getCombatAwardRsp5;
								}
								Cmd.GetCombatAwardRsp target = instance;
								// Field 5 merges into activity through the RspActivityInfo
								// overload.
								Cmd.RspActivityInfo current = instance.activity;
								SubItemToken token = ProtoReader.StartSubItem(reader);
								Cmd.RspActivityInfo rspActivityInfo = CmdSerializer.Read(current, reader);
								ProtoReader.EndSubItem(token, reader);
								if (rspActivityInfo != null)
								{
									target.activity = rspActivityInfo;
								}
							}
							else
							{
								// Any field number outside 1 to 5 lands here; AppendExtensionData
								// reads the field's payload according to its wire type and stores
								// it on the instance, so a later Write of this object can emit it
								// again.
								if (instance == null)
								{
									Cmd.GetCombatAwardRsp getCombatAwardRsp6 = new Cmd.GetCombatAwardRsp();
									ProtoReader.NoteObject(getCombatAwardRsp6, reader);
									instance = getCombatAwardRsp6;
								}
								reader.AppendExtensionData(instance);
							}
						}
					}
				}
			}
		}
		// A zero-length payload skips the loop, so this step makes callers get an empty
		// GetCombatAwardRsp with default fields instead of null.
		if (instance == null)
		{
			Cmd.GetCombatAwardRsp getCombatAwardRsp7 = new Cmd.GetCombatAwardRsp();
			ProtoReader.NoteObject(getCombatAwardRsp7, reader);
			instance = getCombatAwardRsp7;
		}
		return instance;
	}

	/// <summary>
	/// GetCurrentLiveness has no declared fields, so its encoding is only the unknown fields stored
	/// on it by an earlier Read; an instance without stored extension data writes zero bytes.
	/// </summary>
	private static void Write(Cmd.GetCurrentLiveness instance, ProtoWriter writer)
	{
		// The exact-type check rejects subclasses, because this method writes only the base type's
		// fields and a subclass's extra members would be lost; instance must not be null, since
		// GetType is called on it first.
		if (instance.GetType() != typeof(Cmd.GetCurrentLiveness))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetCurrentLiveness), instance.GetType());
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// No field number is known for this type, so every field that arrives is kept as extension
	/// data; with no data at all the method still returns a new empty instance.
	/// </summary>
	private static Cmd.GetCurrentLiveness Read(Cmd.GetCurrentLiveness instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				Cmd.GetCurrentLiveness getCurrentLiveness = new Cmd.GetCurrentLiveness();
				ProtoReader.NoteObject(getCurrentLiveness, reader);
				instance = getCurrentLiveness;
			}
			reader.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			Cmd.GetCurrentLiveness getCurrentLiveness2 = new Cmd.GetCurrentLiveness();
			ProtoReader.NoteObject(getCurrentLiveness2, reader);
			instance = getCurrentLiveness2;
		}
		return instance;
	}

	/// <summary>
	/// Zero values are left out, because a reader that never sees a field leaves it at zero, so
	/// both sides end up with the same value. For example, activityId 7 with exchangeId 0 produces
	/// only field 1: key byte (1 &lt;&lt; 3) | 0 = 8, then varint 7, two bytes in all.
	/// </summary>
	private static void Write(Cmd.GetFestivalInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetFestivalInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetFestivalInfo), instance.GetType());
		}
		int num = instance.activityId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		num = instance.exchangeId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// Extension data is appended after the known fields, so unknown fields kept from a Read
		// come out at the end, whatever their position in the input was.
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Fields 1 and 2 are read as varint Int32 values. A field that is absent keeps the value on a
	/// passed-in instance, or zero on a new one, which is how Write can skip zeros and still
	/// round-trip.
	/// </summary>
	private static Cmd.GetFestivalInfo Read(Cmd.GetFestivalInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GetFestivalInfo getFestivalInfo = new Cmd.GetFestivalInfo();
					ProtoReader.NoteObject(getFestivalInfo, reader);
					instance = getFestivalInfo;
				}
				// A repeated field 1 overwrites the earlier value, so the last occurrence in the
				// stream wins.
				instance.activityId = reader.ReadInt32();
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						Cmd.GetFestivalInfo getFestivalInfo2 = new Cmd.GetFestivalInfo();
						ProtoReader.NoteObject(getFestivalInfo2, reader);
						instance = getFestivalInfo2;
					}
					instance.exchangeId = reader.ReadInt32();
				}
				else
				{
					if (instance == null)
					{
						Cmd.GetFestivalInfo getFestivalInfo3 = new Cmd.GetFestivalInfo();
						ProtoReader.NoteObject(getFestivalInfo3, reader);
						instance = getFestivalInfo3;
					}
					reader.AppendExtensionData(instance);
				}
			}
		}
		if (instance == null)
		{
			Cmd.GetFestivalInfo getFestivalInfo4 = new Cmd.GetFestivalInfo();
			ProtoReader.NoteObject(getFestivalInfo4, reader);
			instance = getFestivalInfo4;
		}
		return instance;
	}

	/// <summary>
	/// Same shape as GetFestivalInfo: folliType as field 1 and folliId as field 2, each sent only
	/// when it is not zero.
	/// </summary>
	private static void Write(Cmd.GetFolliInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetFolliInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetFolliInfo), instance.GetType());
		}
		int num = instance.folliType;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		num = instance.folliId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads the two varint fields that the Write above emits; a missing field leaves folliType or
	/// folliId unchanged, and other field numbers go to extension data.
	/// </summary>
	private static Cmd.GetFolliInfo Read(Cmd.GetFolliInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GetFolliInfo getFolliInfo = new Cmd.GetFolliInfo();
					ProtoReader.NoteObject(getFolliInfo, reader);
					instance = getFolliInfo;
				}
				instance.folliType = reader.ReadInt32();
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						Cmd.GetFolliInfo getFolliInfo2 = new Cmd.GetFolliInfo();
						ProtoReader.NoteObject(getFolliInfo2, reader);
						instance = getFolliInfo2;
					}
					instance.folliId = reader.ReadInt32();
				}
				else
				{
					if (instance == null)
					{
						Cmd.GetFolliInfo getFolliInfo3 = new Cmd.GetFolliInfo();
						ProtoReader.NoteObject(getFolliInfo3, reader);
						instance = getFolliInfo3;
					}
					reader.AppendExtensionData(instance);
				}
			}
		}
		if (instance == null)
		{
			Cmd.GetFolliInfo getFolliInfo4 = new Cmd.GetFolliInfo();
			ProtoReader.NoteObject(getFolliInfo4, reader);
			instance = getFolliInfo4;
		}
		return instance;
	}

	/// <summary>
	/// Unlike the other int fields in this file, rewardId is written without a zero check, so a
	/// rewardId of 0 still takes two bytes (key 8, then varint 0). A reader gets zero either way,
	/// whether the field is present or absent.
	/// </summary>
	private static void Write(Cmd.GetFolliReward instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetFolliReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetFolliReward), instance.GetType());
		}
		int rewardId = instance.rewardId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(rewardId, writer);
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// The single known field is rewardId; anything else is kept as extension data, and an empty
	/// payload yields a new object whose rewardId is the type's default.
	/// </summary>
	private static Cmd.GetFolliReward Read(Cmd.GetFolliReward instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GetFolliReward getFolliReward = new Cmd.GetFolliReward();
					ProtoReader.NoteObject(getFolliReward, reader);
					instance = getFolliReward;
				}
				instance.rewardId = reader.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GetFolliReward getFolliReward2 = new Cmd.GetFolliReward();
					ProtoReader.NoteObject(getFolliReward2, reader);
					instance = getFolliReward2;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GetFolliReward getFolliReward3 = new Cmd.GetFolliReward();
			ProtoReader.NoteObject(getFolliReward3, reader);
			instance = getFolliReward3;
		}
		return instance;
	}

	/// <summary>
	/// Another message with no declared fields; only stored extension data is written.
	/// </summary>
	private static void Write(Cmd.GetHonorTreasureBoxList instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetHonorTreasureBoxList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetHonorTreasureBoxList), instance.GetType());
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Every incoming field is unknown here and is kept as extension data for a later Write.
	/// </summary>
	private static Cmd.GetHonorTreasureBoxList Read(Cmd.GetHonorTreasureBoxList instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				Cmd.GetHonorTreasureBoxList getHonorTreasureBoxList = new Cmd.GetHonorTreasureBoxList();
				ProtoReader.NoteObject(getHonorTreasureBoxList, reader);
				instance = getHonorTreasureBoxList;
			}
			reader.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			Cmd.GetHonorTreasureBoxList getHonorTreasureBoxList2 = new Cmd.GetHonorTreasureBoxList();
			ProtoReader.NoteObject(getHonorTreasureBoxList2, reader);
			instance = getHonorTreasureBoxList2;
		}
		return instance;
	}

	/// <summary>
	/// No declared fields; the output is only the extension data held on the instance.
	/// </summary>
	private static void Write(Cmd.GetLivenessInfo instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetLivenessInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetLivenessInfo), instance.GetType());
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	private static Cmd.GetLivenessInfo Read(Cmd.GetLivenessInfo instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				Cmd.GetLivenessInfo getLivenessInfo = new Cmd.GetLivenessInfo();
				ProtoReader.NoteObject(getLivenessInfo, reader);
				instance = getLivenessInfo;
			}
			reader.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			Cmd.GetLivenessInfo getLivenessInfo2 = new Cmd.GetLivenessInfo();
			ProtoReader.NoteObject(getLivenessInfo2, reader);
			instance = getLivenessInfo2;
		}
		return instance;
	}

	/// <summary>
	/// No declared fields, so an instance with no extension data encodes as an empty message.
	/// </summary>
	private static void Write(Cmd.GetLivenessReward instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetLivenessReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetLivenessReward), instance.GetType());
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	private static Cmd.GetLivenessReward Read(Cmd.GetLivenessReward instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (instance == null)
			{
				Cmd.GetLivenessReward getLivenessReward = new Cmd.GetLivenessReward();
				ProtoReader.NoteObject(getLivenessReward, reader);
				instance = getLivenessReward;
			}
			reader.AppendExtensionData(instance);
		}
		if (instance == null)
		{
			Cmd.GetLivenessReward getLivenessReward2 = new Cmd.GetLivenessReward();
			ProtoReader.NoteObject(getLivenessReward2, reader);
			instance = getLivenessReward2;
		}
		return instance;
	}

	/// <summary>
	/// A count of zero is left out, so a response reporting no unread mail can be empty on the
	/// wire; the Read below gives zero back on a new instance.
	/// </summary>
	private static void Write(Cmd.GetUnreadMailCountResponse instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GetUnreadMailCountResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GetUnreadMailCountResponse), instance.GetType());
		}
		int num = instance.unread_mail_amount;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	private static Cmd.GetUnreadMailCountResponse Read(Cmd.GetUnreadMailCountResponse instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GetUnreadMailCountResponse getUnreadMailCountResponse = new Cmd.GetUnreadMailCountResponse();
					ProtoReader.NoteObject(getUnreadMailCountResponse, reader);
					instance = getUnreadMailCountResponse;
				}
				instance.unread_mail_amount = reader.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GetUnreadMailCountResponse getUnreadMailCountResponse2 = new Cmd.GetUnreadMailCountResponse();
					ProtoReader.NoteObject(getUnreadMailCountResponse2, reader);
					instance = getUnreadMailCountResponse2;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GetUnreadMailCountResponse getUnreadMailCountResponse3 = new Cmd.GetUnreadMailCountResponse();
			ProtoReader.NoteObject(getUnreadMailCountResponse3, reader);
			instance = getUnreadMailCountResponse3;
		}
		return instance;
	}

	/// <summary>
	/// uid is written as a 64-bit varint and pid as a 32-bit one. Strings are length-prefixed under
	/// WireType.String, as is the nested phoneInfo. For example, name "abc" encodes as key (3
	/// &lt;&lt; 3) | 2 = 26, then length 3, then three bytes.
	/// </summary>
	private static void Write(Cmd.GlCreateCharacter instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GlCreateCharacter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlCreateCharacter), instance.GetType());
		}
		long num = instance.uid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		int num2 = instance.pid;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		string name = instance.name;
		// Null and empty strings are both skipped, so a reader cannot tell an empty name from an
		// unset one; it simply keeps whatever the field already holds.
		if (name != null && !(name == ""))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(name, writer);
		}
		string version = instance.version;
		if (version != null && !(version == ""))
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(version, writer);
		}
		Cmd.PhoneInfo phoneInfo = instance.phoneInfo;
		if (phoneInfo != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			// The nested message's length is not known until PhoneInfo has been written, so
			// StartSubItem marks where it begins and EndSubItem sets the length prefix once the
			// nested Write returns.
			SubItemToken token_ = ProtoWriter.StartSubItem(phoneInfo, writer);
			CmdSerializer.Write(phoneInfo, writer);
			ProtoWriter.EndSubItem(token_, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Fields 1 and 2 are varints read as Int64 and Int32, fields 3 and 4 are strings, and field 5
	/// is a nested PhoneInfo merged into any PhoneInfo the instance already holds.
	/// </summary>
	private static Cmd.GlCreateCharacter Read(Cmd.GlCreateCharacter instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GlCreateCharacter glCreateCharacter = new Cmd.GlCreateCharacter();
					ProtoReader.NoteObject(glCreateCharacter, reader);
					instance = glCreateCharacter;
				}
				instance.uid = reader.ReadInt64();
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						Cmd.GlCreateCharacter glCreateCharacter2 = new Cmd.GlCreateCharacter();
						ProtoReader.NoteObject(glCreateCharacter2, reader);
						instance = glCreateCharacter2;
					}
					instance.pid = reader.ReadInt32();
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							Cmd.GlCreateCharacter glCreateCharacter3 = new Cmd.GlCreateCharacter();
							ProtoReader.NoteObject(glCreateCharacter3, reader);
							instance = glCreateCharacter3;
						}
						Cmd.GlCreateCharacter target = instance;
						// Only a non-null string is stored, so the name otherwise keeps its
						// earlier value.
						string text = reader.ReadString();
						if (text != null)
						{
							target.name = text;
						}
					}
					else
					{
						if (num == 4)
						{
							if (instance == null)
							{
								Cmd.GlCreateCharacter glCreateCharacter4 = new Cmd.GlCreateCharacter();
								ProtoReader.NoteObject(glCreateCharacter4, reader);
								instance = glCreateCharacter4;
							}
							Cmd.GlCreateCharacter target = instance;
							string text2 = reader.ReadString();
							if (text2 != null)
							{
								target.version = text2;
							}
						}
						else
						{
							if (num == 5)
							{
								if (instance == null)
								{
									Cmd.GlCreateCharacter glCreateCharacter5 = new Cmd.GlCreateCharacter();
									ProtoReader.NoteObject(glCreateCharacter5, reader);
									instance = glCreateCharacter5;
								}
								Cmd.GlCreateCharacter target = instance;
								// The existing phoneInfo is passed down so that repeated
								// occurrences of field 5 merge, as with the other nested fields.
								Cmd.PhoneInfo current = instance.phoneInfo;
								SubItemToken token = ProtoReader.StartSubItem(reader);
								Cmd.PhoneInfo phoneInfo = CmdSerializer.Read(current, reader);
								ProtoReader.EndSubItem(token, reader);
								if (phoneInfo != null)
								{
									target.phoneInfo = phoneInfo;
								}
							}
							else
							{
								if (instance == null)
								{
									Cmd.GlCreateCharacter glCreateCharacter6 = new Cmd.GlCreateCharacter();
									ProtoReader.NoteObject(glCreateCharacter6, reader);
									instance = glCreateCharacter6;
								}
								reader.AppendExtensionData(instance);
							}
						}
					}
				}
			}
		}
		if (instance == null)
		{
			Cmd.GlCreateCharacter glCreateCharacter7 = new Cmd.GlCreateCharacter();
			ProtoReader.NoteObject(glCreateCharacter7, reader);
			instance = glCreateCharacter7;
		}
		return instance;
	}

	/// <summary>
	/// cid and userId share one long local, and each is written only when it is not zero. A
	/// negative long takes the full ten varint bytes, because its sign bits make it a very large
	/// unsigned value.
	/// </summary>
	private static void Write(Cmd.GlDeleteCharacter instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GlDeleteCharacter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlDeleteCharacter), instance.GetType());
		}
		long num = instance.cid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		num = instance.userId;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		string version = instance.version;
		if (version != null && !(version == ""))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(version, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads cid and userId as Int64 and version as a string. Fields that are not sent keep their
	/// current values, which matches the zero and empty skipping in the Write above.
	/// </summary>
	private static Cmd.GlDeleteCharacter Read(Cmd.GlDeleteCharacter instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GlDeleteCharacter glDeleteCharacter = new Cmd.GlDeleteCharacter();
					ProtoReader.NoteObject(glDeleteCharacter, reader);
					instance = glDeleteCharacter;
				}
				instance.cid = reader.ReadInt64();
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						Cmd.GlDeleteCharacter glDeleteCharacter2 = new Cmd.GlDeleteCharacter();
						ProtoReader.NoteObject(glDeleteCharacter2, reader);
						instance = glDeleteCharacter2;
					}
					instance.userId = reader.ReadInt64();
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							Cmd.GlDeleteCharacter glDeleteCharacter3 = new Cmd.GlDeleteCharacter();
							ProtoReader.NoteObject(glDeleteCharacter3, reader);
							instance = glDeleteCharacter3;
						}
						Cmd.GlDeleteCharacter target = instance;
						string text = reader.ReadString();
						if (text != null)
						{
							target.version = text;
						}
					}
					else
					{
						if (instance == null)
						{
							Cmd.GlDeleteCharacter glDeleteCharacter4 = new Cmd.GlDeleteCharacter();
							ProtoReader.NoteObject(glDeleteCharacter4, reader);
							instance = glDeleteCharacter4;
						}
						reader.AppendExtensionData(instance);
					}
				}
			}
		}
		if (instance == null)
		{
			Cmd.GlDeleteCharacter glDeleteCharacter5 = new Cmd.GlDeleteCharacter();
			ProtoReader.NoteObject(glDeleteCharacter5, reader);
			instance = glDeleteCharacter5;
		}
		return instance;
	}

	/// <summary>
	/// Field numbers differ from GlCreateCharacter: here version is field 2 and phoneInfo is field
	/// 3. Each Read must match the numbers its own Write uses, not those of a similar message.
	/// </summary>
	private static void Write(Cmd.GlEnterGame instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GlEnterGame))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlEnterGame), instance.GetType());
		}
		long num = instance.cid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		string version = instance.version;
		if (version != null && !(version == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(version, writer);
		}
		Cmd.PhoneInfo phoneInfo = instance.phoneInfo;
		if (phoneInfo != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token_ = ProtoWriter.StartSubItem(phoneInfo, writer);
			CmdSerializer.Write(phoneInfo, writer);
			ProtoWriter.EndSubItem(token_, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Mirrors the Write above: field 1 is cid, field 2 is version and field 3 is a nested
	/// PhoneInfo merged into the current value.
	/// </summary>
	private static Cmd.GlEnterGame Read(Cmd.GlEnterGame instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GlEnterGame glEnterGame = new Cmd.GlEnterGame();
					ProtoReader.NoteObject(glEnterGame, reader);
					instance = glEnterGame;
				}
				instance.cid = reader.ReadInt64();
			}
			else
			{
				if (num == 2)
				{
					if (instance == null)
					{
						Cmd.GlEnterGame glEnterGame2 = new Cmd.GlEnterGame();
						ProtoReader.NoteObject(glEnterGame2, reader);
						instance = glEnterGame2;
					}
					Cmd.GlEnterGame target = instance;
					string text = reader.ReadString();
					if (text != null)
					{
						target.version = text;
					}
				}
				else
				{
					if (num == 3)
					{
						if (instance == null)
						{
							Cmd.GlEnterGame glEnterGame3 = new Cmd.GlEnterGame();
							ProtoReader.NoteObject(glEnterGame3, reader);
							instance = glEnterGame3;
						}
						Cmd.GlEnterGame target = instance;
						Cmd.PhoneInfo current = instance.phoneInfo;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Cmd.PhoneInfo phoneInfo = CmdSerializer.Read(current, reader);
						ProtoReader.EndSubItem(token, reader);
						if (phoneInfo != null)
						{
							target.phoneInfo = phoneInfo;
						}
					}
					else
					{
						if (instance == null)
						{
							Cmd.GlEnterGame glEnterGame4 = new Cmd.GlEnterGame();
							ProtoReader.NoteObject(glEnterGame4, reader);
							instance = glEnterGame4;
						}
						reader.AppendExtensionData(instance);
					}
				}
			}
		}
		if (instance == null)
		{
			Cmd.GlEnterGame glEnterGame5 = new Cmd.GlEnterGame();
			ProtoReader.NoteObject(glEnterGame5, reader);
			instance = glEnterGame5;
		}
		return instance;
	}

	/// <summary>
	/// cid is the only declared field; when it is zero, nothing but extension data is written.
	/// </summary>
	private static void Write(Cmd.GlExitCharacter instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GlExitCharacter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlExitCharacter), instance.GetType());
		}
		long num = instance.cid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Field 1 sets cid as an Int64, and any other field number is kept as extension data.
	/// </summary>
	private static Cmd.GlExitCharacter Read(Cmd.GlExitCharacter instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (instance == null)
				{
					Cmd.GlExitCharacter glExitCharacter = new Cmd.GlExitCharacter();
					ProtoReader.NoteObject(glExitCharacter, reader);
					instance = glExitCharacter;
				}
				instance.cid = reader.ReadInt64();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GlExitCharacter glExitCharacter2 = new Cmd.GlExitCharacter();
					ProtoReader.NoteObject(glExitCharacter2, reader);
					instance = glExitCharacter2;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GlExitCharacter glExitCharacter3 = new Cmd.GlExitCharacter();
			ProtoReader.NoteObject(glExitCharacter3, reader);
			instance = glExitCharacter3;
		}
		return instance;
	}

	/// <summary>
	/// uid goes as field 1 and version as field 2, each only when set; an instance with uid 0 and
	/// no version writes nothing but its extension data.
	/// </summary>
	private static void Write(Cmd.GlGetRandName instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GlGetRandName))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlGetRandName), instance.GetType());
		}
		long num = instance.uid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		string version = instance.version;
		if (version != null && !(version == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(version, writer);
		}
		ProtoWriter.AppendExtensionData(instance, writer);
	}
}
