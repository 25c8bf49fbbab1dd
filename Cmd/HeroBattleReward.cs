/*
 * Protobuf contract for a hero battle reward summary: lists of ranked players, weekly and best
 * totals, a win ratio, the reader's own rank, and reward tables. The nested RankItem message is
 * used for every list and for myRank, and pairs a rank, a name, a cid and a list of BagItem. The
 * four list properties have getters only, so protobuf-net fills them by adding to the existing
 * List. Deserializing into an instance that already holds items therefore appends to those items
 * rather than replacing them. Scalar fields equal to their defaults are not written.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"HeroBattleReward")]
    public partial class HeroBattleReward : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so the getter never returns null; each RankItem is
        /// written as its own tag 1 entry, and an empty list writes nothing.
        /// </summary>
        private readonly System.Collections.Generic.List<HeroBattleReward.RankItem> _rankPlayers = new System.Collections.Generic.List<HeroBattleReward.RankItem>();
        [global::ProtoBuf.ProtoMember(1, Name = @"rankPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<HeroBattleReward.RankItem> rankPlayers
        {
            get { return _rankPlayers; }
        }

        /// <summary>
        /// Weekly and best (max) values are separate varint fields; this class does not check that
        /// a weekly value stays at or below its max.
        /// </summary>
        private int _weekBilling = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"weekBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int weekBilling
        {
            get { return _weekBilling; }
            set { _weekBilling = value; }
        }

        private int _weekPoint = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"weekPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int weekPoint
        {
            get { return _weekPoint; }
            set { _weekPoint =value;  }
        }
        private int _maxBilling = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"maxBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int maxBilling
        {
            get { return _maxBilling; }
            set { _maxBilling =value;  }
        }
        private int _maxPoint = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"maxPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int maxPoint
        {
            get { return _maxPoint; }
            set { _maxPoint = value;  }
        }
        /// <summary>
        /// FixedSize stores the float as four raw bytes rather than as a varint; 0.0 equals the
        /// default and is skipped.
        /// </summary>
        private float _winPercent = default(float);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"winPercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float winPercent
        {
            get { return _winPercent; }
            set { _winPercent = value;  }
        }

        /// <summary>
        /// Unlike the lists, this holds a single optional RankItem, which is null when tag 7 is
        /// missing.
        /// </summary>
        private HeroBattleReward.RankItem _myRank = null;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"myRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public HeroBattleReward.RankItem myRank
        {
            get { return _myRank; }
            set { _myRank = value; }
        }
        private string _detail = "";
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"detail", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
        public string detail
        {
            get { return _detail; }
            set { _detail = value;}
        }
        /// <summary>
        /// Uses RankItem, so each reward row carries the same rank, name, item and cid fields as a
        /// player row.
        /// </summary>
        private readonly System.Collections.Generic.List<HeroBattleReward.RankItem> _currentRewards = new System.Collections.Generic.List<HeroBattleReward.RankItem>();
        [global::ProtoBuf.ProtoMember(9, Name = @"currentRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<HeroBattleReward.RankItem> currentRewards
        {
            get { return _currentRewards; }
        }

        private readonly System.Collections.Generic.List<HeroBattleReward.RankItem> _weekRewards = new System.Collections.Generic.List<HeroBattleReward.RankItem>();
        [global::ProtoBuf.ProtoMember(10, Name = @"weekRewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<HeroBattleReward.RankItem> weekRewards
        {
            get { return _weekRewards; }
        }

        /// <summary>
        /// Like rankPlayers, this list is never null and is appended to on read; list order on the
        /// wire is kept as is.
        /// </summary>
        private readonly System.Collections.Generic.List<HeroBattleReward.RankItem> _weekPlayers = new System.Collections.Generic.List<HeroBattleReward.RankItem>();
        [global::ProtoBuf.ProtoMember(11, Name = @"weekPlayers", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<HeroBattleReward.RankItem> weekPlayers
        {
            get { return _weekPlayers; }
        }

        /// <summary>
        /// Extension store for the outer message only; each RankItem keeps its own store.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RankItem")]
        public partial class RankItem : global::ProtoBuf.IExtensible
        {
            /// <summary>
            /// Its protobuf contract name is RankItem, while in C# it is referred to as
            /// HeroBattleReward.RankItem.
            /// </summary>
            private int _rank = default(int);
            [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
            public int rank
            {
                get { return _rank; }
                set { _rank = value;}
            }
            private string _name = "";
            [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default), DefaultValue("")]
            public string name
            {
                get { return _name; }
                set { _name = value;  }
            }
            /// <summary>
            /// BagItem entries under tag 3; like the outer lists, this list has a getter only and
            /// is appended to on read.
            /// </summary>
            private readonly System.Collections.Generic.List<BagItem> _item = new System.Collections.Generic.List<BagItem>();
            [global::ProtoBuf.ProtoMember(3, Name = @"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public System.Collections.Generic.List<BagItem> item
            {
                get { return _item;}
            }
            /// <summary>
            /// 64-bit varint; a cid of 0 equals the default and is omitted.
            /// </summary>
            private long _cid = default(long);
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(long))]
            public long cid
            {
                get { return _cid; }
                set { _cid = value;}
            }
            /// <summary>
            /// Holds unknown tags seen inside this RankItem, separate from the enclosing message's
            /// store.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }
    }
}
