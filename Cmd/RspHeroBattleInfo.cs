/*
 * Protobuf reply holding a repeated list of HeroBattleLable under tag 1. The list is readonly and
 * never null, and parsing appends each label to it. An empty list writes nothing, so an empty
 * message and a message with zero labels look the same.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RspHeroBattleInfo")]
    public partial class RspHeroBattleInfo : global::ProtoBuf.IExtensible
    {
        private readonly System.Collections.Generic.List<HeroBattleLable> _labels = new System.Collections.Generic.List<HeroBattleLable>();
        [global::ProtoBuf.ProtoMember(1, Name = @"labels", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<HeroBattleLable> labels
        {
            get { return _labels; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
