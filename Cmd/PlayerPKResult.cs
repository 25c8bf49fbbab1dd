/*
 * Protobuf request holding one 64-bit cid as a varint under tag 1. Unlike in PkResult, the field
 * is optional with a DefaultValue of 0, so a cid of 0 is left off the wire entirely.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerPKResult")]
    public partial class PlayerPKResult : global::ProtoBuf.IExtensible
    {
        private long _cid = default(long);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value;}
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
