/*
 * Holds two sides of the same shape, each a total count, a float win rate and a list of ArenaLog
 * entries. The challenge side sits at tags 1 to 3 and the beChallenged side at tags 4 to 6.
 * ArenaLog is a nested contract for one entry: two ints, a CharacterShow and a further int. Both
 * lists use the same ArenaLog type, so an entry belongs to a side only by which list holds it. The
 * totals are sent apart from the lists, and nothing here makes them agree with the list lengths.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspPkArenaLog")]
    public class RspPkArenaLog : IExtensible
    {
        /// <summary>
        /// Has its own tag space starting at 1, independent of the outer type's tags, so its
        /// numbers only need to be unique within ArenaLog.
        /// </summary>
        [Serializable, ProtoContract(Name = @"ArenaLog")]
        public class ArenaLog : IExtensible
        {
            /// <summary>
            /// A challengeResult of 0 cannot be told apart from an absent field, since default
            /// values are not written.
            /// </summary>
            private int _challengeResult = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"challengeResult", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int challengeResult
            {
                get { return _challengeResult; }
                set { _challengeResult = value; }
            }
            /// <summary>
            /// Null unless sent; readers of an entry must check characterShow before use.
            /// </summary>
            private CharacterShow _characterShow = null;
            [ProtoMember(2, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public CharacterShow characterShow
            {
                get { return _characterShow; }
                set { _characterShow = value; }
            }
            private int _challengeThenBilling = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"challengeThenBilling", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int challengeThenBilling
            {
                get { return _challengeThenBilling; }
                set { _challengeThenBilling = value; }
            }
            /// <summary>
            /// Sent as a varint, so a negative change costs ten bytes on the wire while a positive
            /// change such as 25 costs one.
            /// </summary>
            private int _challengeBillingChange = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"challengeBillingChange", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int challengeBillingChange
            {
                get { return _challengeBillingChange; }
                set { _challengeBillingChange = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        private int _challengeTotal = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"challengeTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int challengeTotal
        {
            get { return _challengeTotal; }
            set { _challengeTotal = value; }
        }
        private float _challengeWinRate = default(float);
        [ProtoMember(2, IsRequired = false, Name = @"challengeWinRate", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float challengeWinRate
        {
            get { return _challengeWinRate; }
            set { _challengeWinRate = value; }
        }
        /// <summary>
        /// Both lists are readonly and non-null; protobuf-net adds each decoded ArenaLog to the
        /// existing list.
        /// </summary>
        private readonly List<RspPkArenaLog.ArenaLog> _challengeArenaLog = new List<RspPkArenaLog.ArenaLog>();
        [ProtoMember(3, Name = @"challengeArenaLog", DataFormat = DataFormat.Default)]
        public List<RspPkArenaLog.ArenaLog> challengeArenaLog
        {
            get { return _challengeArenaLog; }
        }
        private int _beChallengedTotal = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"beChallengedTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int beChallengedTotal
        {
            get { return _beChallengedTotal; }
            set { _beChallengedTotal = value; }
        }
        private float _beChallengedWinRate = default(float);
        [ProtoMember(5, IsRequired = false, Name = @"beChallengedWinRate", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float beChallengedWinRate
        {
            get { return _beChallengedWinRate; }
            set { _beChallengedWinRate = value; }
        }
        /// <summary>
        /// This tag 6 list uses the same ArenaLog type as the tag 3 list; swapping the tags would
        /// silently move entries between the two sides.
        /// </summary>
        private readonly List<RspPkArenaLog.ArenaLog> _beChallengeArenaLog = new List<RspPkArenaLog.ArenaLog>();
        [ProtoMember(6, Name = @"beChallengeArenaLog", DataFormat = DataFormat.Default)]
        public List<RspPkArenaLog.ArenaLog> beChallengeArenaLog
        {
            get { return _beChallengeArenaLog; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
