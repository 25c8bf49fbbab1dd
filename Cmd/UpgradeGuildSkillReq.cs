/*
 * Asks to upgrade one guild skill, named by skillId on tag 1. A skillId of zero equals the default
 * and is not written, so the reader sees no field and gets zero.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"UpgradeGuildSkillReq")]
    public class UpgradeGuildSkillReq : IExtensible {
        private IExtension extensionObject;

        private int _skillId = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillId {
            get { return _skillId; }
            set { _skillId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
