/*
 * Reports the outcome of a guild skill upgrade: a status message, a list of GuildSkillInfo
 * entries, player data, the contribute and materials totals, and the id of the skill involved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"UpgradeGuildSkillRes")]
    public class UpgradeGuildSkillRes : IExtensible {
        private IExtension extensionObject;

        private Message _msg = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Message msg {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Getter-only list that protobuf-net appends to on read. To find the upgraded skill, a
        /// reader can match skillId against each entry's skill.id, but must first check that skill
        /// is not null.
        /// </summary>
        private readonly List<GuildSkillInfo> _guildSkillList = new List<GuildSkillInfo>();
        [ProtoMember(2, Name = @"guildSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildSkillInfo> guildSkillList {
            get { return _guildSkillList; }
        }

        private Player _player = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Player player {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// contribute and materials are on tags 4 and 5 here, but on tags 6 and 7 in GuildSkillRsp,
        /// so each class must be read with its own contract.
        /// </summary>
        private long _contribute = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long contribute {
            get { return _contribute; }
            set { _contribute = value; }
        }
        private long _materials = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"materials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long materials {
            get { return _materials; }
            set { _materials = value; }
        }
        /// <summary>
        /// skillId is the last field, on tag 6. A zero id is not written and reads back as zero,
        /// just as when it is absent.
        /// </summary>
        private int _skillId = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int skillId {
            get { return _skillId; }
            set { _skillId = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
