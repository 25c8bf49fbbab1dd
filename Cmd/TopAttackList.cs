/*
 * An empty protobuf message named TopAttackList with no declared fields, so it writes nothing
 * except any unknown fields held in its extension object.
 */
using System;
using ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TopAttackList")]
    public partial class TopAttackList : global::ProtoBuf.IExtensible
    {


        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
