/*
 * Returns the guild skill list along with the guild's level, its fund figures, and contribute and
 * materials totals. guildSkillList holds GuildSkillInfo entries whose upgrade costs can be set
 * against contribute and materials here, and upgradeFund can be set against guildFund. Scalar
 * fields are optional and dropped at zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildSkillRsp")]
    public class GuildSkillRsp : IExtensible {
        private IExtension extensionObject;

        private Message _msg = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Message msg {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Getter-only list that protobuf-net fills in place by appending each tag 2 entry it
        /// reads. Deserializing into an instance that already holds items adds to them rather than
        /// replacing them.
        /// </summary>
        private readonly List<GuildSkillInfo> _guildSkillList = new List<GuildSkillInfo>();
        [ProtoMember(2, Name = @"guildSkillList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildSkillInfo> guildSkillList {
            get { return _guildSkillList; }
        }

        private int _guildLevel = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"guildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guildLevel {
            get { return _guildLevel; }
            set { _guildLevel = value; }
        }
        /// <summary>
        /// upgradeFund and guildFund are independent longs, and nothing here checks one against the
        /// other. For example, a guildFund of 500 with an upgradeFund of 800 is carried as is.
        /// </summary>
        private long _upgradeFund = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name = @"upgradeFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long upgradeFund {
            get { return _upgradeFund; }
            set { _upgradeFund = value; }
        }
        private long _guildFund = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"guildFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long guildFund {
            get { return _guildFund; }
            set { _guildFund = value; }
        }
        /// <summary>
        /// contribute and materials are on tags 6 and 7 here, but on tags 4 and 5 in
        /// UpgradeGuildSkillRes, so the two classes are not interchangeable on the wire.
        /// </summary>
        private long _contribute = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(6, IsRequired = false, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long contribute {
            get { return _contribute; }
            set { _contribute = value; }
        }
        private long _materials = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(7, IsRequired = false, Name = @"materials", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long materials {
            get { return _materials; }
            set { _materials = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
