/*
 * Reply carrying an optional nested Message under tag 1, encoded as a length-prefixed sub-message.
 * A null msg is left out, and a reader then sees msg as null.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForAcceptMission")]
	public class HallRspForAcceptMission : IExtensible
	{
		private Message _msg = null;
		[ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
