/*
 * Defines a protobuf-net message pairing a string name with an int count in fields 1 and 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="ItemData")]
	public class ItemData : IExtensible
	{
		private IExtension extensionObject;
		private string _name = "";
		/// <summary>
		/// count is a plain varint, so it is omitted when 0 and costs ten bytes if negative; an
		/// empty name is likewise not written.
		/// </summary>
		private int _count = 0;


		public ItemData()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="count", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int count
		{
			get { return _count; }
			set { _count = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
