/*
 * Reply holding a repeated list of BagItem entries under tag 1. The list always exists, an empty
 * list writes nothing, and incoming entries are appended in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForGetBuyBackList")]
	public class HallRspForGetBuyBackList : IExtensible
	{
		private readonly List<BagItem> _itemArr = new List<BagItem>();
		[ProtoMember(1, Name = @"itemArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<BagItem> itemArr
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
