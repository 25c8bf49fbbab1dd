/*
 * Protobuf message of seven optional scalar fields and no nested messages or lists. Each field is
 * written only when it differs from its default, so zeros, empty strings and false values take no
 * bytes. All four string fields start as "", so reading a message never leaves one of them null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"EmailInfo")]
    public class EmailInfo : IExtensible
    {
        private long _id = default(long);
        /// <summary>
        /// Varint encoding: a non-negative long takes one to ten bytes by magnitude, and a negative
        /// long always takes ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }
        private long _cid = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private string _sendName = "";
        [ProtoMember(3, IsRequired = false, Name = @"sendName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sendName
        {
            get { return _sendName; }
            set { _sendName = value; }
        }
        /// <summary>
        /// The default is "", matching DefaultValue(""), so an empty title is not sent and is read
        /// back as "" rather than null.
        /// </summary>
        private string _title = "";
        [ProtoMember(4, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// false is the default and is not written, so an unread state and an absent field look the
        /// same on the wire.
        /// </summary>
        private bool _read = default(bool);
        [ProtoMember(5, IsRequired = false, Name = @"read", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool read
        {
            get { return _read; }
            set { _read = value; }
        }
        /// <summary>
        /// This value is carried as a string, not a number, so the sender's text is passed through
        /// as is, with no conversion done here.
        /// </summary>
        private string _leftTime = "";
        [ProtoMember(6, IsRequired = false, Name = @"leftTime", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }
        /// <summary>
        /// This flag is sent only when true. Nothing here ties it to any list, because this message
        /// carries no items.
        /// </summary>
        private bool _attachment = default(bool);
        [ProtoMember(7, IsRequired = false, Name = @"attachment", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool attachment
        {
            get { return _attachment; }
            set { _attachment = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Created only when createIfMissing is true. Otherwise the method may return null when no
        /// unknown fields were read.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
