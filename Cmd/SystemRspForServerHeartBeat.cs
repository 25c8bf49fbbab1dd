/*
 * A single-field reply with an int timeOffset as varint tag 1; 0 is not written, so a message with
 * no bytes decodes to offset 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemRspForServerHeartBeat")]
    public class SystemRspForServerHeartBeat : IExtensible
    {
        /// <summary>
        /// Negative offsets are valid, but each costs ten bytes as a TwosComplement varint.
        /// </summary>
        private int _timeOffset = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"timeOffset", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int timeOffset
        {
            get { return _timeOffset; }
            set { _timeOffset = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
