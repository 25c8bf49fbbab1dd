/*
 * Defines a protobuf-net result message: a TowerRewardInfo in field 1 named exp, a repeated
 * ItemData list, an optional Player, and two int fields result and nextFightForce, numbered 1 to
 * 5.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="babelResultInfo")]
	public class babelResultInfo : IExtensible
	{
		private IExtension extensionObject;
		/// <summary>
		/// The exp property holds a whole nested TowerRewardInfo, written length-delimited and left
		/// out when null.
		/// </summary>
		private TowerRewardInfo _exp = null;
		/// <summary>
		/// Created once and never null; each decoded ItemData is appended, and an empty list writes
		/// no field-2 records.
		/// </summary>
		private readonly List<ItemData> _itemList = new List<ItemData>();
		private Player _player = null;
		/// <summary>
		/// result is a plain int, so any value, including negatives, round-trips; 0 is omitted.
		/// </summary>
		private int _result = 0;
		private int _nextFightForce = 0;


		public babelResultInfo()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="exp", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public TowerRewardInfo exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		[ProtoMember(2, Name="itemList", DataFormat = DataFormat.Default)]
		public List<ItemData> itemList
		{
			get { return _itemList; }
		}

		[ProtoMember(3, IsRequired = false, Name="player", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		[ProtoMember(4, IsRequired = false, Name="result", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int result
		{
			get { return _result; }
			set { _result = value; }
		}

		[ProtoMember(5, IsRequired = false, Name="nextFightForce", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int nextFightForce
		{
			get { return _nextFightForce; }
			set { _nextFightForce = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
