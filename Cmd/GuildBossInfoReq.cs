/*
 * Asks for guild boss information and sends only an integer type selector on tag 1. A zero type
 * equals the declared default and is not written, so the message then goes out with no fields at
 * all.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildBossInfoReq")]
    public class GuildBossInfoReq : IExtensible {
        private IExtension extensionObject;

        private int _type = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
