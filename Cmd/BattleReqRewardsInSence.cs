/*
 * Protobuf message holding two optional integers, gateId and stars, each left out when it is 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleReqRewardsInSence")]
    public class BattleReqRewardsInSence : IExtensible
    {
        private int _gateId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"gateId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gateId
        {
            get { return _gateId; }
            set { _gateId = value; }
        }
        private int _stars = default(int);
        /// <summary>
        /// gateId = 3 and stars = 2 serialise as 0x08 0x03 0x10 0x02. A stars value of 0 shortens
        /// this to 0x08 0x03, and nothing here limits the range of stars.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"stars", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int stars
        {
            get { return _stars; }
            set { _stars = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
