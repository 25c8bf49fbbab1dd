/*
 * Reply to a HallDressEq request. It carries msg at tag 1, then part_id and bag_index at tags 2
 * and 3, then bag and player as nested messages at tags 4 and 5. HallDressEq puts part_id and
 * bag_index at tags 1 and 2 instead, so the bytes of one type do not map onto the other.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForDressEq")]
	public class HallRspForDressEq : IExtensible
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
		/// Because zero values are omitted, a reply with part_id 0 and bag_index 0 carries neither
		/// field, and both read back as 0 from the defaults.
		/// </summary>
		private int _part_id = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"part_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int part_id
		{
			get { return _part_id; }
			set { _part_id = value; }
		}
		private int _bag_index = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"bag_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int bag_index
		{
			get { return _bag_index; }
			set { _bag_index = value; }
		}
		private HallRspForOpenBag _bag = null;
		[ProtoMember(4, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		private Player _player = null;
		[ProtoMember(5, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
