/*
 * Declares a protobuf-net message of 22 fields at tags 1 to 22, with none skipped. It mixes ints,
 * two strings, nested MapInfo, Message, Position and Player references, and a repeated
 * DifficultyInfo list. Every scalar is optional, with a zero or empty default that is left off the
 * wire. Every nested reference is null after reading if its tag was absent, so consumers must
 * check each one before use. Undeclared tags are kept in the extension object and written out
 * again on re-serialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemInitScene")]
    public class SystemInitScene : IExtensible
    {
        /// <summary>
        /// id and type, at tags 1 and 3, are two's-complement varints; title sits between them at
        /// tag 2 as a length-prefixed UTF-8 string.
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _title = "";
        [ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Null unless tag 4 was present. A null mapInfo is skipped on write rather than encoded as
        /// an empty message.
        /// </summary>
        private MapInfo _mapInfo = null;
        [ProtoMember(4, IsRequired = false, Name = @"mapInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MapInfo mapInfo
        {
            get { return _mapInfo; }
            set { _mapInfo = value; }
        }
        private Message _msg = null;
        [ProtoMember(5, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// A 0 is omitted and reads back as 0, so any code that divides or schedules by this value
        /// must handle zero itself.
        /// </summary>
        private int _positionInterval = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"positionInterval", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int positionInterval
        {
            get { return _positionInterval; }
            set { _positionInterval = value; }
        }
        /// <summary>
        /// pos and player, at tags 7 and 8, are nested messages like mapInfo and are null when
        /// absent.
        /// </summary>
        private Position _pos = null;
        [ProtoMember(7, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private Player _player = null;
        [ProtoMember(8, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private int _timeLimit = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"timeLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int timeLimit
        {
            get { return _timeLimit; }
            set { _timeLimit = value; }
        }
        /// <summary>
        /// An int at tag 10 with no enum attached, so any integer deserializes without error.
        /// </summary>
        private int _inviteStatus = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"inviteStatus", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int inviteStatus
        {
            get { return _inviteStatus; }
            set { _inviteStatus = value; }
        }
        /// <summary>
        /// towerHp and towerMaxHp are separate fields at tags 11 and 14, and no relation between
        /// them is enforced here. A current value above the maximum deserializes unchanged.
        /// </summary>
        private int _towerHp = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"towerHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int towerHp
        {
            get { return _towerHp; }
            set { _towerHp = value; }
        }
        private int _backgroundMusic = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"backgroundMusic", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int backgroundMusic
        {
            get { return _backgroundMusic; }
            set { _backgroundMusic = value; }
        }
        private int _remainTime = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remainTime
        {
            get { return _remainTime; }
            set { _remainTime = value; }
        }
        private int _towerMaxHp = default(int);
        [ProtoMember(14, IsRequired = false, Name = @"towerMaxHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int towerMaxHp
        {
            get { return _towerMaxHp; }
            set { _towerMaxHp = value; }
        }
        private int _screenSeq = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"screenSeq", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int screenSeq
        {
            get { return _screenSeq; }
            set { _screenSeq = value; }
        }
        /// <summary>
        /// From tag 16 onward, the field key (tag shifted left by 3, plus the wire type) is 128 or
        /// more and needs two bytes. For example, detail's key is 130, written as 0x82 0x01, so
        /// each of these later fields costs one extra byte.
        /// </summary>
        private string _detail = "";
        [ProtoMember(16, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        private int _autoAttackLimit = default(int);
        [ProtoMember(17, IsRequired = false, Name = @"autoAttackLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int autoAttackLimit
        {
            get { return _autoAttackLimit; }
            set { _autoAttackLimit = value; }
        }
        private int _openTown = default(int);
        [ProtoMember(18, IsRequired = false, Name = @"openTown", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int openTown
        {
            get { return _openTown; }
            set { _openTown = value; }
        }
        /// <summary>
        /// A repeated DifficultyInfo field at tag 19 that is never null. protobuf-net appends
        /// decoded entries to this list, so deserializing into a reused instance keeps the old
        /// ones, and an empty list writes nothing.
        /// </summary>
        private readonly List<DifficultyInfo> _difficultyInfo = new List<DifficultyInfo>();
        [ProtoMember(19, Name = @"difficultyInfo", DataFormat = DataFormat.Default)]
        public List<DifficultyInfo> difficultyInfo
        {
            get { return _difficultyInfo; }
        }
        /// <summary>
        /// An int flag rather than a bool, so any value round-trips; 0 is the default and is not
        /// sent.
        /// </summary>
        private int _forbid_blood_bottle = default(int);
        [ProtoMember(20, IsRequired = false, Name = @"forbid_blood_bottle", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int forbid_blood_bottle
        {
            get { return _forbid_blood_bottle; }
            set { _forbid_blood_bottle = value; }
        }
        private int _unread_mail_count = default(int);
        [ProtoMember(21, IsRequired = false, Name = @"unread_mail_count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int unread_mail_count
        {
            get { return _unread_mail_count; }
            set { _unread_mail_count = value; }
        }
        /// <summary>
        /// Like remainTime and timeLimit, an int whose 0 is omitted. A negative value is still
        /// encoded, taking ten bytes plus a two-byte key because tag 22 is above 15.
        /// </summary>
        private int _pk_remain_time = default(int);
        [ProtoMember(22, IsRequired = false, Name = @"pk_remain_time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pk_remain_time
        {
            get { return _pk_remain_time; }
            set { _pk_remain_time = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store only on demand. It keeps any undeclared tag, such as one
        /// above 22, so serializing this object again does not lose data from a sender with more
        /// fields.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
