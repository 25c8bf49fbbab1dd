/*
 * Declares the protobuf-net message contracts for adding, listing and removing followed and
 * blacklisted characters, and for listing, searching, creating and joining guilds. The classes
 * hold data only: a protobuf-net serializer reads the ProtoContract and ProtoMember attributes,
 * writes each property under its field number, and on reading fills scalars through the setters
 * and lists through their get-only properties. Every class implements IExtensible, so wire fields
 * it does not declare are kept in its own extension object rather than dropped. GuildDetail is
 * nested inside the guild list, search and join responses, and several responses carry a Message
 * whose contents are defined elsewhere.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace Cmd
{
    #region friendOrBlack

    //[HandleAttentionGetListRsp //S2C 为C2S_Attention回复 关注列表
    [Serializable, ProtoContract(Name = @"AttentionGetlist")]
    public class AttentionGetlist : IExtensible
    {
        /// <summary>
        /// Holds wire fields that have no ProtoMember on this class; it stays null until
        /// protobuf-net requests it with createIfMissing true, and its contents are written back
        /// out, so unknown fields survive a read and re-send.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Because the declared default is 0 and the member is not required, protobuf-net omits the
        /// field when target is 0, so a receiver cannot tell 0 from absent; target = 5 goes out as
        /// the bytes 0x08 0x05 (field 1, varint).
        /// </summary>
        private int _target = default(int);

        /// <summary>
        /// TwosComplement encodes the int as a plain varint, so a negative value such as -1 costs
        /// ten bytes after the tag, while 0 to 127 cost one.
        /// </summary>
        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"target")]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }

        /// <summary>
        /// Explicit interface implementation that hands the backing field by ref to
        /// Extensible.GetExtensionObject, which creates the extension lazily and only when
        /// createIfMissing is true.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"AttentionRspForGetlist")]
    public class AttentionRspForGetlist : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// Never null: the list is created here and exposed without a setter, so protobuf-net
        /// appends decoded entries into this same instance, and an empty list writes no bytes at
        /// all.
        /// </summary>
        private readonly List<CharAttention> _myAttentionArr = new List<CharAttention>();
        /// <summary>
        /// Each entry is written as its own length-delimited sub-message under field 1 (tag 0x0A),
        /// repeated once per element in list order.
        /// </summary>
        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"myAttentionArr")]
        public List<CharAttention> myAttentionArr
        {
            get { return _myAttentionArr; }
        }
        
        /// <summary>
        /// A second, independent repeated field under field number 2 (tag 0x12); it is filled and
        /// written separately from myAttentionArr.
        /// </summary>
        private readonly List<CharAttention> _onlineArr = new List<CharAttention>();
        [ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"onlineArr")]
        public List<CharAttention> onlineArr
        {
            get { return _onlineArr; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    //HandleAttentionAddFriend [3002]//C2S 加个人为好友
    [Serializable, ProtoContract(Name = @"AttentionAddFriend")]
    public class AttentionAddFriend : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// A 64-bit id sent as a varint and omitted when 0, so cid = 0 arrives as an empty message
        /// and decodes back to 0.
        /// </summary>
        private long _cid = default(long);

        [DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"cid")]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionAddFriendByName//C2S 根据名字添加关注
    [Serializable, ProtoContract(Name = @"AttentionAddFriendByName")]
    public class AttentionAddFriendByName : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// Starts as the empty string, which matches the declared default and is therefore not
        /// written; "abc" goes out as 0x0A 0x03 followed by the three UTF-8 bytes.
        /// </summary>
        private string _name = "";

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"name")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionAddFriendRsp[3003]//S2C 加个人为好友返回(加好友为关注)
    [Serializable, ProtoContract(Name = @"AttentionRspForAddFriend")]
    public class AttentionRspForAddFriend : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// A nested message that stays null unless the sender set it; a null value is not written,
        /// so readers must check for null before using it.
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
        /// Field 2 follows the optional msg; when relation is 0 it is omitted, and an absent msg
        /// together with relation 0 encodes as zero bytes.
        /// </summary>
        private int _relation = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"relation")]
        public int relation
        {
            get { return _relation; }
            set { _relation = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Only field number 2 is declared, so an incoming field 1 has no property and lands in the
    /// extension object instead.
    /// </summary>
    [Serializable, ProtoContract(Name = @"AttentionAddFriendGroup")]
    public class AttentionAddFriendGroup : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// Read-only and created here, so it is never null and protobuf-net adds decoded ids into
        /// it.
        /// </summary>
        private readonly List<long> _cidArr = new List<long>();
        /// <summary>
        /// Without IsPacked each id carries its own tag 0x10 (field 2, varint); ids 7 and 9 are
        /// written as 0x10 0x07 0x10 0x09, and zero ids are still written because list elements are
        /// not skipped as defaults.
        /// </summary>
        [ProtoMember(2, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"cidArr")]
        public List<long> cidArr
        {
            get { return _cidArr; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionMessageByAddFriend[3005]//S2C 通过通讯录中好友为好友申请通知
    [Serializable, ProtoContract(Name = @"AttentionMessageByAddFriend")]
    public class AttentionMessageByAddFriend : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// Fields 1 to 3 are independent and each is omitted at its default, so a notice with cid
        /// 0, an empty name and method 0 is zero bytes long.
        /// </summary>
        private long _cid = default(long);

        [DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"cid")]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        private string _name = "";

        [DefaultValue("")]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"name")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// An int code sent as a varint; the values it may take are not defined in these classes.
        /// </summary>
        private int _method = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"method")]
        public int method
        {
            get { return _method; }
            set { _method = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionDeleteFriend[3006]//C2S 删除好友
    [Serializable, ProtoContract(Name = @"AttentionDeleteFriend")]
    public class AttentionDeleteFriend : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// Same single-long layout under field 1 as AttentionAddFriend, AttentionAddBlack and
        /// AttentionDeleteBlack, so the payload bytes alone do not say which of these requests was
        /// sent; the message type has to be known outside the payload.
        /// </summary>
        private long _cid = default(long);

        [DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"cid")]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionDeleteFriendRsp[3007]//S2C 删除好友反馈
    [Serializable, ProtoContract(Name = @"AttentionRspForDeleteFriend")]
    public class AttentionRspForDeleteFriend : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// This response, AttentionRspForAddBlack and AttentionRspForDeleteBlack share one shape: a
        /// single optional Message under field 1 and nothing else.
        /// </summary>
        private Message _msg = default(Message);

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionAddBlack[3008]//C2S 加黑名单
    [Serializable, ProtoContract(Name = @"AttentionAddBlack")]
    public class AttentionAddBlack : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// Omitted when 0, like every cid in these requests.
        /// </summary>
        private long _cid = default(long);

        [DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"cid")]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionAddBlackRsp[3009]//S2C 加黑名单成功反馈
    [Serializable, ProtoContract(Name = @"AttentionRspForAddBlack")]
    public class AttentionRspForAddBlack : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// Left null when the sender gives no msg, in which case the whole response serializes to
        /// zero bytes.
        /// </summary>
        private Message _msg = default(Message);

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionDeleteBlack[3010]//C2S 从黑名单删除
    [Serializable, ProtoContract(Name = @"AttentionDeleteBlack")]
    public class AttentionDeleteBlack : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// Varint-encoded long under field 1; a negative id would take ten bytes.
        /// </summary>
        private long _cid = default(long);

        [DefaultValue(default(long))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"cid")]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //HandleAttentionDeleteBlackRsp[3011]//S2C 从黑名单删除反馈
    [Serializable, ProtoContract(Name = @"AttentionRspForDeleteBlack")]
    public class AttentionRspForDeleteBlack : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// The only payload of this response; null means nothing was sent for field 1.
        /// </summary>
        private Message _msg = default(Message);

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

    #region guild
    //HandleGuildListRsp //S2C 为C2S_GuildList返回 / /军团列表

    [Serializable, ProtoContract(Name = @"GuildListRsp")]
    public class GuildListRsp : IExtensible
    {
        /// <summary>
        /// Unknown fields of the guild list response are kept here for re-serialization.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Created once and never replaced; protobuf-net appends each decoded GuildDetail, and an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<GuildDetail> _guildDetail = new List<GuildDetail>();
        /// <summary>
        /// Each GuildDetail is a length-delimited sub-message under field 1, repeated per entry.
        /// </summary>
        [ProtoMember(1, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildDetail")]
        public List<GuildDetail> guildDetail
        {
            get { return _guildDetail; }
        }

        /// <summary>
        /// Fields 2 to 5 are plain ints that are each omitted when 0, so a zero createMoney and a
        /// missing one decode to the same value.
        /// </summary>
        private int _createLevel = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"createLevel")]
        public int createLevel
        {
            get { return _createLevel; }
            set { _createLevel = value; }
        }

        private int _createMoney = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"createMoney")]
        public int createMoney
        {
            get { return _createMoney; }
            set { _createMoney = value; }
        }

        /// <summary>
        /// Sent as a varint under field 4; it is independent of the guildRank values inside the
        /// list entries.
        /// </summary>
        private int _curRank = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"curRank")]
        public int curRank
        {
            get { return _curRank; }
            set { _curRank = value; }
        }

        /// <summary>
        /// Field 5 is an int like the others; these classes do not use it to check guildName in any
        /// request.
        /// </summary>
        private int _guildNameLength = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"guildNameLength")]
        public int guildNameLength
        {
            get { return _guildNameLength; }
            set { _guildNameLength = value; }
        }
        
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"GuildDetail")]
    public class GuildDetail : IExtensible
    {
        /// <summary>
        /// GuildDetail is nested in GuildListRsp, GuildSearchRsp and GuildAddMemberRsp, and each of
        /// those copies keeps its own unknown fields here.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Seven scalar fields numbered 1 to 7 follow; each is omitted at 0 or at the empty string.
        /// </summary>
        private int _guildRank = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"guildRank")]
        public int guildRank
        {
            get { return _guildRank; }
            set { _guildRank = value; }
        }

        private int _guildId = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"guildId")]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }

        /// <summary>
        /// Omitted when empty; the length limit sent in GuildListRsp is not applied to this value
        /// here.
        /// </summary>
        private string _guildName = "";

        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildName")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        private int _guildLevel = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"guildLevel")]
        public int guildLevel
        {
            get { return _guildLevel; }
            set { _guildLevel = value; }
        }

        /// <summary>
        /// curNum and limitNum are sent separately, and nothing here keeps curNum at or below
        /// limitNum.
        /// </summary>
        private int _curNum = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"curNum")]
        public int curNum
        {
            get { return _curNum; }
            set { _curNum = value; }
        }

        private int _limitNum = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"limitNum")]
        public int limitNum
        {
            get { return _limitNum; }
            set { _limitNum = value; }
        }

        /// <summary>
        /// An int code whose values are not defined in these classes; 0 is not written.
        /// </summary>
        private int _status = default(int);

        [DefaultValue(default(int))]
        [ProtoMember(7, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"status")]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //HandleGuildSearchRsp //S2C 军团搜索返回 参数 军团名称
    [Serializable, ProtoContract(Name = @"GuildSearchReq")]
    public class GuildSearchReq : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// The guild name to match, under field 1; an empty name writes an empty message.
        /// </summary>
        private string _name = "";

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"name")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"GuildSearchRsp")]
    public class GuildSearchRsp : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// A single optional GuildDetail; when it is null, field 1 is not written.
        /// </summary>
        private GuildDetail _guildDetail = default(GuildDetail);

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildDetail")]
        public GuildDetail guildDetail
        {
            get { return _guildDetail; }
            set { _guildDetail = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //HandleGuildCreateRsp GuildCreate //S2C 为C2S_GuildCreate返回 / / 创建军团

    [Serializable, ProtoContract(Name = @"GuildCreate")]
    public class GuildCreate : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// No initializer and no DefaultValue, so guildName starts as null until it is set.
        /// </summary>
        private string _guildName;
        /// <summary>
        /// IsRequired = true makes protobuf-net write this field even when it matches a default,
        /// unlike the optional strings elsewhere in these classes, where an empty string is
        /// skipped.
        /// </summary>
        [ProtoMember(1, IsRequired = true, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildName")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"GuildCreateRsp")]
    public class GuildCreateRsp : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// guildInfo is field 1 here while msg is field 2, the reverse of the attention responses,
        /// where msg is field 1.
        /// </summary>
        private GuildInfo _guildInfo = default(GuildInfo);

        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildInfo")]
        public GuildInfo guildInfo
        {
            get { return _guildInfo; }
            set { _guildInfo = value; }
        }

        /// <summary>
        /// Optional; either nested message may be absent, and each is written only when it is
        /// non-null.
        /// </summary>
        private Message _msg = default(Message);

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"msg")]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    //GuildAddMember //C2S 加入军团
    [Serializable, ProtoContract(Name = @"GuildAddMember")]
    public class GuildAddMember : IExtensible
    {
        private IExtension extensionObject;
        
        /// <summary>
        /// Initialized to 0, which equals the declared default, so an unset guildId is not written.
        /// </summary>
        private int _guildId = 0;

        [DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Name = @"guildId")]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //GuildAddMemberByName C2S 加入军团
    [Serializable, ProtoContract(Name = @"GuildAddMemberByName")]
    public class GuildAddMemberByName : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// An empty name is omitted, so it arrives as an empty message and reads back as "".
        /// </summary>
        private string _guildName = "";

        [DefaultValue("")]
        [ProtoMember(1, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildName")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }

        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [Serializable, ProtoContract(Name = @"GuildAddMemberRsp")]
    public class GuildAddMemberRsp : IExtensible
    {
        private IExtension extensionObject;

        /// <summary>
        /// msg is field 1 and guildDetail is field 2; both are optional and are read independently.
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
        /// A GuildDetail nested under field 2; it stays null when not sent.
        /// </summary>
        private GuildDetail _guildDetail = default(GuildDetail);

        [DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, DataFormat = global::ProtoBuf.DataFormat.Default, Name = @"guildDetail")]
        public GuildDetail guildDetail
        {
            get { return _guildDetail; }
            set { _guildDetail = value; }
        }
        
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
}
