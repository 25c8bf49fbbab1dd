/*
 * Declares a protobuf-net message with an optional Message at tag 1 and an int availTime at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallRspForModifyStallName")]
    public class StallRspForModifyStallName : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Encoded as a varint of the two's-complement value. A 0 equals the DefaultValue and is
        /// omitted, so receivers cannot tell an explicit 0 from an absent field. A negative value
        /// such as -1 takes ten bytes.
        /// </summary>
        private int _availTime = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"availTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int availTime
        {
            get { return _availTime; }
            set { _availTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
