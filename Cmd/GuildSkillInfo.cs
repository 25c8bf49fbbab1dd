/*
 * Pairs a GuildSkill with what is needed to display and upgrade it: description and name strings,
 * current and maximum level, the contribution and materials an upgrade costs, and two building
 * levels. GuildSkillRsp and UpgradeGuildSkillRes each carry a list of these. Every field is
 * optional, and default values are left off the wire, so an absent field and a default one look
 * the same to a reader.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildSkillInfo")]
    public class GuildSkillInfo : IExtensible {
        private IExtension extensionObject;

        /// <summary>
        /// Null when tag 1 is missing, so code that reads skill.level or skill.cd must check for
        /// null first.
        /// </summary>
        private GuildSkill _skill = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = @"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GuildSkill skill {
            get { return _skill; }
            set { _skill = value; }
        }
        private string _skillDetail = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"skillDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string skillDetail {
            get { return _skillDetail; }
            set { _skillDetail = value; }
        }

        private string _skillName = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = @"skillName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string skillName {
            get { return _skillName; }
            set { _skillName = value; }
        }
        /// <summary>
        /// curLv and maxLv are not tied together here, so a message with curLv 5 and maxLv 3 reads
        /// back unchanged.
        /// </summary>
        private int _curLv = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(4, IsRequired = false, Name = @"curLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int curLv {
            get { return _curLv; }
            set { _curLv = value; }
        }
        private int _maxLv = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"maxLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxLv {
            get { return _maxLv; }
            set { _maxLv = value; }
        }
        /// <summary>
        /// upgradeContribute and upgradeMaterials are longs encoded as varints. The matching
        /// contribute and materials totals are carried in GuildSkillRsp and UpgradeGuildSkillRes.
        /// </summary>
        private long _upgradeContribute = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(6, IsRequired = false, Name = @"upgradeContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long upgradeContribute {
            get { return _upgradeContribute; }
            set { _upgradeContribute = value; }
        }
        private long _upgradeMaterials = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(7, IsRequired = false, Name = @"upgradeMaterials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long upgradeMaterials {
            get { return _upgradeMaterials; }
            set { _upgradeMaterials = value; }
        }
        /// <summary>
        /// needBuildLevel and upgradeBuildLevel are two separate building levels on tags 8 and 9. A
        /// zero in either is not written and reads back as zero.
        /// </summary>
        private int _needBuildLevel = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name = @"needBuildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int needBuildLevel {
            get { return _needBuildLevel; }
            set { _needBuildLevel = value; }
        }
        private int _upgradeBuildLevel = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(9, IsRequired = false, Name = @"upgradeBuildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int upgradeBuildLevel {
            get { return _upgradeBuildLevel; }
            set { _upgradeBuildLevel = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
