/*
 * Serializes and deserializes a set of Cmd message types with protobuf-net, as static Write(T,
 * ProtoWriter) and Read(T, ProtoReader) pairs on the partial CmdSerializer TypeModel. Each Write
 * first insists on the exact runtime type. It then emits every non-default field as a header plus
 * value, calls the matching Write overload for nested messages inside a length-prefixed sub-item,
 * and finishes by replaying the object's stored extension data. Each Read loops on field headers
 * until the reader reports the end of the current sub-item or stream. It creates and registers the
 * target only when needed, dispatches known tags to a typed read, and copies every other tag into
 * extension data. Overloads call one another for nested types, so one call can descend through
 * several levels of sub-items, for example panel data to panel to reward package to bag item.
 */
using System;
using System.Collections.Generic;
using Cmd;
using ProtoBuf;
using ProtoBuf.Meta;

/// <summary>
/// Write and Read for the type-table keys that had neither or only one of them, laid out like the
/// other pieces: fields in tag order, defaults and nulls skipped, unknown fields kept.
/// </summary>
public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Reads ApplyJoinCombat, whose only known field is tag 1, activityId, a varint int32. The a
	/// argument is either an instance to fill in or null. Every creation branch below builds the
	/// object lazily, so a supplied instance is filled in place and returned unchanged in identity.
	/// </summary>
	private static ApplyJoinCombat Read(ApplyJoinCombat a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns the next field number, or 0 once the enclosing sub-item or the
		// stream has no more bytes, which ends the loop. The wire type of the field just read
		// stays on the reader for the typed read that follows.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						// The object is created only when a field actually arrives. NoteObject
						// registers the new instance with the reader before any value is assigned
						// to it, the same order every creation block in this file keeps.
						if (a == null)
						{
							ApplyJoinCombat applyJoinCombat = new ApplyJoinCombat();
							ProtoReader.NoteObject((object)applyJoinCombat, b);
							a = applyJoinCombat;
						}
						// If tag 1 appears twice in one payload, the later value overwrites the
						// earlier one, which is the usual protobuf rule for a scalar field.
						a.activityId = b.ReadInt32();
						continue;
					}
			}
			// Control reaches here only for tags the switch does not match, because every matched
			// case ends in continue. The field is not thrown away: AppendExtensionData copies its
			// raw bytes into the object's extension store, so a later Write of the same object
			// emits them again.
			if (a == null)
			{
				ApplyJoinCombat applyJoinCombat2 = new ApplyJoinCombat();
				ProtoReader.NoteObject((object)applyJoinCombat2, b);
				a = applyJoinCombat2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		// With no fields at all, such as a zero-length sub-message, the loop never runs and the
		// object is created here instead. The method therefore never returns null.
		if (a == null)
		{
			ApplyJoinCombat applyJoinCombat3 = new ApplyJoinCombat();
			ProtoReader.NoteObject((object)applyJoinCombat3, b);
			a = applyJoinCombat3;
		}
		return a;
	}

	/// <summary>
	/// Writes ApplyMemberRsp as up to four records in tag order: cid as int64 on tag 1, name as a
	/// string on tag 2, and pid and level as int32 on tags 3 and 4.
	/// </summary>
	private static void Write(ApplyMemberRsp a, ProtoWriter b)
	{
		// The runtime type must be exactly ApplyMemberRsp. An instance of a derived class is
		// rejected through ThrowUnexpectedSubtype rather than written with its extra members
		// dropped.
		if ((object)((object)a).GetType() != (object)typeof(ApplyMemberRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApplyMemberRsp), ((object)a).GetType());
		}
		// A zero cid produces no bytes at all. Example: cid 300 becomes header 0x08 (tag 1 shifted
		// left three bits, OR varint wire type 0) followed by the varint body 0xAC 0x02.
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		string text = a.name;
		// Null and the empty string are both treated as absent. The header for tag 2 with the
		// length-delimited wire type is (2 << 3) | 2 = 0x12, followed by the UTF-8 byte count and
		// then the bytes.
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int num2 = a.pid;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		// level is omitted at zero just like pid, so a reader cannot tell a level of 0 from a
		// level that was never set.
		int num3 = a.level;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		// Extension data held by the object, such as unknown fields kept by an earlier Read, goes
		// after all known fields. Without this call those fields would be lost on a
		// read-then-write round trip.
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Inverse of the writer above. Tag 1 is read through ReadInt64, tag 2 through ReadString, tags
	/// 3 and 4 through ReadInt32, and anything else becomes extension data.
	/// </summary>
	private static ApplyMemberRsp Read(ApplyMemberRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							ApplyMemberRsp applyMemberRsp = new ApplyMemberRsp();
							ProtoReader.NoteObject((object)applyMemberRsp, b);
							a = applyMemberRsp;
						}
						// cid is read as a 64-bit varint to match WriteInt64 on the writing side.
						// An int32 read here would not match ids beyond the 32-bit range.
						a.cid = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							ApplyMemberRsp applyMemberRsp2 = new ApplyMemberRsp();
							ProtoReader.NoteObject((object)applyMemberRsp2, b);
							a = applyMemberRsp2;
						}
						// The string is assigned only when the reader returns one. When merging
						// into an existing instance, the previous name is therefore replaced only
						// by a value actually present in the stream.
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							ApplyMemberRsp applyMemberRsp3 = new ApplyMemberRsp();
							ProtoReader.NoteObject((object)applyMemberRsp3, b);
							a = applyMemberRsp3;
						}
						// pid and level share the same int32 read, so only the case labels tell
						// them apart. Swapping the labels would swap the values without any error.
						a.pid = b.ReadInt32();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							ApplyMemberRsp applyMemberRsp4 = new ApplyMemberRsp();
							ProtoReader.NoteObject((object)applyMemberRsp4, b);
							a = applyMemberRsp4;
						}
						a.level = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				ApplyMemberRsp applyMemberRsp5 = new ApplyMemberRsp();
				ProtoReader.NoteObject((object)applyMemberRsp5, b);
				a = applyMemberRsp5;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		// When a was non-null on entry, the same reference comes back; a caller that passes null
		// must use the return value.
		if (a == null)
		{
			ApplyMemberRsp applyMemberRsp6 = new ApplyMemberRsp();
			ProtoReader.NoteObject((object)applyMemberRsp6, b);
			a = applyMemberRsp6;
		}
		return a;
	}

	/// <summary>
	/// Writes ArenaInfo: a nested CharacterShow on tag 1 and the characterBilling int32 on tag 2.
	/// </summary>
	private static void Write(ArenaInfo a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(ArenaInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ArenaInfo), ((object)a).GetType());
		}
		CharacterShow obj = a.characterShow;
		if (obj != null)
		{
			// A nested message goes out as a length-delimited record. StartSubItem opens a length
			// prefix, the CharacterShow overload writes the body, and EndSubItem closes it with
			// the final byte count. The Start and End calls must stay paired around exactly one
			// body, or every length after this point is wrong.
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((CharacterShow)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		// characterBilling is skipped when zero, following the same default rule as every int
		// field in these writers.
		int num = a.characterBilling;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads ArenaInfo. Tag 1 calls the CharacterShow reader inside a sub-item, and tag 2 is a
	/// plain int32.
	/// </summary>
	private static ArenaInfo Read(ArenaInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							ArenaInfo arenaInfo = new ArenaInfo();
							ProtoReader.NoteObject((object)arenaInfo, b);
							a = arenaInfo;
						}
						// StartSubItem reads the length prefix and narrows the reader to that many
						// bytes, so the nested Read sees its own end as ReadFieldHeader returning
						// 0. EndSubItem then restores the outer limit.
						SubItemToken token = ProtoReader.StartSubItem(b);
						// Passing the current characterShow means a second tag 1 in the same
						// payload merges its fields into the object already read, which is how
						// protobuf combines repeated occurrences of an embedded message.
						CharacterShow characterShow = Read(a.characterShow, b);
						ProtoReader.EndSubItem(token, b);
						// Only a non-null result replaces the field, so an earlier reference stays
						// in place otherwise.
						if (characterShow != null)
						{
							a.characterShow = characterShow;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							ArenaInfo arenaInfo2 = new ArenaInfo();
							ProtoReader.NoteObject((object)arenaInfo2, b);
							a = arenaInfo2;
						}
						a.characterBilling = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				ArenaInfo arenaInfo3 = new ArenaInfo();
				ProtoReader.NoteObject((object)arenaInfo3, b);
				a = arenaInfo3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			ArenaInfo arenaInfo4 = new ArenaInfo();
			ProtoReader.NoteObject((object)arenaInfo4, b);
			a = arenaInfo4;
		}
		return a;
	}

	/// <summary>
	/// ArtifactBringUp carries two int32 values: artifacType on tag 1 and flag on tag 2.
	/// </summary>
	private static void Write(ArtifactBringUp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(ArtifactBringUp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ArtifactBringUp), ((object)a).GetType());
		}
		int num = a.artifacType;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		// Example: artifacType 2 with flag 0 encodes as the two bytes 0x08 0x02, because the zero
		// flag contributes nothing.
		int num2 = a.flag;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads artifacType and flag from tags 1 and 2. A later duplicate of either tag overwrites the
	/// earlier value.
	/// </summary>
	private static ArtifactBringUp Read(ArtifactBringUp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							ArtifactBringUp artifactBringUp = new ArtifactBringUp();
							ProtoReader.NoteObject((object)artifactBringUp, b);
							a = artifactBringUp;
						}
						a.artifacType = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							ArtifactBringUp artifactBringUp2 = new ArtifactBringUp();
							ProtoReader.NoteObject((object)artifactBringUp2, b);
							a = artifactBringUp2;
						}
						a.flag = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				ArtifactBringUp artifactBringUp3 = new ArtifactBringUp();
				ProtoReader.NoteObject((object)artifactBringUp3, b);
				a = artifactBringUp3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			ArtifactBringUp artifactBringUp4 = new ArtifactBringUp();
			ProtoReader.NoteObject((object)artifactBringUp4, b);
			a = artifactBringUp4;
		}
		return a;
	}

	/// <summary>
	/// Writes ArtifactResponse as four optional nested messages: msg on tag 1, artifactUnit on tag
	/// 2, bag on tag 3 and player on tag 4. Each is skipped when its reference is null.
	/// </summary>
	private static void Write(ArtifactResponse a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(ArtifactResponse))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ArtifactResponse), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		// artifactUnit is written by the ArtifactUnit overload later in this file, so its repeated
		// item records end up nested two sub-items deep in this payload.
		ArtifactUnit obj2 = a.artifactUnit;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((ArtifactUnit)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		HallRspForOpenBag obj3 = a.bag;
		if (obj3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj3, b);
			Write((HallRspForOpenBag)obj3, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		Player obj4 = a.player;
		if (obj4 != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken val4 = ProtoWriter.StartSubItem((object)obj4, b);
			Write((Player)obj4, b);
			ProtoWriter.EndSubItem(val4, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the four nested messages of ArtifactResponse. Each case brackets the inner Read with a
	/// sub-item and merges into the field's current value, so tag order in the stream does not
	/// matter.
	/// </summary>
	private static ArtifactResponse Read(ArtifactResponse a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							ArtifactResponse artifactResponse = new ArtifactResponse();
							ProtoReader.NoteObject((object)artifactResponse, b);
							a = artifactResponse;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							ArtifactResponse artifactResponse2 = new ArtifactResponse();
							ProtoReader.NoteObject((object)artifactResponse2, b);
							a = artifactResponse2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						// The ArtifactUnit reader defined below decodes the inner fields,
						// including its repeated tag 10 items, without reading past the bounds set
						// by this sub-item.
						ArtifactUnit artifactUnit = Read(a.artifactUnit, b);
						ProtoReader.EndSubItem(token2, b);
						if (artifactUnit != null)
						{
							a.artifactUnit = artifactUnit;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							ArtifactResponse artifactResponse3 = new ArtifactResponse();
							ProtoReader.NoteObject((object)artifactResponse3, b);
							a = artifactResponse3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						HallRspForOpenBag hallRspForOpenBag = Read(a.bag, b);
						ProtoReader.EndSubItem(token3, b);
						if (hallRspForOpenBag != null)
						{
							a.bag = hallRspForOpenBag;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							ArtifactResponse artifactResponse4 = new ArtifactResponse();
							ProtoReader.NoteObject((object)artifactResponse4, b);
							a = artifactResponse4;
						}
						SubItemToken token4 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token4, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
			}
			if (a == null)
			{
				ArtifactResponse artifactResponse5 = new ArtifactResponse();
				ProtoReader.NoteObject((object)artifactResponse5, b);
				a = artifactResponse5;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			ArtifactResponse artifactResponse6 = new ArtifactResponse();
			ProtoReader.NoteObject((object)artifactResponse6, b);
			a = artifactResponse6;
		}
		return a;
	}

	/// <summary>
	/// Writes ArtifactUnit with int32 values on tags 1, 3, 4, 5 and 9, strings on tags 2, 6, 7 and
	/// 8, and the repeated Item messages on tag 10.
	/// </summary>
	private static void Write(ArtifactUnit a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(ArtifactUnit))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ArtifactUnit), ((object)a).GetType());
		}
		int num = a.artifactType;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		string text = a.artifactName;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		// isHas is an int32 rather than a bool, so any nonzero value is written as given instead
		// of being reduced to 1.
		int num2 = a.isHas;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		int num3 = a.curLevel;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		int num4 = a.maxLevel;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		// Tags 6, 7 and 8 are independent strings. Each is dropped when null or empty, so the
		// reader may receive any subset of them.
		string text2 = a.artifactAttrDes;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		string text3 = a.artifNextActAttrDes;
		if (text3 != null && text3 != "")
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, b);
			ProtoWriter.WriteString(text3, b);
		}
		string text4 = a.artifactCondition;
		if (text4 != null && text4 != "")
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, b);
			ProtoWriter.WriteString(text4, b);
		}
		int num5 = a.artifact_model;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt32(num5, b);
		}
		// Repeated messages are written unpacked: each element gets its own tag 10 header, byte
		// (10 << 3) | 2 = 0x52, and its own length prefix. A null list and an empty list both
		// write nothing, so the reader cannot tell them apart.
		if (a.item != null)
		{
			List<Item> list = a.item;
			// Enumerating a List throws if the list is changed while the loop runs, so the list
			// must stay unmodified during a write.
			foreach (Item item in list)
			{
				ProtoWriter.WriteFieldHeader(10, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((Item)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads ArtifactUnit. Scalar and string tags are assigned directly, while tag 10 collects a
	/// run of consecutive Item records.
	/// </summary>
	private static ArtifactUnit Read(ArtifactUnit a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit, b);
							a = artifactUnit;
						}
						// artifactType, isHas, curLevel, maxLevel and artifact_model all use
						// ReadInt32, matching the WriteInt32 calls in the writer.
						a.artifactType = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit2 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit2, b);
							a = artifactUnit2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.artifactName = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit3 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit3, b);
							a = artifactUnit3;
						}
						a.isHas = b.ReadInt32();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit4 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit4, b);
							a = artifactUnit4;
						}
						a.curLevel = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit5 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit5, b);
							a = artifactUnit5;
						}
						a.maxLevel = b.ReadInt32();
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit6 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit6, b);
							a = artifactUnit6;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.artifactAttrDes = text2;
						}
						continue;
					}
				case 7:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit7 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit7, b);
							a = artifactUnit7;
						}
						string text3 = b.ReadString();
						if (text3 != null)
						{
							a.artifNextActAttrDes = text3;
						}
						continue;
					}
				case 8:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit8 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit8, b);
							a = artifactUnit8;
						}
						string text4 = b.ReadString();
						if (text4 != null)
						{
							a.artifactCondition = text4;
						}
						continue;
					}
				case 9:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit9 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit9, b);
							a = artifactUnit9;
						}
						a.artifact_model = b.ReadInt32();
						continue;
					}
				case 10:
					{
						if (a == null)
						{
							ArtifactUnit artifactUnit10 = new ArtifactUnit();
							ProtoReader.NoteObject((object)artifactUnit10, b);
							a = artifactUnit10;
						}
						// The working list is the current field value, or a new list when that
						// field is null. Each decoded Item is added to this working list.
						List<Item> list = a.item;
						if (list == null)
						{
							list = new List<Item>();
						}
						// FieldNumber is the tag just read, 10 here. TryReadFieldHeader consumes
						// the next header only if it repeats that tag, so a run of items is read
						// in one pass and the first different tag is left for the outer loop.
						int fieldNumber = b.FieldNumber;
						// A do-while is used because the first element's header was already
						// consumed by ReadFieldHeader, so at least one element must be read here.
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							// Each element is read starting from null, giving a fresh Item per
							// record rather than merging consecutive records into one object.
							Item item = Read((Item)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				ArtifactUnit artifactUnit11 = new ArtifactUnit();
				ProtoReader.NoteObject((object)artifactUnit11, b);
				a = artifactUnit11;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			ArtifactUnit artifactUnit12 = new ArtifactUnit();
			ProtoReader.NoteObject((object)artifactUnit12, b);
			a = artifactUnit12;
		}
		return a;
	}

	/// <summary>
	/// AttackMoZun carries a single int32, moZunId, on tag 1. A zero id leaves the body empty apart
	/// from any extension data.
	/// </summary>
	private static void Write(AttackMoZun a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttackMoZun))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttackMoZun), ((object)a).GetType());
		}
		int num = a.moZunId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads moZunId from tag 1. An empty body yields an instance whose moZunId keeps its initial
	/// value.
	/// </summary>
	private static AttackMoZun Read(AttackMoZun a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttackMoZun attackMoZun = new AttackMoZun();
							ProtoReader.NoteObject((object)attackMoZun, b);
							a = attackMoZun;
						}
						a.moZunId = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AttackMoZun attackMoZun2 = new AttackMoZun();
				ProtoReader.NoteObject((object)attackMoZun2, b);
				a = attackMoZun2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttackMoZun attackMoZun3 = new AttackMoZun();
			ProtoReader.NoteObject((object)attackMoZun3, b);
			a = attackMoZun3;
		}
		return a;
	}

	/// <summary>
	/// success is an int32 on tag 1. Like the other int fields, only a nonzero value is written, so
	/// a zero result goes out as an empty body.
	/// </summary>
	private static void Write(AttackMoZunSuccess a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttackMoZunSuccess))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttackMoZunSuccess), ((object)a).GetType());
		}
		int num = a.success;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads success from tag 1 and keeps every other tag as extension data.
	/// </summary>
	private static AttackMoZunSuccess Read(AttackMoZunSuccess a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttackMoZunSuccess attackMoZunSuccess = new AttackMoZunSuccess();
							ProtoReader.NoteObject((object)attackMoZunSuccess, b);
							a = attackMoZunSuccess;
						}
						a.success = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AttackMoZunSuccess attackMoZunSuccess2 = new AttackMoZunSuccess();
				ProtoReader.NoteObject((object)attackMoZunSuccess2, b);
				a = attackMoZunSuccess2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttackMoZunSuccess attackMoZunSuccess3 = new AttackMoZunSuccess();
			ProtoReader.NoteObject((object)attackMoZunSuccess3, b);
			a = attackMoZunSuccess3;
		}
		return a;
	}

	/// <summary>
	/// AttentionAddBlack holds one int64 cid on tag 1. int64 is written as a plain varint without
	/// zigzag, so a negative cid takes the full ten bytes while small positive ids take one or two.
	/// </summary>
	private static void Write(AttentionAddBlack a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionAddBlack))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionAddBlack), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid from tag 1 with ReadInt64.
	/// </summary>
	private static AttentionAddBlack Read(AttentionAddBlack a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionAddBlack attentionAddBlack = new AttentionAddBlack();
							ProtoReader.NoteObject((object)attentionAddBlack, b);
							a = attentionAddBlack;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				AttentionAddBlack attentionAddBlack2 = new AttentionAddBlack();
				ProtoReader.NoteObject((object)attentionAddBlack2, b);
				a = attentionAddBlack2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionAddBlack attentionAddBlack3 = new AttentionAddBlack();
			ProtoReader.NoteObject((object)attentionAddBlack3, b);
			a = attentionAddBlack3;
		}
		return a;
	}

	/// <summary>
	/// Same layout as AttentionAddBlack: an int64 cid on tag 1. Equal cids give identical bytes, so
	/// the payload alone does not say which of the two types it holds.
	/// </summary>
	private static void Write(AttentionAddFriend a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionAddFriend))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionAddFriend), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid from tag 1. Unknown tags become extension data on the new or supplied instance.
	/// </summary>
	private static AttentionAddFriend Read(AttentionAddFriend a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionAddFriend attentionAddFriend = new AttentionAddFriend();
							ProtoReader.NoteObject((object)attentionAddFriend, b);
							a = attentionAddFriend;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				AttentionAddFriend attentionAddFriend2 = new AttentionAddFriend();
				ProtoReader.NoteObject((object)attentionAddFriend2, b);
				a = attentionAddFriend2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionAddFriend attentionAddFriend3 = new AttentionAddFriend();
			ProtoReader.NoteObject((object)attentionAddFriend3, b);
			a = attentionAddFriend3;
		}
		return a;
	}

	/// <summary>
	/// Writes the single name string on tag 1. Example: a two-character ASCII name encodes as
	/// header 0x0A (tag 1, length-delimited), length 0x02, then its two bytes.
	/// </summary>
	private static void Write(AttentionAddFriendByName a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionAddFriendByName))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionAddFriendByName), ((object)a).GetType());
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads name from tag 1. A missing tag leaves name at the value the instance started with.
	/// </summary>
	private static AttentionAddFriendByName Read(AttentionAddFriendByName a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionAddFriendByName attentionAddFriendByName = new AttentionAddFriendByName();
							ProtoReader.NoteObject((object)attentionAddFriendByName, b);
							a = attentionAddFriendByName;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
			}
			if (a == null)
			{
				AttentionAddFriendByName attentionAddFriendByName2 = new AttentionAddFriendByName();
				ProtoReader.NoteObject((object)attentionAddFriendByName2, b);
				a = attentionAddFriendByName2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionAddFriendByName attentionAddFriendByName3 = new AttentionAddFriendByName();
			ProtoReader.NoteObject((object)attentionAddFriendByName3, b);
			a = attentionAddFriendByName3;
		}
		return a;
	}

	/// <summary>
	/// AttentionAddFriendGroup writes only tag 2, the repeated int64 cidArr. No tag 1 record is
	/// ever produced.
	/// </summary>
	private static void Write(AttentionAddFriendGroup a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionAddFriendGroup))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionAddFriendGroup), ((object)a).GetType());
		}
		// Each cid gets its own header 0x10 (tag 2, varint) followed by its value, which is the
		// unpacked form. Unlike the scalar fields, zero entries in the list are still written,
		// because list elements are not filtered.
		if (a.cidArr != null)
		{
			List<long> list = a.cidArr;
			foreach (long item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
				ProtoWriter.WriteInt64(item, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cidArr from tag 2 in either repeated encoding.
	/// </summary>
	private static AttentionAddFriendGroup Read(AttentionAddFriendGroup a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 2:
					{
						if (a == null)
						{
							AttentionAddFriendGroup attentionAddFriendGroup = new AttentionAddFriendGroup();
							ProtoReader.NoteObject((object)attentionAddFriendGroup, b);
							a = attentionAddFriendGroup;
						}
						List<long> list = a.cidArr;
						if (list == null)
						{
							list = new List<long>();
						}
						int fieldNumber = b.FieldNumber;
						// The wire type tells the two encodings apart. Length-delimited means a
						// packed block, read value by value until HasSubValue reports its end. Any
						// other wire type means one unpacked value, with more read while the next
						// header is tag 2 again.
						if (b.WireType == WireType.String)
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							// HasSubValue also tells the reader that each element is a varint, so
							// the ReadInt64 that follows decodes it correctly.
							while (ProtoReader.HasSubValue(WireType.Variant, b))
							{
								list.Add(b.ReadInt64());
							}
							ProtoReader.EndSubItem(token, b);
						}
						else
						{
							// Unpacked path: the first value follows the header already consumed,
							// so the loop body runs at least once.
							do
							{
								list.Add(b.ReadInt64());
							}
							while (b.TryReadFieldHeader(fieldNumber));
						}
						continue;
					}
			}
			if (a == null)
			{
				AttentionAddFriendGroup attentionAddFriendGroup2 = new AttentionAddFriendGroup();
				ProtoReader.NoteObject((object)attentionAddFriendGroup2, b);
				a = attentionAddFriendGroup2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionAddFriendGroup attentionAddFriendGroup3 = new AttentionAddFriendGroup();
			ProtoReader.NoteObject((object)attentionAddFriendGroup3, b);
			a = attentionAddFriendGroup3;
		}
		return a;
	}

	/// <summary>
	/// AttentionDeleteBlack has the same shape as the add-black message: one int64 cid on tag 1.
	/// </summary>
	private static void Write(AttentionDeleteBlack a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionDeleteBlack))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionDeleteBlack), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid from tag 1.
	/// </summary>
	private static AttentionDeleteBlack Read(AttentionDeleteBlack a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionDeleteBlack attentionDeleteBlack = new AttentionDeleteBlack();
							ProtoReader.NoteObject((object)attentionDeleteBlack, b);
							a = attentionDeleteBlack;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				AttentionDeleteBlack attentionDeleteBlack2 = new AttentionDeleteBlack();
				ProtoReader.NoteObject((object)attentionDeleteBlack2, b);
				a = attentionDeleteBlack2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionDeleteBlack attentionDeleteBlack3 = new AttentionDeleteBlack();
			ProtoReader.NoteObject((object)attentionDeleteBlack3, b);
			a = attentionDeleteBlack3;
		}
		return a;
	}

	/// <summary>
	/// AttentionDeleteFriend: one int64 cid on tag 1, omitted when zero.
	/// </summary>
	private static void Write(AttentionDeleteFriend a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionDeleteFriend))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionDeleteFriend), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid from tag 1 and stores other tags as extension data.
	/// </summary>
	private static AttentionDeleteFriend Read(AttentionDeleteFriend a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionDeleteFriend attentionDeleteFriend = new AttentionDeleteFriend();
							ProtoReader.NoteObject((object)attentionDeleteFriend, b);
							a = attentionDeleteFriend;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				AttentionDeleteFriend attentionDeleteFriend2 = new AttentionDeleteFriend();
				ProtoReader.NoteObject((object)attentionDeleteFriend2, b);
				a = attentionDeleteFriend2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionDeleteFriend attentionDeleteFriend3 = new AttentionDeleteFriend();
			ProtoReader.NoteObject((object)attentionDeleteFriend3, b);
			a = attentionDeleteFriend3;
		}
		return a;
	}

	/// <summary>
	/// AttentionGetlist: one int32 target on tag 1, omitted when zero.
	/// </summary>
	private static void Write(AttentionGetlist a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionGetlist))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionGetlist), ((object)a).GetType());
		}
		int num = a.target;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads target from tag 1 as an int32.
	/// </summary>
	private static AttentionGetlist Read(AttentionGetlist a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionGetlist attentionGetlist = new AttentionGetlist();
							ProtoReader.NoteObject((object)attentionGetlist, b);
							a = attentionGetlist;
						}
						a.target = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AttentionGetlist attentionGetlist2 = new AttentionGetlist();
				ProtoReader.NoteObject((object)attentionGetlist2, b);
				a = attentionGetlist2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionGetlist attentionGetlist3 = new AttentionGetlist();
			ProtoReader.NoteObject((object)attentionGetlist3, b);
			a = attentionGetlist3;
		}
		return a;
	}

	/// <summary>
	/// AttentionMessageByAddFriend writes cid (int64, tag 1), name (string, tag 2) and method
	/// (int32, tag 3).
	/// </summary>
	private static void Write(AttentionMessageByAddFriend a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionMessageByAddFriend))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionMessageByAddFriend), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		// method is a plain int32. A negative value is sign-extended on the wire and costs ten
		// varint bytes, while values 0 to 127 cost one.
		int num2 = a.method;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid, name and method from tags 1 to 3, each with the read type its writer used.
	/// </summary>
	private static AttentionMessageByAddFriend Read(AttentionMessageByAddFriend a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionMessageByAddFriend attentionMessageByAddFriend = new AttentionMessageByAddFriend();
							ProtoReader.NoteObject((object)attentionMessageByAddFriend, b);
							a = attentionMessageByAddFriend;
						}
						a.cid = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AttentionMessageByAddFriend attentionMessageByAddFriend2 = new AttentionMessageByAddFriend();
							ProtoReader.NoteObject((object)attentionMessageByAddFriend2, b);
							a = attentionMessageByAddFriend2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							AttentionMessageByAddFriend attentionMessageByAddFriend3 = new AttentionMessageByAddFriend();
							ProtoReader.NoteObject((object)attentionMessageByAddFriend3, b);
							a = attentionMessageByAddFriend3;
						}
						a.method = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AttentionMessageByAddFriend attentionMessageByAddFriend4 = new AttentionMessageByAddFriend();
				ProtoReader.NoteObject((object)attentionMessageByAddFriend4, b);
				a = attentionMessageByAddFriend4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionMessageByAddFriend attentionMessageByAddFriend5 = new AttentionMessageByAddFriend();
			ProtoReader.NoteObject((object)attentionMessageByAddFriend5, b);
			a = attentionMessageByAddFriend5;
		}
		return a;
	}

	/// <summary>
	/// AttentionRspForAddBlack carries a single nested Message on tag 1.
	/// </summary>
	private static void Write(AttentionRspForAddBlack a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionRspForAddBlack))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionRspForAddBlack), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the nested msg on tag 1, merging into any msg the instance already holds.
	/// </summary>
	private static AttentionRspForAddBlack Read(AttentionRspForAddBlack a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionRspForAddBlack attentionRspForAddBlack = new AttentionRspForAddBlack();
							ProtoReader.NoteObject((object)attentionRspForAddBlack, b);
							a = attentionRspForAddBlack;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				AttentionRspForAddBlack attentionRspForAddBlack2 = new AttentionRspForAddBlack();
				ProtoReader.NoteObject((object)attentionRspForAddBlack2, b);
				a = attentionRspForAddBlack2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionRspForAddBlack attentionRspForAddBlack3 = new AttentionRspForAddBlack();
			ProtoReader.NoteObject((object)attentionRspForAddBlack3, b);
			a = attentionRspForAddBlack3;
		}
		return a;
	}

	/// <summary>
	/// AttentionRspForAddFriend: nested msg on tag 1 and relation as an int32 on tag 2.
	/// </summary>
	private static void Write(AttentionRspForAddFriend a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionRspForAddFriend))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionRspForAddFriend), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		int num = a.relation;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg as a sub-item and relation as an int32.
	/// </summary>
	private static AttentionRspForAddFriend Read(AttentionRspForAddFriend a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionRspForAddFriend attentionRspForAddFriend = new AttentionRspForAddFriend();
							ProtoReader.NoteObject((object)attentionRspForAddFriend, b);
							a = attentionRspForAddFriend;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AttentionRspForAddFriend attentionRspForAddFriend2 = new AttentionRspForAddFriend();
							ProtoReader.NoteObject((object)attentionRspForAddFriend2, b);
							a = attentionRspForAddFriend2;
						}
						a.relation = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AttentionRspForAddFriend attentionRspForAddFriend3 = new AttentionRspForAddFriend();
				ProtoReader.NoteObject((object)attentionRspForAddFriend3, b);
				a = attentionRspForAddFriend3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionRspForAddFriend attentionRspForAddFriend4 = new AttentionRspForAddFriend();
			ProtoReader.NoteObject((object)attentionRspForAddFriend4, b);
			a = attentionRspForAddFriend4;
		}
		return a;
	}

	/// <summary>
	/// AttentionRspForDeleteBlack: only a nested msg on tag 1.
	/// </summary>
	private static void Write(AttentionRspForDeleteBlack a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionRspForDeleteBlack))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionRspForDeleteBlack), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg on tag 1. Every other tag is kept as extension data.
	/// </summary>
	private static AttentionRspForDeleteBlack Read(AttentionRspForDeleteBlack a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionRspForDeleteBlack attentionRspForDeleteBlack = new AttentionRspForDeleteBlack();
							ProtoReader.NoteObject((object)attentionRspForDeleteBlack, b);
							a = attentionRspForDeleteBlack;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				AttentionRspForDeleteBlack attentionRspForDeleteBlack2 = new AttentionRspForDeleteBlack();
				ProtoReader.NoteObject((object)attentionRspForDeleteBlack2, b);
				a = attentionRspForDeleteBlack2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionRspForDeleteBlack attentionRspForDeleteBlack3 = new AttentionRspForDeleteBlack();
			ProtoReader.NoteObject((object)attentionRspForDeleteBlack3, b);
			a = attentionRspForDeleteBlack3;
		}
		return a;
	}

	/// <summary>
	/// AttentionRspForDeleteFriend: only a nested msg on tag 1.
	/// </summary>
	private static void Write(AttentionRspForDeleteFriend a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionRspForDeleteFriend))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionRspForDeleteFriend), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg on tag 1, merging into the current msg when one exists.
	/// </summary>
	private static AttentionRspForDeleteFriend Read(AttentionRspForDeleteFriend a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionRspForDeleteFriend attentionRspForDeleteFriend = new AttentionRspForDeleteFriend();
							ProtoReader.NoteObject((object)attentionRspForDeleteFriend, b);
							a = attentionRspForDeleteFriend;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				AttentionRspForDeleteFriend attentionRspForDeleteFriend2 = new AttentionRspForDeleteFriend();
				ProtoReader.NoteObject((object)attentionRspForDeleteFriend2, b);
				a = attentionRspForDeleteFriend2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionRspForDeleteFriend attentionRspForDeleteFriend3 = new AttentionRspForDeleteFriend();
			ProtoReader.NoteObject((object)attentionRspForDeleteFriend3, b);
			a = attentionRspForDeleteFriend3;
		}
		return a;
	}

	/// <summary>
	/// Writes two repeated CharAttention lists: myAttentionArr on tag 1, then onlineArr on tag 2.
	/// Each element is its own length-delimited record.
	/// </summary>
	private static void Write(AttentionRspForGetlist a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AttentionRspForGetlist))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AttentionRspForGetlist), ((object)a).GetType());
		}
		if (a.myAttentionArr != null)
		{
			List<CharAttention> list = a.myAttentionArr;
			foreach (CharAttention item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((CharAttention)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		// The lists are written one after the other, so every tag 1 record precedes every tag 2
		// record in this writer's output.
		if (a.onlineArr != null)
		{
			List<CharAttention> list2 = a.onlineArr;
			foreach (CharAttention item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item2, b);
				Write((CharAttention)item2, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the two CharAttention lists, each element starting from null.
	/// </summary>
	private static AttentionRspForGetlist Read(AttentionRspForGetlist a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AttentionRspForGetlist attentionRspForGetlist = new AttentionRspForGetlist();
							ProtoReader.NoteObject((object)attentionRspForGetlist, b);
							a = attentionRspForGetlist;
						}
						List<CharAttention> list = a.myAttentionArr;
						if (list == null)
						{
							list = new List<CharAttention>();
						}
						// If a stream interleaves tag 1 and tag 2 records, each run re-enters its
						// own case, so elements are added to each list in stream order.
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							CharAttention item = Read((CharAttention)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AttentionRspForGetlist attentionRspForGetlist2 = new AttentionRspForGetlist();
							ProtoReader.NoteObject((object)attentionRspForGetlist2, b);
							a = attentionRspForGetlist2;
						}
						List<CharAttention> list2 = a.onlineArr;
						if (list2 == null)
						{
							list2 = new List<CharAttention>();
						}
						int fieldNumber2 = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							CharAttention item2 = Read((CharAttention)null, b);
							ProtoReader.EndSubItem(token2, b);
							list2.Add(item2);
						}
						while (b.TryReadFieldHeader(fieldNumber2));
						continue;
					}
			}
			if (a == null)
			{
				AttentionRspForGetlist attentionRspForGetlist3 = new AttentionRspForGetlist();
				ProtoReader.NoteObject((object)attentionRspForGetlist3, b);
				a = attentionRspForGetlist3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AttentionRspForGetlist attentionRspForGetlist4 = new AttentionRspForGetlist();
			ProtoReader.NoteObject((object)attentionRspForGetlist4, b);
			a = attentionRspForGetlist4;
		}
		return a;
	}

	/// <summary>
	/// Award: name as a string on tag 1 and count as an int32 on tag 2. Example: count 150 encodes
	/// as 0x10 0x96 0x01.
	/// </summary>
	private static void Write(Award a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(Award))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Award), ((object)a).GetType());
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int num = a.count;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads name and count. A missing count leaves its starting value, matching the writer's
	/// omission of zero.
	/// </summary>
	private static Award Read(Award a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							Award award = new Award();
							ProtoReader.NoteObject((object)award, b);
							a = award;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							Award award2 = new Award();
							ProtoReader.NoteObject((object)award2, b);
							a = award2;
						}
						a.count = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				Award award3 = new Award();
				ProtoReader.NoteObject((object)award3, b);
				a = award3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			Award award4 = new Award();
			ProtoReader.NoteObject((object)award4, b);
			a = award4;
		}
		return a;
	}

	/// <summary>
	/// babelResultInfo writes exp as a nested TowerRewardInfo on tag 1, a repeated ItemData
	/// itemList on tag 2, and a nested Player on tag 3, then result and nextFightForce as int32 on
	/// tags 4 and 5.
	/// </summary>
	private static void Write(babelResultInfo a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(babelResultInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(babelResultInfo), ((object)a).GetType());
		}
		// exp here is a TowerRewardInfo message, not a number. It is written by the
		// TowerRewardInfo overload further down in this file.
		TowerRewardInfo obj = a.exp;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((TowerRewardInfo)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		if (a.itemList != null)
		{
			List<ItemData> list = a.itemList;
			foreach (ItemData item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((ItemData)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		int num = a.result;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.nextFightForce;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads babelResultInfo. Tags 1 and 3 merge into existing nested objects, and tag 2 adds
	/// ItemData elements.
	/// </summary>
	private static babelResultInfo Read(babelResultInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							babelResultInfo babelResultInfo = new babelResultInfo();
							ProtoReader.NoteObject((object)babelResultInfo, b);
							a = babelResultInfo;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						// The TowerRewardInfo reader later in this file fills layer, exp and gold
						// within this sub-item's bounds.
						TowerRewardInfo towerRewardInfo = Read(a.exp, b);
						ProtoReader.EndSubItem(token, b);
						if (towerRewardInfo != null)
						{
							a.exp = towerRewardInfo;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							babelResultInfo babelResultInfo2 = new babelResultInfo();
							ProtoReader.NoteObject((object)babelResultInfo2, b);
							a = babelResultInfo2;
						}
						List<ItemData> list = a.itemList;
						if (list == null)
						{
							list = new List<ItemData>();
						}
						// Consecutive tag 2 records are consumed in one run, and each ItemData
						// starts from null.
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							ItemData item = Read((ItemData)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							babelResultInfo babelResultInfo3 = new babelResultInfo();
							ProtoReader.NoteObject((object)babelResultInfo3, b);
							a = babelResultInfo3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token3, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							babelResultInfo babelResultInfo4 = new babelResultInfo();
							ProtoReader.NoteObject((object)babelResultInfo4, b);
							a = babelResultInfo4;
						}
						a.result = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							babelResultInfo babelResultInfo5 = new babelResultInfo();
							ProtoReader.NoteObject((object)babelResultInfo5, b);
							a = babelResultInfo5;
						}
						a.nextFightForce = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				babelResultInfo babelResultInfo6 = new babelResultInfo();
				ProtoReader.NoteObject((object)babelResultInfo6, b);
				a = babelResultInfo6;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			babelResultInfo babelResultInfo7 = new babelResultInfo();
			ProtoReader.NoteObject((object)babelResultInfo7, b);
			a = babelResultInfo7;
		}
		return a;
	}

	/// <summary>
	/// Writes BagItem's 23 fields in tag order. Tags 1 to 15 fit a one-byte header. Tags 16 to 23
	/// need two bytes, because the header value (tag &lt;&lt; 3) | wire type reaches 128.
	/// </summary>
	private static void Write(BagItem a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(BagItem))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BagItem), ((object)a).GetType());
		}
		// ser_id is an int64. Example: ser_id 1 encodes as 0x08 0x01.
		long num = a.ser_id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		int num2 = a.part;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int num3 = a.is_boe;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		string text2 = a.attr;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		int num4 = a.quality;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		int num5 = a.meshId;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(num5, b);
		}
		int num6 = a.matId;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt32(num6, b);
		}
		int num7 = a.iconId;
		if (num7 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt32(num7, b);
		}
		int num8 = a.bag_index;
		if (num8 != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
			ProtoWriter.WriteInt32(num8, b);
		}
		// price on tag 11 is the only int64 besides ser_id; every other number in BagItem is an
		// int32.
		long num9 = a.price;
		if (num9 != 0)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
			ProtoWriter.WriteInt64(num9, b);
		}
		int num10 = a.amount;
		if (num10 != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
			ProtoWriter.WriteInt32(num10, b);
		}
		int num11 = a.rqr_lv;
		if (num11 != 0)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
			ProtoWriter.WriteInt32(num11, b);
		}
		int num12 = a.is_new;
		if (num12 != 0)
		{
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
			ProtoWriter.WriteInt32(num12, b);
		}
		int num13 = a.strength_lv;
		if (num13 != 0)
		{
			ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
			ProtoWriter.WriteInt32(num13, b);
		}
		// Example: tag 16 with the varint wire type gives header value 128, written as the two
		// bytes 0x80 0x01 before the value.
		int num14 = a.priceType;
		if (num14 != 0)
		{
			ProtoWriter.WriteFieldHeader(16, WireType.Variant, b);
			ProtoWriter.WriteInt32(num14, b);
		}
		int num15 = a.professionLimit;
		if (num15 != 0)
		{
			ProtoWriter.WriteFieldHeader(17, WireType.Variant, b);
			ProtoWriter.WriteInt32(num15, b);
		}
		int num16 = a.itemLv;
		if (num16 != 0)
		{
			ProtoWriter.WriteFieldHeader(18, WireType.Variant, b);
			ProtoWriter.WriteInt32(num16, b);
		}
		int num17 = a.list_price;
		if (num17 != 0)
		{
			ProtoWriter.WriteFieldHeader(19, WireType.Variant, b);
			ProtoWriter.WriteInt32(num17, b);
		}
		int num18 = a.remain_amount;
		if (num18 != 0)
		{
			ProtoWriter.WriteFieldHeader(20, WireType.Variant, b);
			ProtoWriter.WriteInt32(num18, b);
		}
		int num19 = a.typeId;
		if (num19 != 0)
		{
			ProtoWriter.WriteFieldHeader(21, WireType.Variant, b);
			ProtoWriter.WriteInt32(num19, b);
		}
		int num20 = a.combatPower;
		if (num20 != 0)
		{
			ProtoWriter.WriteFieldHeader(22, WireType.Variant, b);
			ProtoWriter.WriteInt32(num20, b);
		}
		// effect is written only when true, as header value (23 << 3) | 0 = 184 (bytes 0xB8 0x01)
		// followed by 0x01. false is the default and emits nothing.
		bool flag = a.effect;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(23, WireType.Variant, b);
			ProtoWriter.WriteBoolean(flag, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads BagItem. Each of the 23 tags has its own case, and each read call (ReadInt64,
	/// ReadString, ReadInt32 or ReadBoolean) matches the writer.
	/// </summary>
	private static BagItem Read(BagItem a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							BagItem bagItem = new BagItem();
							ProtoReader.NoteObject((object)bagItem, b);
							a = bagItem;
						}
						// ser_id and price (tag 11) use ReadInt64 to pair with their 64-bit
						// writes.
						a.ser_id = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							BagItem bagItem2 = new BagItem();
							ProtoReader.NoteObject((object)bagItem2, b);
							a = bagItem2;
						}
						a.part = b.ReadInt32();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							BagItem bagItem3 = new BagItem();
							ProtoReader.NoteObject((object)bagItem3, b);
							a = bagItem3;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							BagItem bagItem4 = new BagItem();
							ProtoReader.NoteObject((object)bagItem4, b);
							a = bagItem4;
						}
						a.is_boe = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							BagItem bagItem5 = new BagItem();
							ProtoReader.NoteObject((object)bagItem5, b);
							a = bagItem5;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.attr = text2;
						}
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							BagItem bagItem6 = new BagItem();
							ProtoReader.NoteObject((object)bagItem6, b);
							a = bagItem6;
						}
						a.quality = b.ReadInt32();
						continue;
					}
				case 7:
					{
						if (a == null)
						{
							BagItem bagItem7 = new BagItem();
							ProtoReader.NoteObject((object)bagItem7, b);
							a = bagItem7;
						}
						a.meshId = b.ReadInt32();
						continue;
					}
				case 8:
					{
						if (a == null)
						{
							BagItem bagItem8 = new BagItem();
							ProtoReader.NoteObject((object)bagItem8, b);
							a = bagItem8;
						}
						a.matId = b.ReadInt32();
						continue;
					}
				case 9:
					{
						if (a == null)
						{
							BagItem bagItem9 = new BagItem();
							ProtoReader.NoteObject((object)bagItem9, b);
							a = bagItem9;
						}
						a.iconId = b.ReadInt32();
						continue;
					}
				case 10:
					{
						if (a == null)
						{
							BagItem bagItem10 = new BagItem();
							ProtoReader.NoteObject((object)bagItem10, b);
							a = bagItem10;
						}
						a.bag_index = b.ReadInt32();
						continue;
					}
				case 11:
					{
						if (a == null)
						{
							BagItem bagItem11 = new BagItem();
							ProtoReader.NoteObject((object)bagItem11, b);
							a = bagItem11;
						}
						a.price = b.ReadInt64();
						continue;
					}
				case 12:
					{
						if (a == null)
						{
							BagItem bagItem12 = new BagItem();
							ProtoReader.NoteObject((object)bagItem12, b);
							a = bagItem12;
						}
						a.amount = b.ReadInt32();
						continue;
					}
				case 13:
					{
						if (a == null)
						{
							BagItem bagItem13 = new BagItem();
							ProtoReader.NoteObject((object)bagItem13, b);
							a = bagItem13;
						}
						a.rqr_lv = b.ReadInt32();
						continue;
					}
				case 14:
					{
						if (a == null)
						{
							BagItem bagItem14 = new BagItem();
							ProtoReader.NoteObject((object)bagItem14, b);
							a = bagItem14;
						}
						a.is_new = b.ReadInt32();
						continue;
					}
				case 15:
					{
						if (a == null)
						{
							BagItem bagItem15 = new BagItem();
							ProtoReader.NoteObject((object)bagItem15, b);
							a = bagItem15;
						}
						a.strength_lv = b.ReadInt32();
						continue;
					}
				case 16:
					{
						if (a == null)
						{
							BagItem bagItem16 = new BagItem();
							ProtoReader.NoteObject((object)bagItem16, b);
							a = bagItem16;
						}
						a.priceType = b.ReadInt32();
						continue;
					}
				case 17:
					{
						if (a == null)
						{
							BagItem bagItem17 = new BagItem();
							ProtoReader.NoteObject((object)bagItem17, b);
							a = bagItem17;
						}
						a.professionLimit = b.ReadInt32();
						continue;
					}
				case 18:
					{
						if (a == null)
						{
							BagItem bagItem18 = new BagItem();
							ProtoReader.NoteObject((object)bagItem18, b);
							a = bagItem18;
						}
						a.itemLv = b.ReadInt32();
						continue;
					}
				case 19:
					{
						if (a == null)
						{
							BagItem bagItem19 = new BagItem();
							ProtoReader.NoteObject((object)bagItem19, b);
							a = bagItem19;
						}
						a.list_price = b.ReadInt32();
						continue;
					}
				case 20:
					{
						if (a == null)
						{
							BagItem bagItem20 = new BagItem();
							ProtoReader.NoteObject((object)bagItem20, b);
							a = bagItem20;
						}
						a.remain_amount = b.ReadInt32();
						continue;
					}
				case 21:
					{
						if (a == null)
						{
							BagItem bagItem21 = new BagItem();
							ProtoReader.NoteObject((object)bagItem21, b);
							a = bagItem21;
						}
						a.typeId = b.ReadInt32();
						continue;
					}
				case 22:
					{
						if (a == null)
						{
							BagItem bagItem22 = new BagItem();
							ProtoReader.NoteObject((object)bagItem22, b);
							a = bagItem22;
						}
						a.combatPower = b.ReadInt32();
						continue;
					}
				case 23:
					{
						if (a == null)
						{
							BagItem bagItem23 = new BagItem();
							ProtoReader.NoteObject((object)bagItem23, b);
							a = bagItem23;
						}
						// effect is read with ReadBoolean. A stream without tag 23 leaves effect
						// at its starting value, which lines up with the writer dropping false.
						a.effect = b.ReadBoolean();
						continue;
					}
			}
			if (a == null)
			{
				BagItem bagItem24 = new BagItem();
				ProtoReader.NoteObject((object)bagItem24, b);
				a = bagItem24;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			BagItem bagItem25 = new BagItem();
			ProtoReader.NoteObject((object)bagItem25, b);
			a = bagItem25;
		}
		return a;
	}

	/// <summary>
	/// BattlCombatResult: result as an int32 on tag 1 and info as a string on tag 2.
	/// </summary>
	private static void Write(BattlCombatResult a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(BattlCombatResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattlCombatResult), ((object)a).GetType());
		}
		int num = a.result;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		string text = a.info;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads result and info. A null string from the reader leaves info unchanged.
	/// </summary>
	private static BattlCombatResult Read(BattlCombatResult a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							BattlCombatResult battlCombatResult = new BattlCombatResult();
							ProtoReader.NoteObject((object)battlCombatResult, b);
							a = battlCombatResult;
						}
						a.result = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							BattlCombatResult battlCombatResult2 = new BattlCombatResult();
							ProtoReader.NoteObject((object)battlCombatResult2, b);
							a = battlCombatResult2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.info = text;
						}
						continue;
					}
			}
			if (a == null)
			{
				BattlCombatResult battlCombatResult3 = new BattlCombatResult();
				ProtoReader.NoteObject((object)battlCombatResult3, b);
				a = battlCombatResult3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			BattlCombatResult battlCombatResult4 = new BattlCombatResult();
			ProtoReader.NoteObject((object)battlCombatResult4, b);
			a = battlCombatResult4;
		}
		return a;
	}

	/// <summary>
	/// BattleBeHittedByClient writes hitterPos on tag 1, sid on tag 2, the packed int32
	/// be_hitter_cid_arr on tag 3, repeated Position lists on tags 4 and 5, and combo_number on tag
	/// 6.
	/// </summary>
	private static void Write(BattleBeHittedByClient a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(BattleBeHittedByClient))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleBeHittedByClient), ((object)a).GetType());
		}
		Position obj = a.hitterPos;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Position)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		int num = a.sid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		// Tag 3 is written packed: one length-delimited record holds all values back to back.
		// Example: ids 1 and 300 become 0x1A, length 0x03, then 0x01 0xAC 0x02. A non-null empty
		// list still writes 0x1A 0x00.
		if (a.be_hitter_cid_arr != null)
		{
			List<int> list = a.be_hitter_cid_arr;
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			// The sub-item is opened with no object because it wraps raw varints, not a message.
			SubItemToken val2 = ProtoWriter.StartSubItem((object)null, b);
			// SetPackedField makes the per-element WriteFieldHeader calls below write no header,
			// so only the values land inside the block. ClearPackedField must follow before any
			// later tag 3 write, and the sub-item is closed after it.
			ProtoWriter.SetPackedField(3, b);
			foreach (int item in list)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
				ProtoWriter.WriteInt32(item, b);
			}
			ProtoWriter.ClearPackedField(3, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		// srcPosArr and targetPosArr are unpacked repeated messages, each Position in its own
		// record under tag 4 (header 0x22) or tag 5 (header 0x2A).
		if (a.srcPosArr != null)
		{
			List<Position> list2 = a.srcPosArr;
			foreach (Position item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken val3 = ProtoWriter.StartSubItem((object)item2, b);
				Write((Position)item2, b);
				ProtoWriter.EndSubItem(val3, b);
			}
		}
		if (a.targetPosArr != null)
		{
			List<Position> list3 = a.targetPosArr;
			foreach (Position item3 in list3)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.String, b);
				SubItemToken val4 = ProtoWriter.StartSubItem((object)item3, b);
				Write((Position)item3, b);
				ProtoWriter.EndSubItem(val4, b);
			}
		}
		int num2 = a.combo_number;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads BattleBeHittedByClient. Tag 3 accepts both the packed form this writer produces and an
	/// unpacked run.
	/// </summary>
	private static BattleBeHittedByClient Read(BattleBeHittedByClient a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							BattleBeHittedByClient battleBeHittedByClient = new BattleBeHittedByClient();
							ProtoReader.NoteObject((object)battleBeHittedByClient, b);
							a = battleBeHittedByClient;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Position position = Read(a.hitterPos, b);
						ProtoReader.EndSubItem(token, b);
						if (position != null)
						{
							a.hitterPos = position;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							BattleBeHittedByClient battleBeHittedByClient2 = new BattleBeHittedByClient();
							ProtoReader.NoteObject((object)battleBeHittedByClient2, b);
							a = battleBeHittedByClient2;
						}
						a.sid = b.ReadInt32();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							BattleBeHittedByClient battleBeHittedByClient3 = new BattleBeHittedByClient();
							ProtoReader.NoteObject((object)battleBeHittedByClient3, b);
							a = battleBeHittedByClient3;
						}
						List<int> list = a.be_hitter_cid_arr;
						if (list == null)
						{
							list = new List<int>();
						}
						int fieldNumber = b.FieldNumber;
						// A length-delimited wire type means the packed block written above. Each
						// varint inside is read with ReadInt32 until HasSubValue reports the block
						// is spent.
						if (b.WireType == WireType.String)
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							while (ProtoReader.HasSubValue(WireType.Variant, b))
							{
								list.Add(b.ReadInt32());
							}
							ProtoReader.EndSubItem(token2, b);
						}
						else
						{
							// Fallback for unpacked tag 3 values: one value per header, continuing
							// while the next header is tag 3.
							do
							{
								list.Add(b.ReadInt32());
							}
							while (b.TryReadFieldHeader(fieldNumber));
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							BattleBeHittedByClient battleBeHittedByClient4 = new BattleBeHittedByClient();
							ProtoReader.NoteObject((object)battleBeHittedByClient4, b);
							a = battleBeHittedByClient4;
						}
						List<Position> list2 = a.srcPosArr;
						if (list2 == null)
						{
							list2 = new List<Position>();
						}
						// srcPosArr and targetPosArr runs are read separately, and each Position
						// element is read fresh from null.
						int fieldNumber2 = b.FieldNumber;
						do
						{
							SubItemToken token3 = ProtoReader.StartSubItem(b);
							Position item = Read((Position)null, b);
							ProtoReader.EndSubItem(token3, b);
							list2.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber2));
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							BattleBeHittedByClient battleBeHittedByClient5 = new BattleBeHittedByClient();
							ProtoReader.NoteObject((object)battleBeHittedByClient5, b);
							a = battleBeHittedByClient5;
						}
						List<Position> list3 = a.targetPosArr;
						if (list3 == null)
						{
							list3 = new List<Position>();
						}
						int fieldNumber3 = b.FieldNumber;
						do
						{
							SubItemToken token4 = ProtoReader.StartSubItem(b);
							Position item2 = Read((Position)null, b);
							ProtoReader.EndSubItem(token4, b);
							list3.Add(item2);
						}
						while (b.TryReadFieldHeader(fieldNumber3));
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							BattleBeHittedByClient battleBeHittedByClient6 = new BattleBeHittedByClient();
							ProtoReader.NoteObject((object)battleBeHittedByClient6, b);
							a = battleBeHittedByClient6;
						}
						a.combo_number = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				BattleBeHittedByClient battleBeHittedByClient7 = new BattleBeHittedByClient();
				ProtoReader.NoteObject((object)battleBeHittedByClient7, b);
				a = battleBeHittedByClient7;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			BattleBeHittedByClient battleBeHittedByClient8 = new BattleBeHittedByClient();
			ProtoReader.NoteObject((object)battleBeHittedByClient8, b);
			a = battleBeHittedByClient8;
		}
		return a;
	}

	/// <summary>
	/// BattleBeHittedByServer uses tags 1, 4 and 5 only: skillStates, the repeated characterDeadArr
	/// and player.
	/// </summary>
	private static void Write(BattleBeHittedByServer a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(BattleBeHittedByServer))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(BattleBeHittedByServer), ((object)a).GetType());
		}
		BattleSkillStates obj = a.skillStates;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((BattleSkillStates)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		// Each BattleCharacterDead is written in its own tag 4 record, header (4 << 3) | 2 = 0x22.
		if (a.characterDeadArr != null)
		{
			List<BattleCharacterDead> list = a.characterDeadArr;
			foreach (BattleCharacterDead item in list)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((BattleCharacterDead)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads BattleBeHittedByServer. Tags 2 and 3 have no case, so if they appear they are kept as
	/// extension data and written back by Write.
	/// </summary>
	private static BattleBeHittedByServer Read(BattleBeHittedByServer a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							BattleBeHittedByServer battleBeHittedByServer = new BattleBeHittedByServer();
							ProtoReader.NoteObject((object)battleBeHittedByServer, b);
							a = battleBeHittedByServer;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						BattleSkillStates battleSkillStates = Read(a.skillStates, b);
						ProtoReader.EndSubItem(token, b);
						if (battleSkillStates != null)
						{
							a.skillStates = battleSkillStates;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							BattleBeHittedByServer battleBeHittedByServer2 = new BattleBeHittedByServer();
							ProtoReader.NoteObject((object)battleBeHittedByServer2, b);
							a = battleBeHittedByServer2;
						}
						List<BattleCharacterDead> list = a.characterDeadArr;
						if (list == null)
						{
							list = new List<BattleCharacterDead>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							BattleCharacterDead item = Read((BattleCharacterDead)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							BattleBeHittedByServer battleBeHittedByServer3 = new BattleBeHittedByServer();
							ProtoReader.NoteObject((object)battleBeHittedByServer3, b);
							a = battleBeHittedByServer3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token3, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
			}
			if (a == null)
			{
				BattleBeHittedByServer battleBeHittedByServer4 = new BattleBeHittedByServer();
				ProtoReader.NoteObject((object)battleBeHittedByServer4, b);
				a = battleBeHittedByServer4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			BattleBeHittedByServer battleBeHittedByServer5 = new BattleBeHittedByServer();
			ProtoReader.NoteObject((object)battleBeHittedByServer5, b);
			a = battleBeHittedByServer5;
		}
		return a;
	}

	/// <summary>
	/// SystemServerShutDown: nested msg on tag 1 and cdTime as an int32 on tag 2.
	/// </summary>
	private static void Write(SystemServerShutDown a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(SystemServerShutDown))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(SystemServerShutDown), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		int num = a.cdTime;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg and cdTime. A zero cdTime is never written, so its absence leaves the field at its
	/// starting value.
	/// </summary>
	private static SystemServerShutDown Read(SystemServerShutDown a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							SystemServerShutDown systemServerShutDown = new SystemServerShutDown();
							ProtoReader.NoteObject((object)systemServerShutDown, b);
							a = systemServerShutDown;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							SystemServerShutDown systemServerShutDown2 = new SystemServerShutDown();
							ProtoReader.NoteObject((object)systemServerShutDown2, b);
							a = systemServerShutDown2;
						}
						a.cdTime = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				SystemServerShutDown systemServerShutDown3 = new SystemServerShutDown();
				ProtoReader.NoteObject((object)systemServerShutDown3, b);
				a = systemServerShutDown3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			SystemServerShutDown systemServerShutDown4 = new SystemServerShutDown();
			ProtoReader.NoteObject((object)systemServerShutDown4, b);
			a = systemServerShutDown4;
		}
		return a;
	}

	/// <summary>
	/// Talk writes cid (int64), the name and msg strings, headPhoto (int32), foucus as a nested
	/// TaskPosition on tag 5, and a repeated Talk.Animation list on tag 6.
	/// </summary>
	private static void Write(Talk a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(Talk))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Talk), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		// msg is a string in this type, unlike the nested Message fields called msg in other types
		// here.
		string text2 = a.msg;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		int num2 = a.headPhoto;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		// foucus is written through the TaskPosition overload below as an x/y pair inside its own
		// sub-item.
		TaskPosition obj = a.foucus;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((TaskPosition)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		// Each animation is its own tag 6 record, header (6 << 3) | 2 = 0x32.
		if (a.animaList != null)
		{
			List<Talk.Animation> list = a.animaList;
			foreach (Talk.Animation item in list)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((Talk.Animation)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads Talk. Tag 5 merges into the existing foucus, and tag 6 adds Animation elements.
	/// </summary>
	private static Talk Read(Talk a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							Talk talk = new Talk();
							ProtoReader.NoteObject((object)talk, b);
							a = talk;
						}
						a.cid = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							Talk talk2 = new Talk();
							ProtoReader.NoteObject((object)talk2, b);
							a = talk2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							Talk talk3 = new Talk();
							ProtoReader.NoteObject((object)talk3, b);
							a = talk3;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.msg = text2;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							Talk talk4 = new Talk();
							ProtoReader.NoteObject((object)talk4, b);
							a = talk4;
						}
						a.headPhoto = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							Talk talk5 = new Talk();
							ProtoReader.NoteObject((object)talk5, b);
							a = talk5;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						TaskPosition taskPosition = Read(a.foucus, b);
						ProtoReader.EndSubItem(token, b);
						if (taskPosition != null)
						{
							a.foucus = taskPosition;
						}
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							Talk talk6 = new Talk();
							ProtoReader.NoteObject((object)talk6, b);
							a = talk6;
						}
						List<Talk.Animation> list = a.animaList;
						if (list == null)
						{
							list = new List<Talk.Animation>();
						}
						// Each Animation is read fresh from null, so consecutive records stay
						// separate elements.
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							Talk.Animation item = Read((Talk.Animation)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				Talk talk7 = new Talk();
				ProtoReader.NoteObject((object)talk7, b);
				a = talk7;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			Talk talk8 = new Talk();
			ProtoReader.NoteObject((object)talk8, b);
			a = talk8;
		}
		return a;
	}

	/// <summary>
	/// Talk.Animation: cid as an int64 on tag 1, id as a string on tag 2, and type as an int32 on
	/// tag 3.
	/// </summary>
	private static void Write(Talk.Animation a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(Talk.Animation))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Talk.Animation), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		// id is a string here, not a number, and is skipped when null or empty.
		string text = a.id;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int num2 = a.type;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the three Animation fields with the read types their writer used.
	/// </summary>
	private static Talk.Animation Read(Talk.Animation a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							Talk.Animation animation = new Talk.Animation();
							ProtoReader.NoteObject((object)animation, b);
							a = animation;
						}
						a.cid = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							Talk.Animation animation2 = new Talk.Animation();
							ProtoReader.NoteObject((object)animation2, b);
							a = animation2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.id = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							Talk.Animation animation3 = new Talk.Animation();
							ProtoReader.NoteObject((object)animation3, b);
							a = animation3;
						}
						a.type = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				Talk.Animation animation4 = new Talk.Animation();
				ProtoReader.NoteObject((object)animation4, b);
				a = animation4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			Talk.Animation animation5 = new Talk.Animation();
			ProtoReader.NoteObject((object)animation5, b);
			a = animation5;
		}
		return a;
	}

	/// <summary>
	/// TaskNPC: id as an int32 on tag 1 and a repeated TaskNPCStep list on tag 2.
	/// </summary>
	private static void Write(TaskNPC a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TaskNPC))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TaskNPC), ((object)a).GetType());
		}
		int num = a.id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		if (a.steps != null)
		{
			List<TaskNPC.TaskNPCStep> list = a.steps;
			foreach (TaskNPC.TaskNPCStep item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((TaskNPC.TaskNPCStep)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads id and a run of TaskNPCStep records, each decoded by the step reader below.
	/// </summary>
	private static TaskNPC Read(TaskNPC a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TaskNPC taskNPC = new TaskNPC();
							ProtoReader.NoteObject((object)taskNPC, b);
							a = taskNPC;
						}
						a.id = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TaskNPC taskNPC2 = new TaskNPC();
							ProtoReader.NoteObject((object)taskNPC2, b);
							a = taskNPC2;
						}
						List<TaskNPC.TaskNPCStep> list = a.steps;
						if (list == null)
						{
							list = new List<TaskNPC.TaskNPCStep>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							TaskNPC.TaskNPCStep item = Read((TaskNPC.TaskNPCStep)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				TaskNPC taskNPC3 = new TaskNPC();
				ProtoReader.NoteObject((object)taskNPC3, b);
				a = taskNPC3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TaskNPC taskNPC4 = new TaskNPC();
			ProtoReader.NoteObject((object)taskNPC4, b);
			a = taskNPC4;
		}
		return a;
	}

	/// <summary>
	/// TaskNPCStep: type as an int32 on tag 1 and pos, a nested TaskPosition, on tag 2.
	/// </summary>
	private static void Write(TaskNPC.TaskNPCStep a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TaskNPC.TaskNPCStep))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TaskNPC.TaskNPCStep), ((object)a).GetType());
		}
		int num = a.type;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		TaskPosition obj = a.pos;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((TaskPosition)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads type and pos, with pos merging into any TaskPosition already present.
	/// </summary>
	private static TaskNPC.TaskNPCStep Read(TaskNPC.TaskNPCStep a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TaskNPC.TaskNPCStep taskNPCStep = new TaskNPC.TaskNPCStep();
							ProtoReader.NoteObject((object)taskNPCStep, b);
							a = taskNPCStep;
						}
						a.type = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TaskNPC.TaskNPCStep taskNPCStep2 = new TaskNPC.TaskNPCStep();
							ProtoReader.NoteObject((object)taskNPCStep2, b);
							a = taskNPCStep2;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						TaskPosition taskPosition = Read(a.pos, b);
						ProtoReader.EndSubItem(token, b);
						if (taskPosition != null)
						{
							a.pos = taskPosition;
						}
						continue;
					}
			}
			if (a == null)
			{
				TaskNPC.TaskNPCStep taskNPCStep3 = new TaskNPC.TaskNPCStep();
				ProtoReader.NoteObject((object)taskNPCStep3, b);
				a = taskNPCStep3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TaskNPC.TaskNPCStep taskNPCStep4 = new TaskNPC.TaskNPCStep();
			ProtoReader.NoteObject((object)taskNPCStep4, b);
			a = taskNPCStep4;
		}
		return a;
	}

	/// <summary>
	/// TaskPosition: x and y as int32 on tags 1 and 2. A point at 0, 0 encodes as an empty body.
	/// Negative values are sign-extended: x of -1 becomes 0x08 followed by nine 0xFF bytes and a
	/// final 0x01.
	/// </summary>
	private static void Write(TaskPosition a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TaskPosition))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TaskPosition), ((object)a).GetType());
		}
		int num = a.x;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.y;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads x and y. An absent coordinate keeps its starting value, matching the writer dropping
	/// zeros.
	/// </summary>
	private static TaskPosition Read(TaskPosition a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TaskPosition taskPosition = new TaskPosition();
							ProtoReader.NoteObject((object)taskPosition, b);
							a = taskPosition;
						}
						a.x = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TaskPosition taskPosition2 = new TaskPosition();
							ProtoReader.NoteObject((object)taskPosition2, b);
							a = taskPosition2;
						}
						a.y = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TaskPosition taskPosition3 = new TaskPosition();
				ProtoReader.NoteObject((object)taskPosition3, b);
				a = taskPosition3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TaskPosition taskPosition4 = new TaskPosition();
			ProtoReader.NoteObject((object)taskPosition4, b);
			a = taskPosition4;
		}
		return a;
	}

	/// <summary>
	/// TenCarnivalResult writes msg and player nested on tags 1 and 2, repeated CarnivalItemInfo on
	/// tag 3, repeated NoticeRecord on tag 4, and bag as a nested HallRspForOpenBag on tag 5.
	/// </summary>
	private static void Write(TenCarnivalResult a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TenCarnivalResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TenCarnivalResult), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		if (a.itemInfos != null)
		{
			List<CarnivalItemInfo> list = a.itemInfos;
			foreach (CarnivalItemInfo item in list)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken val3 = ProtoWriter.StartSubItem((object)item, b);
				Write((CarnivalItemInfo)item, b);
				ProtoWriter.EndSubItem(val3, b);
			}
		}
		if (a.record != null)
		{
			List<NoticeRecord> list2 = a.record;
			foreach (NoticeRecord item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, b);
				SubItemToken val4 = ProtoWriter.StartSubItem((object)item2, b);
				Write((NoticeRecord)item2, b);
				ProtoWriter.EndSubItem(val4, b);
			}
		}
		HallRspForOpenBag obj3 = a.bag;
		if (obj3 != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			SubItemToken val5 = ProtoWriter.StartSubItem((object)obj3, b);
			Write((HallRspForOpenBag)obj3, b);
			ProtoWriter.EndSubItem(val5, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads TenCarnivalResult. The two repeated lists each collect their own runs of records, and
	/// the three single messages merge into existing values.
	/// </summary>
	private static TenCarnivalResult Read(TenCarnivalResult a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TenCarnivalResult tenCarnivalResult = new TenCarnivalResult();
							ProtoReader.NoteObject((object)tenCarnivalResult, b);
							a = tenCarnivalResult;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TenCarnivalResult tenCarnivalResult2 = new TenCarnivalResult();
							ProtoReader.NoteObject((object)tenCarnivalResult2, b);
							a = tenCarnivalResult2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token2, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TenCarnivalResult tenCarnivalResult3 = new TenCarnivalResult();
							ProtoReader.NoteObject((object)tenCarnivalResult3, b);
							a = tenCarnivalResult3;
						}
						List<CarnivalItemInfo> list = a.itemInfos;
						if (list == null)
						{
							list = new List<CarnivalItemInfo>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token3 = ProtoReader.StartSubItem(b);
							CarnivalItemInfo item = Read((CarnivalItemInfo)null, b);
							ProtoReader.EndSubItem(token3, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							TenCarnivalResult tenCarnivalResult4 = new TenCarnivalResult();
							ProtoReader.NoteObject((object)tenCarnivalResult4, b);
							a = tenCarnivalResult4;
						}
						List<NoticeRecord> list2 = a.record;
						if (list2 == null)
						{
							list2 = new List<NoticeRecord>();
						}
						int fieldNumber2 = b.FieldNumber;
						do
						{
							SubItemToken token4 = ProtoReader.StartSubItem(b);
							NoticeRecord item2 = Read((NoticeRecord)null, b);
							ProtoReader.EndSubItem(token4, b);
							list2.Add(item2);
						}
						while (b.TryReadFieldHeader(fieldNumber2));
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							TenCarnivalResult tenCarnivalResult5 = new TenCarnivalResult();
							ProtoReader.NoteObject((object)tenCarnivalResult5, b);
							a = tenCarnivalResult5;
						}
						SubItemToken token5 = ProtoReader.StartSubItem(b);
						HallRspForOpenBag hallRspForOpenBag = Read(a.bag, b);
						ProtoReader.EndSubItem(token5, b);
						if (hallRspForOpenBag != null)
						{
							a.bag = hallRspForOpenBag;
						}
						continue;
					}
			}
			if (a == null)
			{
				TenCarnivalResult tenCarnivalResult6 = new TenCarnivalResult();
				ProtoReader.NoteObject((object)tenCarnivalResult6, b);
				a = tenCarnivalResult6;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TenCarnivalResult tenCarnivalResult7 = new TenCarnivalResult();
			ProtoReader.NoteObject((object)tenCarnivalResult7, b);
			a = tenCarnivalResult7;
		}
		return a;
	}

	/// <summary>
	/// TerritoryBattleReq has no modelled fields, so the body is only its extension data and may be
	/// empty.
	/// </summary>
	private static void Write(TerritoryBattleReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryBattleReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryBattleReq), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// With no switch, every field in the payload goes to extension data. The object is still
	/// created on the first field, or at the end when there are none.
	/// </summary>
	private static TerritoryBattleReq Read(TerritoryBattleReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TerritoryBattleReq territoryBattleReq = new TerritoryBattleReq();
				ProtoReader.NoteObject((object)territoryBattleReq, b);
				a = territoryBattleReq;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryBattleReq territoryBattleReq2 = new TerritoryBattleReq();
			ProtoReader.NoteObject((object)territoryBattleReq2, b);
			a = territoryBattleReq2;
		}
		return a;
	}

	/// <summary>
	/// TerritoryBattleResp writes msg, repeated TerritoryMsg on tag 2, gold and goldType as int32,
	/// isSearch as a bool, coolTime as an int64, and repeated TerritoryRule on tag 9. Tags 7 and 8
	/// are not written.
	/// </summary>
	private static void Write(TerritoryBattleResp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryBattleResp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryBattleResp), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		if (a.territoryMsg != null)
		{
			List<TerritoryMsg> list = a.territoryMsg;
			foreach (TerritoryMsg item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((TerritoryMsg)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		int num = a.gold;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.goldType;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		// isSearch goes out only when true, as header 0x28 followed by 0x01.
		bool flag = a.isSearch;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteBoolean(flag, b);
		}
		long num3 = a.coolTime;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt64(num3, b);
		}
		// Each TerritoryRule goes under tag 9, header (9 << 3) | 2 = 0x4A.
		if (a.contents != null)
		{
			List<TerritoryRule> list2 = a.contents;
			foreach (TerritoryRule item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.String, b);
				SubItemToken val3 = ProtoWriter.StartSubItem((object)item2, b);
				Write((TerritoryRule)item2, b);
				ProtoWriter.EndSubItem(val3, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads TerritoryBattleResp. Tags 7 and 8 have no case and fall through to extension data.
	/// </summary>
	private static TerritoryBattleResp Read(TerritoryBattleResp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp, b);
							a = territoryBattleResp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp2 = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp2, b);
							a = territoryBattleResp2;
						}
						List<TerritoryMsg> list = a.territoryMsg;
						if (list == null)
						{
							list = new List<TerritoryMsg>();
						}
						// TerritoryMsg elements are decoded by the TerritoryMsg reader further
						// down, one sub-item per record.
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							TerritoryMsg item = Read((TerritoryMsg)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp3 = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp3, b);
							a = territoryBattleResp3;
						}
						a.gold = b.ReadInt32();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp4 = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp4, b);
							a = territoryBattleResp4;
						}
						a.goldType = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp5 = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp5, b);
							a = territoryBattleResp5;
						}
						a.isSearch = b.ReadBoolean();
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp6 = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp6, b);
							a = territoryBattleResp6;
						}
						a.coolTime = b.ReadInt64();
						continue;
					}
				case 9:
					{
						if (a == null)
						{
							TerritoryBattleResp territoryBattleResp7 = new TerritoryBattleResp();
							ProtoReader.NoteObject((object)territoryBattleResp7, b);
							a = territoryBattleResp7;
						}
						List<TerritoryRule> list2 = a.contents;
						if (list2 == null)
						{
							list2 = new List<TerritoryRule>();
						}
						int fieldNumber2 = b.FieldNumber;
						do
						{
							SubItemToken token3 = ProtoReader.StartSubItem(b);
							TerritoryRule item2 = Read((TerritoryRule)null, b);
							ProtoReader.EndSubItem(token3, b);
							list2.Add(item2);
						}
						while (b.TryReadFieldHeader(fieldNumber2));
						continue;
					}
			}
			if (a == null)
			{
				TerritoryBattleResp territoryBattleResp8 = new TerritoryBattleResp();
				ProtoReader.NoteObject((object)territoryBattleResp8, b);
				a = territoryBattleResp8;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryBattleResp territoryBattleResp9 = new TerritoryBattleResp();
			ProtoReader.NoteObject((object)territoryBattleResp9, b);
			a = territoryBattleResp9;
		}
		return a;
	}

	/// <summary>
	/// TerritoryIsGiveUpOwnReq: one bool isQuit on tag 1, present only when true. Example: true
	/// encodes as 0x08 0x01.
	/// </summary>
	private static void Write(TerritoryIsGiveUpOwnReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryIsGiveUpOwnReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryIsGiveUpOwnReq), ((object)a).GetType());
		}
		bool flag = a.isQuit;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteBoolean(flag, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads isQuit. An empty body leaves it false.
	/// </summary>
	private static TerritoryIsGiveUpOwnReq Read(TerritoryIsGiveUpOwnReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryIsGiveUpOwnReq territoryIsGiveUpOwnReq = new TerritoryIsGiveUpOwnReq();
							ProtoReader.NoteObject((object)territoryIsGiveUpOwnReq, b);
							a = territoryIsGiveUpOwnReq;
						}
						a.isQuit = b.ReadBoolean();
						continue;
					}
			}
			if (a == null)
			{
				TerritoryIsGiveUpOwnReq territoryIsGiveUpOwnReq2 = new TerritoryIsGiveUpOwnReq();
				ProtoReader.NoteObject((object)territoryIsGiveUpOwnReq2, b);
				a = territoryIsGiveUpOwnReq2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryIsGiveUpOwnReq territoryIsGiveUpOwnReq3 = new TerritoryIsGiveUpOwnReq();
			ProtoReader.NoteObject((object)territoryIsGiveUpOwnReq3, b);
			a = territoryIsGiveUpOwnReq3;
		}
		return a;
	}

	/// <summary>
	/// TerritoryIsGiveUpOwnResp keeps its nested Message in a field named message, not msg. It then
	/// writes repeated TerritoryMsg, a nested player and coolTime as an int64 on tag 4.
	/// </summary>
	private static void Write(TerritoryIsGiveUpOwnResp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryIsGiveUpOwnResp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryIsGiveUpOwnResp), ((object)a).GetType());
		}
		Message obj = a.message;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		if (a.territoryMsg != null)
		{
			List<TerritoryMsg> list = a.territoryMsg;
			foreach (TerritoryMsg item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((TerritoryMsg)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		long num = a.coolTime;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the four fields. Tag 1 merges into the current message value.
	/// </summary>
	private static TerritoryIsGiveUpOwnResp Read(TerritoryIsGiveUpOwnResp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryIsGiveUpOwnResp territoryIsGiveUpOwnResp = new TerritoryIsGiveUpOwnResp();
							ProtoReader.NoteObject((object)territoryIsGiveUpOwnResp, b);
							a = territoryIsGiveUpOwnResp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.message, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.message = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TerritoryIsGiveUpOwnResp territoryIsGiveUpOwnResp2 = new TerritoryIsGiveUpOwnResp();
							ProtoReader.NoteObject((object)territoryIsGiveUpOwnResp2, b);
							a = territoryIsGiveUpOwnResp2;
						}
						List<TerritoryMsg> list = a.territoryMsg;
						if (list == null)
						{
							list = new List<TerritoryMsg>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							TerritoryMsg item = Read((TerritoryMsg)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TerritoryIsGiveUpOwnResp territoryIsGiveUpOwnResp3 = new TerritoryIsGiveUpOwnResp();
							ProtoReader.NoteObject((object)territoryIsGiveUpOwnResp3, b);
							a = territoryIsGiveUpOwnResp3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token3, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							TerritoryIsGiveUpOwnResp territoryIsGiveUpOwnResp4 = new TerritoryIsGiveUpOwnResp();
							ProtoReader.NoteObject((object)territoryIsGiveUpOwnResp4, b);
							a = territoryIsGiveUpOwnResp4;
						}
						a.coolTime = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				TerritoryIsGiveUpOwnResp territoryIsGiveUpOwnResp5 = new TerritoryIsGiveUpOwnResp();
				ProtoReader.NoteObject((object)territoryIsGiveUpOwnResp5, b);
				a = territoryIsGiveUpOwnResp5;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryIsGiveUpOwnResp territoryIsGiveUpOwnResp6 = new TerritoryIsGiveUpOwnResp();
			ProtoReader.NoteObject((object)territoryIsGiveUpOwnResp6, b);
			a = territoryIsGiveUpOwnResp6;
		}
		return a;
	}

	/// <summary>
	/// TerritoryMsg writes name, roomLevel, guildName, the view and rob costs with their types,
	/// lordCid as an int64 on tag 8, and tId on tag 9.
	/// </summary>
	private static void Write(TerritoryMsg a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryMsg))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryMsg), ((object)a).GetType());
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int num = a.roomLevel;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		string text2 = a.guildName;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		int num2 = a.viewPay;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		int num3 = a.viewPayType;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		int num4 = a.robPay;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		int num5 = a.robPayType;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(num5, b);
		}
		// lordCid is the only int64 in TerritoryMsg.
		long num6 = a.lordCid;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt64(num6, b);
		}
		int num7 = a.tId;
		if (num7 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt32(num7, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the nine TerritoryMsg fields, using ReadInt64 for lordCid and ReadInt32 for the other
	/// numbers.
	/// </summary>
	private static TerritoryMsg Read(TerritoryMsg a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg, b);
							a = territoryMsg;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg2 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg2, b);
							a = territoryMsg2;
						}
						a.roomLevel = b.ReadInt32();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg3 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg3, b);
							a = territoryMsg3;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.guildName = text2;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg4 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg4, b);
							a = territoryMsg4;
						}
						a.viewPay = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg5 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg5, b);
							a = territoryMsg5;
						}
						a.viewPayType = b.ReadInt32();
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg6 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg6, b);
							a = territoryMsg6;
						}
						a.robPay = b.ReadInt32();
						continue;
					}
				case 7:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg7 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg7, b);
							a = territoryMsg7;
						}
						a.robPayType = b.ReadInt32();
						continue;
					}
				case 8:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg8 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg8, b);
							a = territoryMsg8;
						}
						a.lordCid = b.ReadInt64();
						continue;
					}
				case 9:
					{
						if (a == null)
						{
							TerritoryMsg territoryMsg9 = new TerritoryMsg();
							ProtoReader.NoteObject((object)territoryMsg9, b);
							a = territoryMsg9;
						}
						a.tId = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TerritoryMsg territoryMsg10 = new TerritoryMsg();
				ProtoReader.NoteObject((object)territoryMsg10, b);
				a = territoryMsg10;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryMsg territoryMsg11 = new TerritoryMsg();
			ProtoReader.NoteObject((object)territoryMsg11, b);
			a = territoryMsg11;
		}
		return a;
	}

	/// <summary>
	/// TerritoryReceiveReq carries no modelled fields, so only extension data is written.
	/// </summary>
	private static void Write(TerritoryReceiveReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryReceiveReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryReceiveReq), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Every tag is kept as extension data.
	/// </summary>
	private static TerritoryReceiveReq Read(TerritoryReceiveReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TerritoryReceiveReq territoryReceiveReq = new TerritoryReceiveReq();
				ProtoReader.NoteObject((object)territoryReceiveReq, b);
				a = territoryReceiveReq;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryReceiveReq territoryReceiveReq2 = new TerritoryReceiveReq();
			ProtoReader.NoteObject((object)territoryReceiveReq2, b);
			a = territoryReceiveReq2;
		}
		return a;
	}

	/// <summary>
	/// TerritoryReceiveResp: msg on tag 1 and robResource as an int32 on tag 2.
	/// </summary>
	private static void Write(TerritoryReceiveResp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryReceiveResp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryReceiveResp), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		int num = a.robResource;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg and robResource.
	/// </summary>
	private static TerritoryReceiveResp Read(TerritoryReceiveResp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryReceiveResp territoryReceiveResp = new TerritoryReceiveResp();
							ProtoReader.NoteObject((object)territoryReceiveResp, b);
							a = territoryReceiveResp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TerritoryReceiveResp territoryReceiveResp2 = new TerritoryReceiveResp();
							ProtoReader.NoteObject((object)territoryReceiveResp2, b);
							a = territoryReceiveResp2;
						}
						a.robResource = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TerritoryReceiveResp territoryReceiveResp3 = new TerritoryReceiveResp();
				ProtoReader.NoteObject((object)territoryReceiveResp3, b);
				a = territoryReceiveResp3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryReceiveResp territoryReceiveResp4 = new TerritoryReceiveResp();
			ProtoReader.NoteObject((object)territoryReceiveResp4, b);
			a = territoryReceiveResp4;
		}
		return a;
	}

	/// <summary>
	/// TerritoryRobBattleResultReq has no modelled fields.
	/// </summary>
	private static void Write(TerritoryRobBattleResultReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryRobBattleResultReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryRobBattleResultReq), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Every field read is kept as extension data, so a later Write reproduces it.
	/// </summary>
	private static TerritoryRobBattleResultReq Read(TerritoryRobBattleResultReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TerritoryRobBattleResultReq territoryRobBattleResultReq = new TerritoryRobBattleResultReq();
				ProtoReader.NoteObject((object)territoryRobBattleResultReq, b);
				a = territoryRobBattleResultReq;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryRobBattleResultReq territoryRobBattleResultReq2 = new TerritoryRobBattleResultReq();
			ProtoReader.NoteObject((object)territoryRobBattleResultReq2, b);
			a = territoryRobBattleResultReq2;
		}
		return a;
	}

	/// <summary>
	/// TerritoryRobBattleResultResp writes message (nested) on tag 1, repeated TerritoryMsg on tag
	/// 2, player on tag 3, result as an int32 on tag 4, and coolTime as an int64 on tag 5.
	/// </summary>
	private static void Write(TerritoryRobBattleResultResp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryRobBattleResultResp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryRobBattleResultResp), ((object)a).GetType());
		}
		Message obj = a.message;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		if (a.territoryMsg != null)
		{
			List<TerritoryMsg> list = a.territoryMsg;
			foreach (TerritoryMsg item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((TerritoryMsg)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		int num = a.result;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		long num2 = a.coolTime;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads TerritoryViewResp over fourteen tags: msg, lordCid, name, robTime, lordName,
	/// protectTime, outputDes, robResource, battle, guildGold, guildName, robPay, robPayType and a
	/// nested player on tag 14.
	/// </summary>
	private static TerritoryViewResp Read(TerritoryViewResp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp, b);
							a = territoryViewResp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp2 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp2, b);
							a = territoryViewResp2;
						}
						// lordCid, robTime and protectTime are 64-bit reads; the other numbers are
						// int32.
						a.lordCid = b.ReadInt64();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp3 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp3, b);
							a = territoryViewResp3;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp4 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp4, b);
							a = territoryViewResp4;
						}
						a.robTime = b.ReadInt64();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp5 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp5, b);
							a = territoryViewResp5;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.lordName = text2;
						}
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp6 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp6, b);
							a = territoryViewResp6;
						}
						a.protectTime = b.ReadInt64();
						continue;
					}
				case 7:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp7 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp7, b);
							a = territoryViewResp7;
						}
						string text3 = b.ReadString();
						if (text3 != null)
						{
							a.outputDes = text3;
						}
						continue;
					}
				case 8:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp8 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp8, b);
							a = territoryViewResp8;
						}
						a.robResource = b.ReadInt32();
						continue;
					}
				case 9:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp9 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp9, b);
							a = territoryViewResp9;
						}
						a.battle = b.ReadInt32();
						continue;
					}
				case 10:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp10 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp10, b);
							a = territoryViewResp10;
						}
						a.guildGold = b.ReadInt32();
						continue;
					}
				case 11:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp11 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp11, b);
							a = territoryViewResp11;
						}
						string text4 = b.ReadString();
						if (text4 != null)
						{
							a.guildName = text4;
						}
						continue;
					}
				case 12:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp12 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp12, b);
							a = territoryViewResp12;
						}
						a.robPay = b.ReadInt32();
						continue;
					}
				case 13:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp13 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp13, b);
							a = territoryViewResp13;
						}
						a.robPayType = b.ReadInt32();
						continue;
					}
				case 14:
					{
						if (a == null)
						{
							TerritoryViewResp territoryViewResp14 = new TerritoryViewResp();
							ProtoReader.NoteObject((object)territoryViewResp14, b);
							a = territoryViewResp14;
						}
						// player uses the highest tag, 14, whose header (14 << 3) | 2 = 0x72 still
						// fits one byte. Like other nested fields, it merges into any existing
						// Player.
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token2, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
			}
			if (a == null)
			{
				TerritoryViewResp territoryViewResp15 = new TerritoryViewResp();
				ProtoReader.NoteObject((object)territoryViewResp15, b);
				a = territoryViewResp15;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryViewResp territoryViewResp16 = new TerritoryViewResp();
			ProtoReader.NoteObject((object)territoryViewResp16, b);
			a = territoryViewResp16;
		}
		return a;
	}

	/// <summary>
	/// TerritoryViewSelfReq has no modelled fields.
	/// </summary>
	private static void Write(TerritoryViewSelfReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryViewSelfReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryViewSelfReq), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Only extension data is collected.
	/// </summary>
	private static TerritoryViewSelfReq Read(TerritoryViewSelfReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TerritoryViewSelfReq territoryViewSelfReq = new TerritoryViewSelfReq();
				ProtoReader.NoteObject((object)territoryViewSelfReq, b);
				a = territoryViewSelfReq;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryViewSelfReq territoryViewSelfReq2 = new TerritoryViewSelfReq();
			ProtoReader.NoteObject((object)territoryViewSelfReq2, b);
			a = territoryViewSelfReq2;
		}
		return a;
	}

	/// <summary>
	/// TerritoryViewSelfResp writes message nested on tag 1, name, robTime and protectTime as
	/// int64, outputDes, robResource, and repeated TerritoryRule on tag 7.
	/// </summary>
	private static void Write(TerritoryViewSelfResp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TerritoryViewSelfResp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TerritoryViewSelfResp), ((object)a).GetType());
		}
		Message obj = a.message;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		string text = a.name;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		long num = a.robTime;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		long num2 = a.protectTime;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(num2, b);
		}
		string text2 = a.outputDes;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		int num3 = a.robResource;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		if (a.contents != null)
		{
			List<TerritoryRule> list = a.contents;
			foreach (TerritoryRule item in list)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((TerritoryRule)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the seven TerritoryViewSelfResp fields. Tag 7 collects TerritoryRule elements fresh
	/// from null.
	/// </summary>
	private static TerritoryViewSelfResp Read(TerritoryViewSelfResp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp, b);
							a = territoryViewSelfResp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.message, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.message = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp2 = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp2, b);
							a = territoryViewSelfResp2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.name = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp3 = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp3, b);
							a = territoryViewSelfResp3;
						}
						a.robTime = b.ReadInt64();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp4 = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp4, b);
							a = territoryViewSelfResp4;
						}
						a.protectTime = b.ReadInt64();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp5 = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp5, b);
							a = territoryViewSelfResp5;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.outputDes = text2;
						}
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp6 = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp6, b);
							a = territoryViewSelfResp6;
						}
						a.robResource = b.ReadInt32();
						continue;
					}
				case 7:
					{
						if (a == null)
						{
							TerritoryViewSelfResp territoryViewSelfResp7 = new TerritoryViewSelfResp();
							ProtoReader.NoteObject((object)territoryViewSelfResp7, b);
							a = territoryViewSelfResp7;
						}
						List<TerritoryRule> list = a.contents;
						if (list == null)
						{
							list = new List<TerritoryRule>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							TerritoryRule item = Read((TerritoryRule)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				TerritoryViewSelfResp territoryViewSelfResp8 = new TerritoryViewSelfResp();
				ProtoReader.NoteObject((object)territoryViewSelfResp8, b);
				a = territoryViewSelfResp8;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TerritoryViewSelfResp territoryViewSelfResp9 = new TerritoryViewSelfResp();
			ProtoReader.NoteObject((object)territoryViewSelfResp9, b);
			a = territoryViewSelfResp9;
		}
		return a;
	}

	/// <summary>
	/// TopAcList carries no modelled fields.
	/// </summary>
	private static void Write(TopAcList a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TopAcList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TopAcList), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Collects every field as extension data.
	/// </summary>
	private static TopAcList Read(TopAcList a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TopAcList topAcList = new TopAcList();
				ProtoReader.NoteObject((object)topAcList, b);
				a = topAcList;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TopAcList topAcList2 = new TopAcList();
			ProtoReader.NoteObject((object)topAcList2, b);
			a = topAcList2;
		}
		return a;
	}

	/// <summary>
	/// TopAttackList carries no modelled fields.
	/// </summary>
	private static void Write(TopAttackList a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TopAttackList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TopAttackList), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Collects every field as extension data.
	/// </summary>
	private static TopAttackList Read(TopAttackList a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TopAttackList topAttackList = new TopAttackList();
				ProtoReader.NoteObject((object)topAttackList, b);
				a = topAttackList;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TopAttackList topAttackList2 = new TopAttackList();
			ProtoReader.NoteObject((object)topAttackList2, b);
			a = topAttackList2;
		}
		return a;
	}

	/// <summary>
	/// TopLevelList carries no modelled fields.
	/// </summary>
	private static void Write(TopLevelList a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TopLevelList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TopLevelList), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Collects every field as extension data.
	/// </summary>
	private static TopLevelList Read(TopLevelList a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TopLevelList topLevelList = new TopLevelList();
				ProtoReader.NoteObject((object)topLevelList, b);
				a = topLevelList;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TopLevelList topLevelList2 = new TopLevelList();
			ProtoReader.NoteObject((object)topLevelList2, b);
			a = topLevelList2;
		}
		return a;
	}

	/// <summary>
	/// TowerRewardInfo: layer as an int32, exp as an int64 and gold as an int32 on tags 1 to 3. It
	/// serves as babelResultInfo.exp above.
	/// </summary>
	private static void Write(TowerRewardInfo a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TowerRewardInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TowerRewardInfo), ((object)a).GetType());
		}
		int num = a.layer;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		long num2 = a.exp;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(num2, b);
		}
		int num3 = a.gold;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads layer, exp and gold. exp needs ReadInt64 because it is written with WriteInt64.
	/// </summary>
	private static TowerRewardInfo Read(TowerRewardInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TowerRewardInfo towerRewardInfo = new TowerRewardInfo();
							ProtoReader.NoteObject((object)towerRewardInfo, b);
							a = towerRewardInfo;
						}
						a.layer = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TowerRewardInfo towerRewardInfo2 = new TowerRewardInfo();
							ProtoReader.NoteObject((object)towerRewardInfo2, b);
							a = towerRewardInfo2;
						}
						a.exp = b.ReadInt64();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TowerRewardInfo towerRewardInfo3 = new TowerRewardInfo();
							ProtoReader.NoteObject((object)towerRewardInfo3, b);
							a = towerRewardInfo3;
						}
						a.gold = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TowerRewardInfo towerRewardInfo4 = new TowerRewardInfo();
				ProtoReader.NoteObject((object)towerRewardInfo4, b);
				a = towerRewardInfo4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TowerRewardInfo towerRewardInfo5 = new TowerRewardInfo();
			ProtoReader.NoteObject((object)towerRewardInfo5, b);
			a = towerRewardInfo5;
		}
		return a;
	}

	/// <summary>
	/// TradeConfirm: cid as an int64 and result as an int32.
	/// </summary>
	private static void Write(TradeConfirm a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeConfirm))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeConfirm), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		int num2 = a.result;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid and result.
	/// </summary>
	private static TradeConfirm Read(TradeConfirm a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeConfirm tradeConfirm = new TradeConfirm();
							ProtoReader.NoteObject((object)tradeConfirm, b);
							a = tradeConfirm;
						}
						a.cid = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeConfirm tradeConfirm2 = new TradeConfirm();
							ProtoReader.NoteObject((object)tradeConfirm2, b);
							a = tradeConfirm2;
						}
						a.result = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TradeConfirm tradeConfirm3 = new TradeConfirm();
				ProtoReader.NoteObject((object)tradeConfirm3, b);
				a = tradeConfirm3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeConfirm tradeConfirm4 = new TradeConfirm();
			ProtoReader.NoteObject((object)tradeConfirm4, b);
			a = tradeConfirm4;
		}
		return a;
	}

	/// <summary>
	/// TradeExecuted: key and trade, both int32. Example: key 5 and trade 1 encode as 0x08 0x05
	/// 0x10 0x01.
	/// </summary>
	private static void Write(TradeExecuted a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeExecuted))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeExecuted), ((object)a).GetType());
		}
		int num = a.key;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.trade;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads key and trade.
	/// </summary>
	private static TradeExecuted Read(TradeExecuted a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeExecuted tradeExecuted = new TradeExecuted();
							ProtoReader.NoteObject((object)tradeExecuted, b);
							a = tradeExecuted;
						}
						a.key = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeExecuted tradeExecuted2 = new TradeExecuted();
							ProtoReader.NoteObject((object)tradeExecuted2, b);
							a = tradeExecuted2;
						}
						a.trade = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TradeExecuted tradeExecuted3 = new TradeExecuted();
				ProtoReader.NoteObject((object)tradeExecuted3, b);
				a = tradeExecuted3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeExecuted tradeExecuted4 = new TradeExecuted();
			ProtoReader.NoteObject((object)tradeExecuted4, b);
			a = tradeExecuted4;
		}
		return a;
	}

	/// <summary>
	/// TradeExecutedNotice has no modelled fields.
	/// </summary>
	private static void Write(TradeExecutedNotice a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeExecutedNotice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeExecutedNotice), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Every tag is kept as extension data.
	/// </summary>
	private static TradeExecutedNotice Read(TradeExecutedNotice a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				TradeExecutedNotice tradeExecutedNotice = new TradeExecutedNotice();
				ProtoReader.NoteObject((object)tradeExecutedNotice, b);
				a = tradeExecutedNotice;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeExecutedNotice tradeExecutedNotice2 = new TradeExecutedNotice();
			ProtoReader.NoteObject((object)tradeExecutedNotice2, b);
			a = tradeExecutedNotice2;
		}
		return a;
	}

	/// <summary>
	/// TradeExit: cid as an int64 on tag 1.
	/// </summary>
	private static void Write(TradeExit a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeExit))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeExit), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid.
	/// </summary>
	private static TradeExit Read(TradeExit a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeExit tradeExit = new TradeExit();
							ProtoReader.NoteObject((object)tradeExit, b);
							a = tradeExit;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				TradeExit tradeExit2 = new TradeExit();
				ProtoReader.NoteObject((object)tradeExit2, b);
				a = tradeExit2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeExit tradeExit3 = new TradeExit();
			ProtoReader.NoteObject((object)tradeExit3, b);
			a = tradeExit3;
		}
		return a;
	}

	/// <summary>
	/// TradeGoodsNotice writes key as an int32 on tag 1, gold as an int64 on tag 2, and a repeated
	/// BagItem itemArr on tag 3. Each item is written by the BagItem overload above.
	/// </summary>
	private static void Write(TradeGoodsNotice a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeGoodsNotice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeGoodsNotice), ((object)a).GetType());
		}
		int num = a.key;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		long num2 = a.gold;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(num2, b);
		}
		if (a.itemArr != null)
		{
			List<BagItem> list = a.itemArr;
			foreach (BagItem item in list)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((BagItem)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads key, gold and a run of BagItem records, each decoded by the BagItem reader.
	/// </summary>
	private static TradeGoodsNotice Read(TradeGoodsNotice a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeGoodsNotice tradeGoodsNotice = new TradeGoodsNotice();
							ProtoReader.NoteObject((object)tradeGoodsNotice, b);
							a = tradeGoodsNotice;
						}
						a.key = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeGoodsNotice tradeGoodsNotice2 = new TradeGoodsNotice();
							ProtoReader.NoteObject((object)tradeGoodsNotice2, b);
							a = tradeGoodsNotice2;
						}
						a.gold = b.ReadInt64();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TradeGoodsNotice tradeGoodsNotice3 = new TradeGoodsNotice();
							ProtoReader.NoteObject((object)tradeGoodsNotice3, b);
							a = tradeGoodsNotice3;
						}
						List<BagItem> list = a.itemArr;
						if (list == null)
						{
							list = new List<BagItem>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							BagItem item = Read((BagItem)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				TradeGoodsNotice tradeGoodsNotice4 = new TradeGoodsNotice();
				ProtoReader.NoteObject((object)tradeGoodsNotice4, b);
				a = tradeGoodsNotice4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeGoodsNotice tradeGoodsNotice5 = new TradeGoodsNotice();
			ProtoReader.NoteObject((object)tradeGoodsNotice5, b);
			a = tradeGoodsNotice5;
		}
		return a;
	}

	/// <summary>
	/// TradeLaunch: cid as an int64 on tag 1.
	/// </summary>
	private static void Write(TradeLaunch a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeLaunch))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeLaunch), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid.
	/// </summary>
	private static TradeLaunch Read(TradeLaunch a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeLaunch tradeLaunch = new TradeLaunch();
							ProtoReader.NoteObject((object)tradeLaunch, b);
							a = tradeLaunch;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				TradeLaunch tradeLaunch2 = new TradeLaunch();
				ProtoReader.NoteObject((object)tradeLaunch2, b);
				a = tradeLaunch2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeLaunch tradeLaunch3 = new TradeLaunch();
			ProtoReader.NoteObject((object)tradeLaunch3, b);
			a = tradeLaunch3;
		}
		return a;
	}

	/// <summary>
	/// TradeLaunchNotice: one nested CharacterShow on tag 1.
	/// </summary>
	private static void Write(TradeLaunchNotice a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeLaunchNotice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeLaunchNotice), ((object)a).GetType());
		}
		CharacterShow obj = a.characterShow;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((CharacterShow)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads characterShow as a sub-item.
	/// </summary>
	private static TradeLaunchNotice Read(TradeLaunchNotice a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeLaunchNotice tradeLaunchNotice = new TradeLaunchNotice();
							ProtoReader.NoteObject((object)tradeLaunchNotice, b);
							a = tradeLaunchNotice;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						CharacterShow characterShow = Read(a.characterShow, b);
						ProtoReader.EndSubItem(token, b);
						if (characterShow != null)
						{
							a.characterShow = characterShow;
						}
						continue;
					}
			}
			if (a == null)
			{
				TradeLaunchNotice tradeLaunchNotice2 = new TradeLaunchNotice();
				ProtoReader.NoteObject((object)tradeLaunchNotice2, b);
				a = tradeLaunchNotice2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeLaunchNotice tradeLaunchNotice3 = new TradeLaunchNotice();
			ProtoReader.NoteObject((object)tradeLaunchNotice3, b);
			a = tradeLaunchNotice3;
		}
		return a;
	}

	private static void Write(TradeLock a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeLock))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeLock), ((object)a).GetType());
		}
		int num = a.key;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.@lock;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads key and lock.
	/// </summary>
	private static TradeLock Read(TradeLock a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeLock tradeLock = new TradeLock();
							ProtoReader.NoteObject((object)tradeLock, b);
							a = tradeLock;
						}
						a.key = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeLock tradeLock2 = new TradeLock();
							ProtoReader.NoteObject((object)tradeLock2, b);
							a = tradeLock2;
						}
						a.@lock = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TradeLock tradeLock3 = new TradeLock();
				ProtoReader.NoteObject((object)tradeLock3, b);
				a = tradeLock3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeLock tradeLock4 = new TradeLock();
			ProtoReader.NoteObject((object)tradeLock4, b);
			a = tradeLock4;
		}
		return a;
	}

	/// <summary>
	/// TradeLockNotice: lock as an int32 on tag 1.
	/// </summary>
	private static void Write(TradeLockNotice a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeLockNotice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeLockNotice), ((object)a).GetType());
		}
		int num = a.@lock;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads lock.
	/// </summary>
	private static TradeLockNotice Read(TradeLockNotice a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeLockNotice tradeLockNotice = new TradeLockNotice();
							ProtoReader.NoteObject((object)tradeLockNotice, b);
							a = tradeLockNotice;
						}
						a.@lock = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TradeLockNotice tradeLockNotice2 = new TradeLockNotice();
				ProtoReader.NoteObject((object)tradeLockNotice2, b);
				a = tradeLockNotice2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeLockNotice tradeLockNotice3 = new TradeLockNotice();
			ProtoReader.NoteObject((object)tradeLockNotice3, b);
			a = tradeLockNotice3;
		}
		return a;
	}

	/// <summary>
	/// TradeModifyGoods: gold as an int64 on tag 1 and the repeated BagItem itemArr on tag 2.
	/// Compared with TradeGoodsNotice, there is no key and each field sits one tag lower.
	/// </summary>
	private static void Write(TradeModifyGoods a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeModifyGoods))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeModifyGoods), ((object)a).GetType());
		}
		long num = a.gold;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		if (a.itemArr != null)
		{
			List<BagItem> list = a.itemArr;
			foreach (BagItem item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((BagItem)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads gold and the BagItem run.
	/// </summary>
	private static TradeModifyGoods Read(TradeModifyGoods a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeModifyGoods tradeModifyGoods = new TradeModifyGoods();
							ProtoReader.NoteObject((object)tradeModifyGoods, b);
							a = tradeModifyGoods;
						}
						a.gold = b.ReadInt64();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeModifyGoods tradeModifyGoods2 = new TradeModifyGoods();
							ProtoReader.NoteObject((object)tradeModifyGoods2, b);
							a = tradeModifyGoods2;
						}
						List<BagItem> list = a.itemArr;
						if (list == null)
						{
							list = new List<BagItem>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							BagItem item = Read((BagItem)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				TradeModifyGoods tradeModifyGoods3 = new TradeModifyGoods();
				ProtoReader.NoteObject((object)tradeModifyGoods3, b);
				a = tradeModifyGoods3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeModifyGoods tradeModifyGoods4 = new TradeModifyGoods();
			ProtoReader.NoteObject((object)tradeModifyGoods4, b);
			a = tradeModifyGoods4;
		}
		return a;
	}

	/// <summary>
	/// TradeResult: msg, bag and player nested on tags 1 to 3.
	/// </summary>
	private static void Write(TradeResult a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeResult), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		HallRspForOpenBag obj2 = a.bag;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((HallRspForOpenBag)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		Player obj3 = a.player;
		if (obj3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj3, b);
			Write((Player)obj3, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the three nested messages, each merging into its current value.
	/// </summary>
	private static TradeResult Read(TradeResult a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeResult tradeResult = new TradeResult();
							ProtoReader.NoteObject((object)tradeResult, b);
							a = tradeResult;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeResult tradeResult2 = new TradeResult();
							ProtoReader.NoteObject((object)tradeResult2, b);
							a = tradeResult2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						HallRspForOpenBag hallRspForOpenBag = Read(a.bag, b);
						ProtoReader.EndSubItem(token2, b);
						if (hallRspForOpenBag != null)
						{
							a.bag = hallRspForOpenBag;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TradeResult tradeResult3 = new TradeResult();
							ProtoReader.NoteObject((object)tradeResult3, b);
							a = tradeResult3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token3, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
			}
			if (a == null)
			{
				TradeResult tradeResult4 = new TradeResult();
				ProtoReader.NoteObject((object)tradeResult4, b);
				a = tradeResult4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeResult tradeResult5 = new TradeResult();
			ProtoReader.NoteObject((object)tradeResult5, b);
			a = tradeResult5;
		}
		return a;
	}

	/// <summary>
	/// TradeRspForExecuted: msg on tag 1.
	/// </summary>
	private static void Write(TradeRspForExecuted a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeRspForExecuted))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeRspForExecuted), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg.
	/// </summary>
	private static TradeRspForExecuted Read(TradeRspForExecuted a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeRspForExecuted tradeRspForExecuted = new TradeRspForExecuted();
							ProtoReader.NoteObject((object)tradeRspForExecuted, b);
							a = tradeRspForExecuted;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				TradeRspForExecuted tradeRspForExecuted2 = new TradeRspForExecuted();
				ProtoReader.NoteObject((object)tradeRspForExecuted2, b);
				a = tradeRspForExecuted2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeRspForExecuted tradeRspForExecuted3 = new TradeRspForExecuted();
			ProtoReader.NoteObject((object)tradeRspForExecuted3, b);
			a = tradeRspForExecuted3;
		}
		return a;
	}

	/// <summary>
	/// TradeRspForLaunch: msg, characterShow and key as an int32 on tags 1 to 3.
	/// </summary>
	private static void Write(TradeRspForLaunch a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeRspForLaunch))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeRspForLaunch), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		CharacterShow obj2 = a.characterShow;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((CharacterShow)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		int num = a.key;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg, characterShow and key.
	/// </summary>
	private static TradeRspForLaunch Read(TradeRspForLaunch a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeRspForLaunch tradeRspForLaunch = new TradeRspForLaunch();
							ProtoReader.NoteObject((object)tradeRspForLaunch, b);
							a = tradeRspForLaunch;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							TradeRspForLaunch tradeRspForLaunch2 = new TradeRspForLaunch();
							ProtoReader.NoteObject((object)tradeRspForLaunch2, b);
							a = tradeRspForLaunch2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						CharacterShow characterShow = Read(a.characterShow, b);
						ProtoReader.EndSubItem(token2, b);
						if (characterShow != null)
						{
							a.characterShow = characterShow;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							TradeRspForLaunch tradeRspForLaunch3 = new TradeRspForLaunch();
							ProtoReader.NoteObject((object)tradeRspForLaunch3, b);
							a = tradeRspForLaunch3;
						}
						a.key = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TradeRspForLaunch tradeRspForLaunch4 = new TradeRspForLaunch();
				ProtoReader.NoteObject((object)tradeRspForLaunch4, b);
				a = tradeRspForLaunch4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeRspForLaunch tradeRspForLaunch5 = new TradeRspForLaunch();
			ProtoReader.NoteObject((object)tradeRspForLaunch5, b);
			a = tradeRspForLaunch5;
		}
		return a;
	}

	/// <summary>
	/// TradeRspForLock: msg on tag 1.
	/// </summary>
	private static void Write(TradeRspForLock a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeRspForLock))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeRspForLock), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg.
	/// </summary>
	private static TradeRspForLock Read(TradeRspForLock a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeRspForLock tradeRspForLock = new TradeRspForLock();
							ProtoReader.NoteObject((object)tradeRspForLock, b);
							a = tradeRspForLock;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				TradeRspForLock tradeRspForLock2 = new TradeRspForLock();
				ProtoReader.NoteObject((object)tradeRspForLock2, b);
				a = tradeRspForLock2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeRspForLock tradeRspForLock3 = new TradeRspForLock();
			ProtoReader.NoteObject((object)tradeRspForLock3, b);
			a = tradeRspForLock3;
		}
		return a;
	}

	/// <summary>
	/// TradeRspForModifyGoods: key as an int32 on tag 1.
	/// </summary>
	private static void Write(TradeRspForModifyGoods a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TradeRspForModifyGoods))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TradeRspForModifyGoods), ((object)a).GetType());
		}
		int num = a.key;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads key.
	/// </summary>
	private static TradeRspForModifyGoods Read(TradeRspForModifyGoods a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TradeRspForModifyGoods tradeRspForModifyGoods = new TradeRspForModifyGoods();
							ProtoReader.NoteObject((object)tradeRspForModifyGoods, b);
							a = tradeRspForModifyGoods;
						}
						a.key = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				TradeRspForModifyGoods tradeRspForModifyGoods2 = new TradeRspForModifyGoods();
				ProtoReader.NoteObject((object)tradeRspForModifyGoods2, b);
				a = tradeRspForModifyGoods2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TradeRspForModifyGoods tradeRspForModifyGoods3 = new TradeRspForModifyGoods();
			ProtoReader.NoteObject((object)tradeRspForModifyGoods3, b);
			a = tradeRspForModifyGoods3;
		}
		return a;
	}

	/// <summary>
	/// TryPk: cid as an int64 on tag 1.
	/// </summary>
	private static void Write(TryPk a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(TryPk))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TryPk), ((object)a).GetType());
		}
		long num = a.cid;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads cid.
	/// </summary>
	private static TryPk Read(TryPk a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							TryPk tryPk = new TryPk();
							ProtoReader.NoteObject((object)tryPk, b);
							a = tryPk;
						}
						a.cid = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				TryPk tryPk2 = new TryPk();
				ProtoReader.NoteObject((object)tryPk2, b);
				a = tryPk2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			TryPk tryPk3 = new TryPk();
			ProtoReader.NoteObject((object)tryPk3, b);
			a = tryPk3;
		}
		return a;
	}

	/// <summary>
	/// UnLockLevel: id and level as int32 on tags 1 and 2.
	/// </summary>
	private static void Write(UnLockLevel a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UnLockLevel))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnLockLevel), ((object)a).GetType());
		}
		int num = a.id;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.level;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads id and level.
	/// </summary>
	private static UnLockLevel Read(UnLockLevel a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							UnLockLevel unLockLevel = new UnLockLevel();
							ProtoReader.NoteObject((object)unLockLevel, b);
							a = unLockLevel;
						}
						a.id = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							UnLockLevel unLockLevel2 = new UnLockLevel();
							ProtoReader.NoteObject((object)unLockLevel2, b);
							a = unLockLevel2;
						}
						a.level = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				UnLockLevel unLockLevel3 = new UnLockLevel();
				ProtoReader.NoteObject((object)unLockLevel3, b);
				a = unLockLevel3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UnLockLevel unLockLevel4 = new UnLockLevel();
			ProtoReader.NoteObject((object)unLockLevel4, b);
			a = unLockLevel4;
		}
		return a;
	}

	/// <summary>
	/// UnlockMoZun has the same layout as AttackMoZun: moZunId as an int32 on tag 1.
	/// </summary>
	private static void Write(UnlockMoZun a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UnlockMoZun))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UnlockMoZun), ((object)a).GetType());
		}
		int num = a.moZunId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads moZunId.
	/// </summary>
	private static UnlockMoZun Read(UnlockMoZun a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							UnlockMoZun unlockMoZun = new UnlockMoZun();
							ProtoReader.NoteObject((object)unlockMoZun, b);
							a = unlockMoZun;
						}
						a.moZunId = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				UnlockMoZun unlockMoZun2 = new UnlockMoZun();
				ProtoReader.NoteObject((object)unlockMoZun2, b);
				a = unlockMoZun2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UnlockMoZun unlockMoZun3 = new UnlockMoZun();
			ProtoReader.NoteObject((object)unlockMoZun3, b);
			a = unlockMoZun3;
		}
		return a;
	}

	/// <summary>
	/// UpdateHookTime has no modelled fields.
	/// </summary>
	private static void Write(UpdateHookTime a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UpdateHookTime))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpdateHookTime), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Every tag is kept as extension data.
	/// </summary>
	private static UpdateHookTime Read(UpdateHookTime a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				UpdateHookTime updateHookTime = new UpdateHookTime();
				ProtoReader.NoteObject((object)updateHookTime, b);
				a = updateHookTime;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UpdateHookTime updateHookTime2 = new UpdateHookTime();
			ProtoReader.NoteObject((object)updateHookTime2, b);
			a = updateHookTime2;
		}
		return a;
	}

	/// <summary>
	/// UpgradeGuildSkillReq: skillId as an int32 on tag 1.
	/// </summary>
	private static void Write(UpgradeGuildSkillReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UpgradeGuildSkillReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpgradeGuildSkillReq), ((object)a).GetType());
		}
		int num = a.skillId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads skillId.
	/// </summary>
	private static UpgradeGuildSkillReq Read(UpgradeGuildSkillReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							UpgradeGuildSkillReq upgradeGuildSkillReq = new UpgradeGuildSkillReq();
							ProtoReader.NoteObject((object)upgradeGuildSkillReq, b);
							a = upgradeGuildSkillReq;
						}
						a.skillId = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				UpgradeGuildSkillReq upgradeGuildSkillReq2 = new UpgradeGuildSkillReq();
				ProtoReader.NoteObject((object)upgradeGuildSkillReq2, b);
				a = upgradeGuildSkillReq2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UpgradeGuildSkillReq upgradeGuildSkillReq3 = new UpgradeGuildSkillReq();
			ProtoReader.NoteObject((object)upgradeGuildSkillReq3, b);
			a = upgradeGuildSkillReq3;
		}
		return a;
	}

	/// <summary>
	/// UpgradeGuildSkillRes writes msg, repeated GuildSkillInfo, player, contribute and materials
	/// as int64, and skillId as an int32, on tags 1 to 6.
	/// </summary>
	private static void Write(UpgradeGuildSkillRes a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UpgradeGuildSkillRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpgradeGuildSkillRes), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		if (a.guildSkillList != null)
		{
			List<GuildSkillInfo> list = a.guildSkillList;
			foreach (GuildSkillInfo item in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((GuildSkillInfo)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		long num = a.contribute;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		long num2 = a.materials;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(num2, b);
		}
		int num3 = a.skillId;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the six fields, with contribute and materials through ReadInt64.
	/// </summary>
	private static UpgradeGuildSkillRes Read(UpgradeGuildSkillRes a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							UpgradeGuildSkillRes upgradeGuildSkillRes = new UpgradeGuildSkillRes();
							ProtoReader.NoteObject((object)upgradeGuildSkillRes, b);
							a = upgradeGuildSkillRes;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							UpgradeGuildSkillRes upgradeGuildSkillRes2 = new UpgradeGuildSkillRes();
							ProtoReader.NoteObject((object)upgradeGuildSkillRes2, b);
							a = upgradeGuildSkillRes2;
						}
						List<GuildSkillInfo> list = a.guildSkillList;
						if (list == null)
						{
							list = new List<GuildSkillInfo>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							GuildSkillInfo item = Read((GuildSkillInfo)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							UpgradeGuildSkillRes upgradeGuildSkillRes3 = new UpgradeGuildSkillRes();
							ProtoReader.NoteObject((object)upgradeGuildSkillRes3, b);
							a = upgradeGuildSkillRes3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token3, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							UpgradeGuildSkillRes upgradeGuildSkillRes4 = new UpgradeGuildSkillRes();
							ProtoReader.NoteObject((object)upgradeGuildSkillRes4, b);
							a = upgradeGuildSkillRes4;
						}
						a.contribute = b.ReadInt64();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							UpgradeGuildSkillRes upgradeGuildSkillRes5 = new UpgradeGuildSkillRes();
							ProtoReader.NoteObject((object)upgradeGuildSkillRes5, b);
							a = upgradeGuildSkillRes5;
						}
						a.materials = b.ReadInt64();
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							UpgradeGuildSkillRes upgradeGuildSkillRes6 = new UpgradeGuildSkillRes();
							ProtoReader.NoteObject((object)upgradeGuildSkillRes6, b);
							a = upgradeGuildSkillRes6;
						}
						a.skillId = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				UpgradeGuildSkillRes upgradeGuildSkillRes7 = new UpgradeGuildSkillRes();
				ProtoReader.NoteObject((object)upgradeGuildSkillRes7, b);
				a = upgradeGuildSkillRes7;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UpgradeGuildSkillRes upgradeGuildSkillRes8 = new UpgradeGuildSkillRes();
			ProtoReader.NoteObject((object)upgradeGuildSkillRes8, b);
			a = upgradeGuildSkillRes8;
		}
		return a;
	}

	/// <summary>
	/// UpLevelMoZun has no modelled fields.
	/// </summary>
	private static void Write(UpLevelMoZun a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UpLevelMoZun))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UpLevelMoZun), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Every tag is kept as extension data.
	/// </summary>
	private static UpLevelMoZun Read(UpLevelMoZun a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				UpLevelMoZun upLevelMoZun = new UpLevelMoZun();
				ProtoReader.NoteObject((object)upLevelMoZun, b);
				a = upLevelMoZun;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UpLevelMoZun upLevelMoZun2 = new UpLevelMoZun();
			ProtoReader.NoteObject((object)upLevelMoZun2, b);
			a = upLevelMoZun2;
		}
		return a;
	}

	/// <summary>
	/// UseSandglassPotionReq: serId as an int64 on tag 1.
	/// </summary>
	private static void Write(UseSandglassPotionReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UseSandglassPotionReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UseSandglassPotionReq), ((object)a).GetType());
		}
		long num = a.serId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads serId.
	/// </summary>
	private static UseSandglassPotionReq Read(UseSandglassPotionReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							UseSandglassPotionReq useSandglassPotionReq = new UseSandglassPotionReq();
							ProtoReader.NoteObject((object)useSandglassPotionReq, b);
							a = useSandglassPotionReq;
						}
						a.serId = b.ReadInt64();
						continue;
					}
			}
			if (a == null)
			{
				UseSandglassPotionReq useSandglassPotionReq2 = new UseSandglassPotionReq();
				ProtoReader.NoteObject((object)useSandglassPotionReq2, b);
				a = useSandglassPotionReq2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UseSandglassPotionReq useSandglassPotionReq3 = new UseSandglassPotionReq();
			ProtoReader.NoteObject((object)useSandglassPotionReq3, b);
			a = useSandglassPotionReq3;
		}
		return a;
	}

	/// <summary>
	/// UseSandglassPotionRsp: msg and bag nested on tags 1 and 2, and remaintime as an int32 on tag
	/// 3.
	/// </summary>
	private static void Write(UseSandglassPotionRsp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(UseSandglassPotionRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(UseSandglassPotionRsp), ((object)a).GetType());
		}
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		HallRspForOpenBag obj2 = a.bag;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((HallRspForOpenBag)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		int num = a.remaintime;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads msg, bag and remaintime.
	/// </summary>
	private static UseSandglassPotionRsp Read(UseSandglassPotionRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							UseSandglassPotionRsp useSandglassPotionRsp = new UseSandglassPotionRsp();
							ProtoReader.NoteObject((object)useSandglassPotionRsp, b);
							a = useSandglassPotionRsp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							UseSandglassPotionRsp useSandglassPotionRsp2 = new UseSandglassPotionRsp();
							ProtoReader.NoteObject((object)useSandglassPotionRsp2, b);
							a = useSandglassPotionRsp2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						HallRspForOpenBag hallRspForOpenBag = Read(a.bag, b);
						ProtoReader.EndSubItem(token2, b);
						if (hallRspForOpenBag != null)
						{
							a.bag = hallRspForOpenBag;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							UseSandglassPotionRsp useSandglassPotionRsp3 = new UseSandglassPotionRsp();
							ProtoReader.NoteObject((object)useSandglassPotionRsp3, b);
							a = useSandglassPotionRsp3;
						}
						a.remaintime = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				UseSandglassPotionRsp useSandglassPotionRsp4 = new UseSandglassPotionRsp();
				ProtoReader.NoteObject((object)useSandglassPotionRsp4, b);
				a = useSandglassPotionRsp4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			UseSandglassPotionRsp useSandglassPotionRsp5 = new UseSandglassPotionRsp();
			ProtoReader.NoteObject((object)useSandglassPotionRsp5, b);
			a = useSandglassPotionRsp5;
		}
		return a;
	}

	/// <summary>
	/// VersionFunctionRes: the repeated FunctionStatus list, itself named list, on tag 1.
	/// </summary>
	private static void Write(VersionFunctionRes a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(VersionFunctionRes))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(VersionFunctionRes), ((object)a).GetType());
		}
		if (a.list != null)
		{
			List<FunctionStatus> list = a.list;
			foreach (FunctionStatus item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((FunctionStatus)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads a run of FunctionStatus records.
	/// </summary>
	private static VersionFunctionRes Read(VersionFunctionRes a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							VersionFunctionRes versionFunctionRes = new VersionFunctionRes();
							ProtoReader.NoteObject((object)versionFunctionRes, b);
							a = versionFunctionRes;
						}
						List<FunctionStatus> list = a.list;
						if (list == null)
						{
							list = new List<FunctionStatus>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							FunctionStatus item = Read((FunctionStatus)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				VersionFunctionRes versionFunctionRes2 = new VersionFunctionRes();
				ProtoReader.NoteObject((object)versionFunctionRes2, b);
				a = versionFunctionRes2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			VersionFunctionRes versionFunctionRes3 = new VersionFunctionRes();
			ProtoReader.NoteObject((object)versionFunctionRes3, b);
			a = versionFunctionRes3;
		}
		return a;
	}

	/// <summary>
	/// WorldBossBattleInfo writes a repeated WorldBossPlayer on tag 1 (the field named player is a
	/// list here), damage as an int64, and rank, leftTime and countOfPlayer as int32.
	/// </summary>
	private static void Write(WorldBossBattleInfo a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossBattleInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossBattleInfo), ((object)a).GetType());
		}
		if (a.player != null)
		{
			List<WorldBossPlayer> list = a.player;
			foreach (WorldBossPlayer item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((WorldBossPlayer)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		long num = a.damage;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		int num2 = a.rank;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		int num3 = a.leftTime;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		int num4 = a.countOfPlayer;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the five fields. Tag 1 elements are decoded by the WorldBossPlayer reader below.
	/// </summary>
	private static WorldBossBattleInfo Read(WorldBossBattleInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossBattleInfo worldBossBattleInfo = new WorldBossBattleInfo();
							ProtoReader.NoteObject((object)worldBossBattleInfo, b);
							a = worldBossBattleInfo;
						}
						List<WorldBossPlayer> list = a.player;
						if (list == null)
						{
							list = new List<WorldBossPlayer>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							WorldBossPlayer item = Read((WorldBossPlayer)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							WorldBossBattleInfo worldBossBattleInfo2 = new WorldBossBattleInfo();
							ProtoReader.NoteObject((object)worldBossBattleInfo2, b);
							a = worldBossBattleInfo2;
						}
						a.damage = b.ReadInt64();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							WorldBossBattleInfo worldBossBattleInfo3 = new WorldBossBattleInfo();
							ProtoReader.NoteObject((object)worldBossBattleInfo3, b);
							a = worldBossBattleInfo3;
						}
						a.rank = b.ReadInt32();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							WorldBossBattleInfo worldBossBattleInfo4 = new WorldBossBattleInfo();
							ProtoReader.NoteObject((object)worldBossBattleInfo4, b);
							a = worldBossBattleInfo4;
						}
						a.leftTime = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							WorldBossBattleInfo worldBossBattleInfo5 = new WorldBossBattleInfo();
							ProtoReader.NoteObject((object)worldBossBattleInfo5, b);
							a = worldBossBattleInfo5;
						}
						a.countOfPlayer = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				WorldBossBattleInfo worldBossBattleInfo6 = new WorldBossBattleInfo();
				ProtoReader.NoteObject((object)worldBossBattleInfo6, b);
				a = worldBossBattleInfo6;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossBattleInfo worldBossBattleInfo7 = new WorldBossBattleInfo();
			ProtoReader.NoteObject((object)worldBossBattleInfo7, b);
			a = worldBossBattleInfo7;
		}
		return a;
	}

	/// <summary>
	/// WorldBossBroadcast: instanceId and startSecond as int32. Example: startSecond 3600 encodes
	/// as 0x10 0x90 0x1C.
	/// </summary>
	private static void Write(WorldBossBroadcast a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossBroadcast))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossBroadcast), ((object)a).GetType());
		}
		int num = a.instanceId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.startSecond;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads instanceId and startSecond.
	/// </summary>
	private static WorldBossBroadcast Read(WorldBossBroadcast a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossBroadcast worldBossBroadcast = new WorldBossBroadcast();
							ProtoReader.NoteObject((object)worldBossBroadcast, b);
							a = worldBossBroadcast;
						}
						a.instanceId = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							WorldBossBroadcast worldBossBroadcast2 = new WorldBossBroadcast();
							ProtoReader.NoteObject((object)worldBossBroadcast2, b);
							a = worldBossBroadcast2;
						}
						a.startSecond = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				WorldBossBroadcast worldBossBroadcast3 = new WorldBossBroadcast();
				ProtoReader.NoteObject((object)worldBossBroadcast3, b);
				a = worldBossBroadcast3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossBroadcast worldBossBroadcast4 = new WorldBossBroadcast();
			ProtoReader.NoteObject((object)worldBossBroadcast4, b);
			a = worldBossBroadcast4;
		}
		return a;
	}

	/// <summary>
	/// WorldBossClientReq: instanceId and persist as int32.
	/// </summary>
	private static void Write(WorldBossClientReq a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossClientReq))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossClientReq), ((object)a).GetType());
		}
		int num = a.instanceId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.persist;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads instanceId and persist.
	/// </summary>
	private static WorldBossClientReq Read(WorldBossClientReq a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossClientReq worldBossClientReq = new WorldBossClientReq();
							ProtoReader.NoteObject((object)worldBossClientReq, b);
							a = worldBossClientReq;
						}
						a.instanceId = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							WorldBossClientReq worldBossClientReq2 = new WorldBossClientReq();
							ProtoReader.NoteObject((object)worldBossClientReq2, b);
							a = worldBossClientReq2;
						}
						a.persist = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				WorldBossClientReq worldBossClientReq3 = new WorldBossClientReq();
				ProtoReader.NoteObject((object)worldBossClientReq3, b);
				a = worldBossClientReq3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossClientReq worldBossClientReq4 = new WorldBossClientReq();
			ProtoReader.NoteObject((object)worldBossClientReq4, b);
			a = worldBossClientReq4;
		}
		return a;
	}

	/// <summary>
	/// WorldBossDead has no modelled fields.
	/// </summary>
	private static void Write(WorldBossDead a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossDead))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossDead), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Every tag is kept as extension data.
	/// </summary>
	private static WorldBossDead Read(WorldBossDead a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				WorldBossDead worldBossDead = new WorldBossDead();
				ProtoReader.NoteObject((object)worldBossDead, b);
				a = worldBossDead;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossDead worldBossDead2 = new WorldBossDead();
			ProtoReader.NoteObject((object)worldBossDead2, b);
			a = worldBossDead2;
		}
		return a;
	}

	/// <summary>
	/// WorldBossGlobalInfo: left and rewardNumber as int32.
	/// </summary>
	private static void Write(WorldBossGlobalInfo a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossGlobalInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossGlobalInfo), ((object)a).GetType());
		}
		int num = a.left;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.rewardNumber;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads left and rewardNumber.
	/// </summary>
	private static WorldBossGlobalInfo Read(WorldBossGlobalInfo a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossGlobalInfo worldBossGlobalInfo = new WorldBossGlobalInfo();
							ProtoReader.NoteObject((object)worldBossGlobalInfo, b);
							a = worldBossGlobalInfo;
						}
						a.left = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							WorldBossGlobalInfo worldBossGlobalInfo2 = new WorldBossGlobalInfo();
							ProtoReader.NoteObject((object)worldBossGlobalInfo2, b);
							a = worldBossGlobalInfo2;
						}
						a.rewardNumber = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				WorldBossGlobalInfo worldBossGlobalInfo3 = new WorldBossGlobalInfo();
				ProtoReader.NoteObject((object)worldBossGlobalInfo3, b);
				a = worldBossGlobalInfo3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossGlobalInfo worldBossGlobalInfo4 = new WorldBossGlobalInfo();
			ProtoReader.NoteObject((object)worldBossGlobalInfo4, b);
			a = worldBossGlobalInfo4;
		}
		return a;
	}

	/// <summary>
	/// WorldBossPanel writes 13 fields: ints, the bossName, activityTime and statement strings,
	/// championShow on tag 11, repeated WorldBossRewardPackage on tag 12 (header 0x62), and myInfo
	/// as a WorldBossPlayer on tag 13 (header 0x6A).
	/// </summary>
	private static void Write(WorldBossPanel a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossPanel))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossPanel), ((object)a).GetType());
		}
		int num = a.instanceId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		string text = a.bossName;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		int num2 = a.bossRes;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		int num3 = a.matId;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		string text2 = a.activityTime;
		if (text2 != null && text2 != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(text2, b);
		}
		int num4 = a.beginLv;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt32(num4, b);
		}
		int num5 = a.endLv;
		if (num5 != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
			ProtoWriter.WriteInt32(num5, b);
		}
		int num6 = a.nextStartLeft;
		if (num6 != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
			ProtoWriter.WriteInt32(num6, b);
		}
		int num7 = a.enter;
		if (num7 != 0)
		{
			ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
			ProtoWriter.WriteInt32(num7, b);
		}
		string text3 = a.statement;
		if (text3 != null && text3 != "")
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, b);
			ProtoWriter.WriteString(text3, b);
		}
		CharacterShow obj = a.championShow;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((CharacterShow)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		if (a.rewards != null)
		{
			List<WorldBossRewardPackage> list = a.rewards;
			foreach (WorldBossRewardPackage item in list)
			{
				ProtoWriter.WriteFieldHeader(12, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((WorldBossRewardPackage)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		WorldBossPlayer obj2 = a.myInfo;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((WorldBossPlayer)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the 13 WorldBossPanel fields. Tag 12 adds reward packages fresh from null, and tags 11
	/// and 13 merge into existing objects.
	/// </summary>
	private static WorldBossPanel Read(WorldBossPanel a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel, b);
							a = worldBossPanel;
						}
						a.instanceId = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel2 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel2, b);
							a = worldBossPanel2;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.bossName = text;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel3 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel3, b);
							a = worldBossPanel3;
						}
						a.bossRes = b.ReadInt32();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel4 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel4, b);
							a = worldBossPanel4;
						}
						a.matId = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel5 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel5, b);
							a = worldBossPanel5;
						}
						string text2 = b.ReadString();
						if (text2 != null)
						{
							a.activityTime = text2;
						}
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel6 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel6, b);
							a = worldBossPanel6;
						}
						a.beginLv = b.ReadInt32();
						continue;
					}
				case 7:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel7 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel7, b);
							a = worldBossPanel7;
						}
						a.endLv = b.ReadInt32();
						continue;
					}
				case 8:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel8 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel8, b);
							a = worldBossPanel8;
						}
						a.nextStartLeft = b.ReadInt32();
						continue;
					}
				case 9:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel9 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel9, b);
							a = worldBossPanel9;
						}
						a.enter = b.ReadInt32();
						continue;
					}
				case 10:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel10 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel10, b);
							a = worldBossPanel10;
						}
						string text3 = b.ReadString();
						if (text3 != null)
						{
							a.statement = text3;
						}
						continue;
					}
				case 11:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel11 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel11, b);
							a = worldBossPanel11;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						CharacterShow characterShow = Read(a.championShow, b);
						ProtoReader.EndSubItem(token, b);
						if (characterShow != null)
						{
							a.championShow = characterShow;
						}
						continue;
					}
				case 12:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel12 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel12, b);
							a = worldBossPanel12;
						}
						List<WorldBossRewardPackage> list = a.rewards;
						if (list == null)
						{
							list = new List<WorldBossRewardPackage>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							WorldBossRewardPackage item = Read((WorldBossRewardPackage)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 13:
					{
						if (a == null)
						{
							WorldBossPanel worldBossPanel13 = new WorldBossPanel();
							ProtoReader.NoteObject((object)worldBossPanel13, b);
							a = worldBossPanel13;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						WorldBossPlayer worldBossPlayer = Read(a.myInfo, b);
						ProtoReader.EndSubItem(token3, b);
						if (worldBossPlayer != null)
						{
							a.myInfo = worldBossPlayer;
						}
						continue;
					}
			}
			if (a == null)
			{
				WorldBossPanel worldBossPanel14 = new WorldBossPanel();
				ProtoReader.NoteObject((object)worldBossPanel14, b);
				a = worldBossPanel14;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossPanel worldBossPanel15 = new WorldBossPanel();
			ProtoReader.NoteObject((object)worldBossPanel15, b);
			a = worldBossPanel15;
		}
		return a;
	}

	/// <summary>
	/// WorldBossPanelData: repeated WorldBossPanel on tag 1. Writing one panel goes into its reward
	/// packages and player entry and then BagItem, so a single call nests several sub-item levels.
	/// </summary>
	private static void Write(WorldBossPanelData a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossPanelData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossPanelData), ((object)a).GetType());
		}
		if (a.panel != null)
		{
			List<WorldBossPanel> list = a.panel;
			foreach (WorldBossPanel item in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((WorldBossPanel)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads a run of WorldBossPanel records.
	/// </summary>
	private static WorldBossPanelData Read(WorldBossPanelData a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossPanelData worldBossPanelData = new WorldBossPanelData();
							ProtoReader.NoteObject((object)worldBossPanelData, b);
							a = worldBossPanelData;
						}
						List<WorldBossPanel> list = a.panel;
						if (list == null)
						{
							list = new List<WorldBossPanel>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(b);
							WorldBossPanel item = Read((WorldBossPanel)null, b);
							ProtoReader.EndSubItem(token, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				WorldBossPanelData worldBossPanelData2 = new WorldBossPanelData();
				ProtoReader.NoteObject((object)worldBossPanelData2, b);
				a = worldBossPanelData2;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossPanelData worldBossPanelData3 = new WorldBossPanelData();
			ProtoReader.NoteObject((object)worldBossPanelData3, b);
			a = worldBossPanelData3;
		}
		return a;
	}

	/// <summary>
	/// WorldBossPlayer writes a nested Player on tag 1, damage and damagePercent as int64, rank,
	/// lastName as a string, and a rewards list of BagItem on tag 6.
	/// </summary>
	private static void Write(WorldBossPlayer a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossPlayer))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossPlayer), ((object)a).GetType());
		}
		Player obj = a.player;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Player)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		long num = a.damage;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		long num2 = a.damagePercent;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt64(num2, b);
		}
		int num3 = a.rank;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, b);
			ProtoWriter.WriteInt32(num3, b);
		}
		string text = a.lastName;
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, b);
			ProtoWriter.WriteString(text, b);
		}
		if (a.rewards != null)
		{
			List<BagItem> list = a.rewards;
			foreach (BagItem item in list)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item, b);
				Write((BagItem)item, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads the six WorldBossPlayer fields. damage and damagePercent use ReadInt64.
	/// </summary>
	private static WorldBossPlayer Read(WorldBossPlayer a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							WorldBossPlayer worldBossPlayer = new WorldBossPlayer();
							ProtoReader.NoteObject((object)worldBossPlayer, b);
							a = worldBossPlayer;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							WorldBossPlayer worldBossPlayer2 = new WorldBossPlayer();
							ProtoReader.NoteObject((object)worldBossPlayer2, b);
							a = worldBossPlayer2;
						}
						a.damage = b.ReadInt64();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							WorldBossPlayer worldBossPlayer3 = new WorldBossPlayer();
							ProtoReader.NoteObject((object)worldBossPlayer3, b);
							a = worldBossPlayer3;
						}
						a.damagePercent = b.ReadInt64();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							WorldBossPlayer worldBossPlayer4 = new WorldBossPlayer();
							ProtoReader.NoteObject((object)worldBossPlayer4, b);
							a = worldBossPlayer4;
						}
						a.rank = b.ReadInt32();
						continue;
					}
				case 5:
					{
						if (a == null)
						{
							WorldBossPlayer worldBossPlayer5 = new WorldBossPlayer();
							ProtoReader.NoteObject((object)worldBossPlayer5, b);
							a = worldBossPlayer5;
						}
						string text = b.ReadString();
						if (text != null)
						{
							a.lastName = text;
						}
						continue;
					}
				case 6:
					{
						if (a == null)
						{
							WorldBossPlayer worldBossPlayer6 = new WorldBossPlayer();
							ProtoReader.NoteObject((object)worldBossPlayer6, b);
							a = worldBossPlayer6;
						}
						List<BagItem> list = a.rewards;
						if (list == null)
						{
							list = new List<BagItem>();
						}
						int fieldNumber = b.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							BagItem item = Read((BagItem)null, b);
							ProtoReader.EndSubItem(token2, b);
							list.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
			}
			if (a == null)
			{
				WorldBossPlayer worldBossPlayer7 = new WorldBossPlayer();
				ProtoReader.NoteObject((object)worldBossPlayer7, b);
				a = worldBossPlayer7;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			WorldBossPlayer worldBossPlayer8 = new WorldBossPlayer();
			ProtoReader.NoteObject((object)worldBossPlayer8, b);
			a = worldBossPlayer8;
		}
		return a;
	}

	/// <summary>
	/// WorldBossRewardPackage writes rankBegin and rankEnd, the rewards BagItem list on tag 3,
	/// player on tag 4, damage and damagePercent as int64 on tags 5 and 6, and playerShow as a
	/// CharacterShow on tag 7.
	/// </summary>
	private static void Write(WorldBossRewardPackage a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(WorldBossRewardPackage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WorldBossRewardPackage), ((object)a).GetType());
		}
		int num = a.rankBegin;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.rankEnd;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		if (a.rewards != null)
		{
			List<BagItem> list = a.rewards;
			foreach (BagItem item in list)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((BagItem)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		Player obj = a.player;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj, b);
			Write((Player)obj, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		long num3 = a.damage;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
			ProtoWriter.WriteInt64(num3, b);
		}
		long num4 = a.damagePercent;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
			ProtoWriter.WriteInt64(num4, b);
		}
		CharacterShow obj2 = a.playerShow;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((CharacterShow)obj2, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}
}
