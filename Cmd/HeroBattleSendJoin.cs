/*
 * Protobuf request that carries the activity_id of a hero battle as a varint under tag 1. An id of
 * 0 equals the default and is not written, so a reader sees 0 both when the sender set 0 and when
 * the sender left the field out.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroBattleSendJoin")]
    public partial class HeroBattleSendJoin : global::ProtoBuf.IExtensible
    {
        private int _activity_id = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int activity_id
        {
            get { return _activity_id; }
            set {_activity_id = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
