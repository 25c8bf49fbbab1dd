/*
 * Reads and writes several Cmd message types in protobuf wire format, as part of a protobuf-net
 * TypeModel that dispatches to these overloads by type. Each Write emits a field only when it
 * differs from its default (non-zero, true, non-null or non-empty), brackets nested messages with
 * StartSubItem and EndSubItem around a recursive Write, and writes repeated fields as one header
 * per element. Each Read loops over field headers, creates the instance lazily, registers it with
 * NoteObject, keeps unknown fields as extension data, and returns an empty instance when no field
 * arrives. GlGetRandName has only a Read here, and GlRspForFirstEnterScene has only a Write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

#pragma warning disable CS1591, CS0612, NUnit1032, NUnit2005

public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
	#region Cmd.GlGetRandName
	/// <summary>
	/// The caller may pass an existing instance, and fields read here overwrite or merge into it; a
	/// null instance is created on the first field or at the end.
	/// </summary>
	private static Cmd.GlGetRandName Read(Cmd.GlGetRandName instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the message or of the current sub-item, which
		// ends the loop without consuming the parent's fields.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (instance == null)
							instance = new Cmd.GlGetRandName();
						// NoteObject runs on every field, not only after creation, so the reader
						// always has the current instance registered.
						ProtoReader.NoteObject(instance, source);
						// Field 1 is a varint decoded as a 64-bit signed value.
						instance.uid = source.ReadInt64();
						continue;
					}
				case 2:
					{
						if (instance == null)
							instance = new Cmd.GlGetRandName();
						ProtoReader.NoteObject(instance, source);
						string val = source.ReadString();
						// A null result leaves any version already on the instance unchanged.
						if (val != null)
						{
							instance.version = val;
						}
						continue;
					}
				default:
					{
						if (instance == null)
							instance = new Cmd.GlGetRandName();
						ProtoReader.NoteObject(instance, source);
						// An unknown field number, for example 3, is stored on the instance as
						// extension data rather than dropped, so a matching Write can emit it
						// again.
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		// Input with no fields still yields a non-null object with its default values, and it is
		// registered the same way as the per-field paths.
		if (instance == null)
		{
			instance = new Cmd.GlGetRandName();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	#endregion


	#region Cmd.GlLoginFailed
	private static void Write(Cmd.GlLoginFailed instance, ProtoWriter dest)
	{
		// The exact type is required because this writer knows only this type's fields, so a
		// derived instance is rejected through ThrowUnexpectedSubtype.
		if (instance.GetType() != typeof(Cmd.GlLoginFailed))
		{ TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlLoginFailed), instance.GetType()); }
		int num;
		num = instance.state;
		// Zero is the default and is not written; for example state 3 gives a field 1 varint
		// header followed by 3, and state 0 gives nothing.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		Cmd.Message msg = instance.msg;
		if (msg != null)
		{
			// The nested Message is length-delimited. StartSubItem and EndSubItem bracket the
			// inner Write so that the length prefix covers exactly its bytes.
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken st3 = ProtoWriter.StartSubItem(msg, dest);
			Write(msg, dest);
			ProtoWriter.EndSubItem(st3, dest);
		}
		// Extension data goes after all known fields, so unknown fields read earlier come back in
		// the output.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Field 1 fills state, field 2 fills the nested msg, and other numbers go to extension data.
	/// </summary>
	private static Cmd.GlLoginFailed Read(Cmd.GlLoginFailed instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (instance == null)
							instance = new Cmd.GlLoginFailed();
						ProtoReader.NoteObject(instance, source);
						instance.state = source.ReadInt32();
						continue;
					}
				case 2:
					{
						if (instance == null)
							instance = new Cmd.GlLoginFailed();
						ProtoReader.NoteObject(instance, source);
						Cmd.GlLoginFailed obj7 = instance;
						// The existing msg is passed to the nested Read, so a second field 2 in
						// the same stream merges into the same Message instead of replacing it.
						Cmd.Message msg = instance.msg;
						// The token limits the nested Read to the sub-item's bytes and must be
						// handed back to EndSubItem to return the reader to the parent message.
						SubItemToken token6 = ProtoReader.StartSubItem(source);
						Cmd.Message val8 = Read(msg, source);
						ProtoReader.EndSubItem(token6, source);
						// Only a non-null result is assigned, so the current msg is kept
						// otherwise.
						if (val8 != null)
						{
							obj7.msg = val8;
						}
						continue;
					}
				default:
					{
						if (instance == null)
							instance = new Cmd.GlLoginFailed();
						ProtoReader.NoteObject(instance, source);
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if (instance == null)
		{
			instance = new Cmd.GlLoginFailed();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	#endregion


	#region Cmd.GlLoginReq
	/// <summary>
	/// Writes the login request as fields 1 to 8 in ascending order. Each field is skipped at its
	/// default value.
	/// </summary>
	private static void Write(Cmd.GlLoginReq instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Cmd.GlLoginReq))
		{ TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlLoginReq), instance.GetType()); }
		long num;
		string text;
		int num2;
		int num3;
		string text2;
		string text3;
		string text4;
		string text5;
		num = instance.uid;
		// uid is a varint-encoded 64-bit value under field 1.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		text = instance.version;
		// Null and empty strings are both omitted, so an empty version reads back as absent and
		// the reader leaves the field at whatever the instance already holds.
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
		num2 = instance.sessionId;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		// sessionId and serverId use varint headers for fields 3 and 4.
		num3 = instance.serverId;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		text2 = instance.characterIdentity;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			ProtoWriter.WriteString(text2, dest);
		}
		text3 = instance.accountName;
		if (text3 != null && text3 != "")
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			ProtoWriter.WriteString(text3, dest);
		}
		text4 = instance.accountChannel;
		if (text4 != null && text4 != "")
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			ProtoWriter.WriteString(text4, dest);
		}
		text5 = instance.thirdPartyUid;
		if (text5 != null && text5 != "")
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(text5, dest);
		}
		// Unknown fields kept from an earlier Read are written after fields 1 to 8.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// The field numbers match the Write above: 1 is uid, 2 is version, 3 is sessionId, 4 is
	/// serverId, and 5 to 8 are the four identity strings.
	/// </summary>
	private static Cmd.GlLoginReq Read(Cmd.GlLoginReq instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						instance.uid = source.ReadInt64();
						continue;
					}
				case 2:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						// As in the other string cases, a null result does not overwrite the
						// current value.
						string val16 = source.ReadString();
						if (val16 != null)
						{
							instance.version = val16;
						}
						continue;
					}
				case 3:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						instance.sessionId = source.ReadInt32();
						continue;
					}
				case 4:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						instance.serverId = source.ReadInt32();
						continue;
					}
				case 5:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						string val22 = source.ReadString();
						if (val22 != null)
						{
							instance.characterIdentity = val22;
						}
						continue;
					}
				case 6:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						string val23 = source.ReadString();
						if (val23 != null)
						{
							instance.accountName = val23;
						}
						continue;
					}
				case 7:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						string val24 = source.ReadString();
						if (val24 != null)
						{
							instance.accountChannel = val24;
						}
						continue;
					}
				case 8:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						string val25 = source.ReadString();
						if (val25 != null)
						{
							instance.thirdPartyUid = val25;
						}
						continue;
					}
				// Field numbers above 8, or any other unmatched number, are kept as extension
				// data.
				default:
					{
						if (instance == null)
							instance = new Cmd.GlLoginReq();
						ProtoReader.NoteObject(instance, source);
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if (instance == null)
		{
			instance = new Cmd.GlLoginReq();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	#endregion


	#region Cmd.GlLoginSuccess
	/// <summary>
	/// Writes each CharacterShow as its own field 1 entry, followed by canUseHero as field 2.
	/// </summary>
	private static void Write(Cmd.GlLoginSuccess instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Cmd.GlLoginSuccess))
		{ TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlLoginSuccess), instance.GetType()); }
		List<Cmd.CharacterShow> character_arr = instance.character_arr;
		List<Cmd.CharacterShow>.Enumerator enumerator2;
		// A null list and an empty list both write nothing for field 1.
		if (character_arr != null)
		{
			enumerator2 = character_arr.GetEnumerator();
			// The try/finally disposes the list enumerator even if a nested Write throws partway
			// through the list.
			try
			{
				while (enumerator2.MoveNext())
				{
					Cmd.CharacterShow current = enumerator2.Current;
					// Each element gets its own header and length-delimited sub-item, so three
					// characters produce three separate field 1 entries.
					ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
					SubItemToken st12 = ProtoWriter.StartSubItem(current, dest);
					Write(current, dest);
					ProtoWriter.EndSubItem(st12, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator2).Dispose();
			}
		}
		int num;
		num = instance.canUseHero;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Field 1 appends CharacterShow entries to character_arr, field 2 fills canUseHero, and other
	/// fields go to extension data.
	/// </summary>
	private static Cmd.GlLoginSuccess Read(Cmd.GlLoginSuccess instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (instance == null)
							instance = new Cmd.GlLoginSuccess();
						ProtoReader.NoteObject(instance, source);
						// Entries are appended to the instance's current list, so reading into an
						// existing instance adds to its characters instead of replacing them.
						List<Cmd.CharacterShow> collection = instance.character_arr;
						if (collection == null)
							collection = new List<Cmd.CharacterShow>();
						// Consecutive entries with the same field number are read in one pass.
						// TryReadFieldHeader consumes the next header only if it matches;
						// otherwise the outer loop reads it. For example, fields 1, 1, 2 add two
						// characters here and then field 2 is handled by case 2.
						int expectedField = source.FieldNumber;
						do
						{
							List<Cmd.CharacterShow> item = collection;
							SubItemToken token4 = ProtoReader.StartSubItem(source);
							// Each entry is read into a fresh object (null instance), so every
							// element becomes a new CharacterShow.
							Cmd.CharacterShow val10 = Read((Cmd.CharacterShow)null, source);
							ProtoReader.EndSubItem(token4, source);
							item.Add(val10);
						}
						while (source.TryReadFieldHeader(expectedField));
						continue;
					}
				case 2:
					{
						if (instance == null)
							instance = new Cmd.GlLoginSuccess();
						ProtoReader.NoteObject(instance, source);
						instance.canUseHero = source.ReadInt32();
						continue;
					}
				default:
					{
						if (instance == null)
							instance = new Cmd.GlLoginSuccess();
						ProtoReader.NoteObject(instance, source);
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		if (instance == null)
		{
			instance = new Cmd.GlLoginSuccess();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	#endregion


	#region Cmd.GlRspForDeleteCharacter
	/// <summary>
	/// Has the same layout as GlLoginFailed: an int32 result in field 1 and a nested Message in
	/// field 2.
	/// </summary>
	private static void Write(Cmd.GlRspForDeleteCharacter instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Cmd.GlRspForDeleteCharacter))
		{ TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlRspForDeleteCharacter), instance.GetType()); }
		int num;
		// A zero result is omitted, so a reader sees it only through the instance's default.
		num = instance.result;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		Cmd.Message msg = instance.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken st3 = ProtoWriter.StartSubItem(msg, dest);
			Write(msg, dest);
			ProtoWriter.EndSubItem(st3, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	/// <summary>
	/// Field 1 fills result, field 2 merges into the existing msg, and other fields go to extension
	/// data.
	/// </summary>
	private static Cmd.GlRspForDeleteCharacter Read(Cmd.GlRspForDeleteCharacter instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (instance == null)
							instance = new Cmd.GlRspForDeleteCharacter();
						ProtoReader.NoteObject(instance, source);
						instance.result = source.ReadInt32();
						continue;
					}
				case 2:
					{
						if (instance == null)
							instance = new Cmd.GlRspForDeleteCharacter();
						ProtoReader.NoteObject(instance, source);
						Cmd.GlRspForDeleteCharacter obj7 = instance;
						Cmd.Message msg = instance.msg;
						SubItemToken token6 = ProtoReader.StartSubItem(source);
						// The current msg is passed in, so the nested Read can fill it in place or
						// create a new one when it is null.
						Cmd.Message val8 = Read(msg, source);
						ProtoReader.EndSubItem(token6, source);
						if (val8 != null)
						{
							obj7.msg = val8;
						}
						continue;
					}
				default:
					{
						if (instance == null)
							instance = new Cmd.GlRspForDeleteCharacter();
						ProtoReader.NoteObject(instance, source);
						source.AppendExtensionData(instance);
						continue;
					}
			}
		}
		// An empty payload still returns a registered, default-valued instance.
		if (instance == null)
		{
			instance = new Cmd.GlRspForDeleteCharacter();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}
	#endregion


	#region Cmd.GlRspForFirstEnterScene
	/// <summary>
	/// Writes the first-enter-scene response as fields 1 to 29 in ascending order, mixing nested
	/// messages, scalars, one float, one bool and repeated lists.
	/// </summary>
	private static void Write(Cmd.GlRspForFirstEnterScene instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(Cmd.GlRspForFirstEnterScene))
		{ TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GlRspForFirstEnterScene), instance.GetType()); }
		// msg is field 1 here, unlike the two message types above that carry msg in field 2.
		Cmd.Message msg = instance.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken st3 = ProtoWriter.StartSubItem(msg, dest);
			Write(msg, dest);
			ProtoWriter.EndSubItem(st3, dest);
		}
		int sceneId;
		sceneId = instance.sceneId;
		if (sceneId != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(sceneId, dest);
		}
		int sceneType;
		sceneType = instance.sceneType;
		if (sceneType != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(sceneType, dest);
		}
		// Fields 4 to 7 are nested messages. Each is length-delimited through its own SubItemToken
		// and written by its type's Write overload.
		Cmd.MapInfo mapInfo = instance.mapInfo;
		if (mapInfo != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
			SubItemToken st4 = ProtoWriter.StartSubItem(mapInfo, dest);
			Write(mapInfo, dest);
			ProtoWriter.EndSubItem(st4, dest);
		}
		Cmd.HallRspForGetStorageBagExpandPrice storageBagPrice = instance.storageBagPrice;
		if (storageBagPrice != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
			SubItemToken st5 = ProtoWriter.StartSubItem(storageBagPrice, dest);
			Write(storageBagPrice, dest);
			ProtoWriter.EndSubItem(st5, dest);
		}
		Cmd.Player player = instance.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
			SubItemToken st6 = ProtoWriter.StartSubItem(player, dest);
			Write(player, dest);
			ProtoWriter.EndSubItem(st6, dest);
		}
		Cmd.MissionInfo missionInfo = instance.missionInfo;
		if (missionInfo != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
			SubItemToken st7 = ProtoWriter.StartSubItem(missionInfo, dest);
			Write(missionInfo, dest);
			ProtoWriter.EndSubItem(st7, dest);
		}
		string professionDetail;
		professionDetail = instance.professionDetail;
		// Null and empty strings are both omitted.
		if (professionDetail != null && professionDetail != "")
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
			ProtoWriter.WriteString(professionDetail, dest);
		}
		int guideNumberLimit;
		guideNumberLimit = instance.guideNumberLimit;
		if (guideNumberLimit != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
			ProtoWriter.WriteInt32(guideNumberLimit, dest);
		}
		float stallRate;
		stallRate = instance.stallRate;
		// The float is written as 4 fixed bytes under field 10. Both 0f and -0f compare equal to
		// zero, so neither is written.
		if (stallRate != 0f)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Fixed32, dest);
			ProtoWriter.WriteSingle(stallRate, dest);
		}
		// Each long is written with its own field 11 varint header, one per element, rather than
		// as a single packed block.
		List<long> blackList = instance.blackList;
		List<long>.Enumerator enumerator2;
		if (blackList != null)
		{
			enumerator2 = blackList.GetEnumerator();
			try
			{
				while (enumerator2.MoveNext())
				{
					long current = enumerator2.Current;
					ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
					ProtoWriter.WriteInt64(current, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator2).Dispose();
			}
		}
		// Bulletins and popup bulletins are written as repeated sub-items under fields 12 and 13,
		// one header per element.
		List<Cmd.Bulletin> bulletinList = instance.bulletinList;
		if (bulletinList != null)
		{
			List<Cmd.Bulletin>.Enumerator enumerator3 = bulletinList.GetEnumerator();
			try
			{
				while (enumerator3.MoveNext())
				{
					Cmd.Bulletin current2 = enumerator3.Current;
					ProtoWriter.WriteFieldHeader(12, WireType.String, dest);
					SubItemToken st9 = ProtoWriter.StartSubItem(current2, dest);
					Write(current2, dest);
					ProtoWriter.EndSubItem(st9, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator3).Dispose();
			}
		}
		List<Cmd.PopupBulletin> popupBulletin = instance.popupBulletin;
		if (popupBulletin != null)
		{
			List<Cmd.PopupBulletin>.Enumerator enumerator4 = popupBulletin.GetEnumerator();
			try
			{
				while (enumerator4.MoveNext())
				{
					Cmd.PopupBulletin current3 = enumerator4.Current;
					ProtoWriter.WriteFieldHeader(13, WireType.String, dest);
					SubItemToken st10 = ProtoWriter.StartSubItem(current3, dest);
					Write(current3, dest);
					ProtoWriter.EndSubItem(st10, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator4).Dispose();
			}
		}
		int drinkBloodBottleCD;
		drinkBloodBottleCD = instance.drinkBloodBottleCD;
		if (drinkBloodBottleCD != 0)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteInt32(drinkBloodBottleCD, dest);
		}
		// Each DifficultyAction becomes a separate length-delimited field 15 entry.
		List<Cmd.DifficultyAction> difficultyAction = instance.difficultyAction;
		if (difficultyAction != null)
		{
			List<Cmd.DifficultyAction>.Enumerator enumerator5 = difficultyAction.GetEnumerator();
			try
			{
				while (enumerator5.MoveNext())
				{
					Cmd.DifficultyAction current4 = enumerator5.Current;
					ProtoWriter.WriteFieldHeader(15, WireType.String, dest);
					SubItemToken st11 = ProtoWriter.StartSubItem(current4, dest);
					Write(current4, dest);
					ProtoWriter.EndSubItem(st11, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator5).Dispose();
			}
		}
		List<int> pidHpRatio = instance.pidHpRatio;
		// This List<int> enumerator variable is reused later for functionList, because both lists
		// have the same element type.
		List<int>.Enumerator enumerator6;
		if (pidHpRatio != null)
		{
			enumerator6 = pidHpRatio.GetEnumerator();
			try
			{
				while (enumerator6.MoveNext())
				{
					int current5 = enumerator6.Current;
					// Each pidHpRatio value is a separate varint under field 16.
					ProtoWriter.WriteFieldHeader(16, WireType.Variant, dest);
					ProtoWriter.WriteInt32(current5, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator6).Dispose();
			}
		}
		int firstRechargeStatus;
		firstRechargeStatus = instance.firstRechargeStatus;
		if (firstRechargeStatus != 0)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, dest);
			ProtoWriter.WriteInt32(firstRechargeStatus, dest);
		}
		int actionpointRecoverMinute;
		actionpointRecoverMinute = instance.actionpointRecoverMinute;
		if (actionpointRecoverMinute != 0)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, dest);
			ProtoWriter.WriteInt32(actionpointRecoverMinute, dest);
		}
		// Fields 17 to 22 are plain int32 values that are omitted when zero.
		int lastActionpointRecoverTime;
		lastActionpointRecoverTime = instance.lastActionpointRecoverTime;
		if (lastActionpointRecoverTime != 0)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, dest);
			ProtoWriter.WriteInt32(lastActionpointRecoverTime, dest);
		}
		int actionpointExpRate;
		actionpointExpRate = instance.actionpointExpRate;
		if (actionpointExpRate != 0)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, dest);
			ProtoWriter.WriteInt32(actionpointExpRate, dest);
		}
		int actionpointItemRate;
		actionpointItemRate = instance.actionpointItemRate;
		if (actionpointItemRate != 0)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, dest);
			ProtoWriter.WriteInt32(actionpointItemRate, dest);
		}
		int hookTimeRemain;
		hookTimeRemain = instance.hookTimeRemain;
		if (hookTimeRemain != 0)
		{
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, dest);
			ProtoWriter.WriteInt32(hookTimeRemain, dest);
		}
		// Each HookTimeItem is a separate length-delimited field 23 entry.
		List<Cmd.HookTimeItem> hookTimePrice = instance.hookTimePrice;
		if (hookTimePrice != null)
		{
			List<Cmd.HookTimeItem>.Enumerator enumerator7 = hookTimePrice.GetEnumerator();
			try
			{
				while (enumerator7.MoveNext())
				{
					Cmd.HookTimeItem current6 = enumerator7.Current;
					ProtoWriter.WriteFieldHeader(23, WireType.String, dest);
					SubItemToken st12 = ProtoWriter.StartSubItem(current6, dest);
					Write(current6, dest);
					ProtoWriter.EndSubItem(st12, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator7).Dispose();
			}
		}
		int disableRecharge;
		disableRecharge = instance.disableRecharge;
		if (disableRecharge != 0)
		{
			ProtoWriter.WriteFieldHeader(24, WireType.Variant, dest);
			ProtoWriter.WriteInt32(disableRecharge, dest);
		}
		int maxEquipmentLv;
		maxEquipmentLv = instance.maxEquipmentLv;
		if (maxEquipmentLv != 0)
		{
			ProtoWriter.WriteFieldHeader(25, WireType.Variant, dest);
			ProtoWriter.WriteInt32(maxEquipmentLv, dest);
		}
		int maxEquipmentQuality;
		maxEquipmentQuality = instance.maxEquipmentQuality;
		if (maxEquipmentQuality != 0)
		{
			ProtoWriter.WriteFieldHeader(26, WireType.Variant, dest);
			ProtoWriter.WriteInt32(maxEquipmentQuality, dest);
		}
		List<int> functionList = instance.functionList;
		if (functionList != null)
		{
			// enumerator6 is reassigned to a new enumerator over functionList, so its earlier use
			// for pidHpRatio does not affect this loop.
			enumerator6 = functionList.GetEnumerator();
			try
			{
				while (enumerator6.MoveNext())
				{
					int current7 = enumerator6.Current;
					ProtoWriter.WriteFieldHeader(27, WireType.Variant, dest);
					ProtoWriter.WriteInt32(current7, dest);
				}
			}
			finally
			{
				((IDisposable)enumerator6).Dispose();
			}
		}
		bool carnivalFlag;
		carnivalFlag = instance.carnivalFlag;
		// Only true is written; false is the default and is omitted.
		if (carnivalFlag)
		{
			ProtoWriter.WriteFieldHeader(28, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(carnivalFlag, dest);
		}
		int selectStoneOpen;
		selectStoneOpen = instance.selectStoneOpen;
		if (selectStoneOpen != 0)
		{
			ProtoWriter.WriteFieldHeader(29, WireType.Variant, dest);
			ProtoWriter.WriteInt32(selectStoneOpen, dest);
		}
		// Extension data is appended after field 29, the last known field.
		ProtoWriter.AppendExtensionData(instance, dest);
	}
	#endregion
}
