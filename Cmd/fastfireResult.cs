/*
 * Defines a protobuf-net response carrying an optional Message and Player plus a repeated list of
 * TowerRewardInfo entries, in fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="fastfireResult")]
	public class fastfireResult : IExtensible
	{
		private IExtension extensionObject;
		private Message _msg = null;
		private Player _player = null;
		/// <summary>
		/// Unlike fireResultInfo, which holds a single TowerRewardInfo in field 3, this field is
		/// repeated; each entry is its own record, and the list is never null.
		/// </summary>
		private readonly List<TowerRewardInfo> _rewardInfo = new List<TowerRewardInfo>();


		public fastfireResult()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="msg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="player", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		[ProtoMember(3, Name="rewardInfo", DataFormat = DataFormat.Default)]
		public List<TowerRewardInfo> rewardInfo
		{
			get { return _rewardInfo; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
