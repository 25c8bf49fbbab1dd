/*
 * Reply made of six protobuf-net fields: msg (tag 1), the repeated mission_arr (tag 2), gold and
 * exp as 32-bit varints (tags 3 and 4), and bag and player as nested messages (tags 5 and 6).
 * Scalars equal to zero and null nested members are not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallRspForHandMission")]
	public class HallRspForHandMission : IExtensible
	{
		private Message _msg = null;
		[ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		/// <summary>
		/// The list is readonly and has no setter. Protobuf-net adds each decoded Mission to this
		/// instance, so deserializing into an object that already holds entries appends to them.
		/// </summary>
		private readonly List<Mission> _mission_arr = new List<Mission>();
		[ProtoMember(2, Name = @"mission_arr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Mission> mission_arr
		{
			get { return _mission_arr; }
		}

		/// <summary>
		/// Both gold and exp are 32-bit ints, so values above 2147483647 cannot be carried, and a
		/// negative value encodes as a ten-byte varint.
		/// </summary>
		private int _gold = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int gold
		{
			get { return _gold; }
			set { _gold = value; }
		}
		private int _exp = default(int);
		[ProtoMember(4, IsRequired = false, Name = @"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		private HallRspForOpenBag _bag = null;
		[ProtoMember(5, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public HallRspForOpenBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		private Player _player = null;
		[ProtoMember(6, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[System.ComponentModel.DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
