/*
 * Writes and reads Cmd.StallIsUpdate, which carries a single cid as protobuf field 1 (varint
 * int64). Unknown fields are kept as extension data when reading and appended again when writing.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallIsUpdate instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallIsUpdate))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallIsUpdate), instance.GetType());
		}
		long num = instance.cid;
		// Zero is omitted. With cid 7, the output is tag byte 0x08 (field 1, varint) followed by
		// 0x07.
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallIsUpdate Read(global::Cmd.StallIsUpdate instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					global::Cmd.StallIsUpdate stallIsUpdate;
					instance = (stallIsUpdate = new global::Cmd.StallIsUpdate());
					ProtoReader.NoteObject(stallIsUpdate, source);
				}
				// Field numbers other than 1 land in the extension data.
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallIsUpdate stallIsUpdate2;
					instance = (stallIsUpdate2 = new global::Cmd.StallIsUpdate());
					ProtoReader.NoteObject(stallIsUpdate2, source);
				}
				instance.cid = source.ReadInt64();
			}
		}
		// If no field was read, a fresh instance is created and returned.
		if (instance == null)
		{
			global::Cmd.StallIsUpdate stallIsUpdate3;
			instance = (stallIsUpdate3 = new global::Cmd.StallIsUpdate());
			ProtoReader.NoteObject(stallIsUpdate3, source);
		}
		return instance;
	}
}
