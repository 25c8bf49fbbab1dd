/*
 * Returns the guild store contents: a status message, the stored BagItem entries, the guild's
 * level, fund and upgrade fund, a contribute total, and buildCnfList. Each GuildStoreBuildInfo
 * entry in buildCnfList pairs a build level with ids. Scalars are optional and dropped at their
 * zero default, and the two lists are getter-only and filled in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildStoreRes")]
    public class GuildStoreRes : IExtensible {
        private IExtension extensionObject;

        private Message _msg = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Message msg {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Each repeated tag 2 entry becomes one BagItem, in order. An empty store writes no tag 2
        /// and reads back as an empty list, never null.
        /// </summary>
        private readonly List<BagItem> _guildItemList = new List<BagItem>();
        [ProtoMember(2, Name = @"guildItemList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<BagItem> guildItemList {
            get { return _guildItemList; }
        }

        private int _guildLevel = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"guildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int guildLevel {
            get { return _guildLevel; }
            set { _guildLevel = value; }
        }
        /// <summary>
        /// Tags 3 to 6 match GuildSkillRsp, which also holds guildLevel, upgradeFund, guildFund and
        /// contribute on those tags with the same types.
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
        private long _contribute = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(6, IsRequired = false, Name = @"contribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long contribute {
            get { return _contribute; }
            set { _contribute = value; }
        }
        /// <summary>
        /// buildCnfList can list the same buildLevel more than once, and nothing here merges or
        /// sorts the entries.
        /// </summary>
        private readonly List<GuildStoreBuildInfo> _buildCnfList = new List<GuildStoreBuildInfo>();
        [ProtoMember(7, Name = @"buildCnfList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GuildStoreBuildInfo> buildCnfList {
            get { return _buildCnfList; }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
