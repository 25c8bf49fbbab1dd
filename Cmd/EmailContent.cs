/*
 * Protobuf message with six optional scalar fields and one repeated field of BagItem messages.
 * Scalars that equal their defaults (0, "" or false) are not written, so a default on the wire is
 * the same as absent. The list is read-only and is filled in place when the message is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"EmailContent")]
    public class EmailContent : IExtensible
    {
        private long _id = default(long);
        /// <summary>
        /// Both long fields use varint encoding. For example, 300 takes two bytes, and a negative
        /// value takes ten.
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
        /// <summary>
        /// This starts as "" rather than null, so a message read without tag 3 still gives callers
        /// a non-null string. An empty value is not written.
        /// </summary>
        private string _sendName = "";
        [ProtoMember(3, IsRequired = false, Name = @"sendName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string sendName
        {
            get { return _sendName; }
            set { _sendName = value; }
        }
        private string _content = "";
        [ProtoMember(4, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// Only true is written, as a single varint byte. false matches the default and is left
        /// off.
        /// </summary>
        private bool _received = default(bool);
        [ProtoMember(5, IsRequired = false, Name = @"received", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool received
        {
            get { return _received; }
            set { _received = value; }
        }
        private long _sendTime = default(long);
        [ProtoMember(6, IsRequired = false, Name = @"sendTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long sendTime
        {
            get { return _sendTime; }
            set { _sendTime = value; }
        }
        /// <summary>
        /// The field is readonly and the property has only a getter, so protobuf-net adds decoded
        /// items to this existing list. Reading into a reused instance therefore appends to the
        /// entries already there. Each item is written under tag 7, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<BagItem> _bagItem = new List<BagItem>();
        [ProtoMember(7, Name = @"bagItem", DataFormat = DataFormat.Default)]
        public List<BagItem> bagItem
        {
            get { return _bagItem; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Holds fields this class does not declare, so they are written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
