/*
 * Protobuf contract for one hero battle label, carried as an element of RspHeroBattleInfo.labels.
 * Each public property wraps a private field under a fixed tag from 1 to 11, and protobuf-net
 * reads and writes through these properties. No field is required. A field whose value equals its
 * DefaultValue (0, null or an empty string) is left off the wire, so a reader cannot tell an
 * explicit zero from an absent field. Three CharacterShow slots and one HeroBattleReward are
 * nested messages.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroBattleLable")]
    public partial class HeroBattleLable : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Encoded as a varint (TwosComplement), so a negative value takes ten bytes on the wire; a
        /// value of 0 is not sent.
        /// </summary>
        private int _level = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value;  }
        }
        /// <summary>
        /// Nested messages start as null, and a message without tag 2 leaves this null, so readers
        /// must check before use; secondCs and thirdCs behave the same way.
        /// </summary>
        private CharacterShow _firstCs = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"firstCs", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public CharacterShow firstCs
        {
            get { return _firstCs;}
            set { _firstCs = value;  }
        }
        private CharacterShow _secondCs = null;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"secondCs", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public CharacterShow secondCs
        {
            get { return _secondCs; }
            set { _secondCs = value;  }
        }
        private CharacterShow _thirdCs = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"thirdCs", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public CharacterShow thirdCs
        {
            get { return _thirdCs; }
            set { _thirdCs = value;  }
        }
        /// <summary>
        /// Kept as text rather than a parsed time; the empty string is both the initial value and
        /// the value that is skipped when writing.
        /// </summary>
        private string _startTime = "";
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"startTime", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string startTime
        {
            get { return _startTime; }
            set { _startTime = value;   }
        }
        private int _remainTime = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int remainTime
        {
            get { return _remainTime; }
            set { _remainTime = value;  }
        }
        private string _detail = "";
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"detail", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string detail
        {
            get { return _detail; }
            set { _detail = value;  }
        }
        /// <summary>
        /// Null when tag 8 is absent; otherwise holds a full HeroBattleReward with its own lists.
        /// </summary>
        private HeroBattleReward _reward = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"reward", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue(null)]
        public HeroBattleReward reward
        {
            get { return _reward;  }
            set { _reward = value; }
        }
        private int _activity_id = default(int);
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"activity_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int activity_id
        {
            get {return _activity_id; }
            set { _activity_id = value; }
        }
        /// <summary>
        /// min_level and max_level travel as separate fields; nothing here checks that min_level is
        /// at most max_level.
        /// </summary>
        private int _min_level = default(int);
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"min_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int min_level
        {
            get {return _min_level; }
            set { _min_level =value; }
        }
        private int _max_level = default(int);
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"max_level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int max_level
        {
            get { return _max_level; }
            set {_max_level =value; }
        }

        /// <summary>
        /// Created on demand to hold tags this contract does not declare, so unknown fields survive
        /// a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
