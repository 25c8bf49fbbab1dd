/*
 * Holds one optional 32-bit getList under tag 1. A message with getList 0 and no extension data
 * serializes to zero bytes, because the zero value is omitted.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallGetBuyBackList")]
	public class HallGetBuyBackList : IExtensible
	{
		private int _getList = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"getList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int getList
		{
			get { return _getList; }
			set { _getList = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
