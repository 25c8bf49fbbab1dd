/*
 * Bundles one character's data for protobuf-net: submessages characterShow, combatAttr and
 * guildDetail, repeated BagItem and Skill lists, and several int fields. Scalars and submessages
 * drop off the wire at their defaults, while the lists are repeated fields written one entry at a
 * time. A receiver gets null for any submessage the sender left out and an empty list when no
 * entries were sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemRspForGetPcInfo")]
    public class SystemRspForGetPcInfo : IExtensible
    {
        /// <summary>
        /// Field 1 submessage; null is written as nothing and reads back as null, as with
        /// combatAttr and guildDetail.
        /// </summary>
        private CharacterShow _characterShow = null;
        [ProtoMember(1, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private CombatAttr _combatAttr = null;
        [ProtoMember(2, IsRequired = false, Name = @"combatAttr", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CombatAttr combatAttr
        {
            get { return _combatAttr; }
            set { _combatAttr = value; }
        }
        /// <summary>
        /// Getter-only list, so deserializing appends BagItem entries to this instance; each entry
        /// is its own length-delimited field 3 with key 0x1A, in list order.
        /// </summary>
        private readonly List<BagItem> _bodyItem = new List<BagItem>();
        [ProtoMember(3, Name = @"bodyItem", DataFormat = DataFormat.Default)]
        public List<BagItem> bodyItem
        {
            get { return _bodyItem; }
        }
        private GuildDetail _guildDetail = null;
        [ProtoMember(4, IsRequired = false, Name = @"guildDetail", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public GuildDetail guildDetail
        {
            get { return _guildDetail; }
            set { _guildDetail = value; }
        }
        /// <summary>
        /// The int varint fields 5, 6, 8, 9 and 10 all drop out at 0, so a receiver cannot tell 0
        /// from an unset value.
        /// </summary>
        private int _offline = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"offline", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int offline
        {
            get { return _offline; }
            set { _offline = value; }
        }
        private int _relation = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"relation", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int relation
        {
            get { return _relation; }
            set { _relation = value; }
        }
        /// <summary>
        /// Repeated Skill under key 0x3A (field 7, wire type 2); reading into an object that
        /// already holds skills adds to them.
        /// </summary>
        private readonly List<Skill> _skill = new List<Skill>();
        [ProtoMember(7, Name = @"skill", DataFormat = DataFormat.Default)]
        public List<Skill> skill
        {
            get { return _skill; }
        }
        private int _sceneId = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"sceneId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sceneId
        {
            get { return _sceneId; }
            set { _sceneId = value; }
        }
        private int _difficulty = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private int _combatPower = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"combatPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int combatPower
        {
            get { return _combatPower; }
            set { _combatPower = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
