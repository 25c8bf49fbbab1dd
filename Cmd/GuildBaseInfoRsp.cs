/*
 * Defines a message describing one guild: identity, level and experience, member counts, fund,
 * notice text, three repeated lists and a punishTime value. Scalar and string fields are optional
 * and omitted at 0 or "". The lists are readonly and filled by appending during decode.
 * Unrecognised fields go to the extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildBaseInfoRsp")]
    public class GuildBaseInfoRsp : IExtensible
    {
        /// <summary>
        /// Null when the sender omits tag 1. The remaining fields may still be filled independently
        /// of it.
        /// </summary>
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// A guildId of 0 is never written, so a reader seeing 0 cannot tell whether it was sent.
        /// </summary>
        private int _guildId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"guildId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private string _guildName = "";
        [ProtoMember(3, IsRequired = false, Name = @"guildName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        /// <summary>
        /// The level and the two experience fields are independent numbers. Nothing here checks
        /// that curExp stays below upgradeExp.
        /// </summary>
        private int _guildLevel = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"guildLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildLevel
        {
            get { return _guildLevel; }
            set { _guildLevel = value; }
        }
        /// <summary>
        /// 64-bit varints. A curExp of 150 takes two bytes after the key byte 0x28 (field 5,
        /// varint).
        /// </summary>
        private long _curExp = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"curExp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long curExp
        {
            get { return _curExp; }
            set { _curExp = value; }
        }
        private long _upgradeExp = default(long);
        [ProtoMember(6, IsRequired = false, Name = @"upgradeExp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long upgradeExp
        {
            get { return _upgradeExp; }
            set { _upgradeExp = value; }
        }
        private int _curNum = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"curNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curNum
        {
            get { return _curNum; }
            set { _curNum = value; }
        }
        /// <summary>
        /// The member counts are stored as received. No check ties curNum to limitNum.
        /// </summary>
        private int _limitNum = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"limitNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int limitNum
        {
            get { return _limitNum; }
            set { _limitNum = value; }
        }
        private long _fund = default(long);
        [ProtoMember(9, IsRequired = false, Name = @"fund", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long fund
        {
            get { return _fund; }
            set { _fund = value; }
        }
        /// <summary>
        /// Starts as "" to match DefaultValue, so an empty notice is not sent and never reads back
        /// as null.
        /// </summary>
        private string _notice = "";
        [ProtoMember(10, IsRequired = false, Name = @"notice", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string notice
        {
            get { return _notice; }
            set { _notice = value; }
        }
        /// <summary>
        /// The three lists below are readonly and get-only. Deserializing adds to them, so reusing
        /// one instance for several decodes accumulates entries.
        /// </summary>
        private readonly List<GuildPermissionRsp> _permissionList = new List<GuildPermissionRsp>();
        [ProtoMember(11, Name = @"permissionList", DataFormat = DataFormat.Default)]
        public List<GuildPermissionRsp> permissionList
        {
            get { return _permissionList; }
        }
        /// <summary>
        /// Entries keep the wire order they were received in. An empty list writes nothing for tag
        /// 12.
        /// </summary>
        private readonly List<GuildMemberRsp> _memberList = new List<GuildMemberRsp>();
        [ProtoMember(12, Name = @"memberList", DataFormat = DataFormat.Default)]
        public List<GuildMemberRsp> memberList
        {
            get { return _memberList; }
        }
        /// <summary>
        /// Holds the same ApplyMemberRsp element type as the standalone apply-list response, under
        /// tag 13 here.
        /// </summary>
        private readonly List<ApplyMemberRsp> _applyList = new List<ApplyMemberRsp>();
        [ProtoMember(13, Name = @"applyList", DataFormat = DataFormat.Default)]
        public List<ApplyMemberRsp> applyList
        {
            get { return _applyList; }
        }
        /// <summary>
        /// The highest tag, 14, still fits in a one-byte key (14 &lt;&lt; 3 = 112). A value of 0 is
        /// omitted.
        /// </summary>
        private int _punishTime = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"punishTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int punishTime
        {
            get { return _punishTime; }
            set { _punishTime = value; }
        }
        /// <summary>
        /// Holds unrecognised fields so a decode/encode round trip keeps them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
