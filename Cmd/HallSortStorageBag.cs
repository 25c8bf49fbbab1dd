/*
 * Holds one required 32-bit target at tag 1, which is written even when it is 0.
 * HallRspForSortStorageBag carries target as an optional field at tag 4.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallSortStorageBag")]
	public class HallSortStorageBag : IExtensible
	{
		private int _target;
		[ProtoMember(1, IsRequired = true, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
