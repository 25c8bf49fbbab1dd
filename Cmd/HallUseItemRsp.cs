/*
 * Reply with msg (tag 1), player (tag 2) and bag (tag 3) as optional nested messages, plus a
 * repeated list of Award entries as itemArr at tag 4. Null nested members and an empty list add no
 * bytes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallUseItemRsp")]
	public class HallUseItemRsp : IExtensible
	{
		private Message _msg = null;
		[ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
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
		/// <summary>
		/// Here itemArr holds Award objects, not BagItem as the same name does in
		/// HallRspForGetBuyBackList. The readonly list is created with the object and filled by
		/// appending.
		/// </summary>
		private readonly List<Award> _itemArr = new List<Award>();
		[ProtoMember(4, Name = @"itemArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Award> itemArr
		{
			get { return _itemArr; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
