/*
 * Serializes Cmd.StallClearItem, whose only known field is cid (field 1, varint int64), and reads
 * it back. Any other field numbers are preserved as extension data in both directions.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallClearItem instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallClearItem))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallClearItem), instance.GetType());
		}
		long num = instance.cid;
		// A cid of 0 is skipped, so such an instance encodes as just its extension data, possibly
		// zero bytes.
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallClearItem Read(global::Cmd.StallClearItem instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					global::Cmd.StallClearItem stallClearItem;
					instance = (stallClearItem = new global::Cmd.StallClearItem());
					ProtoReader.NoteObject(stallClearItem, source);
				}
				// Unknown fields are kept on the instance rather than discarded.
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallClearItem stallClearItem2;
					instance = (stallClearItem2 = new global::Cmd.StallClearItem());
					ProtoReader.NoteObject(stallClearItem2, source);
				}
				instance.cid = source.ReadInt64();
			}
		}
		// An empty stream still yields a new instance, not null.
		if (instance == null)
		{
			global::Cmd.StallClearItem stallClearItem3;
			instance = (stallClearItem3 = new global::Cmd.StallClearItem());
			ProtoReader.NoteObject(stallClearItem3, source);
		}
		return instance;
	}
}
