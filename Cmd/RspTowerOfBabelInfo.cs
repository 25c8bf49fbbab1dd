/*
 * Defines a protobuf-net response that gathers ints, two optional Price messages, a repeated
 * TowerRewardInfo list, an optional Message and a final int, numbered 1 to 12 in declaration
 * order. The ints are plain varints skipped when 0, the nested messages are length-delimited and
 * skipped when null, and the list writes one field-10 record per entry. Unknown fields go to the
 * extension store.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="RspTowerOfBabelInfo")]
	public class RspTowerOfBabelInfo : IExtensible
	{
		private IExtension extensionObject;
		private int _totalLayer = 0;
		private int _highestRecord = 0;
		private int _currLayer = 0;
		private int _quickLayer = 0;
		private int _resetNumber = 0;
		/// <summary>
		/// resetPrice and fastDarePrice start null; code reading them after deserialization gets
		/// null whenever the sender left fields 6 or 9 out, and must check before use.
		/// </summary>
		private Price _resetPrice = null;
		private int _canBuyReset = 0;
		private int _resetNumberPerBuy = 0;
		private Price _fastDarePrice = null;
		/// <summary>
		/// Readonly and never null; deserializing appends to this instance, so merging into an
		/// object that already has entries adds to them rather than replacing them.
		/// </summary>
		private readonly List<TowerRewardInfo> _recordList = new List<TowerRewardInfo>();
		private Message _msg = null;
		private int _fightForce = 0;


		public RspTowerOfBabelInfo()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="totalLayer", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int totalLayer
		{
			get { return _totalLayer; }
			set { _totalLayer = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="highestRecord", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int highestRecord
		{
			get { return _highestRecord; }
			set { _highestRecord = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="currLayer", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currLayer
		{
			get { return _currLayer; }
			set { _currLayer = value; }
		}

		[ProtoMember(4, IsRequired = false, Name="quickLayer", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int quickLayer
		{
			get { return _quickLayer; }
			set { _quickLayer = value; }
		}

		[ProtoMember(5, IsRequired = false, Name="resetNumber", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int resetNumber
		{
			get { return _resetNumber; }
			set { _resetNumber = value; }
		}

		[ProtoMember(6, IsRequired = false, Name="resetPrice", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Price resetPrice
		{
			get { return _resetPrice; }
			set { _resetPrice = value; }
		}

		[ProtoMember(7, IsRequired = false, Name="canBuyReset", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int canBuyReset
		{
			get { return _canBuyReset; }
			set { _canBuyReset = value; }
		}

		[ProtoMember(8, IsRequired = false, Name="resetNumberPerBuy", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int resetNumberPerBuy
		{
			get { return _resetNumberPerBuy; }
			set { _resetNumberPerBuy = value; }
		}

		[ProtoMember(9, IsRequired = false, Name="fastDarePrice", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Price fastDarePrice
		{
			get { return _fastDarePrice; }
			set { _fastDarePrice = value; }
		}

		/// <summary>
		/// For example, two entries produce two separate records, each starting with tag byte 10
		/// &lt;&lt; 3 | 2 = 82 followed by the nested length.
		/// </summary>
		[ProtoMember(10, Name="recordList", DataFormat = DataFormat.Default)]
		public List<TowerRewardInfo> recordList
		{
			get { return _recordList; }
		}

		[ProtoMember(11, IsRequired = false, Name="msg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		/// <summary>
		/// fightForce, like every int here, is written with tag byte 12 &lt;&lt; 3 = 96 only when
		/// nonzero.
		/// </summary>
		[ProtoMember(12, IsRequired = false, Name="fightForce", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fightForce
		{
			get { return _fightForce; }
			set { _fightForce = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
