/*
 * Encodes and decodes Cmd.StallModifyItem with protobuf-net. serId is field 1 and unitPrice is
 * field 2, both as varint int64, and priceType is field 3 as varint int32. These numbers differ
 * from StallBuyItem, where priceType is field 4. Read fills the given instance or a new one, and
 * unknown fields are kept as extension data.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallModifyItem instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallModifyItem))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallModifyItem), instance.GetType());
		}
		long num = instance.serId;
		// Zero values are left out of the stream, and reading a message without a field leaves
		// that member unchanged.
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		long num2 = instance.unitPrice;
		// For unitPrice 300 the bytes are tag 0x10 (field 2, varint) followed by 0xAC 0x02. The
		// first byte holds the low seven bits 0x2C with the continuation bit set, and 0x02 holds
		// 300 shifted right by 7.
		if (num2 != 0L)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num2, dest);
		}
		int num3 = instance.priceType;
		// priceType uses the 32-bit writer, matching the ReadInt32 call in Read.
		if (num3 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num3, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallModifyItem Read(global::Cmd.StallModifyItem instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						// Fields numbered 4 and up, or any other unexpected number, are stored as
						// extension data.
						if (instance == null)
						{
							global::Cmd.StallModifyItem stallModifyItem;
							instance = (stallModifyItem = new global::Cmd.StallModifyItem());
							ProtoReader.NoteObject(stallModifyItem, source);
						}
						source.AppendExtensionData(instance);
					}
					else
					{
						if (instance == null)
						{
							global::Cmd.StallModifyItem stallModifyItem2;
							instance = (stallModifyItem2 = new global::Cmd.StallModifyItem());
							ProtoReader.NoteObject(stallModifyItem2, source);
						}
						instance.priceType = source.ReadInt32();
					}
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallModifyItem stallModifyItem3;
						instance = (stallModifyItem3 = new global::Cmd.StallModifyItem());
						ProtoReader.NoteObject(stallModifyItem3, source);
					}
					instance.unitPrice = source.ReadInt64();
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallModifyItem stallModifyItem4;
					instance = (stallModifyItem4 = new global::Cmd.StallModifyItem());
					ProtoReader.NoteObject(stallModifyItem4, source);
				}
				instance.serId = source.ReadInt64();
			}
		}
		// When no field was present, a new instance is still returned.
		if (instance == null)
		{
			global::Cmd.StallModifyItem stallModifyItem5;
			instance = (stallModifyItem5 = new global::Cmd.StallModifyItem());
			ProtoReader.NoteObject(stallModifyItem5, source);
		}
		return instance;
	}
}
