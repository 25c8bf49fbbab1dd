/*
 * Carries a repeated list of 64-bit serId values under tag 1, written one tagged varint each
 * because the member is not packed. The list has no setter and is filled by appending during
 * deserialization.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallSellMultiItem")]
	public class HallSellMultiItem : IExtensible
	{
		private readonly List<long> _serId = new List<long>();
		[ProtoMember(1, Name = @"serId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> serId
		{
			get { return _serId; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
