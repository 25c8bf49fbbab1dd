/*
 * Reply to HallSortStorageBag. It holds bag and storage as nested messages at tags 1 and 2, msg at
 * tag 3, and target as a 32-bit varint at tag 4. Null members and a zero target are skipped on
 * write.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForSortStorageBag")]
	public class HallRspForSortStorageBag : IExtensible
	{
		private HallRspForOpenBag _bag = null;
		[ProtoMember(1, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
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
		/// <summary>
		/// Here target is optional with a zero default, while the request HallSortStorageBag marks
		/// it required. A reply with target 0 therefore sends no tag 4 and still reads back as 0.
		/// </summary>
		private int _target = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int target
		{
			get { return _target; }
			set { _target = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
