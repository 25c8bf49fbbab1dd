/*
 * Defines a protobuf-net response with an optional Message, an int type, a repeated list of
 * GuildMemberRsp entries and an optional Player, in fields 1 to 4.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="GuildManageRes")]
	public class GuildManageRes : IExtensible
	{
		private IExtension extensionObject;
		private Message _msg = null;
		private int _type = 0;
		/// <summary>
		/// Readonly and created up front, so memberList is never null; protobuf-net fills it by
		/// adding decoded entries to this same instance, since the property has no setter.
		/// </summary>
		private readonly List<GuildMemberRsp> _memberList = new List<GuildMemberRsp>();
		private Player _player = null;


		public GuildManageRes()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="msg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="type", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}

		/// <summary>
		/// Each entry becomes its own field-3 record; an empty list writes nothing.
		/// </summary>
		[ProtoMember(3, Name="memberList", DataFormat = DataFormat.Default)]
		public List<GuildMemberRsp> memberList
		{
			get { return _memberList; }
		}

		[ProtoMember(4, IsRequired = false, Name="player", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
