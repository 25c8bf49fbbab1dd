/*
 * Serializes and deserializes a group of guild request and response messages in the protocol
 * buffer wire format, with one hand-written Write and Read pair per message type on the partial
 * CmdSerializer type model. Each Write emits the fields in ascending field-number order and skips
 * values equal to their default. It then appends any unknown fields kept on the instance. Each
 * Read loops over field headers until the reader reports the end of the current message or
 * sub-item. It creates the target object only when it first needs one, and treats any number it
 * does not recognise as extension data. Nested messages and list elements call the matching Write
 * or Read overload, always wrapped in StartSubItem/EndSubItem, so the recursion depends on those
 * overloads for Message, Player, DonateInfoRsp, DonateRecordMsg, HallRspForOpenBag and
 * GuildDetail.
 */
using Cmd;
using ProtoBuf;
using System;
using System.Collections.Generic;

public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes a GuildDonateReq as three optional varint fields. For example, type = 2, donateType =
	/// 0 and useMoney = 100 produce the bytes 08 02 18 64: the header for field 1 is (1 &lt;&lt; 3)
	/// | 0 = 0x08, field 2 is omitted because it is zero, and field 3 has header (3 &lt;&lt; 3) | 0
	/// = 0x18 with 100 encoded as the single varint byte 0x64.
	/// </summary>
	private static void Write(Cmd.GuildDonateReq instance, ProtoBuf.ProtoWriter writer)
	{
		// The writer knows only the fields of this exact type, so it rejects any derived instance
		// instead of silently dropping that instance's extra members; the same check opens every
		// Write in this class.
		if (instance.GetType() != typeof(Cmd.GuildDonateReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildDonateReq), instance.GetType());
		}
		int type = instance.type;
		// A zero value is not written at all, so a reader that sees no field 1 leaves type at its
		// default of zero and the round trip still matches.
		if (0 != type)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(type, writer);
		}
		int donateType = instance.donateType;
		if (0 != donateType)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(donateType, writer);
		}
		int useMoney = instance.useMoney;
		if (0 != useMoney)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(useMoney, writer);
		}
		// Unknown fields captured by an earlier Read are written back after the known ones, so a
		// message that passes through this code keeps fields it does not understand.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads fields until ReadFieldHeader returns zero, which marks the end of the message or of
	/// the enclosing sub-item. If the caller passes an existing instance, its fields are
	/// overwritten in place; otherwise one is created on the first field seen.
	/// </summary>
	private static Cmd.GuildDonateReq Read(Cmd.GuildDonateReq instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				// The object is created lazily inside each branch because the caller may have
				// passed null; every branch repeats this so that whichever field arrives first
				// finds an instance ready.
				if (instance == null)
				{
					Cmd.GuildDonateReq created = new Cmd.GuildDonateReq();
					// NoteObject registers the new object with the reader before any field is
					// assigned, which lets reference tracking inside the reader resolve it if it
					// is referred to again.
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.type = reader.ReadInt32();
			}
			else if (2 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateReq created = new Cmd.GuildDonateReq();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.donateType = reader.ReadInt32();
			}
			else if (3 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateReq created = new Cmd.GuildDonateReq();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.useMoney = reader.ReadInt32();
			}
			else
			{
				// Any field number other than 1 to 3, including fields from a newer schema, lands
				// here and is kept as extension data rather than rejected.
				if (instance == null)
				{
					Cmd.GuildDonateReq created = new Cmd.GuildDonateReq();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// The raw field is copied into the instance's extension store so the matching
				// Write can emit it again through AppendExtensionData.
				reader.AppendExtensionData(instance);
			}
		}
		// An empty payload never enters the loop body, so this final check ensures the method
		// returns an object with default values rather than null.
		if (instance == null)
		{
			Cmd.GuildDonateReq created = new Cmd.GuildDonateReq();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildDonateRes: scalars are varints, while msg, bag and player are nested
	/// length-delimited messages. Each element of the two lists becomes a separate field with its
	/// own header, in list order.
	/// </summary>
	private static void Write(Cmd.GuildDonateRes instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildDonateRes))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildDonateRes), instance.GetType());
		}
		Cmd.Message msg = instance.msg;
		// A null nested message is omitted entirely; there is no way on the wire to tell a null
		// msg from a missing one.
		if (null != msg)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			// StartSubItem returns a token that EndSubItem needs in order to finish the length
			// prefix for the nested bytes, so the two calls must stay paired around the recursive
			// Write.
			var msgToken = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoBuf.ProtoWriter.EndSubItem(msgToken, writer);
		}
		long curExp = instance.curExp;
		if (0L != curExp)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(curExp, writer);
		}
		long upgradeExp = instance.upgradeExp;
		if (0L != upgradeExp)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(upgradeExp, writer);
		}
		long fund = instance.fund;
		if (0L != fund)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(fund, writer);
		}
		List<Cmd.DonateInfoRsp> donateList = instance.donateList;
		// A null list writes nothing, and so does an empty one; either way the reader will not see
		// field 5.
		if (null != donateList)
		{
			List<Cmd.DonateInfoRsp>.Enumerator enumerator = donateList.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Cmd.DonateInfoRsp info = enumerator.Current;
				// Each element gets its own field 5 header of wire type String, so for two entries
				// the byte 0x2A, which is (5 << 3) | 2, appears twice, each time followed by that
				// entry's length and bytes.
				ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
				var infoToken = ProtoBuf.ProtoWriter.StartSubItem(info, writer);
				Write(info, writer);
				ProtoBuf.ProtoWriter.EndSubItem(infoToken, writer);
			}
		}
		List<Cmd.DonateRecordMsg> donateRecord = instance.donateRecord;
		if (null != donateRecord)
		{
			List<Cmd.DonateRecordMsg>.Enumerator enumerator = donateRecord.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Cmd.DonateRecordMsg record = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
				var recordToken = ProtoBuf.ProtoWriter.StartSubItem(record, writer);
				Write(record, writer);
				ProtoBuf.ProtoWriter.EndSubItem(recordToken, writer);
			}
		}
		Cmd.HallRspForOpenBag bag = instance.bag;
		if (null != bag)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
			var bagToken = ProtoBuf.ProtoWriter.StartSubItem(bag, writer);
			Write(bag, writer);
			ProtoBuf.ProtoWriter.EndSubItem(bagToken, writer);
		}
		int level = instance.level;
		if (0 != level)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(level, writer);
		}
		Cmd.Player player = instance.player;
		if (null != player)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
			var playerToken = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoBuf.ProtoWriter.EndSubItem(playerToken, writer);
		}
		long sumContribute = instance.sumContribute;
		if (0L != sumContribute)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(sumContribute, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildDonateRes, merging nested messages into any objects the instance already holds
	/// and reading each run of list entries in one inner loop.
	/// </summary>
	private static Cmd.GuildDonateRes Read(Cmd.GuildDonateRes instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// The instance is copied into target before the nested read so the assignment
				// below goes to the same object whatever the recursive call does to the reader.
				Cmd.GuildDonateRes target = instance;
				Cmd.Message existing = instance.msg;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// Passing the current msg lets the nested Read update that object in place; if msg
				// is null the nested Read creates a fresh Message instead.
				Cmd.Message result = Read(existing, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				// The nested Read always returns an object in this class's pattern, so this check
				// only guards against a Read overload that returns null; in that case the old
				// value stays.
				if (null != result)
				{
					target.msg = result;
				}
			}
			else if (2 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.curExp = reader.ReadInt64();
			}
			else if (3 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.upgradeExp = reader.ReadInt64();
			}
			else if (4 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.fund = reader.ReadInt64();
			}
			else if (5 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				// The list is taken from the instance and created only when the instance has none;
				// the entries read below are added to this local list.
				List<Cmd.DonateInfoRsp> list = instance.donateList;
				if (list == null)
				{
					List<Cmd.DonateInfoRsp> newList = new List<Cmd.DonateInfoRsp>();
					list = newList;
				}
				// The current field number is saved so TryReadFieldHeader can keep consuming
				// headers only while they repeat the same number, reading a run of consecutive
				// entries without going back to the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<Cmd.DonateInfoRsp> target = list;
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Null is passed so each entry is read into a new DonateInfoRsp rather than
					// merged into a previous one.
					Cmd.DonateInfoRsp item = Read((Cmd.DonateInfoRsp)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else if (6 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<Cmd.DonateRecordMsg> list = instance.donateRecord;
				if (list == null)
				{
					List<Cmd.DonateRecordMsg> newList = new List<Cmd.DonateRecordMsg>();
					list = newList;
				}
				int fieldNumber = reader.FieldNumber;
				// As with field 5, repeated headers for field 6 are consumed here until a
				// different field number appears.
				do
				{
					List<Cmd.DonateRecordMsg> target = list;
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					Cmd.DonateRecordMsg item = Read((Cmd.DonateRecordMsg)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else if (7 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				Cmd.GuildDonateRes target = instance;
				Cmd.HallRspForOpenBag existing = instance.bag;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// The existing bag is handed to the nested Read, so two field 7 entries in one
				// payload merge into a single HallRspForOpenBag rather than the second replacing
				// the first.
				Cmd.HallRspForOpenBag result = Read(existing, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (null != result)
				{
					target.bag = result;
				}
			}
			else if (8 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.level = reader.ReadInt32();
			}
			else if (9 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				Cmd.GuildDonateRes target = instance;
				Cmd.Player existing = instance.player;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// Player follows the same merge rule: a later field 9 updates the Player already
				// held by the instance.
				Cmd.Player result = Read(existing, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (null != result)
				{
					target.player = result;
				}
			}
			else if (10 == field)
			{
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.sumContribute = reader.ReadInt64();
			}
			else
			{
				// Field numbers above 10, or any number not handled above, are kept as extension
				// data.
				if (instance == null)
				{
					Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildDonateRes created = new Cmd.GuildDonateRes();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildGuitRsp, whose only known fields are the nested msg and player messages, as
	/// fields 1 and 2.
	/// </summary>
	private static void Write(Cmd.GuildGuitRsp instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildGuitRsp))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildGuitRsp), instance.GetType());
		}
		Cmd.Message msg = instance.msg;
		if (null != msg)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			var msgToken = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoBuf.ProtoWriter.EndSubItem(msgToken, writer);
		}
		Cmd.Player player = instance.player;
		if (null != player)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			var playerToken = ProtoBuf.ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoBuf.ProtoWriter.EndSubItem(playerToken, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildGuitRsp; both fields are nested messages merged into the instance's current
	/// values, and every other field number becomes extension data.
	/// </summary>
	private static Cmd.GuildGuitRsp Read(Cmd.GuildGuitRsp instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildGuitRsp created = new Cmd.GuildGuitRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				Cmd.GuildGuitRsp target = instance;
				Cmd.Message existing = instance.msg;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
				Cmd.Message result = Read(existing, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (null != result)
				{
					target.msg = result;
				}
			}
			else if (2 == field)
			{
				if (instance == null)
				{
					Cmd.GuildGuitRsp created = new Cmd.GuildGuitRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				Cmd.GuildGuitRsp target = instance;
				Cmd.Player existing = instance.player;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
				Cmd.Player result = Read(existing, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (null != result)
				{
					target.player = result;
				}
			}
			else
			{
				if (instance == null)
				{
					Cmd.GuildGuitRsp created = new Cmd.GuildGuitRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildGuitRsp created = new Cmd.GuildGuitRsp();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildInfo: five integer fields as varints, the two 64-bit ones through WriteInt64,
	/// and the name as a length-prefixed string in field 2.
	/// </summary>
	private static void Write(Cmd.GuildInfo instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildInfo))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildInfo), instance.GetType());
		}
		int guildId = instance.guildId;
		if (0 != guildId)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(guildId, writer);
		}
		string guildName = instance.guildName;
		if (null != guildName)
		{
			// Strings are skipped when null and also when empty, so the reader cannot tell an
			// empty name from a missing one; both leave guildName at whatever value the object
			// already holds.
			if (!("" == guildName))
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
				ProtoBuf.ProtoWriter.WriteString(guildName, writer);
			}
		}
		int guildNumberLimit = instance.guildNumberLimit;
		if (0 != guildNumberLimit)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(guildNumberLimit, writer);
		}
		long guildPower = instance.guildPower;
		if (0L != guildPower)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(guildPower, writer);
		}
		int guildBilling = instance.guildBilling;
		if (0 != guildBilling)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(guildBilling, writer);
		}
		int pid = instance.pid;
		if (0 != pid)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(pid, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildInfo; each field simply overwrites the member it matches, so when a field
	/// number repeats, the last value read wins.
	/// </summary>
	private static Cmd.GuildInfo Read(Cmd.GuildInfo instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.guildId = reader.ReadInt32();
			}
			else if (2 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				Cmd.GuildInfo target = instance;
				// The null check keeps an existing guildName in place if ReadString yields null; a
				// normal string field, even an empty one, is assigned.
				string name = reader.ReadString();
				if (null != name)
				{
					target.guildName = name;
				}
			}
			else if (3 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.guildNumberLimit = reader.ReadInt32();
			}
			else if (4 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.guildPower = reader.ReadInt64();
			}
			else if (5 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.guildBilling = reader.ReadInt32();
			}
			else if (6 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.pid = reader.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GuildInfo created = new Cmd.GuildInfo();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildInfo created = new Cmd.GuildInfo();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildInviteReq, whose only known field is guildId; a zero guildId gives a message
	/// with no known fields at all.
	/// </summary>
	private static void Write(Cmd.GuildInviteReq instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildInviteReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildInviteReq), instance.GetType());
		}
		int guildId = instance.guildId;
		if (0 != guildId)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(guildId, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildInviteReq; an empty payload still yields an instance, with guildId left at
	/// zero.
	/// </summary>
	private static Cmd.GuildInviteReq Read(Cmd.GuildInviteReq instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildInviteReq created = new Cmd.GuildInviteReq();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.guildId = reader.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GuildInviteReq created = new Cmd.GuildInviteReq();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildInviteReq created = new Cmd.GuildInviteReq();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildKick with its 64-bit cid as field 1; a cid of 0L is omitted.
	/// </summary>
	private static void Write(Cmd.GuildKick instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildKick))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildKick), instance.GetType());
		}
		long cid = instance.cid;
		if (0L != cid)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildKick through ReadInt64 so the full 64-bit cid range written by the matching
	/// Write is restored.
	/// </summary>
	private static Cmd.GuildKick Read(Cmd.GuildKick instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildKick created = new Cmd.GuildKick();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.cid = reader.ReadInt64();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GuildKick created = new Cmd.GuildKick();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildKick created = new Cmd.GuildKick();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildKickRsp, which carries only the nested msg as field 1 plus any extension data.
	/// </summary>
	private static void Write(Cmd.GuildKickRsp instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildKickRsp))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildKickRsp), instance.GetType());
		}
		Cmd.Message msg = instance.msg;
		if (null != msg)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
			var msgToken = ProtoBuf.ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoBuf.ProtoWriter.EndSubItem(msgToken, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildKickRsp; a repeated field 1 merges into the Message read earlier instead of
	/// replacing it.
	/// </summary>
	private static Cmd.GuildKickRsp Read(Cmd.GuildKickRsp instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildKickRsp created = new Cmd.GuildKickRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				Cmd.GuildKickRsp target = instance;
				Cmd.Message existing = instance.msg;
				var token = ProtoBuf.ProtoReader.StartSubItem(reader);
				Cmd.Message result = Read(existing, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				if (null != result)
				{
					target.msg = result;
				}
			}
			else
			{
				if (instance == null)
				{
					Cmd.GuildKickRsp created = new Cmd.GuildKickRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildKickRsp created = new Cmd.GuildKickRsp();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildListRsp: each GuildDetail in the list becomes its own field 1 sub-message,
	/// followed by four integer fields that are omitted when zero.
	/// </summary>
	private static void Write(Cmd.GuildListRsp instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildListRsp))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildListRsp), instance.GetType());
		}
		List<Cmd.GuildDetail> guildDetail = instance.guildDetail;
		// With a null or empty list no field 1 is written, so the first bytes on the wire may
		// belong to field 2 or later.
		if (null != guildDetail)
		{
			List<Cmd.GuildDetail>.Enumerator enumerator = guildDetail.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Cmd.GuildDetail detail = enumerator.Current;
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
				var detailToken = ProtoBuf.ProtoWriter.StartSubItem(detail, writer);
				Write(detail, writer);
				ProtoBuf.ProtoWriter.EndSubItem(detailToken, writer);
			}
		}
		int createLevel = instance.createLevel;
		if (0 != createLevel)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(createLevel, writer);
		}
		int createMoney = instance.createMoney;
		if (0 != createMoney)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(createMoney, writer);
		}
		int curRank = instance.curRank;
		if (0 != curRank)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(curRank, writer);
		}
		int guildNameLength = instance.guildNameLength;
		if (0 != guildNameLength)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(guildNameLength, writer);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}

	/// <summary>
	/// Reads a GuildListRsp; consecutive field 1 headers are read as a batch of GuildDetail
	/// entries, and fields 2 to 5 overwrite their integers.
	/// </summary>
	private static Cmd.GuildListRsp Read(Cmd.GuildListRsp instance, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (1 == field)
			{
				if (instance == null)
				{
					Cmd.GuildListRsp created = new Cmd.GuildListRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				List<Cmd.GuildDetail> list = instance.guildDetail;
				if (list == null)
				{
					List<Cmd.GuildDetail> newList = new List<Cmd.GuildDetail>();
					list = newList;
				}
				// Saving the number lets the inner loop stop at the first header that belongs to a
				// different field, leaving that header for the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<Cmd.GuildDetail> target = list;
					var token = ProtoBuf.ProtoReader.StartSubItem(reader);
					// Each GuildDetail is read from a null start, so every list entry is a new
					// object and none share state.
					Cmd.GuildDetail item = Read((Cmd.GuildDetail)null, reader);
					ProtoBuf.ProtoReader.EndSubItem(token, reader);
					target.Add(item);
				}				while (reader.TryReadFieldHeader(fieldNumber));
			}
			else if (2 == field)
			{
				if (instance == null)
				{
					Cmd.GuildListRsp created = new Cmd.GuildListRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.createLevel = reader.ReadInt32();
			}
			else if (3 == field)
			{
				if (instance == null)
				{
					Cmd.GuildListRsp created = new Cmd.GuildListRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.createMoney = reader.ReadInt32();
			}
			else if (4 == field)
			{
				if (instance == null)
				{
					Cmd.GuildListRsp created = new Cmd.GuildListRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.curRank = reader.ReadInt32();
			}
			else if (5 == field)
			{
				if (instance == null)
				{
					Cmd.GuildListRsp created = new Cmd.GuildListRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				instance.guildNameLength = reader.ReadInt32();
			}
			else
			{
				if (instance == null)
				{
					Cmd.GuildListRsp created = new Cmd.GuildListRsp();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					instance = created;
				}
				reader.AppendExtensionData(instance);
			}
		}
		if (instance == null)
		{
			Cmd.GuildListRsp created = new Cmd.GuildListRsp();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			instance = created;
		}
		return instance;
	}

	/// <summary>
	/// Writes a GuildManageReq with type in field 1 and cid in field 2, then any extension data.
	/// </summary>
	private static void Write(Cmd.GuildManageReq instance, ProtoBuf.ProtoWriter writer)
	{
		if (instance.GetType() != typeof(Cmd.GuildManageReq))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildManageReq), instance.GetType());
		}
		// Unlike the other scalar fields in this class, type has no default check: its header and
		// value are always written, so a type of zero still costs the two bytes 08 00 on the wire.
		int type = instance.type;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(type, writer);
		long cid = instance.cid;
		// The cid field keeps the usual rule and is dropped when it equals 0L.
		if (0L != cid)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt64(cid, writer);
		}
		// Extension data goes last, after both known fields, matching the order used by every
		// other Write here.
		ProtoBuf.ProtoWriter.AppendExtensionData(instance, writer);
	}
}
