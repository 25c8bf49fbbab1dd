/*
 * Declares the protobuf-net contracts for a system message list, a help-count request result, a
 * chat send result and a friendship-increase request and its reply. Each class holds data only;
 * protobuf-net writes each property under its field number and keeps undeclared fields in the
 * class's extension object. Player, Price and Message are nested messages defined elsewhere.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace Cmd
{
	//HandleGetSystemMsg[1008] S2C 为C2S_GetSystemMsg回复的聊天系统消息
	[Serializable, ProtoContract(Name = @"ChatSystemMsg")]
	public class ChatSystemMsg : IExtensible
	{
		/// <summary>
		/// Holds undeclared wire fields and is created only when protobuf-net requests it.
		/// </summary>
		private IExtension extensionObject;
		
		/// <summary>
		/// Read-only and created here, so it is never null; each string is written separately under
		/// field 1 in list order.
		/// </summary>
		private readonly List<string> _msg = new List<string>();

        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
		public List<string> msg
		{
			get { return _msg; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    //HandleAddHelpCountRsp[1010] S2C 为C2S_AddHelpCount回复 为好友求助
	[Serializable, ProtoContract(Name = @"AddHelpCountRsp")]
	public class AddHelpCountRsp : IExtensible
	{
        private IExtension extensionObject;
		
		/// <summary>
		/// Field 1; null is not written.
		/// </summary>
		private Message _msg = default(Message);

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}
		
		/// <summary>
		/// helpCount and helpCountMax are sent as separate varints, and nothing here keeps
		/// helpCount at or below helpCountMax.
		/// </summary>
		private int _helpCount = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"helpCount")]
		public int helpCount
		{
			get { return _helpCount; }
			set { _helpCount = value; }
		}
		
		private int _helpCountMax = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"helpCountMax")]
		public int helpCountMax
		{
			get { return _helpCountMax; }
			set { _helpCountMax = value; }
		}
		
		/// <summary>
		/// A nested Player under field 4, left null when absent.
		/// </summary>
		private Player _player = default(Player);

        [DefaultValue(null)]
        [ProtoMember(4, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"player")]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	//HandleChatSendRsp[1011] S2C 为C2S_ChatSend回复 聊天发送
	[Serializable, ProtoContract(Name = @"ChatSendRsp")]
	public class ChatSendRsp : IExtensible
	{
        private IExtension extensionObject;
		
		/// <summary>
		/// msgStr takes field 1 and msg field 2 here, the reverse of AddHelpCountRsp.
		/// </summary>
		private string _msgStr = "";

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msgStr")]
		public string msgStr
		{
			get { return _msgStr; }
			set { _msgStr = value; }
		}
		
		private Message _msg = default(Message);

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
		public Message msg
		{
			get { return _msg; }
			set { _msg = value; }
		}

        /// <summary>
        /// An optional nested Price under field 3; it is written only when it is non-null.
        /// </summary>
        private Price _price = default(Price);

        [DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"price")]
        public Price price
        {
            get { return _price; }
            set { _price = value; }
        }
		
		/// <summary>
		/// Fields 4 and 5 repeat AddHelpCountRsp's help counts but under different numbers (2 and 3
		/// there).
		/// </summary>
		private int _helpCount = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"helpCount")]
		public int helpCount
		{
			get { return _helpCount; }
			set { _helpCount = value; }
		}
		
		private int _helpCountMax = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"helpCountMax")]
		public int helpCountMax
		{
			get { return _helpCountMax; }
			set { _helpCountMax = value; }
		}

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

	[Serializable, ProtoContract(Name = @"AddFriendShip")]
	public class AddFriendShip : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// The only field of this request; tyoe = 0 is omitted, so the message is then empty.
		/// </summary>
		private int _tyoe = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"tyoe")]
		public int tyoe
		{
			get { return _tyoe; }
			set { _tyoe = value; }
		}

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

    //HandleAddFriendShipRsp[1017] S2C 为C2S_AddFriendShip回复 为他人增加友谊度
	[Serializable, ProtoContract(Name = @"AddFriendShipRsp")]
	public class AddFriendShipRsp : IExtensible
	{
		private IExtension extensionObject;
		
		/// <summary>
		/// friendShip is field 1 and is omitted at 0; player follows under field 2.
		/// </summary>
		private int _friendShip = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"friendShip")]
		public int friendShip
		{
			get { return _friendShip; }
			set { _friendShip = value; }
		}
		
		private Player _player = default(Player);

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"player")]
		public Player player
		{
			get { return _player; }
			set { _player = value; }
		}

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
