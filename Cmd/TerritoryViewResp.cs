/*
 * Defines the protobuf-net contract TerritoryViewResp with fourteen optional fields: nested
 * Message and Player at 1 and 14, strings at 3, 5, 7 and 11, and signed integers elsewhere. Every
 * member is written only when it differs from its declared default, so a sender fills the fields
 * it needs and a reader sees zero, empty or null for the rest. Field numbers, not property names,
 * identify members on the wire, so renumbering breaks exchange with any peer that still uses the
 * earlier numbers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"TerritoryViewResp")]
    public class TerritoryViewResp : IExtensible
    {
        private Message _msg = null;
        /// <summary>
        /// Arrives as a length-delimited nested message; when field 1 is absent, msg stays null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private long _lordCid = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"lordCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lordCid
        {
            get { return _lordCid; }
            set { _lordCid = value; }
        }
        /// <summary>
        /// Starting at the empty string means the getter returns non-null on a new instance.
        /// Assigning null makes the serializer skip the field, and the peer then sees its own
        /// default.
        /// </summary>
        private string _name = "";
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private long _robTime = default(long);
        /// <summary>
        /// A long in TwosComplement is a plain varint: values up to 127 take one byte after the
        /// tag, and any negative value takes ten.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"robTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long robTime
        {
            get { return _robTime; }
            set { _robTime = value; }
        }
        private string _lordName = "";
        [ProtoMember(5, IsRequired = false, Name = @"lordName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string lordName
        {
            get { return _lordName; }
            set { _lordName = value; }
        }
        private long _protectTime = default(long);
        [ProtoMember(6, IsRequired = false, Name = @"protectTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long protectTime
        {
            get { return _protectTime; }
            set { _protectTime = value; }
        }
        private string _outputDes = "";
        [ProtoMember(7, IsRequired = false, Name = @"outputDes", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string outputDes
        {
            get { return _outputDes; }
            set { _outputDes = value; }
        }
        private int _robResource = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"robResource", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robResource
        {
            get { return _robResource; }
            set { _robResource = value; }
        }
        private int _battle = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"battle", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int battle
        {
            get { return _battle; }
            set { _battle = value; }
        }
        private int _guildGold = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"guildGold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildGold
        {
            get { return _guildGold; }
            set { _guildGold = value; }
        }
        private string _guildName = "";
        [ProtoMember(11, IsRequired = false, Name = @"guildName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string guildName
        {
            get { return _guildName; }
            set { _guildName = value; }
        }
        private int _robPay = default(int);
        /// <summary>
        /// The int fields 8 to 13 share this encoding. For example, robPay = 300 writes tag 0x60
        /// (12 &lt;&lt; 3) and then 0xAC 0x02.
        /// </summary>
        [ProtoMember(12, IsRequired = false, Name = @"robPay", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robPay
        {
            get { return _robPay; }
            set { _robPay = value; }
        }
        private int _robPayType = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"robPayType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robPayType
        {
            get { return _robPayType; }
            set { _robPayType = value; }
        }
        private Player _player = null;
        /// <summary>
        /// Field 14 is length-delimited and still fits a one-byte tag, 14 &lt;&lt; 3 | 2 = 0x72.
        /// Numbers from 16 upward would need two-byte tags.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension store is created only when asked with createIfMissing true; it holds
        /// unrecognised fields so re-serializing passes them through.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
