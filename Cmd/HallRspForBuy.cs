/*
 * Reply to a purchase, laid out as five optional protobuf-net fields: Message at tag 1, Player at
 * tag 2, HallRspForOpenBag at tag 3, and goodId and buyCount as 32-bit varints at tags 4 and 5.
 * Nested objects are written as length-prefixed sub-messages and skipped when null; the integers
 * are skipped when zero.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForBuy")]
	public class HallRspForBuy : IExtensible
	{
		private Message _msg = null;
		[ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		/// <summary>
		/// Readers must check player and bag for null before use, because a sender that leaves
		/// either unset produces no bytes for it.
		/// </summary>
		private Player _player = null;
		[ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}
		private HallRspForOpenBag _bag = null;
		[ProtoMember(3, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		private int _goodId = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"goodId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int goodId
		{
			get { return _goodId; }
			set { _goodId = value; }
		}
		private int _buyCount = default(int);
		[ProtoMember(5, IsRequired = false, Name = @"buyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int buyCount
		{
			get { return _buyCount; }
			set { _buyCount = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
