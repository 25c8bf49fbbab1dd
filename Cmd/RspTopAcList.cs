/*
 * Protobuf reply with a list of CharacterShow entries under tag 1. The list is readonly and
 * created with the object, so it is never null. Parsing appends to it, and entries keep the order
 * in which they appear on the wire.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RspTopAcList")]
    public partial class RspTopAcList : global::ProtoBuf.IExtensible
    {
        private readonly System.Collections.Generic.List<CharacterShow> _list = new System.Collections.Generic.List<CharacterShow>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<CharacterShow> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
