/*
 * Defines a protobuf-net response holding only a repeated list of BagItem entries in field 1; the
 * list is created once, so a reader gets an empty list when nothing was sent.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Cmd
{
	[Serializable, ProtoContract(Name="HonorStoreResponse")]
	public class HonorStoreResponse : IExtensible
	{
		private IExtension extensionObject;
		private readonly List<BagItem> _itemArr = new List<BagItem>();


		public HonorStoreResponse()
		{
		}


		[ProtoMember(1, Name="itemArr", DataFormat = DataFormat.Default)]
		public List<BagItem> itemArr
		{
			get { return _itemArr; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
