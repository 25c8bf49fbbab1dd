/*
 * Defines a protobuf-net response with an optional Message in field 1 and two ints, currLayer and
 * resetNumber, in fields 2 and 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	/// <summary>
	/// The contract name RspTowerResetLayer is the name protobuf-net uses for this type when it
	/// generates a schema.
	/// </summary>
	[Serializable, ProtoContract(Name="RspTowerResetLayer")]
	public class RspTowerResetLayer : IExtensible
	{
		private IExtension extensionObject;
		private Message _msg = null;
		/// <summary>
		/// Both ints are omitted when 0, so a response with both at 0 encodes only msg, or nothing
		/// if msg is null.
		/// </summary>
		private int _currLayer = 0;
		private int _resetNumber = 0;


		public RspTowerResetLayer()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="msg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="currLayer", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currLayer
		{
			get { return _currLayer; }
			set { _currLayer = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="resetNumber", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int resetNumber
		{
			get { return _resetNumber; }
			set { _resetNumber = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
