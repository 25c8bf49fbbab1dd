/*
 * A protobuf-net message holding one long, charId, in field 1. A zero charId equals the
 * DefaultValue and is left out of the encoded bytes, so it reads back as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"CancleChangeToMoZun")]
    public class CancleChangeToMoZun : IExtensible
    {
        private long _charId = default(long);
        /// <summary>
        /// TwosComplement sends a negative charId as a full 10-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"charId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long charId
        {
            get { return _charId; }
            set { _charId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
