/*
 * Holds a player entry for the world boss messages in protobuf-net form: a Player, damage and
 * damage percentage, a rank, a lastName string and reward items, each on its numbered field.
 * Optional fields are skipped when they equal their DefaultValue, so a damage of 0 or an empty
 * lastName writes no bytes. Fields this class has no member for are kept through IExtensible.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WorldBossPlayer")]
    public class WorldBossPlayer : IExtensible
    {
        private Player _player = null;
        [ProtoMember(1, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private long _damage = default(long);
        /// <summary>
        /// TwosComplement writes a plain varint, so a small positive damage takes a few bytes and a
        /// negative one always takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        private long _damagePercent = default(long);
        /// <summary>
        /// A whole number, so a fraction cannot be carried in this field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"damagePercent", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long damagePercent
        {
            get { return _damagePercent; }
            set { _damagePercent = value; }
        }
        private int _rank = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        /// <summary>
        /// Starts as "" rather than null, matching DefaultValue, so a message without field 5 reads
        /// back as an empty name.
        /// </summary>
        private string _lastName = "";
        [ProtoMember(5, IsRequired = false, Name = @"lastName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string lastName
        {
            get { return _lastName; }
            set { _lastName = value; }
        }
        private readonly List<BagItem> _rewards = new List<BagItem>();
        /// <summary>
        /// A repeated field with no setter: protobuf-net adds decoded items to this existing list.
        /// Deserializing into an instance that already holds rewards appends to them.
        /// </summary>
        [ProtoMember(6, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<BagItem> rewards
        {
            get { return _rewards; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// protobuf-net calls this to store or fetch unknown fields; with createIfMissing false it
        /// returns whatever is stored, possibly null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
