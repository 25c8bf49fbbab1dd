/*
 * Holds a cid, a name, a msg string, a headPhoto int, an optional TaskPosition under foucus and a
 * repeated list of nested Animation records, all encoded by protobuf-net. Animation is its own
 * message type with cid, id and type, written as length-delimited entries inside field 6. Both the
 * outer and nested types number cid as tag 1, but tag numbers are scoped per message, so they do
 * not clash.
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
    [Serializable, ProtoContract(Name = @"Talk")]
    public class Talk : IExtensible
    {
        /// <summary>
        /// The serializer carries no layout for this message; members are those the client uses,
        /// numbered in member order.
        /// </summary>
        [Serializable, ProtoContract(Name = @"Animation")]
        public class Animation : IExtensible
        {
            /// <summary>
            /// Long varint under key 0x08 within each Animation entry; a cid of 0 is not written.
            /// </summary>
            private long _cid = default(long);
            [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(long))]
            public long cid
            {
                get { return _cid; }
                set { _cid = value; }
            }
            /// <summary>
            /// String under tag 2, skipped while at its default.
            /// </summary>
            private string _id = "";
            [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _type = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Unlike the msg members of type Message in other classes here, this one is a plain string
        /// under tag 3.
        /// </summary>
        private string _msg = "";
        [ProtoMember(3, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _headPhoto = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"headPhoto", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int headPhoto
        {
            get { return _headPhoto; }
            set { _headPhoto = value; }
        }
        /// <summary>
        /// TaskPosition submessage; null omits tag 5 and comes back null after a read, so callers
        /// check before reading x and y.
        /// </summary>
        private TaskPosition _foucus = null;
        [ProtoMember(5, IsRequired = false, Name = @"foucus", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public TaskPosition foucus
        {
            get { return _foucus; }
            set { _foucus = value; }
        }
        /// <summary>
        /// Each Animation is written under key 0x32 (field 6, wire type 2) in list order; the
        /// readonly list is appended to on deserialize, never replaced.
        /// </summary>
        private readonly List<Talk.Animation> _animaList = new List<Talk.Animation>();
        [ProtoMember(6, Name = @"animaList", DataFormat = DataFormat.Default)]
        public List<Talk.Animation> animaList
        {
            get { return _animaList; }
        }
        /// <summary>
        /// Unknown-tag store for the outer message; each Animation keeps its own.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
