/*
 * Wraps a single Message under tag 1 as a guild notice response. The Message is null when the
 * sender leaves it out, and unknown tags are kept in the extension object.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildNoticeRes")]
    public class GuildNoticeRes : IExtensible {
        private IExtension extensionObject;

        private Message _msg = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Message msg {
            get { return _msg; }
            set { _msg = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
