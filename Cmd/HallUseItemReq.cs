/*
 * Request message holding one 64-bit serId at protobuf tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallUseItemReq")]
    public class HallUseItemReq : IExtensible
    {
        private long _serId = default(long);
        /// <summary>
        /// TwosComplement writes a plain varint, so a negative id costs ten bytes. Because the
        /// DefaultValue is 0, a zero id is left off the wire and reads back as 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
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
