/*
 * Reply with price as a 64-bit varint at tag 1 and three optional nested messages: msg at tag 2,
 * bag at tag 3 and player at tag 4. A price of 0 and any null member produce no bytes, so a zero
 * price and a missing one read back the same.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForSellItem")]
	public class HallRspForSellItem : IExtensible
	{
		private long _price = default(long);
		[ProtoMember(1, IsRequired = false, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long price
		{
			get { return _price; }
			set { _price = value; }
		}
		private Message _msg = null;
		[ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		private HallRspForOpenBag _bag = null;
		[ProtoMember(3, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		/// <summary>
		/// Player is nested as a length-prefixed sub-message. When it is absent on the wire, this
		/// property stays null after reading.
		/// </summary>
		private Player _player = null;
		[ProtoMember(4, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
