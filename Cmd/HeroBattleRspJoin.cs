/*
 * Protobuf reply for a hero battle join that holds one optional Message under tag 1. When the
 * sender omits tag 1, msg stays null, so callers must check it before reading. Unknown tags go to
 * the extension object.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroBattleRspJoin")]
    public partial class HeroBattleRspJoin : global::ProtoBuf.IExtensible
    {
        private Message _msg = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public Message msg
        {
            get { return _msg;}
            set { _msg = value;}
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
