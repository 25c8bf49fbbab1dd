/*
 * Reply with four optional nested messages: bag (tag 1), storage (tag 2), msg (tag 3) and player
 * (tag 4). Each null member is omitted on write, so any subset may arrive and a reader must
 * null-check every member.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForCheckEq")]
	public class HallRspForCheckEq : IExtensible
	{
		private HallRspForOpenBag _bag = null;
		[ProtoMember(1, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		/// <summary>
		/// Unlike bag, storage is a HallRspForOpenStorage. HallRspForSortStorageBag places bag and
		/// storage under the same tags 1 and 2, with msg at 3.
		/// </summary>
		private HallRspForOpenStorage _storage = null;
		[ProtoMember(2, IsRequired = false, Name = @"storage", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenStorage storage
		{
			get { return _storage; }
			set { _storage = value; }
		}
		private Message _msg = null;
		[ProtoMember(3, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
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
