/*
 * Defines a message carrying a nested Message at tag 1 and a 64-bit cid at tag 2. This is the
 * reverse tag order of the request message, where cid is tag 1. Null msg and zero cid are both
 * omitted when encoding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildAddMemberAgreeRsp")]
    public class GuildAddMemberAgreeRsp : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private long _cid = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
