/*
 * A protobuf-net message with two optional int fields, rewardType (tag 1) and typeValue (tag 2),
 * laid out the same way as HallRecvGrowUpReward, so the two encode identically for equal values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRecvNormalReward")]
    public class HallRecvNormalReward : IExtensible
    {
        private int _rewardType = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"rewardType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        /// <summary>
        /// Zero equals the declared default, so a typeValue of 0 is omitted on write and a reader
        /// that sees no tag 2 also ends up with 0.
        /// </summary>
        private int _typeValue = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"typeValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int typeValue
        {
            get { return _typeValue; }
            set { _typeValue = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
