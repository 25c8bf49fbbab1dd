/*
 * Holds two int fields, timeOffset and lag, as varints under tags 1 and 2. Tag 1 has the same type
 * and format as in SystemRspForServerHeartBeat, so that field decodes the same in either class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemServerHeartBeat")]
    public class SystemServerHeartBeat : IExtensible
    {
        private int _timeOffset = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"timeOffset", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int timeOffset
        {
            get { return _timeOffset; }
            set { _timeOffset = value; }
        }
        /// <summary>
        /// Key 0x10; a lag of 0 is left off the wire and reads back as 0.
        /// </summary>
        private int _lag = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"lag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lag
        {
            get { return _lag; }
            set { _lag = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
