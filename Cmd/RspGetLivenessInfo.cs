/*
 * Carries two independent repeated fields, livenessInfo at tag 1 and liveReward at tag 2, each
 * exposed through a get-only property over a list created at construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspGetLivenessInfo")]
    public class RspGetLivenessInfo : IExtensible
    {
        /// <summary>
        /// With no setter, callers fill or clear the existing list, and protobuf-net adds decoded
        /// items to it rather than replacing it.
        /// </summary>
        private readonly List<LivenessInfo> _livenessInfo = new List<LivenessInfo>();
        [ProtoMember(1, Name = @"livenessInfo", DataFormat = DataFormat.Default)]
        public List<LivenessInfo> livenessInfo
        {
            get { return _livenessInfo; }
        }
        private readonly List<LiveRewardInfo> _liveReward = new List<LiveRewardInfo>();
        [ProtoMember(2, Name = @"liveReward", DataFormat = DataFormat.Default)]
        public List<LiveRewardInfo> liveReward
        {
            get { return _liveReward; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
