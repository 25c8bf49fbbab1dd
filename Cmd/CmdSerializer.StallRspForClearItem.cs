/*
 * Encodes and decodes Cmd.StallRspForClearItem, which holds a Cmd.Message as field 1 and a
 * Cmd.HallRspForOpenBag as field 2. Both are length-delimited sub-messages serialized by the
 * CmdSerializer overloads for those types. Read fills the supplied instance or creates one, and
 * merges each sub-message into the value already present. Field numbers other than 1 and 2
 * round-trip as extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallRspForClearItem instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallRspForClearItem))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallRspForClearItem), instance.GetType());
		}
		global::Cmd.Message msg = instance.msg;
		// msg is written only when it is non-null. The nested Write runs between StartSubItem and
		// EndSubItem so the sub-message is length-prefixed.
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(msg, dest);
			CmdSerializer.Write(msg, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		global::Cmd.HallRspForOpenBag bag = instance.bag;
		// bag follows the same null check and sub-item framing as field 2.
		if (bag != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token2 = ProtoWriter.StartSubItem(bag, dest);
			CmdSerializer.Write(bag, dest);
			ProtoWriter.EndSubItem(token2, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallRspForClearItem Read(global::Cmd.StallRspForClearItem instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			// Branch order: numbers other than 1 or 2 become extension data, 2 is bag and 1 is
			// msg.
			if (num != 1)
			{
				if (num != 2)
				{
					if (instance == null)
					{
						global::Cmd.StallRspForClearItem stallRspForClearItem;
						instance = (stallRspForClearItem = new global::Cmd.StallRspForClearItem());
						ProtoReader.NoteObject(stallRspForClearItem, source);
					}
					source.AppendExtensionData(instance);
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallRspForClearItem stallRspForClearItem2;
						instance = (stallRspForClearItem2 = new global::Cmd.StallRspForClearItem());
						ProtoReader.NoteObject(stallRspForClearItem2, source);
					}
					global::Cmd.StallRspForClearItem stallRspForClearItem3 = instance;
					// The current bag is the merge target, so a bag that appears twice in one
					// message is combined rather than replaced.
					global::Cmd.HallRspForOpenBag bag = instance.bag;
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Cmd.HallRspForOpenBag hallRspForOpenBag = CmdSerializer.Read(bag, source);
					ProtoReader.EndSubItem(token, source);
					// If the nested Read returns null, the existing bag is kept.
					if (hallRspForOpenBag != null)
					{
						stallRspForClearItem3.bag = hallRspForOpenBag;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallRspForClearItem stallRspForClearItem4;
					instance = (stallRspForClearItem4 = new global::Cmd.StallRspForClearItem());
					ProtoReader.NoteObject(stallRspForClearItem4, source);
				}
				global::Cmd.StallRspForClearItem stallRspForClearItem5 = instance;
				// msg is merged into its existing value in the same way as bag.
				global::Cmd.Message msg = instance.msg;
				SubItemToken token2 = ProtoReader.StartSubItem(source);
				global::Cmd.Message message = CmdSerializer.Read(msg, source);
				ProtoReader.EndSubItem(token2, source);
				if (message != null)
				{
					stallRspForClearItem5.msg = message;
				}
			}
		}
		// An empty message still returns a new, registered StallRspForClearItem.
		if (instance == null)
		{
			global::Cmd.StallRspForClearItem stallRspForClearItem6;
			instance = (stallRspForClearItem6 = new global::Cmd.StallRspForClearItem());
			ProtoReader.NoteObject(stallRspForClearItem6, source);
		}
		return instance;
	}
}
