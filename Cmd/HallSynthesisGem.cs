/*
 * Carries one required serId, encoded by protobuf-net at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallSynthesisGem")]
    public class HallSynthesisGem : IExtensible
    {
        private long _serId;
        /// <summary>
        /// IsRequired with no DefaultValue means serId is always written, even when 0, unlike the
        /// optional fields elsewhere.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
