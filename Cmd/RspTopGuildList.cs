/*
 * Protobuf reply carrying a list of GuildInfo messages under tag 1. The list is readonly and never
 * null. Each entry is written as its own tag 1 record in list order, and parsing appends entries
 * to the existing list instead of replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RspTopGuildList")]
    public partial class RspTopGuildList : global::ProtoBuf.IExtensible
    {
        private readonly System.Collections.Generic.List<GuildInfo> _list = new System.Collections.Generic.List<GuildInfo>();
        [global::ProtoBuf.ProtoMember(1, Name = @"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<GuildInfo> list
        {
            get { return _list; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
