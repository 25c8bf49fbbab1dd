/*
 * Protobuf-net message with four optional numeric fields under tags 1 to 4: npc_id and item_id as
 * 64-bit values, amount and priceType as 32-bit values. A field equal to zero matches its
 * DefaultValue and is skipped on write, so a reader cannot tell an explicit zero from an absent
 * field.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallBuy")]
	public class HallBuy : IExtensible
	{
		private long _npc_id = default(long);
		[ProtoMember(1, IsRequired = false, Name = @"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private long _item_id = default(long);
		[ProtoMember(2, IsRequired = false, Name = @"item_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long item_id
		{
			get { return _item_id; }
			set { _item_id = value; }
		}
		/// <summary>
		/// TwosComplement encodes a negative amount as a ten-byte varint, while a value such as 3
		/// takes one byte.
		/// </summary>
		private int _amount = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int amount
		{
			get { return _amount; }
			set { _amount = value; }
		}
		private int _priceType = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"priceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int priceType
		{
			get { return _priceType; }
			set { _priceType = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
