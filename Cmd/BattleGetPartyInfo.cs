/*
 * Protobuf message of two optional integers, instanceId and difficulty, each left out of the
 * output when it holds 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleGetPartyInfo")]
    public class BattleGetPartyInfo : IExtensible
    {
        private int _instanceId = default(int);
        /// <summary>
        /// instanceId = 2 and difficulty = 1 serialise as 0x08 0x02 0x10 0x01. Fields are written
        /// in order of their member numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"instanceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private int _difficulty = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Passing createIfMissing as false returns null until a field unknown to this type has
        /// been read or an extension has been added.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
