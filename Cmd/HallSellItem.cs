/*
 * Holds a required 64-bit serId at tag 1. Unlike the optional fields elsewhere, it has no
 * DefaultValue and is written even when it is zero.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallSellItem")]
	public class HallSellItem : IExtensible
	{
		private long _serId;
		[ProtoMember(1, IsRequired = true, Name = @"serId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public long serId
		{
			get { return _serId; }
			set { _serId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
