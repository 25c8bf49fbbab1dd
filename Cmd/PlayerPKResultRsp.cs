/*
 * Protobuf reply with PK statistics: current and best billing values, counts of challenges made
 * and received, and a win rate for each. Integer counts use varints, and the two rates use 4-byte
 * fixed floats. All six fields are optional with zero defaults. A record with all zeros therefore
 * produces an empty message, and every property reads 0 after parsing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PlayerPKResultRsp")]
    public partial class PlayerPKResultRsp : global::ProtoBuf.IExtensible
    {
        private int _currentBilling = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"currentBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int currentBilling
        {
            get { return _currentBilling; }
            set { _currentBilling = value; }
        }

        /// <summary>
        /// challengeTotal and challengeWinRate are sent independently; nothing here derives one
        /// from the other or checks the rate's range.
        /// </summary>
        private int _challengeTotal = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"challengeTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challengeTotal
        {
            get { return _challengeTotal; }
            set { _challengeTotal =value;  }
        }
        /// <summary>
        /// FixedSize float takes four bytes on the wire whatever its value; 0.0 is skipped as the
        /// default.
        /// </summary>
        private float _challengeWinRate = default(float);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"challengeWinRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]      
        public float challengeWinRate
        {
            get { return _challengeWinRate; }
            set { _challengeWinRate = value;  }
        }
        /// <summary>
        /// beChallengedTotal and beChallengedWinRate at tags 4 and 5 follow the same int-then-float
        /// layout as the pair at tags 2 and 3.
        /// </summary>
        private int _beChallengedTotal = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"beChallengedTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int beChallengedTotal
        {
            get { return _beChallengedTotal; }
            set {_beChallengedTotal = value;  }
        }
        private float _beChallengedWinRate = default(float);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"beChallengedWinRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize), DefaultValue(default(float))]
        public float beChallengedWinRate
        {
            get { return _beChallengedWinRate; }
            set { _beChallengedWinRate = value;  }
        }
        /// <summary>
        /// Sent independently of currentBilling; no check here keeps currentBilling at or below
        /// bestBilling.
        /// </summary>
        private int _bestBilling = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"bestBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int bestBilling
        {
            get { return _bestBilling; }
            set { _bestBilling =value;  }
        }
        /// <summary>
        /// Created on demand so that unknown tags survive a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
