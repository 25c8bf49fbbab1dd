/*
 * Holds a message with two repeated lists of nested records, Vip entries and Recharge entries,
 * plus a long total, a currency string, a float rate and an optional reward, all read and written
 * by protobuf-net through the ProtoMember tags. Recharge and Vip are their own message types and
 * travel as length-delimited submessages inside fields 2 and 1 of the outer message. Every scalar
 * has a default that the serializer treats as absent, so a field left at its default is not put on
 * the wire and reads back as that default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// Tag numbers, not declaration order, decide the wire layout: vipArr is field 1 and
    /// rechargeArr field 2 even though Recharge is declared first, so renumbering a ProtoMember
    /// changes how every reader of these bytes decodes them.
    /// </summary>
    [Serializable, ProtoContract(Name = @"SystemRechargeInfo")]
    public class SystemRechargeInfo : IExtensible
    {
        [Serializable, ProtoContract(Name = @"Recharge")]
        public class Recharge : IExtensible
        {
            /// <summary>
            /// DataFormat.FixedSize writes this as a 4-byte fixed32 value under key 0x0D (field 1,
            /// wire type 5). Exactly 0 equals the DefaultValue and is skipped, so a zero amount and
            /// an absent one read back the same.
            /// </summary>
            private float _money = default(float);
            [ProtoMember(1, IsRequired = false, Name = @"money", DataFormat = DataFormat.FixedSize)]
            [DefaultValue(default(float))]
            public float money
            {
                get { return _money; }
                set { _money = value; }
            }
            private float _fee = default(float);
            [ProtoMember(2, IsRequired = false, Name = @"fee", DataFormat = DataFormat.FixedSize)]
            [DefaultValue(default(float))]
            public float fee
            {
                get { return _fee; }
                set { _fee = value; }
            }
            /// <summary>
            /// Skipped on write while at its default; any other value goes out length-prefixed
            /// under field 3.
            /// </summary>
            private string _itemId = "";
            [ProtoMember(3, IsRequired = false, Name = @"itemId", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string itemId
            {
                get { return _itemId; }
                set { _itemId = value; }
            }
            private string _extend = "";
            [ProtoMember(4, IsRequired = false, Name = @"extend", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string extend
            {
                get { return _extend; }
                set { _extend = value; }
            }
            /// <summary>
            /// Keeps fields read from the wire whose tags this class does not declare, so they
            /// survive a read-then-write round trip; it stays null until requested with
            /// createIfMissing true.
            /// </summary>
            private IExtension extensionObject;
            /// <summary>
            /// Explicit interface member used by protobuf-net: Extensible.GetExtensionObject
            /// creates the store in the ref field on first request when createIfMissing is true,
            /// and otherwise returns whatever is already there.
            /// </summary>
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        [Serializable, ProtoContract(Name = @"Vip")]
        public class Vip : IExtensible
        {
            /// <summary>
            /// TwosComplement is a plain varint: 5 takes one byte and 300 takes two (0xAC 0x02),
            /// while any negative value is sign-extended and takes ten bytes.
            /// </summary>
            private int _vipLv = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"vipLv", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int vipLv
            {
                get { return _vipLv; }
                set { _vipLv = value; }
            }
            private int _autoCombatTimeLimit = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"autoCombatTimeLimit", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int autoCombatTimeLimit
            {
                get { return _autoCombatTimeLimit; }
                set { _autoCombatTimeLimit = value; }
            }
            private int _freeLuckyCard = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"freeLuckyCard", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int freeLuckyCard
            {
                get { return _freeLuckyCard; }
                set { _freeLuckyCard = value; }
            }
            private int _freePvp = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"freePvp", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int freePvp
            {
                get { return _freePvp; }
                set { _freePvp = value; }
            }
            private int _loginRewardIdentifyScroll = default(int);
            [ProtoMember(5, IsRequired = false, Name = @"loginRewardIdentifyScroll", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int loginRewardIdentifyScroll
            {
                get { return _loginRewardIdentifyScroll; }
                set { _loginRewardIdentifyScroll = value; }
            }
            private int _loginRewardGoldPercent = default(int);
            [ProtoMember(6, IsRequired = false, Name = @"loginRewardGoldPercent", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int loginRewardGoldPercent
            {
                get { return _loginRewardGoldPercent; }
                set { _loginRewardGoldPercent = value; }
            }
            /// <summary>
            /// The only 64-bit field in Vip; as a varint, 1000 costs two bytes after the key 0x38
            /// (field 7, wire type 0).
            /// </summary>
            private long _needTotalMoney = default(long);
            [ProtoMember(7, IsRequired = false, Name = @"needTotalMoney", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(long))]
            public long needTotalMoney
            {
                get { return _needTotalMoney; }
                set { _needTotalMoney = value; }
            }
            private int _apExValue = default(int);
            [ProtoMember(8, IsRequired = false, Name = @"apExValue", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int apExValue
            {
                get { return _apExValue; }
                set { _apExValue = value; }
            }
            private int _apExBuyTime = default(int);
            [ProtoMember(9, IsRequired = false, Name = @"apExBuyTime", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int apExBuyTime
            {
                get { return _apExBuyTime; }
                set { _apExBuyTime = value; }
            }
            private string _privilege = "";
            [ProtoMember(10, IsRequired = false, Name = @"privilege", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string privilege
            {
                get { return _privilege; }
                set { _privilege = value; }
            }
            /// <summary>
            /// When null, nothing is written for field 11, and after reading a message without it
            /// the property stays null, so readers must check before use.
            /// </summary>
            private RewardInfo _vipReward = null;
            [ProtoMember(11, IsRequired = false, Name = @"vipReward", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public RewardInfo vipReward
            {
                get { return _vipReward; }
                set { _vipReward = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Readonly with no setter, so the serializer adds decoded items to this existing list;
        /// deserializing into an object that already holds entries appends rather than replaces.
        /// Each Vip is its own field-1 entry with key 0x0A, and list order is kept.
        /// </summary>
        private readonly List<SystemRechargeInfo.Vip> _vipArr = new List<SystemRechargeInfo.Vip>();
        [ProtoMember(1, Name = @"vipArr", DataFormat = DataFormat.Default)]
        public List<SystemRechargeInfo.Vip> vipArr
        {
            get { return _vipArr; }
        }
        /// <summary>
        /// Same append-on-read rule as vipArr; each Recharge is written under key 0x12 (field 2,
        /// length-delimited), and an empty list writes nothing.
        /// </summary>
        private readonly List<SystemRechargeInfo.Recharge> _rechargeArr = new List<SystemRechargeInfo.Recharge>();
        [ProtoMember(2, Name = @"rechargeArr", DataFormat = DataFormat.Default)]
        public List<SystemRechargeInfo.Recharge> rechargeArr
        {
            get { return _rechargeArr; }
        }
        private long _totalMoney = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"totalMoney", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long totalMoney
        {
            get { return _totalMoney; }
            set { _totalMoney = value; }
        }
        private string _currency = "";
        [ProtoMember(4, IsRequired = false, Name = @"currency", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string currency
        {
            get { return _currency; }
            set { _currency = value; }
        }
        /// <summary>
        /// Fixed 4-byte float under key 0x2D (field 5, wire type 5); only exactly 0 is omitted, so
        /// tiny nonzero rates are still sent.
        /// </summary>
        private float _rate = default(float);
        [ProtoMember(5, IsRequired = false, Name = @"rate", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float rate
        {
            get { return _rate; }
            set { _rate = value; }
        }
        /// <summary>
        /// Null means field 6 is absent on the wire, and the property stays null after a read.
        /// </summary>
        private RewardInfo _rechargeReward = null;
        [ProtoMember(6, IsRequired = false, Name = @"rechargeReward", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RewardInfo rechargeReward
        {
            get { return _rechargeReward; }
            set { _rechargeReward = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
