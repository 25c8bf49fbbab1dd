/*
 * Converts Cmd.StallList to and from protobuf-net format as four 32-bit varint fields: pid (1),
 * quality (2), rqrLv (3) and part (4). Write emits them in ascending field order. Read accepts
 * them in any order and gives the last occurrence of each number precedence. Unknown numbers
 * round-trip through extension data.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallList instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallList))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallList), instance.GetType());
		}
		int num = instance.pid;
		// Each field is written only when non-zero. For pid 5 with the rest 0, the message is tag
		// 0x08 then 0x05, and the other three fields take no bytes.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			// WriteInt32 encodes a negative value as a sign-extended varint, which takes ten bytes
			// rather than five.
			ProtoWriter.WriteInt32(num, dest);
		}
		int num2 = instance.quality;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		int num3 = instance.rqrLv;
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		int num4 = instance.part;
		if (num4 != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num4, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallList Read(global::Cmd.StallList instance, ProtoReader source)
	{
		int num;
		// The nested tests read as a switch on the field number: 1 sets pid, 2 sets quality, 3
		// sets rqrLv, 4 sets part, and anything else goes to extension data.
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
							// The instance is created lazily at the first field, so a
							// caller-supplied instance is filled rather than replaced.
							if (instance == null)
							{
								global::Cmd.StallList stallList;
								instance = (stallList = new global::Cmd.StallList());
								ProtoReader.NoteObject(stallList, source);
							}
							source.AppendExtensionData(instance);
						}
						else
						{
							if (instance == null)
							{
								global::Cmd.StallList stallList2;
								instance = (stallList2 = new global::Cmd.StallList());
								ProtoReader.NoteObject(stallList2, source);
							}
							instance.part = source.ReadInt32();
						}
					}
					else
					{
						if (instance == null)
						{
							global::Cmd.StallList stallList3;
							instance = (stallList3 = new global::Cmd.StallList());
							ProtoReader.NoteObject(stallList3, source);
						}
						instance.rqrLv = source.ReadInt32();
					}
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallList stallList4;
						instance = (stallList4 = new global::Cmd.StallList());
						ProtoReader.NoteObject(stallList4, source);
					}
					instance.quality = source.ReadInt32();
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallList stallList5;
					instance = (stallList5 = new global::Cmd.StallList());
					ProtoReader.NoteObject(stallList5, source);
				}
				instance.pid = source.ReadInt32();
			}
		}
		// An empty message produces a new StallList, leaving every field at its initial value.
		if (instance == null)
		{
			global::Cmd.StallList stallList6;
			instance = (stallList6 = new global::Cmd.StallList());
			ProtoReader.NoteObject(stallList6, source);
		}
		return instance;
	}
}
