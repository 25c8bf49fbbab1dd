/*
 * Defines a protobuf-net message with a cid, hp, a float mp, a Position, a list of BuffState,
 * floats hit_rate and speed, and an int ctype, under tags 1 to 8. The float members use fixed
 * 32-bit encoding and the integer members use varints, so their wire sizes follow different rules.
 * Every scalar equal to its default is left out, and unknown tags are kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleCharacterState")]
    public class BattleCharacterState : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private long _cid = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Declared as long and sent as a two's-complement varint, so a negative value takes ten
        /// bytes.
        /// </summary>
        private long _hp = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        /// <summary>
        /// FixedSize makes this a 32-bit float under key 0x1D, with four bytes of payload whenever
        /// it is written; 0 is skipped by the DefaultValue rule.
        /// </summary>
        private float _mp = default(float);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "mp", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float mp
        {
            get { return _mp; }
            set { _mp = value; }
        }
        private Position _pos = null;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Each BuffState is its own tag-5 entry; the list is never null, and an empty one writes
        /// nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<BuffState> _buffStatus = new System.Collections.Generic.List<BuffState>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = "buffStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BuffState> buffStatus
        {
            get { return _buffStatus; }
        }
        /// <summary>
        /// Same fixed 32-bit encoding as mp, under tag 6.
        /// </summary>
        private float _hit_rate = default(float);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "hit_rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float hit_rate
        {
            get { return _hit_rate; }
            set { _hit_rate = value; }
        }
        /// <summary>
        /// Tag 7, fixed 32-bit; a speed of 0 is omitted and reads back as 0.
        /// </summary>
        private float _speed = default(float);
        [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name = "speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        /// <summary>
        /// Tag 8, varint; encoded and defaulted like the other int members.
        /// </summary>
        private int _ctype = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name = "ctype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ctype
        {
            get { return _ctype; }
            set { _ctype = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
