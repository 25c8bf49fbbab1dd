/*
 * Converts a set of battle command messages to and from the protocol buffer wire format through
 * static Write and Read overloads on a partial TypeModel subclass. Each Write rejects anything but
 * the exact type and emits fields in ascending field-number order. It skips most zero scalars and
 * null references, nests message fields between StartSubItem and EndSubItem around the matching
 * Write overload, and ends by re-emitting retained unknown fields. Each Read loops over field
 * headers until 0 and creates its target lazily on the first field. It hands nested fields to the
 * matching Read overload inside a sub-item frame, keeps unknown fields as extension data, and
 * never returns null. A Write and Read pair must agree on field numbers and wire types for data to
 * round-trip.
 */
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Writes method as field 1 and count as field 2, both as varints. For example, method 3 and
	/// count 0 produce only the two bytes 08 03, where 0x08 is the tag (1&lt;&lt;3)|0 for a field-1
	/// varint.
	/// </summary>
	private static void Write(global::Cmd.BattleReborn obj, ProtoWriter writer)
	{
		// Any subclass instance makes ThrowUnexpectedSubtype throw, so the exact-type check is the
		// only path into the field writes below.
		if (obj.GetType() != typeof(global::Cmd.BattleReborn))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleReborn), obj.GetType());
		}
		int num = obj.method;
		// Zero is the default and is left off the wire, so an instance with both fields 0 writes
		// nothing but its extension data. A negative value is still written, and WriteInt32
		// sign-extends it to a ten-byte varint.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		num = obj.count;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		// Unknown fields captured by an earlier Read are appended after the known ones, so a
		// message decoded and re-encoded keeps fields this code has no case for.
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads until ReadFieldHeader returns 0, which marks the end of the message or current
	/// sub-item. obj may be null or an existing instance to merge into: fields present overwrite
	/// its values and fields absent leave them unchanged. The result is never null.
	/// </summary>
	private static global::Cmd.BattleReborn Read(global::Cmd.BattleReborn obj, ProtoReader reader)
	{
		global::Cmd.BattleReborn battleReborn = default(global::Cmd.BattleReborn);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			// The local is refreshed from obj on every pass, so the null checks below tell whether
			// an instance exists yet.
			battleReborn = obj;
			switch (num)
			{
			case 1:
				// The instance is created only when the first field arrives and is registered with
				// the reader through NoteObject before any value is stored on it.
				if (battleReborn == null)
				{
					battleReborn = (obj = new global::Cmd.BattleReborn());
					ProtoReader.NoteObject(battleReborn, reader);
				}
				// ReadInt32 accepts the ten-byte sign-extended form that WriteInt32 emits for
				// negatives, so a method of -1 round-trips.
				obj.method = reader.ReadInt32();
				continue;
			case 2:
				if (battleReborn == null)
				{
					battleReborn = (obj = new global::Cmd.BattleReborn());
					ProtoReader.NoteObject(battleReborn, reader);
				}
				obj.count = reader.ReadInt32();
				continue;
			// Any other field number, with any wire type, is stored as extension data rather than
			// dropped, and this also moves the reader past that field.
			default:
				if (battleReborn == null)
				{
					battleReborn = (obj = new global::Cmd.BattleReborn());
					ProtoReader.NoteObject(battleReborn, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			// Header 0 ends the fields. This break leaves the switch and the one after it leaves
			// the loop, while every other case uses continue to fetch the next header.
			case 0:
				break;
			}
			break;
		}
		// obj is still null here only when the input held no fields at all, such as an empty
		// nested message, and an empty instance is created so callers never receive null.
		battleReborn = obj;
		if (battleReborn != null)
		{
			return obj;
		}
		battleReborn = (obj = new global::Cmd.BattleReborn());
		ProtoReader.NoteObject(battleReborn, reader);
		return obj;
	}

	/// <summary>
	/// Each Device in deviceArr becomes its own length-delimited field-1 entry rather than one
	/// packed block, so two devices yield two sub-messages tagged 0x0A. A null list writes nothing,
	/// the same as an empty one.
	/// </summary>
	private static void Write(global::Cmd.BattleRefreshDevice obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleRefreshDevice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleRefreshDevice), obj.GetType());
		}
		System.Collections.Generic.List<global::Cmd.BattleRefreshDevice.Device> list = obj.deviceArr;
		if (list != null)
		{
			// The enumerator is disposed in finally, so it is disposed even when a nested Write
			// throws.
			System.Collections.Generic.List<global::Cmd.BattleRefreshDevice.Device>.Enumerator enumerator = list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.BattleRefreshDevice.Device current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					// StartSubItem and EndSubItem frame the Device bytes with their length prefix.
					// The nested Write must sit between them, and each token is ended before the
					// next entry starts.
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Same read loop as the BattleReborn Read, with field 1 read as a run of Device sub-messages
	/// and all other fields kept as extension data.
	/// </summary>
	private static global::Cmd.BattleRefreshDevice Read(global::Cmd.BattleRefreshDevice obj, ProtoReader reader)
	{
		global::Cmd.BattleRefreshDevice battleRefreshDevice = default(global::Cmd.BattleRefreshDevice);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleRefreshDevice = obj;
			switch (num)
			{
			case 1:
				if (battleRefreshDevice == null)
				{
					battleRefreshDevice = (obj = new global::Cmd.BattleRefreshDevice());
					ProtoReader.NoteObject(battleRefreshDevice, reader);
				}
				System.Collections.Generic.List<global::Cmd.BattleRefreshDevice.Device> deviceArr = obj.deviceArr;
				if (deviceArr == null)
				{
					deviceArr = new System.Collections.Generic.List<global::Cmd.BattleRefreshDevice.Device>();
				}
				// The field number is remembered so TryReadFieldHeader can keep consuming
				// consecutive field-1 entries here. It stops at the first header with another
				// number, and the outer loop then handles that header.
				int fieldNumber = reader.FieldNumber;
				do
				{
					System.Collections.Generic.List<global::Cmd.BattleRefreshDevice.Device> list = deviceArr;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Passing null makes each element decode on its own, so separate entries never
					// merge into one Device. The Device Read returns an instance even for an empty
					// sub-message.
					global::Cmd.BattleRefreshDevice.Device item = Read((global::Cmd.BattleRefreshDevice.Device)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			default:
				if (battleRefreshDevice == null)
				{
					battleRefreshDevice = (obj = new global::Cmd.BattleRefreshDevice());
					ProtoReader.NoteObject(battleRefreshDevice, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleRefreshDevice = obj;
		if (battleRefreshDevice != null)
		{
			return obj;
		}
		battleRefreshDevice = (obj = new global::Cmd.BattleRefreshDevice());
		ProtoReader.NoteObject(battleRefreshDevice, reader);
		return obj;
	}

	/// <summary>
	/// Field 1 (id) is written unconditionally, unlike the other fields, so a Device with id 0
	/// still carries the bytes 08 00. resTypeId and status are skipped at zero, and a null position
	/// is skipped.
	/// </summary>
	private static void Write(global::Cmd.BattleRefreshDevice.Device obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleRefreshDevice.Device))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleRefreshDevice.Device), obj.GetType());
		}
		int num = obj.id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		num = obj.resTypeId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		global::Cmd.Position position = obj.position;
		if (position != null)
		{
			// position goes out as field 3 with wire type String, tag byte (3<<3)|2 = 0x1A,
			// followed by a length prefix covering the Position bytes.
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(position, writer);
			Write(position, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		num = obj.status;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Decodes fields 1 to 4 in any order. A repeated scalar field overwrites the earlier value,
	/// while a repeated field 3 is merged into the position already held.
	/// </summary>
	private static global::Cmd.BattleRefreshDevice.Device Read(global::Cmd.BattleRefreshDevice.Device obj, ProtoReader reader)
	{
		global::Cmd.BattleRefreshDevice.Device device = default(global::Cmd.BattleRefreshDevice.Device);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			device = obj;
			switch (num)
			{
			case 1:
				if (device == null)
				{
					device = (obj = new global::Cmd.BattleRefreshDevice.Device());
					ProtoReader.NoteObject(device, reader);
				}
				obj.id = reader.ReadInt32();
				continue;
			case 2:
				if (device == null)
				{
					device = (obj = new global::Cmd.BattleRefreshDevice.Device());
					ProtoReader.NoteObject(device, reader);
				}
				obj.resTypeId = reader.ReadInt32();
				continue;
			case 3:
			{
				if (device == null)
				{
					device = (obj = new global::Cmd.BattleRefreshDevice.Device());
					ProtoReader.NoteObject(device, reader);
				}
				// obj is captured before the nested Read so the result lands on this Device, and
				// the current position is passed in so a later field-3 entry merges into it.
				global::Cmd.BattleRefreshDevice.Device device2 = obj;
				global::Cmd.Position position = obj.position;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				global::Cmd.Position position2 = Read(position, reader);
				ProtoReader.EndSubItem(token, reader);
				// position is replaced only when the nested Read returns an object, so a null
				// result leaves the existing value in place.
				if (position2 != null)
				{
					device2.position = position2;
				}
				continue;
			}
			case 4:
				if (device == null)
				{
					device = (obj = new global::Cmd.BattleRefreshDevice.Device());
					ProtoReader.NoteObject(device, reader);
				}
				obj.status = reader.ReadInt32();
				continue;
			default:
				if (device == null)
				{
					device = (obj = new global::Cmd.BattleRefreshDevice.Device());
					ProtoReader.NoteObject(device, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		device = obj;
		if (device != null)
		{
			return obj;
		}
		device = (obj = new global::Cmd.BattleRefreshDevice.Device());
		ProtoReader.NoteObject(device, reader);
		return obj;
	}

	/// <summary>
	/// cid is a 64-bit value written with WriteInt64 as field 1, and agree is a 32-bit field 2.
	/// Each is omitted when zero.
	/// </summary>
	private static void Write(global::Cmd.BattleReplyKick obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleReplyKick))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleReplyKick), obj.GetType());
		}
		long num = obj.cid;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt64(num, writer);
		}
		int num2 = obj.agree;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Same read loop as the other messages. cid is read with ReadInt64, so values beyond the
	/// 32-bit range come back intact, while agree uses ReadInt32.
	/// </summary>
	private static global::Cmd.BattleReplyKick Read(global::Cmd.BattleReplyKick obj, ProtoReader reader)
	{
		global::Cmd.BattleReplyKick battleReplyKick = default(global::Cmd.BattleReplyKick);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleReplyKick = obj;
			switch (num)
			{
			case 1:
				if (battleReplyKick == null)
				{
					battleReplyKick = (obj = new global::Cmd.BattleReplyKick());
					ProtoReader.NoteObject(battleReplyKick, reader);
				}
				obj.cid = reader.ReadInt64();
				continue;
			case 2:
				if (battleReplyKick == null)
				{
					battleReplyKick = (obj = new global::Cmd.BattleReplyKick());
					ProtoReader.NoteObject(battleReplyKick, reader);
				}
				obj.agree = reader.ReadInt32();
				continue;
			default:
				if (battleReplyKick == null)
				{
					battleReplyKick = (obj = new global::Cmd.BattleReplyKick());
					ProtoReader.NoteObject(battleReplyKick, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleReplyKick = obj;
		if (battleReplyKick != null)
		{
			return obj;
		}
		battleReplyKick = (obj = new global::Cmd.BattleReplyKick());
		ProtoReader.NoteObject(battleReplyKick, reader);
		return obj;
	}

	/// <summary>
	/// Writes gateId as field 1 and stars as field 2, each skipped when zero. For example, gateId
	/// 12 with stars 3 encodes as 08 0C 10 03, where 0x10 is the field-2 varint tag.
	/// </summary>
	private static void Write(global::Cmd.BattleReqRewardsInSence obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleReqRewardsInSence))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleReqRewardsInSence), obj.GetType());
		}
		int num = obj.gateId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		num = obj.stars;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads gateId and stars back as 32-bit values. Fields that are absent stay 0 on a new
	/// instance, or keep their old values when obj is passed in.
	/// </summary>
	private static global::Cmd.BattleReqRewardsInSence Read(global::Cmd.BattleReqRewardsInSence obj, ProtoReader reader)
	{
		global::Cmd.BattleReqRewardsInSence battleReqRewardsInSence = default(global::Cmd.BattleReqRewardsInSence);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleReqRewardsInSence = obj;
			switch (num)
			{
			case 1:
				if (battleReqRewardsInSence == null)
				{
					battleReqRewardsInSence = (obj = new global::Cmd.BattleReqRewardsInSence());
					ProtoReader.NoteObject(battleReqRewardsInSence, reader);
				}
				obj.gateId = reader.ReadInt32();
				continue;
			case 2:
				if (battleReqRewardsInSence == null)
				{
					battleReqRewardsInSence = (obj = new global::Cmd.BattleReqRewardsInSence());
					ProtoReader.NoteObject(battleReqRewardsInSence, reader);
				}
				obj.stars = reader.ReadInt32();
				continue;
			default:
				if (battleReqRewardsInSence == null)
				{
					battleReqRewardsInSence = (obj = new global::Cmd.BattleReqRewardsInSence());
					ProtoReader.NoteObject(battleReqRewardsInSence, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleReqRewardsInSence = obj;
		if (battleReqRewardsInSence != null)
		{
			return obj;
		}
		battleReqRewardsInSence = (obj = new global::Cmd.BattleReqRewardsInSence());
		ProtoReader.NoteObject(battleReqRewardsInSence, reader);
		return obj;
	}

	/// <summary>
	/// Each value in newStars becomes its own field-1 varint, not a packed block, so [3, 5] encodes
	/// as 08 03 08 05. Zero entries are still written, because only the list reference is checked.
	/// </summary>
	private static void Write(global::Cmd.BattleResultNotify obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleResultNotify))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleResultNotify), obj.GetType());
		}
		System.Collections.Generic.List<int> list = obj.newStars;
		if (list != null)
		{
			System.Collections.Generic.List<int>.Enumerator enumerator = list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					int current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
					ProtoWriter.WriteInt32(current, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Field 1 may arrive in packed or unpacked form and in several separate runs. All of them
	/// append to the same list taken from newStars.
	/// </summary>
	private static global::Cmd.BattleResultNotify Read(global::Cmd.BattleResultNotify obj, ProtoReader reader)
	{
		global::Cmd.BattleResultNotify battleResultNotify = default(global::Cmd.BattleResultNotify);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleResultNotify = obj;
			switch (num)
			{
			case 1:
				if (battleResultNotify == null)
				{
					battleResultNotify = (obj = new global::Cmd.BattleResultNotify());
					ProtoReader.NoteObject(battleResultNotify, reader);
				}
				System.Collections.Generic.List<int> newStars = obj.newStars;
				if (newStars == null)
				{
					newStars = new System.Collections.Generic.List<int>();
				}
				// A length-delimited header means a packed block. For example, 0A 02 03 05 carries
				// two varints, 3 and 5, which are read until HasSubValue reports the block is used
				// up.
				if (reader.WireType == WireType.String)
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					while (ProtoReader.HasSubValue(WireType.Variant, reader))
					{
						newStars.Add(reader.ReadInt32());
					}
					// Closing the token ends the packed block, so the outer loop resumes with the
					// header that follows it.
					ProtoReader.EndSubItem(token, reader);
				}
				else
				{
					// Otherwise each value has its own header, the form this Write emits.
					// TryReadFieldHeader consumes each following field-1 header and stops at the
					// first one with another number.
					int fieldNumber = reader.FieldNumber;
					do
					{
						newStars.Add(reader.ReadInt32());
					}
					while (reader.TryReadFieldHeader(fieldNumber));
				}
				continue;
			default:
				if (battleResultNotify == null)
				{
					battleResultNotify = (obj = new global::Cmd.BattleResultNotify());
					ProtoReader.NoteObject(battleResultNotify, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleResultNotify = obj;
		if (battleResultNotify != null)
		{
			return obj;
		}
		battleResultNotify = (obj = new global::Cmd.BattleResultNotify());
		ProtoReader.NoteObject(battleResultNotify, reader);
		return obj;
	}

	/// <summary>
	/// Writes four nested messages, msg, portal, player and bag, as fields 1 to 4. Each is
	/// length-delimited, skipped when null, and wrapped in its own token so the length prefixes
	/// stay paired.
	/// </summary>
	private static void Write(global::Cmd.BattleRspConfirmTryToJoin obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleRspConfirmTryToJoin))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleRspConfirmTryToJoin), obj.GetType());
		}
		global::Cmd.Message message = obj.msg;
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(message, writer);
			Write(message, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		global::Cmd.Portal portal = obj.portal;
		if (portal != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(portal, writer);
			Write(portal, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		global::Cmd.Player player = obj.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
		global::Cmd.HallRspForOpenBag hallRspForOpenBag = obj.bag;
		if (hallRspForOpenBag != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token4 = ProtoWriter.StartSubItem(hallRspForOpenBag, writer);
			Write(hallRspForOpenBag, writer);
			ProtoWriter.EndSubItem(token4, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Each of fields 1 to 4 is decoded into the instance already held on obj. Repeated entries for
	/// the same field therefore merge rather than replace.
	/// </summary>
	private static global::Cmd.BattleRspConfirmTryToJoin Read(global::Cmd.BattleRspConfirmTryToJoin obj, ProtoReader reader)
	{
		global::Cmd.BattleRspConfirmTryToJoin battleRspConfirmTryToJoin = default(global::Cmd.BattleRspConfirmTryToJoin);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleRspConfirmTryToJoin = obj;
			switch (num)
			{
			case 1:
			{
				if (battleRspConfirmTryToJoin == null)
				{
					battleRspConfirmTryToJoin = (obj = new global::Cmd.BattleRspConfirmTryToJoin());
					ProtoReader.NoteObject(battleRspConfirmTryToJoin, reader);
				}
				global::Cmd.BattleRspConfirmTryToJoin battleRspConfirmTryToJoin2 = obj;
				global::Cmd.Message message = obj.msg;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				global::Cmd.Message message2 = Read(message, reader);
				ProtoReader.EndSubItem(token, reader);
				// msg is assigned only when the nested Read returns an object. For a freshly
				// created obj, this is where msg goes from null to the decoded Message.
				if (message2 != null)
				{
					battleRspConfirmTryToJoin2.msg = message2;
				}
				continue;
			}
			case 2:
			{
				if (battleRspConfirmTryToJoin == null)
				{
					battleRspConfirmTryToJoin = (obj = new global::Cmd.BattleRspConfirmTryToJoin());
					ProtoReader.NoteObject(battleRspConfirmTryToJoin, reader);
				}
				global::Cmd.BattleRspConfirmTryToJoin battleRspConfirmTryToJoin3 = obj;
				global::Cmd.Portal portal = obj.portal;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				global::Cmd.Portal portal2 = Read(portal, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (portal2 != null)
				{
					battleRspConfirmTryToJoin3.portal = portal2;
				}
				continue;
			}
			case 3:
			{
				if (battleRspConfirmTryToJoin == null)
				{
					battleRspConfirmTryToJoin = (obj = new global::Cmd.BattleRspConfirmTryToJoin());
					ProtoReader.NoteObject(battleRspConfirmTryToJoin, reader);
				}
				global::Cmd.BattleRspConfirmTryToJoin battleRspConfirmTryToJoin4 = obj;
				global::Cmd.Player player = obj.player;
				SubItemToken token3 = ProtoReader.StartSubItem(reader);
				global::Cmd.Player player2 = Read(player, reader);
				ProtoReader.EndSubItem(token3, reader);
				if (player2 != null)
				{
					battleRspConfirmTryToJoin4.player = player2;
				}
				continue;
			}
			case 4:
			{
				if (battleRspConfirmTryToJoin == null)
				{
					battleRspConfirmTryToJoin = (obj = new global::Cmd.BattleRspConfirmTryToJoin());
					ProtoReader.NoteObject(battleRspConfirmTryToJoin, reader);
				}
				global::Cmd.BattleRspConfirmTryToJoin battleRspConfirmTryToJoin5 = obj;
				global::Cmd.HallRspForOpenBag bag = obj.bag;
				SubItemToken token4 = ProtoReader.StartSubItem(reader);
				global::Cmd.HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
				ProtoReader.EndSubItem(token4, reader);
				if (hallRspForOpenBag != null)
				{
					battleRspConfirmTryToJoin5.bag = hallRspForOpenBag;
				}
				continue;
			}
			default:
				if (battleRspConfirmTryToJoin == null)
				{
					battleRspConfirmTryToJoin = (obj = new global::Cmd.BattleRspConfirmTryToJoin());
					ProtoReader.NoteObject(battleRspConfirmTryToJoin, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleRspConfirmTryToJoin = obj;
		if (battleRspConfirmTryToJoin != null)
		{
			return obj;
		}
		battleRspConfirmTryToJoin = (obj = new global::Cmd.BattleRspConfirmTryToJoin());
		ProtoReader.NoteObject(battleRspConfirmTryToJoin, reader);
		return obj;
	}

	/// <summary>
	/// Writes states as field 1, each entry of characterDeadArr as its own field-2 sub-message,
	/// player as field 3 and result as field 4. Null references and a null list are skipped, and
	/// the fields go out in ascending number order.
	/// </summary>
	private static void Write(global::Cmd.BattleRspForClientSkill obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleRspForClientSkill))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleRspForClientSkill), obj.GetType());
		}
		global::Cmd.BattleSkillStates states = obj.states;
		if (states != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(states, writer);
			Write(states, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		System.Collections.Generic.List<global::Cmd.BattleCharacterDead> list = obj.characterDeadArr;
		if (list != null)
		{
			System.Collections.Generic.List<global::Cmd.BattleCharacterDead>.Enumerator enumerator = list.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.BattleCharacterDead current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
					SubItemToken token2 = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token2, writer);
				}
			}
			finally
			{
				enumerator.Dispose();
			}
		}
		global::Cmd.Player player = obj.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			SubItemToken token3 = ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoWriter.EndSubItem(token3, writer);
		}
		global::Cmd.RspPkResult rspPkResult = obj.result;
		if (rspPkResult != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			SubItemToken token4 = ProtoWriter.StartSubItem(rspPkResult, writer);
			Write(rspPkResult, writer);
			ProtoWriter.EndSubItem(token4, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Fields 1, 3 and 4 merge into the sub-objects already on obj. Field 2 collects runs of
	/// BattleCharacterDead entries, and any other field is kept as extension data.
	/// </summary>
	private static global::Cmd.BattleRspForClientSkill Read(global::Cmd.BattleRspForClientSkill obj, ProtoReader reader)
	{
		global::Cmd.BattleRspForClientSkill battleRspForClientSkill = default(global::Cmd.BattleRspForClientSkill);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleRspForClientSkill = obj;
			switch (num)
			{
			case 1:
			{
				if (battleRspForClientSkill == null)
				{
					battleRspForClientSkill = (obj = new global::Cmd.BattleRspForClientSkill());
					ProtoReader.NoteObject(battleRspForClientSkill, reader);
				}
				global::Cmd.BattleRspForClientSkill battleRspForClientSkill2 = obj;
				global::Cmd.BattleSkillStates battleSkillStates = obj.states;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				global::Cmd.BattleSkillStates battleSkillStates2 = Read(battleSkillStates, reader);
				ProtoReader.EndSubItem(token, reader);
				if (battleSkillStates2 != null)
				{
					battleRspForClientSkill2.states = battleSkillStates2;
				}
				continue;
			}
			case 2:
				if (battleRspForClientSkill == null)
				{
					battleRspForClientSkill = (obj = new global::Cmd.BattleRspForClientSkill());
					ProtoReader.NoteObject(battleRspForClientSkill, reader);
				}
				System.Collections.Generic.List<global::Cmd.BattleCharacterDead> characterDeadArr = obj.characterDeadArr;
				if (characterDeadArr == null)
				{
					characterDeadArr = new System.Collections.Generic.List<global::Cmd.BattleCharacterDead>();
				}
				// As with the Device list, consecutive field-2 entries are read in this inner
				// loop. Each is decoded with null passed in, so no entry merges into another.
				int fieldNumber = reader.FieldNumber;
				do
				{
					System.Collections.Generic.List<global::Cmd.BattleCharacterDead> list = characterDeadArr;
					SubItemToken token2 = ProtoReader.StartSubItem(reader);
					global::Cmd.BattleCharacterDead item = Read((global::Cmd.BattleCharacterDead)null, reader);
					ProtoReader.EndSubItem(token2, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				continue;
			case 3:
			{
				if (battleRspForClientSkill == null)
				{
					battleRspForClientSkill = (obj = new global::Cmd.BattleRspForClientSkill());
					ProtoReader.NoteObject(battleRspForClientSkill, reader);
				}
				global::Cmd.BattleRspForClientSkill battleRspForClientSkill3 = obj;
				global::Cmd.Player player = obj.player;
				SubItemToken token3 = ProtoReader.StartSubItem(reader);
				global::Cmd.Player player2 = Read(player, reader);
				ProtoReader.EndSubItem(token3, reader);
				if (player2 != null)
				{
					battleRspForClientSkill3.player = player2;
				}
				continue;
			}
			case 4:
			{
				if (battleRspForClientSkill == null)
				{
					battleRspForClientSkill = (obj = new global::Cmd.BattleRspForClientSkill());
					ProtoReader.NoteObject(battleRspForClientSkill, reader);
				}
				global::Cmd.BattleRspForClientSkill battleRspForClientSkill4 = obj;
				global::Cmd.RspPkResult result = obj.result;
				SubItemToken token4 = ProtoReader.StartSubItem(reader);
				global::Cmd.RspPkResult rspPkResult = Read(result, reader);
				ProtoReader.EndSubItem(token4, reader);
				if (rspPkResult != null)
				{
					// result is set only when the nested Read returns an object, which keeps any
					// earlier value when it does not.
					battleRspForClientSkill4.result = rspPkResult;
				}
				continue;
			}
			default:
				if (battleRspForClientSkill == null)
				{
					battleRspForClientSkill = (obj = new global::Cmd.BattleRspForClientSkill());
					ProtoReader.NoteObject(battleRspForClientSkill, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleRspForClientSkill = obj;
		if (battleRspForClientSkill != null)
		{
			return obj;
		}
		battleRspForClientSkill = (obj = new global::Cmd.BattleRspForClientSkill());
		ProtoReader.NoteObject(battleRspForClientSkill, reader);
		return obj;
	}

	/// <summary>
	/// Carries only msg, written as field 1 when not null. An instance whose msg is null writes
	/// nothing but its extension data.
	/// </summary>
	private static void Write(global::Cmd.BattleRspForEnterNextLevel obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleRspForEnterNextLevel))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleRspForEnterNextLevel), obj.GetType());
		}
		global::Cmd.Message message = obj.msg;
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(message, writer);
			Write(message, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}

	/// <summary>
	/// Reads msg by merging into any Message already on obj. Any other field number goes to
	/// extension data.
	/// </summary>
	private static global::Cmd.BattleRspForEnterNextLevel Read(global::Cmd.BattleRspForEnterNextLevel obj, ProtoReader reader)
	{
		global::Cmd.BattleRspForEnterNextLevel battleRspForEnterNextLevel = default(global::Cmd.BattleRspForEnterNextLevel);
		while (true)
		{
			int num = reader.ReadFieldHeader();
			battleRspForEnterNextLevel = obj;
			switch (num)
			{
			case 1:
			{
				if (battleRspForEnterNextLevel == null)
				{
					battleRspForEnterNextLevel = (obj = new global::Cmd.BattleRspForEnterNextLevel());
					ProtoReader.NoteObject(battleRspForEnterNextLevel, reader);
				}
				global::Cmd.BattleRspForEnterNextLevel battleRspForEnterNextLevel2 = obj;
				global::Cmd.Message message = obj.msg;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				global::Cmd.Message message2 = Read(message, reader);
				ProtoReader.EndSubItem(token, reader);
				if (message2 != null)
				{
					battleRspForEnterNextLevel2.msg = message2;
				}
				continue;
			}
			default:
				if (battleRspForEnterNextLevel == null)
				{
					battleRspForEnterNextLevel = (obj = new global::Cmd.BattleRspForEnterNextLevel());
					ProtoReader.NoteObject(battleRspForEnterNextLevel, reader);
				}
				reader.AppendExtensionData(obj);
				continue;
			case 0:
				break;
			}
			break;
		}
		battleRspForEnterNextLevel = obj;
		if (battleRspForEnterNextLevel != null)
		{
			return obj;
		}
		battleRspForEnterNextLevel = (obj = new global::Cmd.BattleRspForEnterNextLevel());
		ProtoReader.NoteObject(battleRspForEnterNextLevel, reader);
		return obj;
	}

	/// <summary>
	/// Writes msg as field 1 and portal as field 2, each length-delimited and skipped when null.
	/// This matches the first two fields of BattleRspConfirmTryToJoin.
	/// </summary>
	private static void Write(global::Cmd.BattleRspForGetPartyInfo obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.BattleRspForGetPartyInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.BattleRspForGetPartyInfo), obj.GetType());
		}
		global::Cmd.Message message = obj.msg;
		if (message != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(message, writer);
			Write(message, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		global::Cmd.Portal portal = obj.portal;
		if (portal != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(portal, writer);
			Write(portal, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
