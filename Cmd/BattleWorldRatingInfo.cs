/*
 * Holds two independent repeated lists of nested messages: SenceInfo entries at tag 1 and LordInfo
 * entries at tag 2. Both nested types carry an int gateId at their own tag 1. Any pairing of a
 * SenceInfo with a LordInfo has to be done by comparing gateId values, because the lists share no
 * index or order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleWorldRatingInfo")]
    public class BattleWorldRatingInfo : IExtensible
    {
        /// <summary>
        /// LordInfo holds six optional fields tied to a gateId; zero numbers are omitted on write
        /// and come back as 0.
        /// </summary>
        [Serializable, ProtoContract(Name = @"LordInfo")]
        public class LordInfo : IExtensible
        {
            private int _gateId = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"gateId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int gateId
            {
                get { return _gateId; }
                set { _gateId = value; }
            }
            /// <summary>
            /// lordCid is a long, while gateId and the counts are ints, and all of them use plain
            /// varints: a lordCid of 5 takes one byte after its tag, and a negative one takes ten.
            /// </summary>
            private long _lordCid = default(long);
            [ProtoMember(2, IsRequired = false, Name = @"lordCid", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(long))]
            public long lordCid
            {
                get { return _lordCid; }
                set { _lordCid = value; }
            }
            private string _lordName = "";
            [ProtoMember(3, IsRequired = false, Name = @"lordName", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string lordName
            {
                get { return _lordName; }
                set { _lordName = value; }
            }
            /// <summary>
            /// lordStars and totalStars are separate values at tags 4 and 6. Nothing in this class
            /// derives one from the other or checks that lordStars stays within totalStars.
            /// </summary>
            private int _lordStars = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"lordStars", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int lordStars
            {
                get { return _lordStars; }
                set { _lordStars = value; }
            }
            private int _lordTimes = default(int);
            [ProtoMember(5, IsRequired = false, Name = @"lordTimes", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int lordTimes
            {
                get { return _lordTimes; }
                set { _lordTimes = value; }
            }
            private int _totalStars = default(int);
            [ProtoMember(6, IsRequired = false, Name = @"totalStars", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int totalStars
            {
                get { return _totalStars; }
                set { _totalStars = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// SenceInfo pairs a gateId with a limitLevel, both optional ints; a limitLevel of 0 cannot
        /// be told apart from one that was never sent.
        /// </summary>
        [Serializable, ProtoContract(Name = @"SenceInfo")]
        public class SenceInfo : IExtensible
        {
            private int _gateId = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"gateId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int gateId
            {
                get { return _gateId; }
                set { _gateId = value; }
            }
            private int _limitLevel = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"limitLevel", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int limitLevel
            {
                get { return _limitLevel; }
                set { _limitLevel = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Readonly list created with the object. Deserializing into an instance that already has
        /// entries appends the new ones after them, so the list can hold the same gateId twice
        /// unless it is cleared first.
        /// </summary>
        private readonly List<BattleWorldRatingInfo.SenceInfo> _senceInfo = new List<BattleWorldRatingInfo.SenceInfo>();
        [ProtoMember(1, Name = @"senceInfo", DataFormat = DataFormat.Default)]
        public List<BattleWorldRatingInfo.SenceInfo> senceInfo
        {
            get { return _senceInfo; }
        }
        /// <summary>
        /// lordInfo behaves the same way as senceInfo, reading appends, and its entries keep the
        /// order in which they were written.
        /// </summary>
        private readonly List<BattleWorldRatingInfo.LordInfo> _lordInfo = new List<BattleWorldRatingInfo.LordInfo>();
        [ProtoMember(2, Name = @"lordInfo", DataFormat = DataFormat.Default)]
        public List<BattleWorldRatingInfo.LordInfo> lordInfo
        {
            get { return _lordInfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
