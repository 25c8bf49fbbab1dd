/*
 * Defines a protobuf-net message of three optional int fields, id, amount and quality, numbered 1
 * to 3, each omitted when 0.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="ItemInfo")]
	public class ItemInfo : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// Because 0 is never written, a value of 0 and a missing field decode the same way; for
		/// example id 5, amount 0, quality 2 serializes only fields 1 and 3.
		/// </summary>
		private int _id = 0;
		private int _amount = 0;
		private int _quality = 0;


		public ItemInfo()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="amount", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int amount
		{
			get { return _amount; }
			set { _amount = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="quality", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int quality
		{
			get { return _quality; }
			set { _quality = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
