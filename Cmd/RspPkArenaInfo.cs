/*
 * Carries a flat record of thirteen scalars under tags 1 to 13. Eleven are ints sent as varints.
 * The other two, challengeWinRate and beChallengedWinRate, are floats sent as fixed four-byte
 * values. There are no nested messages or lists, so every absent field reads back as 0. The
 * contract cannot tell a real zero from a missing value. protobuf-net writes the fields in tag
 * order, which matches their order in the class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspPkArenaInfo")]
    public class RspPkArenaInfo : IExtensible
    {
        /// <summary>
        /// TwosComplement is a standard varint: a value of 300 becomes the one-byte key 0x08, tag 1
        /// shifted left three with wire type 0, followed by the two bytes 0xAC 0x02.
        /// </summary>
        private int _currentBilling = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"currentBilling", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentBilling
        {
            get { return _currentBilling; }
            set { _currentBilling = value; }
        }
        private int _honorIncome = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"honorIncome", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int honorIncome
        {
            get { return _honorIncome; }
            set { _honorIncome = value; }
        }
        private int _challengeAccount = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"challengeAccount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int challengeAccount
        {
            get { return _challengeAccount; }
            set { _challengeAccount = value; }
        }
        /// <summary>
        /// challengeLimit and challengeAccount travel as separate plain ints; nothing in this type
        /// ties one to the other or checks a range.
        /// </summary>
        private int _challengeLimit = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"challengeLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int challengeLimit
        {
            get { return _challengeLimit; }
            set { _challengeLimit = value; }
        }
        /// <summary>
        /// price here is an int, sent with a separate int priceType at tag 6, while StallBuyItem
        /// holds price as a long; code handling both must not assume one width.
        /// </summary>
        private int _price = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _priceType = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        private int _addLimit = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"addLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int addLimit
        {
            get { return _addLimit; }
            set { _addLimit = value; }
        }
        private int _challengeTotal = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"challengeTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int challengeTotal
        {
            get { return _challengeTotal; }
            set { _challengeTotal = value; }
        }
        /// <summary>
        /// FixedSize on a float gives wire type 5 and always four bytes, so tag 9 is keyed (9
        /// &lt;&lt; 3) | 5 = 77 and followed by the raw single-precision value.
        /// </summary>
        private float _challengeWinRate = default(float);
        [ProtoMember(9, IsRequired = false, Name = @"challengeWinRate", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float challengeWinRate
        {
            get { return _challengeWinRate; }
            set { _challengeWinRate = value; }
        }
        private int _beChallengedTotal = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"beChallengedTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int beChallengedTotal
        {
            get { return _beChallengedTotal; }
            set { _beChallengedTotal = value; }
        }
        /// <summary>
        /// Uses the same fixed four-byte encoding, keyed (11 &lt;&lt; 3) | 5 = 93; a rate of
        /// exactly 0 matches the default, is skipped, and decodes as 0 again.
        /// </summary>
        private float _beChallengedWinRate = default(float);
        [ProtoMember(11, IsRequired = false, Name = @"beChallengedWinRate", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float beChallengedWinRate
        {
            get { return _beChallengedWinRate; }
            set { _beChallengedWinRate = value; }
        }
        private int _bestBilling = default(int);
        [ProtoMember(12, IsRequired = false, Name = @"bestBilling", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bestBilling
        {
            get { return _bestBilling; }
            set { _bestBilling = value; }
        }
        /// <summary>
        /// Tag 13 is the highest here; tags up to 15 fit a one-byte key, which for this field is 13
        /// &lt;&lt; 3 = 104.
        /// </summary>
        private int _resetNum = default(int);
        [ProtoMember(13, IsRequired = false, Name = @"resetNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int resetNum
        {
            get { return _resetNum; }
            set { _resetNum = value; }
        }
        /// <summary>
        /// Unknown tags from the sender are stored here instead of dropped, so re-serializing this
        /// object keeps them.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
