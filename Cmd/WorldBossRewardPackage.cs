/*
 * Describes, as a protobuf-net message, a reward tier from rankBegin to rankEnd with its reward
 * items, together with a Player, damage figures and a CharacterShow. The numbering differs from
 * WorldBossPlayer: player is field 4 here but field 1 there, and rewards is 3 here but 6 there.
 * Bytes of one type read as the other would therefore land in the wrong members. Optional fields
 * equal to their DefaultValue are left off the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"WorldBossRewardPackage")]
    public class WorldBossRewardPackage : IExtensible
    {
        private int _rankBegin = default(int);
        /// <summary>
        /// A bound of 0 is not written, so it reads back the same as an absent one; a tier from 4
        /// to 10 sends both numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"rankBegin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rankBegin
        {
            get { return _rankBegin; }
            set { _rankBegin = value; }
        }
        private int _rankEnd = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"rankEnd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rankEnd
        {
            get { return _rankEnd; }
            set { _rankEnd = value; }
        }
        private readonly List<BagItem> _rewards = new List<BagItem>();
        /// <summary>
        /// Getter only: decoded items are added to this list, and callers fill it with Add rather
        /// than by assigning a new list.
        /// </summary>
        [ProtoMember(3, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<BagItem> rewards
        {
            get { return _rewards; }
        }
        private Player _player = null;
        [ProtoMember(4, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private long _damage = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        private long _damagePercent = default(long);
        [ProtoMember(6, IsRequired = false, Name = @"damagePercent", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long damagePercent
        {
            get { return _damagePercent; }
            set { _damagePercent = value; }
        }
        private CharacterShow _playerShow = null;
        /// <summary>
        /// Null by default and then omitted; when set, it is written as a nested message after the
        /// scalar fields.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"playerShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow playerShow
        {
            get { return _playerShow; }
            set { _playerShow = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lets protobuf-net keep fields it has no member for, so re-serializing an instance
        /// preserves them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
