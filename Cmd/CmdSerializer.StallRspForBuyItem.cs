/*
 * Writes and reads Cmd.StallRspForBuyItem, a message made of three nested sub-messages, each sent
 * as a length-delimited protobuf field. These are msg (Cmd.Message, field 1), bag
 * (Cmd.HallRspForOpenBag, field 2) and player (Cmd.Player, field 3). Each body is produced or
 * parsed by the CmdSerializer overload for its own type, with StartSubItem and EndSubItem framing
 * it. Read merges each sub-message into the value already on the instance. Unknown fields pass
 * through as extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallRspForBuyItem instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallRspForBuyItem))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallRspForBuyItem), instance.GetType());
		}
		global::Cmd.Message msg = instance.msg;
		// A null member is not written, so a reader leaves the corresponding member as it was.
		if (msg != null)
		{
			// WireType.String here means length-delimited, the protobuf wire type used for nested
			// messages as well as strings.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// The token from StartSubItem must be passed to the matching EndSubItem after the
			// nested Write. EndSubItem then completes the length prefix for exactly the bytes in
			// between.
			SubItemToken token = ProtoWriter.StartSubItem(msg, dest);
			CmdSerializer.Write(msg, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		global::Cmd.HallRspForOpenBag bag = instance.bag;
		if (bag != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token2 = ProtoWriter.StartSubItem(bag, dest);
			CmdSerializer.Write(bag, dest);
			ProtoWriter.EndSubItem(token2, dest);
		}
		global::Cmd.Player player = instance.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
			SubItemToken token3 = ProtoWriter.StartSubItem(player, dest);
			CmdSerializer.Write(player, dest);
			ProtoWriter.EndSubItem(token3, dest);
		}
		// Extension data collected by an earlier Read is appended after the three known fields.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallRspForBuyItem Read(global::Cmd.StallRspForBuyItem instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// The nested tests map field 1 to msg, 2 to bag and 3 to player. Any other number
			// becomes extension data.
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (instance == null)
						{
							global::Cmd.StallRspForBuyItem stallRspForBuyItem;
							instance = (stallRspForBuyItem = new global::Cmd.StallRspForBuyItem());
							ProtoReader.NoteObject(stallRspForBuyItem, source);
						}
						source.AppendExtensionData(instance);
					}
					else
					{
						if (instance == null)
						{
							global::Cmd.StallRspForBuyItem stallRspForBuyItem2;
							instance = (stallRspForBuyItem2 = new global::Cmd.StallRspForBuyItem());
							ProtoReader.NoteObject(stallRspForBuyItem2, source);
						}
						global::Cmd.StallRspForBuyItem stallRspForBuyItem3 = instance;
						// The existing player is passed as the merge target, so repeated field-3
						// entries accumulate into one Player.
						global::Cmd.Player player = instance.player;
						SubItemToken token = ProtoReader.StartSubItem(source);
						global::Cmd.Player player2 = CmdSerializer.Read(player, source);
						ProtoReader.EndSubItem(token, source);
						// The member is replaced only when the nested Read returns an object. A
						// null result keeps the current player.
						if (player2 != null)
						{
							stallRspForBuyItem3.player = player2;
						}
					}
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallRspForBuyItem stallRspForBuyItem4;
						instance = (stallRspForBuyItem4 = new global::Cmd.StallRspForBuyItem());
						ProtoReader.NoteObject(stallRspForBuyItem4, source);
					}
					global::Cmd.StallRspForBuyItem stallRspForBuyItem5 = instance;
					// bag is merged the same way through the HallRspForOpenBag overload of Read.
					global::Cmd.HallRspForOpenBag bag = instance.bag;
					SubItemToken token2 = ProtoReader.StartSubItem(source);
					global::Cmd.HallRspForOpenBag hallRspForOpenBag = CmdSerializer.Read(bag, source);
					ProtoReader.EndSubItem(token2, source);
					if (hallRspForOpenBag != null)
					{
						stallRspForBuyItem5.bag = hallRspForOpenBag;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallRspForBuyItem stallRspForBuyItem6;
					instance = (stallRspForBuyItem6 = new global::Cmd.StallRspForBuyItem());
					ProtoReader.NoteObject(stallRspForBuyItem6, source);
				}
				global::Cmd.StallRspForBuyItem stallRspForBuyItem7 = instance;
				// msg follows the same pattern: the existing value is the merge target, and it is
				// assigned back only when the nested Read returns an object.
				global::Cmd.Message msg = instance.msg;
				SubItemToken token3 = ProtoReader.StartSubItem(source);
				global::Cmd.Message message = CmdSerializer.Read(msg, source);
				ProtoReader.EndSubItem(token3, source);
				if (message != null)
				{
					stallRspForBuyItem7.msg = message;
				}
			}
		}
		// With no fields in the stream, a new instance is returned, with all three members as
		// initially set.
		if (instance == null)
		{
			global::Cmd.StallRspForBuyItem stallRspForBuyItem8;
			instance = (stallRspForBuyItem8 = new global::Cmd.StallRspForBuyItem());
			ProtoReader.NoteObject(stallRspForBuyItem8, source);
		}
		return instance;
	}
}
