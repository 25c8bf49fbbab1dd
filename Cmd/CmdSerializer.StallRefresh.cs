/*
 * Serializes Cmd.StallRefresh, a message with one known field, cid (protobuf field 1, varint
 * int64). It also reads that field back, with any other field numbers kept as extension data.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallRefresh instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallRefresh))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallRefresh), instance.GetType());
		}
		long num = instance.cid;
		// Only a non-zero cid is written. An instance with cid 0 and no extension data produces an
		// empty message.
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallRefresh Read(global::Cmd.StallRefresh instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					global::Cmd.StallRefresh stallRefresh;
					instance = (stallRefresh = new global::Cmd.StallRefresh());
					ProtoReader.NoteObject(stallRefresh, source);
				}
				// Unknown field numbers are stored on the instance rather than dropped.
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallRefresh stallRefresh2;
					instance = (stallRefresh2 = new global::Cmd.StallRefresh());
					ProtoReader.NoteObject(stallRefresh2, source);
				}
				instance.cid = source.ReadInt64();
			}
		}
		// A message with no fields returns a fresh instance, not null.
		if (instance == null)
		{
			global::Cmd.StallRefresh stallRefresh3;
			instance = (stallRefresh3 = new global::Cmd.StallRefresh());
			ProtoReader.NoteObject(stallRefresh3, source);
		}
		return instance;
	}
}
