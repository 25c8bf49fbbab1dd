/*
 * Defines a protobuf-net message with an int id and two strings, name and detail, in fields 1 to
 * 3; each is skipped on write when it equals its default of 0 or the empty string.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="FunctionInfo")]
	public class FunctionInfo : IExtensible
	{
		private IExtension extensionObject;
		private int _id = 0;
		/// <summary>
		/// Starts as empty rather than null, so reading name or detail from an object whose fields
		/// were absent on the wire yields an empty string.
		/// </summary>
		private string _name = "";
		private string _detail = "";


		public FunctionInfo()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="name", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="detail", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string detail
		{
			get { return _detail; }
			set { _detail = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
