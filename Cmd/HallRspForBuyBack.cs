/*
 * Reply holding a 64-bit price at tag 1, followed by three optional nested messages: msg (Message,
 * tag 2), bag (HallRspForOpenBag, tag 3) and player (Player, tag 4). HallRspForSellItem uses the
 * identical tag layout, so bytes of one parse as the other.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForBuyBack")]
	public class HallRspForBuyBack : IExtensible
	{
		/// <summary>
		/// With TwosComplement, a negative price costs ten bytes on the wire, while 0 is not
		/// written at all.
		/// </summary>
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
