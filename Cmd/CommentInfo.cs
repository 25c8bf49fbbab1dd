/*
 * Defines a protobuf-net message wrapping one optional BagItem in field 1, encoded as a
 * length-delimited nested message and omitted entirely when the property is null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="CommentInfo")]
	public class CommentInfo : IExtensible
	{
		private IExtension extensionObject;
		private BagItem _itemInfo = null;


		public CommentInfo()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="itemInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public BagItem itemInfo
		{
			get { return _itemInfo; }
			set { _itemInfo = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
