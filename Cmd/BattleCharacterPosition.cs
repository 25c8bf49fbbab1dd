/*
 * Defines a small protobuf-net message pairing a long cid with a Position under tags 1 and 2. Any
 * unknown tags are kept in the extension object.
 */
using System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleCharacterPosition")]
    public class BattleCharacterPosition : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Written after key byte 0x08 (tag 1, varint); a cid of 0 is not written at all.
        /// </summary>
        private long _cid = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Written under key 0x12 as a length-delimited nested message when set; null leaves it
        /// out, and a reader then gets null rather than an empty Position.
        /// </summary>
        private Position _pos = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
