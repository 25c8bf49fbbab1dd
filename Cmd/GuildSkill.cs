/*
 * Describes one guild skill as a protobuf-net contract: its id and level, a cooldown, a damage
 * percentage, an extra value and a combat power. GuildSkillInfo wraps one of these together with
 * its display text and upgrade costs.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildSkill")]
    public class GuildSkill : IExtensible {
        private IExtension extensionObject;

        private int _id = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        private int _level = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// cd and damagePercent use FixedSize, so each float is written as a fixed four bytes
        /// rather than a varint. A value of exactly 0.0f matches the default and is left off the
        /// wire.
        /// </summary>
        private float _cd = default(float);
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(3, IsRequired = false, Name = @"cd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float cd {
            get { return _cd; }
            set { _cd = value; }
        }
        /// <summary>
        /// This class does not set the scale of damagePercent. A 0.15f and a 15f both travel
        /// unchanged, so sender and reader must agree on what the number means.
        /// </summary>
        private float _damagePercent = default(float);
        [global::System.ComponentModel.DefaultValue(default(float))]
        [ProtoMember(4, IsRequired = false, Name = @"damagePercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        public float damagePercent {
            get { return _damagePercent; }
            set { _damagePercent = value; }
        }
        private int _extraVal = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(5, IsRequired = false, Name = @"extraVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int extraVal {
            get { return _extraVal; }
            set { _extraVal = value; }
        }
        /// <summary>
        /// combatPower is an int varint, so it cannot hold values above 2,147,483,647.
        /// </summary>
        private int _combatPower = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(6, IsRequired = false, Name = @"combatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int combatPower {
            get { return _combatPower; }
            set { _combatPower = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
