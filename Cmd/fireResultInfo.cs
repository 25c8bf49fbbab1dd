/*
 * Defines a protobuf-net response with three optional nested messages, a Message, a Player and one
 * TowerRewardInfo, in fields 1 to 3, each written only when non-null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="fireResultInfo")]
	public class fireResultInfo : IExtensible
	{
		private IExtension extensionObject;
		private Message _msg = null;
		private Player _player = null;
		private TowerRewardInfo _rewardInfo = null;


		public fireResultInfo()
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

		/// <summary>
		/// Holds one TowerRewardInfo, written as tag byte 3 &lt;&lt; 3 | 2 = 26 and then its
		/// length; fastfireResult uses the same field number for a list of them.
		/// </summary>
		[ProtoMember(3, IsRequired = false, Name="rewardInfo", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public TowerRewardInfo rewardInfo
		{
			get { return _rewardInfo; }
			set { _rewardInfo = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
