/*
 * Defines a protobuf-net message of three optional numeric fields, an int layer, a long exp and an
 * int gold, in fields 1 to 3.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="TowerRewardInfo")]
	public class TowerRewardInfo : IExtensible
	{
		private IExtension extensionObject;
		private int _layer = 0;
		/// <summary>
		/// exp is the only 64-bit field here; values beyond int range, such as 3000000000, still
		/// fit, and as a varint it takes up to ten bytes.
		/// </summary>
		private long _exp = 0L;
		private int _gold = 0;


		public TowerRewardInfo()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="layer", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		[ProtoMember(2, IsRequired = false, Name="exp", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((long) 0)]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="gold", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
