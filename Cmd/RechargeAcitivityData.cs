/*
 * Protobuf message holding a repeated list of nested Info entries at tag 1. Each Info carries
 * three ints (actId, actType and canRecvCount), an actTitle string and its own repeated RewardInfo
 * list, so the data is a list of lists. On write, each Info becomes a length-prefixed submessage
 * holding its fields and rewards before the next Info begins. Both lists are read-only properties
 * that the serializer fills in place, and tag numbers restart at 1 inside Info because it is a
 * separate message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RechargeAcitivityData")]
    public class RechargeAcitivityData : IExtensible
    {
        /// <summary>
        /// Info is a nested class, so code outside refers to it as RechargeAcitivityData.Info,
        /// while its contract name is just Info.
        /// </summary>
        [Serializable, ProtoContract(Name = @"Info")]
        public class Info : IExtensible
        {
            private int _actId = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"actId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int actId
            {
                get { return _actId; }
                set { _actId = value; }
            }
            private int _actType = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"actType", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int actType
            {
                get { return _actType; }
                set { _actType = value; }
            }
            /// <summary>
            /// A canRecvCount of 0 is not written and reads back as 0; nothing here keeps it in
            /// step with the length of rewardInfoArr.
            /// </summary>
            private int _canRecvCount = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"canRecvCount", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int canRecvCount
            {
                get { return _canRecvCount; }
                set { _canRecvCount = value; }
            }
            private string _actTitle = "";
            [ProtoMember(4, IsRequired = false, Name = @"actTitle", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string actTitle
            {
                get { return _actTitle; }
                set { _actTitle = value; }
            }
            /// <summary>
            /// An Info with no rewards writes no tag 5 and reads back with an empty list, never
            /// null.
            /// </summary>
            private readonly List<RewardInfo> _rewardInfoArr = new List<RewardInfo>();
            [ProtoMember(5, Name = @"rewardInfoArr", DataFormat = DataFormat.Default)]
            public List<RewardInfo> rewardInfoArr
            {
                get { return _rewardInfoArr; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        private readonly List<RechargeAcitivityData.Info> _acitivityInfoArr = new List<RechargeAcitivityData.Info>();
        [ProtoMember(1, Name = @"acitivityInfoArr", DataFormat = DataFormat.Default)]
        public List<RechargeAcitivityData.Info> acitivityInfoArr
        {
            get { return _acitivityInfoArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
