/*
 * Holds protobuf-net read and write routines for several Cmd message types, one static overload
 * per type on the shared CmdSerializer model. Each Write checks that the object is exactly the
 * expected type. It then writes only the fields that differ from their defaults, each with its
 * field number and wire type, and finally appends any stored extension data. Each Read loops over
 * field headers, fills a target it creates only when needed, and merges nested BagItem or Position
 * messages through the matching overload. Unknown field numbers are kept as extension data, so
 * they survive a read followed by a write.
 */
using System;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Merges an Item from the stream into obj, or into a new instance when obj is null. Field
	/// numbers map as follows: 1 is id, 2 is num, 3 is price (all varint int32), 4 is itemName
	/// (string) and 5 is bagItem (nested). Fields missing from the stream keep the values obj
	/// already had.
	/// </summary>
	private static Cmd.Item Read(Cmd.Item obj, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, so the loop
		// stops at the end of this Item even when it sits inside a larger message.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				// Each branch creates the target only once it has a field to store. The check
				// after the loop still covers a message with no fields at all.
				if (obj == null)
				{
					obj = new Cmd.Item();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				// When a field number repeats, the later value overwrites the earlier one. For
				// example, id 3 followed by id 9 leaves id as 9.
				obj.id = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.Item();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.num = source.ReadInt32();
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					obj = new Cmd.Item();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.price = source.ReadInt32();
				continue;
			}
			if (num == 4)
			{
				if (obj == null)
				{
					obj = new Cmd.Item();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				// A null result leaves any existing itemName in place rather than clearing it.
				if (text != null)
				{
					obj.itemName = text;
				}
				continue;
			}
			if (num == 5)
			{
				if (obj == null)
				{
					obj = new Cmd.Item();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				// The current bagItem is handed to the nested Read so that its fields merge into
				// the existing object; when it is null, the nested Read builds a new one.
				Cmd.BagItem arg = obj.bagItem;
				// StartSubItem reads the length prefix and limits the reader to that many bytes,
				// so the nested loop ends at the sub-message boundary. EndSubItem must follow to
				// restore the outer limit, or the rest of the Item would be read wrongly.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Cmd.BagItem arg2 = CmdSerializer.Read(arg, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (arg2 != null)
				{
					obj.bagItem = arg2;
				}
				continue;
			}
			// Any other field number, for example 6, is stored on obj as extension data instead of
			// being dropped.
			if (obj == null)
			{
				obj = new Cmd.Item();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		// An empty message still produces an instance, so this Read never returns null.
		if (obj == null)
		{
			obj = new Cmd.Item();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes an ItemData as name (field 1, length-delimited) and count (field 2, varint), leaving
	/// out fields that hold their default value.
	/// </summary>
	private static void Write(Cmd.ItemData obj, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact type is accepted, because this writer knows the fields of ItemData alone;
		// a derived instance would lose its extra fields, so it raises an error instead.
		if (obj.GetType() != typeof(Cmd.ItemData))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ItemData), obj.GetType());
		}
		string text = obj.name;
		// Null and "" are both skipped, so a reader cannot tell an empty name from a missing one.
		if (text != null && !(text == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text, dest);
		}
		int num = obj.count;
		// Zero is not written. For example, count 5 is written as tag byte 0x10 (field 2 shifted
		// left by 3, wire type 0) followed by 0x05.
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		// Extension data goes after the known fields, so unknown fields picked up by Read are
		// written again at the end of the message.
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Merges name (field 1) and count (field 2) into obj, or into a new ItemData. Any other field
	/// is kept as extension data.
	/// </summary>
	private static Cmd.ItemData Read(Cmd.ItemData obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.ItemData();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				// A null string keeps the name obj already had.
				if (text != null)
				{
					obj.name = text;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.ItemData();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.count = source.ReadInt32();
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.ItemData();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.ItemData();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes id, amount and quality as varint fields 1 to 3. For example, id 7, amount 0 and
	/// quality 2 give bytes 08 07 18 02, with amount left out because it is zero.
	/// </summary>
	private static void Write(Cmd.ItemInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.ItemInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.ItemInfo), obj.GetType());
		}
		int num = obj.id;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		int num2 = obj.amount;
		if (num2 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = obj.quality;
		if (num3 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads fields 1 to 3 into id, amount and quality. They may arrive in any order, and any of
	/// them may be missing.
	/// </summary>
	private static Cmd.ItemInfo Read(Cmd.ItemInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.ItemInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.id = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.ItemInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.amount = source.ReadInt32();
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					obj = new Cmd.ItemInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.quality = source.ReadInt32();
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.ItemInfo();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.ItemInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// LastWaveNotice has a single varint field. An instance with isLastAllDead set to 0 and no
	/// extension data writes no bytes at all.
	/// </summary>
	private static void Write(Cmd.LastWaveNotice obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.LastWaveNotice))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.LastWaveNotice), obj.GetType());
		}
		// A negative value is sign-extended by the protobuf varint encoding and takes ten bytes;
		// zero is skipped.
		int num = obj.isLastAllDead;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// When the stream is empty or holds no field 1, isLastAllDead keeps whatever value the target
	/// already had or was created with.
	/// </summary>
	private static Cmd.LastWaveNotice Read(Cmd.LastWaveNotice obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.LastWaveNotice();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.isLastAllDead = source.ReadInt32();
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.LastWaveNotice();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.LastWaveNotice();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes the seven LivenessInfo fields in order: id, name, iconId, type, countRequired,
	/// livenessPoint and currentCount as fields 1 to 7. Only name is a string; the rest are varint
	/// int32, and zero or empty values are left out.
	/// </summary>
	private static void Write(Cmd.LivenessInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.LivenessInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.LivenessInfo), obj.GetType());
		}
		int num = obj.id;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		string text = obj.name;
		// Field 2 is written only when name is neither null nor empty.
		if (text != null && !(text == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text, dest);
		}
		int num2 = obj.iconId;
		if (num2 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = obj.type;
		if (num3 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
		}
		int num4 = obj.countRequired;
		if (num4 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
		}
		int num5 = obj.livenessPoint;
		if (num5 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
		}
		int num6 = obj.currentCount;
		if (num6 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Each field number from 1 to 7 goes to the member that Write used for it. Unmatched numbers
	/// become extension data, and an empty stream yields a fresh instance.
	/// </summary>
	private static Cmd.LivenessInfo Read(Cmd.LivenessInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.id = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.name = text;
				}
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.iconId = source.ReadInt32();
				continue;
			}
			if (num == 4)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.type = source.ReadInt32();
				continue;
			}
			if (num == 5)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.countRequired = source.ReadInt32();
				continue;
			}
			if (num == 6)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.livenessPoint = source.ReadInt32();
				continue;
			}
			if (num == 7)
			{
				if (obj == null)
				{
					obj = new Cmd.LivenessInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.currentCount = source.ReadInt32();
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.LivenessInfo();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.LivenessInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes livenessRequired and state as varint fields 1 and 2, then reward as nested message
	/// field 3 when it is not null.
	/// </summary>
	private static void Write(Cmd.LiveRewardInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.LiveRewardInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.LiveRewardInfo), obj.GetType());
		}
		int num = obj.livenessRequired;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		int num2 = obj.state;
		if (num2 != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
		}
		Cmd.BagItem reward = obj.reward;
		if (reward != null)
		{
			// A nested message uses the length-delimited wire type. StartSubItem opens a
			// length-prefixed section and EndSubItem closes it once the BagItem writer returns, so
			// the two calls must surround that nested write exactly.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(reward, dest);
			// Overload resolution sends this call to the BagItem writer on the same model.
			CmdSerializer.Write(reward, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	private static Cmd.LiveRewardInfo Read(Cmd.LiveRewardInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.LiveRewardInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.livenessRequired = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.LiveRewardInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.state = source.ReadInt32();
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					obj = new Cmd.LiveRewardInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				// The existing reward is passed in so that a repeated field 3 merges into one
				// BagItem instead of replacing it.
				Cmd.BagItem arg = obj.reward;
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Cmd.BagItem arg2 = CmdSerializer.Read(arg, source);
				// EndSubItem runs before field 3 is assigned, so the reader is back at the outer
				// message even when the nested Read returns an object that is not kept.
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (arg2 != null)
				{
					obj.reward = arg2;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.LiveRewardInfo();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.LiveRewardInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes mapId as varint field 1, then the two Position bounds as nested fields 2 and 3. A
	/// null bound is left out entirely.
	/// </summary>
	private static void Write(Cmd.MapInfo obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.MapInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.MapInfo), obj.GetType());
		}
		int num = obj.mapId;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		Cmd.Position map_bound_bottom_left = obj.map_bound_bottom_left;
		if (map_bound_bottom_left != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			// Each bound is given its own token, so the two nested sections are closed one at a
			// time, each by its own token.
			ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(map_bound_bottom_left, dest);
			CmdSerializer.Write(map_bound_bottom_left, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token, dest);
		}
		Cmd.Position map_bound_top_right = obj.map_bound_top_right;
		if (map_bound_top_right != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoWriter.StartSubItem(map_bound_top_right, dest);
			CmdSerializer.Write(map_bound_top_right, dest);
			ProtoBuf.ProtoWriter.EndSubItem(token2, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Merges mapId and the two Position bounds, passing each existing bound to the Position reader
	/// so that partial updates keep the coordinates that are not sent.
	/// </summary>
	private static Cmd.MapInfo Read(Cmd.MapInfo obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.MapInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.mapId = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.MapInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				Cmd.Position arg = obj.map_bound_bottom_left;
				// The sub-item token limits the Position reader to the bytes of field 2; the
				// matching EndSubItem call then resumes the MapInfo loop.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
				Cmd.Position arg2 = CmdSerializer.Read(arg, source);
				ProtoBuf.ProtoReader.EndSubItem(token, source);
				if (arg2 != null)
				{
					obj.map_bound_bottom_left = arg2;
				}
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					obj = new Cmd.MapInfo();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				Cmd.Position arg3 = obj.map_bound_top_right;
				ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
				Cmd.Position arg4 = CmdSerializer.Read(arg3, source);
				ProtoBuf.ProtoReader.EndSubItem(token2, source);
				if (arg4 != null)
				{
					obj.map_bound_top_right = arg4;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.MapInfo();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.MapInfo();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes code as varint field 1 and msg as string field 2. A Message with code 0 and an empty
	/// msg writes only its extension data.
	/// </summary>
	private static void Write(Cmd.Message obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.Message))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.Message), obj.GetType());
		}
		int num = obj.code;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		string text = obj.msg;
		if (text != null && !(text == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads code and msg. When the stream has no field 2, msg keeps its prior value rather than
	/// being cleared.
	/// </summary>
	private static Cmd.Message Read(Cmd.Message obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.Message();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.code = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.Message();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.msg = text;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.Message();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.Message();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes id (varint field 1) followed by three optional strings: name, target and desc as
	/// fields 2, 3 and 4. Each string is skipped when it is null or empty.
	/// </summary>
	private static void Write(Cmd.Mission obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.Mission))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.Mission), obj.GetType());
		}
		int num = obj.id;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		string text = obj.name;
		if (text != null && !(text == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text, dest);
		}
		string text2 = obj.target;
		if (text2 != null && !(text2 == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text2, dest);
		}
		string text3 = obj.desc;
		if (text3 != null && !(text3 == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text3, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads id, name, target and desc back from fields 1 to 4. A null string read leaves the
	/// member unchanged, and unknown fields become extension data.
	/// </summary>
	private static Cmd.Mission Read(Cmd.Mission obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.Mission();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.id = source.ReadInt32();
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.Mission();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.name = text;
				}
				continue;
			}
			if (num == 3)
			{
				if (obj == null)
				{
					obj = new Cmd.Mission();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text2 = source.ReadString();
				if (text2 != null)
				{
					obj.target = text2;
				}
				continue;
			}
			if (num == 4)
			{
				if (obj == null)
				{
					obj = new Cmd.Mission();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text3 = source.ReadString();
				if (text3 != null)
				{
					obj.desc = text3;
				}
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.Mission();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.Mission();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}

	/// <summary>
	/// Writes desc as string field 1 and kind as varint field 2. This field order is the reverse of
	/// Mission, where the number comes first.
	/// </summary>
	private static void Write(Cmd.MissionDesc obj, ProtoBuf.ProtoWriter dest)
	{
		if (obj.GetType() != typeof(Cmd.MissionDesc))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.MissionDesc), obj.GetType());
		}
		string text = obj.desc;
		if (text != null && !(text == ""))
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(text, dest);
		}
		int num = obj.kind;
		if (num != 0)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(num, dest);
		}
		ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
	}

	/// <summary>
	/// Reads desc (field 1) and kind (field 2) into obj or a new MissionDesc, and always returns a
	/// non-null instance.
	/// </summary>
	private static Cmd.MissionDesc Read(Cmd.MissionDesc obj, ProtoBuf.ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (obj == null)
				{
					obj = new Cmd.MissionDesc();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					obj.desc = text;
				}
				continue;
			}
			if (num == 2)
			{
				if (obj == null)
				{
					obj = new Cmd.MissionDesc();
					ProtoBuf.ProtoReader.NoteObject(obj, source);
				}
				obj.kind = source.ReadInt32();
				continue;
			}
			if (obj == null)
			{
				obj = new Cmd.MissionDesc();
				ProtoBuf.ProtoReader.NoteObject(obj, source);
			}
			source.AppendExtensionData(obj);
		}
		if (obj == null)
		{
			obj = new Cmd.MissionDesc();
			ProtoBuf.ProtoReader.NoteObject(obj, source);
		}
		return obj;
	}
}
