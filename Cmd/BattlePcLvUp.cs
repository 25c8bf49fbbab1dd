/*
 * Defines a protobuf-net message pairing a long cid with an int lv under tags 1 and 2, keeping
 * unknown tags in the extension object.
 */
using System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattlePcLvUp")]
    public class BattlePcLvUp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Key 0x08, varint; a negative cid takes ten bytes and 0 is not written.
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
        /// Varint under key 0x10; a value of 0 is omitted, so a decoded 0 may mean either 0 or
        /// absent.
        /// </summary>
        private int _lv = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lv
        {
            get { return _lv; }
            set { _lv = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
