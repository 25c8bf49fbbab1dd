/*
 * Defines a protobuf-net message holding two optional nested messages, msg in field 1 and portal
 * in field 2. A null value is written as nothing, so a reader sees that field as absent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="ChallengeBabel")]
	public class ChallengeBabel : IExtensible
	{
		/// <summary>
		/// Stays null until GetExtensionObject is asked to create it; it then keeps unknown fields
		/// read off the wire so they are written back on re-serialization.
		/// </summary>
		private IExtension extensionObject;
		private Message _msg = null;
		private Portal _portal = null;


		public ChallengeBabel()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="msg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="portal", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Portal portal
		{
			get { return _portal; }
			set { _portal = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
