/*
 * Defines a protobuf-net request carrying one string, notice, in field 1; an empty notice equals
 * the DefaultValue and is left out, so such a request serializes to zero bytes.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="GuildNoticeReq")]
	public class GuildNoticeReq : IExtensible
	{
		private IExtension extensionObject;
		private string _notice = "";


		public GuildNoticeReq()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="notice", DataFormat = DataFormat.Default)]
		[DefaultValue("")]
		public string notice
		{
			get { return _notice; }
			set { _notice = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
