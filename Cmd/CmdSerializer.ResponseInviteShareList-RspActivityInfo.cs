/*
 * Encodes and decodes protocol buffer wire data for several message types: the invite share list,
 * share code, share reward, reward counter, reward info with its nested reward item, and the
 * activity info response. Each Write method checks the object's exact type, emits only fields
 * holding non-default values, frames nested messages as length-delimited sub-items, and finally
 * writes back any unknown fields kept from an earlier read. Each Read method loops over field
 * headers until the current message ends. It creates the target object on first need and routes
 * unrecognised field numbers into the object's extension data. The Read and Write overloads call
 * each other for nested and repeated messages, so a Read or Write on one type may recurse into
 * several others.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

#pragma warning disable CS1591, CS0612, CS3021, IDE1006
public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Decodes one invite share list message. If a is non-null, its fields are overwritten in
	/// place; otherwise a new instance is created when the first field arrives. Fields 1 to 15 map
	/// to named members, and any other field number goes to extension data. The result is never
	/// null, even for a message with no fields.
	/// </summary>
	private static Cmd.ResponseInviteShareList Read(Cmd.ResponseInviteShareList a, ProtoReader b)
	{
		int fieldNumber;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop. Fields may arrive in any order, and a repeated scalar field simply overwrites the
		// earlier value.
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				// The instance is created lazily inside every branch, so whichever field arrives
				// first triggers construction.
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList = new Cmd.ResponseInviteShareList();
					// NoteObject registers the new object with the reader before any of its fields
					// are filled in.
					ProtoReader.NoteObject(responseInviteShareList, b);
					a = responseInviteShareList;
				}
				// For a bool, the last occurrence on the wire wins. Two occurrences of field 1
				// with values true then false leave isVaild false.
				a.isVaild = b.ReadBoolean();
			}
			else if (fieldNumber == 2)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList2 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList2, b);
					a = responseInviteShareList2;
				}
				Cmd.ResponseInviteShareList responseInviteShareList3 = a;
				// A null string result leaves giftContent unchanged, so a value already on a
				// passed-in instance survives.
				string text = b.ReadString();
				if (text != null)
				{
					responseInviteShareList3.giftContent = text;
				}
			}
			else if (fieldNumber == 3)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList4 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList4, b);
					a = responseInviteShareList4;
				}
				// Repeated field 3 reuses the member's existing list when there is one, so items
				// decoded into a pre-filled instance follow the items already present.
				List<Cmd.InviterName> list = a.inviterName;
				if (list == null)
				{
					list = new List<Cmd.InviterName>();
				}
				// The field number is captured so the do/while below can recognise further entries
				// of the same repeated field.
				int fieldNumber2 = b.FieldNumber;
				// Each pass reads one length-delimited InviterName. TryReadFieldHeader consumes
				// the next header only if it carries the same field number, so three consecutive
				// field-3 entries are read as one run of three items. A different header is left
				// for the outer loop to handle.
				do
				{
					List<Cmd.InviterName> list3 = list;
					SubItemToken subItemToken = ProtoReader.StartSubItem(b);
					// Passing null makes every element a fresh object, rather than merging
					// consecutive entries into one.
					Cmd.InviterName inviterName = Read((Cmd.InviterName)null, b);
					ProtoReader.EndSubItem(subItemToken, b);
					list3.Add(inviterName);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
			}
			else if (fieldNumber == 4)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList5 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList5, b);
					a = responseInviteShareList5;
				}
				// Field 4 repeats the same run-reading pattern as field 3, with ShareReward
				// elements.
				List<Cmd.ShareReward> list4 = a.reward;
				if (list4 == null)
				{
					list4 = new List<Cmd.ShareReward>();
				}
				int fieldNumber3 = b.FieldNumber;
				do
				{
					List<Cmd.ShareReward> list6 = list4;
					SubItemToken subItemToken2 = ProtoReader.StartSubItem(b);
					Cmd.ShareReward shareReward = Read((Cmd.ShareReward)null, b);
					ProtoReader.EndSubItem(subItemToken2, b);
					list6.Add(shareReward);
				}
				while (b.TryReadFieldHeader(fieldNumber3));
			}
			else if (fieldNumber == 5)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList6 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList6, b);
					a = responseInviteShareList6;
				}
				Cmd.ResponseInviteShareList responseInviteShareList7 = a;
				string text2 = b.ReadString();
				if (text2 != null)
				{
					responseInviteShareList7.inviteCode = text2;
				}
			}
			else if (fieldNumber == 6)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList8 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList8, b);
					a = responseInviteShareList8;
				}
				// ReadInt32 decodes the varint directly into currentNum. Field 7 does the same for
				// maxNum.
				a.currentNum = b.ReadInt32();
			}
			else if (fieldNumber == 7)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList9 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList9, b);
					a = responseInviteShareList9;
				}
				a.maxNum = b.ReadInt32();
			}
			else if (fieldNumber == 8)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList10 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList10, b);
					a = responseInviteShareList10;
				}
				Cmd.ResponseInviteShareList responseInviteShareList11 = a;
				string text3 = b.ReadString();
				if (text3 != null)
				{
					responseInviteShareList11.shareRewardContent1 = text3;
				}
			}
			else if (fieldNumber == 9)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList12 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList12, b);
					a = responseInviteShareList12;
				}
				Cmd.ResponseInviteShareList responseInviteShareList13 = a;
				string text4 = b.ReadString();
				if (text4 != null)
				{
					responseInviteShareList13.shareRewardContent2 = text4;
				}
			}
			else if (fieldNumber == 10)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList14 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList14, b);
					a = responseInviteShareList14;
				}
				Cmd.ResponseInviteShareList responseInviteShareList15 = a;
				string text5 = b.ReadString();
				if (text5 != null)
				{
					responseInviteShareList15.shareRewardContent3 = text5;
				}
			}
			else if (fieldNumber == 11)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList16 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList16, b);
					a = responseInviteShareList16;
				}
				Cmd.ResponseInviteShareList responseInviteShareList17 = a;
				string text6 = b.ReadString();
				if (text6 != null)
				{
					responseInviteShareList17.fbShareContent = text6;
				}
			}
			else if (fieldNumber == 12)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList18 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList18, b);
					a = responseInviteShareList18;
				}
				Cmd.ResponseInviteShareList responseInviteShareList19 = a;
				string text7 = b.ReadString();
				if (text7 != null)
				{
					responseInviteShareList19.appDownUrl = text7;
				}
			}
			else if (fieldNumber == 13)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList20 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList20, b);
					a = responseInviteShareList20;
				}
				Cmd.ResponseInviteShareList responseInviteShareList21 = a;
				string text8 = b.ReadString();
				if (text8 != null)
				{
					responseInviteShareList21.iconDownUrl = text8;
				}
			}
			else if (fieldNumber == 14)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList22 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList22, b);
					a = responseInviteShareList22;
				}
				Cmd.ResponseInviteShareList responseInviteShareList23 = a;
				string text9 = b.ReadString();
				if (text9 != null)
				{
					responseInviteShareList23.fbShareTitle = text9;
				}
			}
			else if (fieldNumber == 15)
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList24 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList24, b);
					a = responseInviteShareList24;
				}
				Cmd.ResponseInviteShareList responseInviteShareList25 = a;
				string text10 = b.ReadString();
				if (text10 != null)
				{
					responseInviteShareList25.fbShareSubhead = text10;
				}
			}
			else
			{
				if (a == null)
				{
					Cmd.ResponseInviteShareList responseInviteShareList26 = new Cmd.ResponseInviteShareList();
					ProtoReader.NoteObject(responseInviteShareList26, b);
					a = responseInviteShareList26;
				}
				// An unknown field number is not discarded. Its raw data is stored on the object
				// so a later Write can emit it again through AppendExtensionData.
				b.AppendExtensionData(a);
			}
		}
		// Reached when the message had no fields at all, for example a zero-length sub-item. A
		// fresh instance is still returned so callers never get null.
		if (a == null)
		{
			Cmd.ResponseInviteShareList responseInviteShareList27 = new Cmd.ResponseInviteShareList();
			ProtoReader.NoteObject(responseInviteShareList27, b);
			a = responseInviteShareList27;
		}
		return a;
	}

	/// <summary>
	/// Encodes a share code message as up to four string fields. a must be non-null because GetType
	/// is called on it immediately.
	/// </summary>
	private static void Write(Cmd.ResponseShareCode a, ProtoWriter b)
	{
		// A derived type is rejected, because only the declared type's fields would be written and
		// any extra members would be lost silently.
		if (a.GetType() != typeof(Cmd.ResponseShareCode))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ResponseShareCode), a.GetType());
		}
		string text = a.title;
		// Null and empty strings are both skipped. Reading that output back leaves title untouched
		// on the receiving object, so an empty title and a missing title look the same on the
		// wire.
		if (text != null && text != "")
		{
			// Field 1 with wire type String encodes as tag byte 0x0A, that is (1 << 3) | 2,
			// followed by the UTF-8 length and bytes. Field 4 below gives tag 0x22.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		string text2 = a.content;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		string text3 = a.currentServer;
		if (text3 != null && text3 != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(text3, b);
		}
		string text4 = a.myCid;
		if (text4 != null && text4 != "")
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			ProtoWriter.WriteString(text4, b);
		}
		// Unknown fields captured by an earlier Read are appended last, after the known fields, so
		// a decode and re-encode keeps them.
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Decodes a share code message into a, or into a new instance when a is null. It follows the
	/// same lazy-create and extension-data rules as the invite share list reader.
	/// </summary>
	private static Cmd.ResponseShareCode Read(Cmd.ResponseShareCode a, ProtoReader b)
	{
		int fieldNumber;
		// Fields 1 to 4 are strings. A null read result keeps the previous value, and later
		// occurrences overwrite earlier ones.
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (a == null)
				{
					Cmd.ResponseShareCode responseShareCode = new Cmd.ResponseShareCode();
					ProtoReader.NoteObject(responseShareCode, b);
					a = responseShareCode;
				}
				Cmd.ResponseShareCode responseShareCode2 = a;
				string text = b.ReadString();
				if (text != null)
				{
					responseShareCode2.title = text;
				}
			}
			else if (fieldNumber == 2)
			{
				if (a == null)
				{
					Cmd.ResponseShareCode responseShareCode3 = new Cmd.ResponseShareCode();
					ProtoReader.NoteObject(responseShareCode3, b);
					a = responseShareCode3;
				}
				Cmd.ResponseShareCode responseShareCode4 = a;
				string text2 = b.ReadString();
				if (text2 != null)
				{
					responseShareCode4.content = text2;
				}
			}
			else if (fieldNumber == 3)
			{
				if (a == null)
				{
					Cmd.ResponseShareCode responseShareCode5 = new Cmd.ResponseShareCode();
					ProtoReader.NoteObject(responseShareCode5, b);
					a = responseShareCode5;
				}
				Cmd.ResponseShareCode responseShareCode6 = a;
				string text3 = b.ReadString();
				if (text3 != null)
				{
					responseShareCode6.currentServer = text3;
				}
			}
			else if (fieldNumber == 4)
			{
				if (a == null)
				{
					Cmd.ResponseShareCode responseShareCode7 = new Cmd.ResponseShareCode();
					ProtoReader.NoteObject(responseShareCode7, b);
					a = responseShareCode7;
				}
				Cmd.ResponseShareCode responseShareCode8 = a;
				string text4 = b.ReadString();
				if (text4 != null)
				{
					responseShareCode8.myCid = text4;
				}
			}
			else
			{
				if (a == null)
				{
					Cmd.ResponseShareCode responseShareCode9 = new Cmd.ResponseShareCode();
					ProtoReader.NoteObject(responseShareCode9, b);
					a = responseShareCode9;
				}
				// Any field other than 1 to 4, even one of a wire type the writer never produces
				// here, is kept as extension data.
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			Cmd.ResponseShareCode responseShareCode10 = new Cmd.ResponseShareCode();
			ProtoReader.NoteObject(responseShareCode10, b);
			a = responseShareCode10;
		}
		return a;
	}

	/// <summary>
	/// Encodes a share reward response. Fields 1 to 3 are nested messages and field 4 is a repeated
	/// message. Each non-null member is written as a length-delimited sub-item through the matching
	/// Write overload.
	/// </summary>
	private static void Write(Cmd.ResponseShareReward a, ProtoWriter b)
	{
		if (a.GetType() != typeof(Cmd.ResponseShareReward))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ResponseShareReward), a.GetType());
		}
		// A null msg omits field 1 entirely. No empty sub-message is written in its place.
		Cmd.Message msg = a.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			// StartSubItem reserves room for the length prefix, and EndSubItem fills it in once
			// the nested Write has finished. The two calls must stay paired around the nested
			// Write.
			SubItemToken subItemToken = ProtoWriter.StartSubItem(msg, b);
			Write(msg, b);
			ProtoWriter.EndSubItem(subItemToken, b);
		}
		Cmd.HallRspForOpenBag bag = a.bag;
		if (bag != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken subItemToken2 = ProtoWriter.StartSubItem(bag, b);
			Write(bag, b);
			ProtoWriter.EndSubItem(subItemToken2, b);
		}
		Cmd.Player player = a.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken subItemToken3 = ProtoWriter.StartSubItem(player, b);
			Write(player, b);
			ProtoWriter.EndSubItem(subItemToken3, b);
		}
		List<Cmd.ShareReward> reward = a.reward;
		// A null list writes nothing. An empty list also writes nothing, because the foreach never
		// runs, so a reader cannot tell the two cases apart.
		if (reward != null)
		{
			List<Cmd.ShareReward> list = reward;
			foreach (Cmd.ShareReward shareReward in list)
			{
				// Each element gets its own field-4 header and length prefix rather than one
				// packed block. This matches the reader's do/while run over repeated headers.
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken subItemToken4 = ProtoWriter.StartSubItem(shareReward, b);
				Write(shareReward, b);
				ProtoWriter.EndSubItem(subItemToken4, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Decodes a share reward response. The nested fields 1 to 3 merge into the existing member
	/// objects, and field 4 collects ShareReward entries.
	/// </summary>
	private static Cmd.ResponseShareReward Read(Cmd.ResponseShareReward a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (a == null)
				{
					Cmd.ResponseShareReward responseShareReward = new Cmd.ResponseShareReward();
					ProtoReader.NoteObject(responseShareReward, b);
					a = responseShareReward;
				}
				Cmd.ResponseShareReward responseShareReward2 = a;
				// The current msg is handed to the nested Read so its contents can be updated in
				// place. A second occurrence of field 1 therefore builds on the first instead of
				// replacing it.
				Cmd.Message message = a.msg;
				SubItemToken subItemToken = ProtoReader.StartSubItem(b);
				Cmd.Message message2 = Read(message, b);
				ProtoReader.EndSubItem(subItemToken, b);
				// The member is reassigned only when the nested Read returns non-null, so a null
				// result cannot clear a value already set.
				if (message2 != null)
				{
					responseShareReward2.msg = message2;
				}
			}
			else if (fieldNumber == 2)
			{
				if (a == null)
				{
					Cmd.ResponseShareReward responseShareReward3 = new Cmd.ResponseShareReward();
					ProtoReader.NoteObject(responseShareReward3, b);
					a = responseShareReward3;
				}
				Cmd.ResponseShareReward responseShareReward4 = a;
				Cmd.HallRspForOpenBag bag = a.bag;
				SubItemToken subItemToken2 = ProtoReader.StartSubItem(b);
				Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, b);
				ProtoReader.EndSubItem(subItemToken2, b);
				if (hallRspForOpenBag != null)
				{
					responseShareReward4.bag = hallRspForOpenBag;
				}
			}
			else if (fieldNumber == 3)
			{
				if (a == null)
				{
					Cmd.ResponseShareReward responseShareReward5 = new Cmd.ResponseShareReward();
					ProtoReader.NoteObject(responseShareReward5, b);
					a = responseShareReward5;
				}
				Cmd.ResponseShareReward responseShareReward6 = a;
				Cmd.Player player = a.player;
				SubItemToken subItemToken3 = ProtoReader.StartSubItem(b);
				Cmd.Player player2 = Read(player, b);
				ProtoReader.EndSubItem(subItemToken3, b);
				if (player2 != null)
				{
					responseShareReward6.player = player2;
				}
			}
			else if (fieldNumber == 4)
			{
				if (a == null)
				{
					Cmd.ResponseShareReward responseShareReward7 = new Cmd.ResponseShareReward();
					ProtoReader.NoteObject(responseShareReward7, b);
					a = responseShareReward7;
				}
				// The same existing-list reuse and run reading apply as in the invite share list
				// reader, with field 4 holding ShareReward items.
				List<Cmd.ShareReward> list = a.reward;
				if (list == null)
				{
					list = new List<Cmd.ShareReward>();
				}
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<Cmd.ShareReward> list3 = list;
					SubItemToken subItemToken4 = ProtoReader.StartSubItem(b);
					Cmd.ShareReward shareReward = Read((Cmd.ShareReward)null, b);
					ProtoReader.EndSubItem(subItemToken4, b);
					list3.Add(shareReward);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
			}
			else
			{
				if (a == null)
				{
					Cmd.ResponseShareReward responseShareReward8 = new Cmd.ResponseShareReward();
					ProtoReader.NoteObject(responseShareReward8, b);
					a = responseShareReward8;
				}
				b.AppendExtensionData(a);
			}
		}
		// The fallback keeps the rule that Read returns a non-null object for an empty message.
		if (a == null)
		{
			Cmd.ResponseShareReward responseShareReward9 = new Cmd.ResponseShareReward();
			ProtoReader.NoteObject(responseShareReward9, b);
			a = responseShareReward9;
		}
		return a;
	}

	/// <summary>
	/// Encodes six int32 counters as varint fields 1 to 6. Each counter is written only when
	/// non-zero.
	/// </summary>
	private static void Write(Cmd.RewardCounter a, ProtoWriter b)
	{
		if (a.GetType() != typeof(Cmd.RewardCounter))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.RewardCounter), a.GetType());
		}
		int login = a.login;
		// For example, with login 5 and every other counter 0, the output is the two bytes 0x08
		// 0x05 plus any extension data. With all counters 0, only the extension data is written.
		if (login != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(login, b);
		}
		int activity2 = a.activity;
		if (activity2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(activity2, b);
		}
		int growUp = a.growUp;
		if (growUp != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(growUp, b);
		}
		int vip = a.vip;
		if (vip != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(vip, b);
		}
		int recharge = a.recharge;
		if (recharge != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(recharge, b);
		}
		int invite = a.invite;
		if (invite != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(invite, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Decodes the six counters by field number. A counter absent from the input keeps the value
	/// the target object already held.
	/// </summary>
	private static Cmd.RewardCounter Read(Cmd.RewardCounter a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter, b);
					a = rewardCounter;
				}
				// Each counter is a plain varint assignment. Unlike the string fields, no null
				// check is needed here.
				a.login = b.ReadInt32();
			}
			else if (fieldNumber == 2)
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter2 = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter2, b);
					a = rewardCounter2;
				}
				a.activity = b.ReadInt32();
			}
			else if (fieldNumber == 3)
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter3 = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter3, b);
					a = rewardCounter3;
				}
				a.growUp = b.ReadInt32();
			}
			else if (fieldNumber == 4)
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter4 = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter4, b);
					a = rewardCounter4;
				}
				a.vip = b.ReadInt32();
			}
			else if (fieldNumber == 5)
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter5 = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter5, b);
					a = rewardCounter5;
				}
				a.recharge = b.ReadInt32();
			}
			else if (fieldNumber == 6)
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter6 = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter6, b);
					a = rewardCounter6;
				}
				a.invite = b.ReadInt32();
			}
			else
			{
				if (a == null)
				{
					Cmd.RewardCounter rewardCounter7 = new Cmd.RewardCounter();
					ProtoReader.NoteObject(rewardCounter7, b);
					a = rewardCounter7;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			Cmd.RewardCounter rewardCounter8 = new Cmd.RewardCounter();
			ProtoReader.NoteObject(rewardCounter8, b);
			a = rewardCounter8;
		}
		return a;
	}

	/// <summary>
	/// Encodes reward info as four int32 fields, an optional title string and repeated RewardItem
	/// sub-messages. Zero integers and null or empty titles are omitted.
	/// </summary>
	private static void Write(Cmd.RewardInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(Cmd.RewardInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.RewardInfo), a.GetType());
		}
		int rewardType = a.rewardType;
		if (rewardType != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(rewardType, b);
		}
		int typeValue = a.typeValue;
		if (typeValue != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(typeValue, b);
		}
		int rewardId = a.rewardId;
		if (rewardId != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(rewardId, b);
		}
		int state = a.state;
		if (state != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(state, b);
		}
		string title = a.title;
		if (title != null && title != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(title, b);
		}
		// Items are written in list order, each under field 6. The reader appends them in the same
		// order, so element order survives a round trip.
		List<Cmd.RewardInfo.RewardItem> itemArr = a.itemArr;
		if (itemArr != null)
		{
			List<Cmd.RewardInfo.RewardItem> list = itemArr;
			foreach (Cmd.RewardInfo.RewardItem rewardItem in list)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, b);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(rewardItem, b);
				Write(rewardItem, b);
				ProtoWriter.EndSubItem(subItemToken, b);
			}
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Decodes reward info. Integers and title overwrite in place, field 6 runs collect RewardItem
	/// entries, and other fields are kept as extension data.
	/// </summary>
	private static Cmd.RewardInfo Read(Cmd.RewardInfo a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo, b);
					a = rewardInfo;
				}
				a.rewardType = b.ReadInt32();
			}
			else if (fieldNumber == 2)
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo2 = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo2, b);
					a = rewardInfo2;
				}
				a.typeValue = b.ReadInt32();
			}
			else if (fieldNumber == 3)
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo3 = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo3, b);
					a = rewardInfo3;
				}
				a.rewardId = b.ReadInt32();
			}
			else if (fieldNumber == 4)
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo4 = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo4, b);
					a = rewardInfo4;
				}
				a.state = b.ReadInt32();
			}
			else if (fieldNumber == 5)
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo5 = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo5, b);
					a = rewardInfo5;
				}
				Cmd.RewardInfo rewardInfo6 = a;
				string text = b.ReadString();
				if (text != null)
				{
					rewardInfo6.title = text;
				}
			}
			else if (fieldNumber == 6)
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo7 = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo7, b);
					a = rewardInfo7;
				}
				List<Cmd.RewardInfo.RewardItem> list = a.itemArr;
				if (list == null)
				{
					list = new List<Cmd.RewardInfo.RewardItem>();
				}
				// For example, wire fields 6, 6, 2, 6 produce one run of two items. Field 2 is
				// then handled by the outer loop, and the last field 6 starts a new run.
				int fieldNumber2 = b.FieldNumber;
				do
				{
					List<Cmd.RewardInfo.RewardItem> list3 = list;
					SubItemToken subItemToken = ProtoReader.StartSubItem(b);
					Cmd.RewardInfo.RewardItem rewardItem = Read((Cmd.RewardInfo.RewardItem)null, b);
					ProtoReader.EndSubItem(subItemToken, b);
					list3.Add(rewardItem);
				}
				while (b.TryReadFieldHeader(fieldNumber2));
			}
			else
			{
				if (a == null)
				{
					Cmd.RewardInfo rewardInfo8 = new Cmd.RewardInfo();
					ProtoReader.NoteObject(rewardInfo8, b);
					a = rewardInfo8;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			Cmd.RewardInfo rewardInfo9 = new Cmd.RewardInfo();
			ProtoReader.NoteObject(rewardInfo9, b);
			a = rewardInfo9;
		}
		return a;
	}

	/// <summary>
	/// Encodes one reward item: isVip as a varint when non-zero, and bagItem as a nested
	/// sub-message when non-null.
	/// </summary>
	private static void Write(Cmd.RewardInfo.RewardItem a, ProtoWriter b)
	{
		if (a.GetType() != typeof(Cmd.RewardInfo.RewardItem))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.RewardInfo.RewardItem), a.GetType());
		}
		int isVip = a.isVip;
		if (isVip != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(isVip, b);
		}
		// The BagItem overload does the nested encoding between the sub-item start and end calls.
		Cmd.BagItem bagItem = a.bagItem;
		if (bagItem != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(bagItem, b);
			Write(bagItem, b);
			ProtoWriter.EndSubItem(subItemToken, b);
		}
		ProtoWriter.AppendExtensionData(a, b);
	}

	/// <summary>
	/// Decodes one reward item. It is called with null from the RewardInfo reader, so each list
	/// entry starts from a new object.
	/// </summary>
	private static Cmd.RewardInfo.RewardItem Read(Cmd.RewardInfo.RewardItem a, ProtoReader b)
	{
		int fieldNumber;
		while ((fieldNumber = b.ReadFieldHeader()) > 0)
		{
			if (fieldNumber == 1)
			{
				if (a == null)
				{
					Cmd.RewardInfo.RewardItem rewardItem = new Cmd.RewardInfo.RewardItem();
					ProtoReader.NoteObject(rewardItem, b);
					a = rewardItem;
				}
				a.isVip = b.ReadInt32();
			}
			else if (fieldNumber == 2)
			{
				if (a == null)
				{
					Cmd.RewardInfo.RewardItem rewardItem2 = new Cmd.RewardInfo.RewardItem();
					ProtoReader.NoteObject(rewardItem2, b);
					a = rewardItem2;
				}
				Cmd.RewardInfo.RewardItem rewardItem3 = a;
				// The existing bagItem is passed in so repeated field-2 entries merge into it.
				// Only a non-null result replaces the member.
				Cmd.BagItem bagItem = a.bagItem;
				SubItemToken subItemToken = ProtoReader.StartSubItem(b);
				Cmd.BagItem bagItem2 = Read(bagItem, b);
				ProtoReader.EndSubItem(subItemToken, b);
				if (bagItem2 != null)
				{
					rewardItem3.bagItem = bagItem2;
				}
			}
			else
			{
				if (a == null)
				{
					Cmd.RewardInfo.RewardItem rewardItem4 = new Cmd.RewardInfo.RewardItem();
					ProtoReader.NoteObject(rewardItem4, b);
					a = rewardItem4;
				}
				b.AppendExtensionData(a);
			}
		}
		if (a == null)
		{
			Cmd.RewardInfo.RewardItem rewardItem5 = new Cmd.RewardInfo.RewardItem();
			ProtoReader.NoteObject(rewardItem5, b);
			a = rewardItem5;
		}
		return a;
	}

	/// <summary>
	/// Encodes the activity info response as repeated ActivityInfo sub-messages under field 1,
	/// followed by any extension data.
	/// </summary>
	private static void Write(Cmd.RspActivityInfo a, ProtoWriter b)
	{
		if (a.GetType() != typeof(Cmd.RspActivityInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.RspActivityInfo), a.GetType());
		}
		// A null activity list writes no field-1 entries. Each element is framed on its own, as in
		// the other repeated fields.
		List<Cmd.RspActivityInfo.ActivityInfo> activity = a.activity;
		if (activity != null)
		{
			List<Cmd.RspActivityInfo.ActivityInfo> list = activity;
			foreach (Cmd.RspActivityInfo.ActivityInfo activityInfo in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(activityInfo, b);
				Write(activityInfo, b);
				ProtoWriter.EndSubItem(subItemToken, b);
			}
		}
		// Extension data always goes last, including when the activity list is null or empty.
		ProtoWriter.AppendExtensionData(a, b);
	}
}
