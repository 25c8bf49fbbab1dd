/*
 * Defines the protobuf-net contract TerritoryViewSelfResp: a nested Message, two strings, two
 * longs, an int and a repeated TerritoryRule list at fields 1 to 7. The nested Message is exposed
 * as message rather than msg. Only field number 1 matters on the wire, so the property name has no
 * effect on exchange with a peer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TerritoryViewSelfResp")]
    public class TerritoryViewSelfResp : IExtensible
    {
        private Message _message = null;
        [ProtoMember(1, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Empty by default, so reads never see null from a new instance, and an empty value is not
        /// written.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private long _robTime = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"robTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long robTime
        {
            get { return _robTime; }
            set { _robTime = value; }
        }
        private long _protectTime = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"protectTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long protectTime
        {
            get { return _protectTime; }
            set { _protectTime = value; }
        }
        private string _outputDes = "";
        [ProtoMember(5, IsRequired = false, Name = @"outputDes", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string outputDes
        {
            get { return _outputDes; }
            set { _outputDes = value; }
        }
        private int _robResource = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"robResource", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robResource
        {
            get { return _robResource; }
            set { _robResource = value; }
        }
        /// <summary>
        /// Getter-only list: the serializer fills it by adding to the existing instance, so callers
        /// read from it but cannot replace it. Each element is written as its own tagged,
        /// length-delimited entry, because packing does not apply to messages. An empty list writes
        /// nothing.
        /// </summary>
        private readonly List<TerritoryRule> _contents = new List<TerritoryRule>();
        [ProtoMember(7, Name = @"contents", DataFormat = DataFormat.Default)]
        public List<TerritoryRule> contents
        {
            get { return _contents; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lazily creates the store for unrecognised fields so they survive a read followed by a
        /// write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
