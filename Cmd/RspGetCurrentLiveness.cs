/*
 * Response reporting current liveness: an optional player snapshot plus two repeated lists of
 * nested messages. CurrentLiveCount entries carry id, count and level, and CurrentRewardState
 * entries carry state and livenessRequired. Both nested types number their own tags from 1 and are
 * written as length-delimited records under outer tags 2 and 3. The lists are independent on the
 * wire, and nothing in this class ties an entry in one list to an entry in the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspGetCurrentLiveness")]
    public class RspGetCurrentLiveness : IExtensible
    {
        /// <summary>
        /// Nested message with three int fields, each a varint that is skipped at 0.
        /// </summary>
        [Serializable, ProtoContract(Name = @"CurrentLiveCount")]
        public class CurrentLiveCount : IExtensible
        {
            /// <summary>
            /// An id of 0 is the default and is not written, so an entry with id 0 arrives with the
            /// field absent.
            /// </summary>
            private int _id = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _count = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int count
            {
                get { return _count; }
                set { _count = value; }
            }
            private int _level = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int level
            {
                get { return _level; }
                set { _level = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Nested message pairing a state with the liveness amount it requires. Both fields read as
        /// 0 when absent.
        /// </summary>
        [Serializable, ProtoContract(Name = @"CurrentRewardState")]
        public class CurrentRewardState : IExtensible
        {
            private int _state = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int state
            {
                get { return _state; }
                set { _state = value; }
            }
            /// <summary>
            /// A plain varint: no ordering across the list's entries is enforced, so readers
            /// comparing against a count must not assume ascending thresholds.
            /// </summary>
            private int _livenessRequired = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"livenessRequired", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int livenessRequired
            {
                get { return _livenessRequired; }
                set { _livenessRequired = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Null when the sender omits it, because a null nested message is not written.
        /// </summary>
        private Player _player = null;
        [ProtoMember(1, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Get-only list filled by adding during deserialization, one tag-2 record per entry.
        /// </summary>
        private readonly List<RspGetCurrentLiveness.CurrentLiveCount> _currentLiveCount = new List<RspGetCurrentLiveness.CurrentLiveCount>();
        [ProtoMember(2, Name = @"currentLiveCount", DataFormat = DataFormat.Default)]
        public List<RspGetCurrentLiveness.CurrentLiveCount> currentLiveCount
        {
            get { return _currentLiveCount; }
        }
        /// <summary>
        /// The same get-only pattern applies, so reusing an instance without clearing this list
        /// appends new states after the old ones.
        /// </summary>
        private readonly List<RspGetCurrentLiveness.CurrentRewardState> _currentRewardState = new List<RspGetCurrentLiveness.CurrentRewardState>();
        [ProtoMember(3, Name = @"currentRewardState", DataFormat = DataFormat.Default)]
        public List<RspGetCurrentLiveness.CurrentRewardState> currentRewardState
        {
            get { return _currentRewardState; }
        }
        /// <summary>
        /// Keeps fields not declared above for re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
