/*
 * Defines a protobuf-net request of a required int type in field 1 and an optional long cid in
 * field 2.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="GuildManageReq")]
	public class GuildManageReq : IExtensible
	{
		private IExtension extensionObject;
		private int _type;
		private long _cid = 0L;


		public GuildManageReq()
		{
		}

	  /// <summary>
	  /// Being required and having no DefaultValue, type is written on every serialization, even
	  /// when it is 0, unlike cid, which is dropped when 0.
	  /// </summary>
	  [ProtoMember(1, IsRequired = true, Name="type", DataFormat = DataFormat.TwosComplement)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="cid", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long) 0)]
		public long cid
		{
			get { return _cid; }
			set { _cid = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
