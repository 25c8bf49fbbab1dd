/*
 * A protobuf-net reply whose only field is infoArr, a repeated RewardInfo list in tag 1, with the
 * same layout as the grow-up and normal reward replies; the list always exists, even when nothing
 * was read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForGetRechargeRewardInfo")]
    public class HallRspForGetRechargeRewardInfo : IExtensible
    {
        private readonly List<RewardInfo> _infoArr = new List<RewardInfo>();
        [ProtoMember(1, Name = @"infoArr", DataFormat = DataFormat.Default)]
        public List<RewardInfo> infoArr
        {
            get { return _infoArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
