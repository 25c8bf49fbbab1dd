/*
 * Request message that holds one reward id at tag 1. Fields the contract does not declare go to
 * the extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RequestShareReward")]
    public class RequestShareReward : IExtensible
    {
        /// <summary>
        /// Zero is the default, so a rewardId of 0 is never written and an absent field reads back
        /// as 0.
        /// </summary>
        private int _rewardId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
