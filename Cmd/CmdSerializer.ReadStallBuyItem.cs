/*
 * Reads a Cmd.StallBuyItem from a protobuf-net stream. Fields 1, 2 and 3 go to cid, serId and
 * price as 64-bit varints, and field 4 goes to priceType as a 32-bit varint. The caller may pass
 * an existing instance, which is filled in place, or null, in which case one is created when the
 * first field arrives.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static global::Cmd.StallBuyItem Read(global::Cmd.StallBuyItem instance, global::ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the message, which ends the loop. Fields may
		// arrive in any order, and a repeated number overwrites the earlier value.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							// Field numbers not listed above are stored on the instance as
							// extension data instead of being skipped.
							if (instance == null)
							{
								global::Cmd.StallBuyItem stallBuyItem;
								instance = (stallBuyItem = new global::Cmd.StallBuyItem());
								ProtoReader.NoteObject(stallBuyItem, source);
							}
							source.AppendExtensionData(instance);
						}
						else
						{
							if (instance == null)
							{
								global::Cmd.StallBuyItem stallBuyItem2;
								instance = (stallBuyItem2 = new global::Cmd.StallBuyItem());
								ProtoReader.NoteObject(stallBuyItem2, source);
							}
							instance.priceType = source.ReadInt32();
						}
					}
					else
					{
						if (instance == null)
						{
							global::Cmd.StallBuyItem stallBuyItem3;
							instance = (stallBuyItem3 = new global::Cmd.StallBuyItem());
							ProtoReader.NoteObject(stallBuyItem3, source);
						}
						instance.price = source.ReadInt64();
					}
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallBuyItem stallBuyItem4;
						instance = (stallBuyItem4 = new global::Cmd.StallBuyItem());
						ProtoReader.NoteObject(stallBuyItem4, source);
					}
					instance.serId = source.ReadInt64();
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallBuyItem stallBuyItem5;
					instance = (stallBuyItem5 = new global::Cmd.StallBuyItem());
					ProtoReader.NoteObject(stallBuyItem5, source);
				}
				instance.cid = source.ReadInt64();
			}
		}
		// A message with no fields still returns a new instance registered with NoteObject, never
		// null.
		if (instance == null)
		{
			global::Cmd.StallBuyItem stallBuyItem6;
			instance = (stallBuyItem6 = new global::Cmd.StallBuyItem());
			ProtoReader.NoteObject(stallBuyItem6, source);
		}
		return instance;
	}
}
