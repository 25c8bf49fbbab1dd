/*
 * Defines a message that carries one reward id, tagged as field 1. It keeps any unrecognised
 * incoming fields in its extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GetFolliReward")]
    public class GetFolliReward : IExtensible
    {
        private int _rewardId;
        /// <summary>
        /// IsRequired means field 1 is always written, even at 0. A rewardId of 5 encodes as the
        /// key byte 0x08 followed by 0x05.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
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
