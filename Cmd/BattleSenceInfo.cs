/*
 * Holds battle scene data with two nested message types. The outer type has scalar ints at tags 1
 * to 5, three repeated lists at tags 6 to 8 and a Message at tag 9; CopyDesription and GateInfo
 * appear only as elements of the copys and gateInfos lists. One deserialize call rebuilds the
 * whole structure, filling the lists by appending to the instances created in the field
 * initializers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleSenceInfo")]
    public class BattleSenceInfo : IExtensible
    {
        /// <summary>
        /// CopyDesription carries three optional strings at tags 1 to 3. Fields are identified on
        /// the wire by tag number, not by name, so renumbering a member breaks existing data while
        /// renaming it does not.
        /// </summary>
        [Serializable, ProtoContract(Name = @"CopyDesription")]
        public class CopyDesription : IExtensible
        {
            private string _luckConsume = "";
            [ProtoMember(1, IsRequired = false, Name = @"luckConsume", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string luckConsume
            {
                get { return _luckConsume; }
                set { _luckConsume = value; }
            }
            private string _luckReward = "";
            [ProtoMember(2, IsRequired = false, Name = @"luckReward", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string luckReward
            {
                get { return _luckReward; }
                set { _luckReward = value; }
            }
            private string _luckDrop = "";
            [ProtoMember(3, IsRequired = false, Name = @"luckDrop", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string luckDrop
            {
                get { return _luckDrop; }
                set { _luckDrop = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// GateInfo pairs a gateId with times, difficulty and a starGot list. Tag 1 is also used by
        /// the outer gateId, which is allowed because each message type has its own tag space.
        /// </summary>
        [Serializable, ProtoContract(Name = @"GateInfo")]
        public class GateInfo : IExtensible
        {
            private int _gateId = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"gateId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int gateId
            {
                get { return _gateId; }
                set { _gateId = value; }
            }
            private int _times = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"times", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int times
            {
                get { return _times; }
                set { _times = value; }
            }
            private int _difficulty = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int difficulty
            {
                get { return _difficulty; }
                set { _difficulty = value; }
            }
            /// <summary>
            /// starGot is a repeated int that is not marked packed, so each entry is written with
            /// its own tag byte: the values 1, 2 and 3 take six bytes, and an empty list writes
            /// nothing.
            /// </summary>
            private readonly List<int> _starGot = new List<int>();
            [ProtoMember(4, Name = @"starGot", DataFormat = DataFormat.TwosComplement)]
            public List<int> starGot
            {
                get { return _starGot; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// gateId, totalTimes, reqHp, reqTimes and stars are plain varint ints whose 0 default is
        /// never written. A negative value costs 10 bytes because TwosComplement sign-extends it to
        /// 64 bits.
        /// </summary>
        private int _gateId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"gateId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gateId
        {
            get { return _gateId; }
            set { _gateId = value; }
        }
        private int _totalTimes = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"totalTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int totalTimes
        {
            get { return _totalTimes; }
            set { _totalTimes = value; }
        }
        private int _reqHp = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"reqHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reqHp
        {
            get { return _reqHp; }
            set { _reqHp = value; }
        }
        private int _reqTimes = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"reqTimes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reqTimes
        {
            get { return _reqTimes; }
            set { _reqTimes = value; }
        }
        private int _stars = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"stars", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int stars
        {
            get { return _stars; }
            set { _stars = value; }
        }
        /// <summary>
        /// The three lists are readonly and have no setter, so deserializing into an existing
        /// instance appends to them instead of replacing them; clear them first when reusing an
        /// object.
        /// </summary>
        private readonly List<SenceRewardsInfo> _rewards = new List<SenceRewardsInfo>();
        [ProtoMember(6, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<SenceRewardsInfo> rewards
        {
            get { return _rewards; }
        }
        /// <summary>
        /// copys keeps CopyDesription entries in the order the sender wrote them, and nothing here
        /// links an entry to a particular gate.
        /// </summary>
        private readonly List<BattleSenceInfo.CopyDesription> _copys = new List<BattleSenceInfo.CopyDesription>();
        [ProtoMember(7, Name = @"copys", DataFormat = DataFormat.Default)]
        public List<BattleSenceInfo.CopyDesription> copys
        {
            get { return _copys; }
        }
        private readonly List<BattleSenceInfo.GateInfo> _gateInfos = new List<BattleSenceInfo.GateInfo>();
        [ProtoMember(8, Name = @"gateInfos", DataFormat = DataFormat.Default)]
        public List<BattleSenceInfo.GateInfo> gateInfos
        {
            get { return _gateInfos; }
        }
        /// <summary>
        /// msg uses tag 9, after the lists, but protobuf fields may arrive in any order on the
        /// wire, so a reader cannot rely on it coming last.
        /// </summary>
        private Message _msg = null;
        [ProtoMember(9, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
