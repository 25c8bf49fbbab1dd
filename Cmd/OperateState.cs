/*
 * Protobuf message pairing an int actionId at tag 1 with a bool state at tag 2. Both are skipped
 * on write at their defaults, so an instance with actionId 0 and state false serializes to zero
 * bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"OperateState")]
    public class OperateState : IExtensible
    {
        /// <summary>
        /// TwosComplement writes a plain varint: 300 takes two bytes, while -1 is sign-extended and
        /// takes ten.
        /// </summary>
        private int _actionId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"actionId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actionId
        {
            get { return _actionId; }
            set { _actionId = value; }
        }
        private bool _state = default(bool);
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
