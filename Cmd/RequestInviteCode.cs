/*
 * Request message that carries one invite code as protobuf-net field 1. Fields on the wire that
 * this contract does not declare are kept in the extension object, so they survive being
 * serialized again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RequestInviteCode")]
    public class RequestInviteCode : IExtensible
    {
        /// <summary>
        /// An empty code equals the declared default, so it is never written and reads back as
        /// empty.
        /// </summary>
        private string _inviteCode = "";
        [ProtoMember(1, IsRequired = false, Name = @"inviteCode", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string inviteCode
        {
            get { return _inviteCode; }
            set { _inviteCode = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
