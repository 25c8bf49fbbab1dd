/*
 * Defines a protobuf-net response with an optional Message and Player in fields 1 and 2, followed
 * by three int fields resetNumber, nextPrice and canBuyReset in fields 3 to 5.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="RspTowerBuyReset")]
	public class RspTowerBuyReset : IExtensible
	{
		private IExtension extensionObject;
		private Message _msg = null;
		private Player _player = null;
		private int _resetNumber = 0;
		private int _nextPrice = 0;
		/// <summary>
		/// canBuyReset is an int rather than a bool on the wire; any value is carried as is, and 0
		/// is omitted when writing.
		/// </summary>
		private int _canBuyReset = 0;


		public RspTowerBuyReset()
		{
		}


		[ProtoMember(1, IsRequired = false, Name="msg", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

		/// <summary>
		/// Left null, the player field is not written at all, so a reader cannot tell an unset
		/// Player from one never sent.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="player", DataFormat = DataFormat.Default)]
		[DefaultValue(null)]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="resetNumber", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int resetNumber
		{
			get { return _resetNumber; }
			set { _resetNumber = value; }
		}

		[ProtoMember(4, IsRequired = false, Name="nextPrice", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int nextPrice
		{
			get { return _nextPrice; }
			set { _nextPrice = value; }
		}

		[ProtoMember(5, IsRequired = false, Name="canBuyReset", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int canBuyReset
		{
			get { return _canBuyReset; }
			set { _canBuyReset = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
