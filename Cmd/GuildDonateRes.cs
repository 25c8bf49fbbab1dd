/*
 * Describes the result of a guild donation: a status message, the guild's current and needed
 * experience, its fund and level, player data, a contribution total, a bag payload and two lists.
 * donateList holds DonateInfoRsp entries with the amounts each donation added. donateRecord holds
 * DonateRecordMsg history lines. Scalar fields are optional and left off the wire at zero, and
 * nested message fields are left off at null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildDonateRes")]
    public class GuildDonateRes : IExtensible {
        private IExtension extensionObject;

        /// <summary>
        /// Null unless the sender set it. An absent tag 1 leaves it null, so readers must check msg
        /// before use.
        /// </summary>
        private Message _msg = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Message msg {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// curExp and upgradeExp are independent longs. Nothing in this class keeps curExp at or
        /// below upgradeExp or keeps upgradeExp above zero, so a reader dividing one by the other
        /// must handle zero.
        /// </summary>
        private long _curExp = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(2, IsRequired = false, Name = @"curExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long curExp {
            get { return _curExp; }
            set { _curExp = value; }
        }
        private long _upgradeExp = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"upgradeExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long upgradeExp {
            get { return _upgradeExp; }
            set { _upgradeExp = value; }
        }
        private long _fund = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name = @"fund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long fund {
            get { return _fund; }
            set { _fund = value; }
        }
        /// <summary>
        /// Read-only with no setter: protobuf-net fills the existing list during deserialization by
        /// appending each repeated tag 5 entry. Callers add items to it rather than replace it, and
        /// an empty list writes nothing.
        /// </summary>
        private readonly List<DonateInfoRsp> _donateList = new List<DonateInfoRsp>();
        [ProtoMember(5, Name = @"donateList", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DonateInfoRsp> donateList {
            get { return _donateList; }
        }

        /// <summary>
        /// Follows the same list pattern as donateList, on tag 6. Entries keep the order in which
        /// they appear on the wire.
        /// </summary>
        private readonly List<DonateRecordMsg> _donateRecord = new List<DonateRecordMsg>();
        [ProtoMember(6, Name = @"donateRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DonateRecordMsg> donateRecord {
            get { return _donateRecord; }
        }

        /// <summary>
        /// The bag and player payloads are nested messages that stay null when their tags are
        /// missing.
        /// </summary>
        private HallRspForOpenBag _bag = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(7, IsRequired = false, Name = @"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public HallRspForOpenBag bag {
            get { return _bag; }
            set { _bag = value; }
        }
        private int _level = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(8, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        private Player _player = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(9, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Player player {
            get { return _player; }
            set { _player = value; }
        }
        private long _sumContribute = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(10, IsRequired = false, Name = @"sumContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long sumContribute {
            get { return _sumContribute; }
            set { _sumContribute = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
