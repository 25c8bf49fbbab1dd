/*
 * Wraps a single optional 64-bit serId under tag 1. A zero serId is not written, and unknown
 * fields are kept in the extension object so they survive a round trip.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallBuyBack")]
	public class HallBuyBack : IExtensible
	{
		private long _serId = default(long);
		[ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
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
