/*
 * A protobuf-net message pairing a 64-bit serId (field 1) with an int mode (field 2); both are
 * plain varints, so a negative value costs ten bytes, and zero values match their defaults and are
 * skipped when written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallHatchPetsEgg")]
    public class HallHatchPetsEgg : IExtensible
    {
        private long _serId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        private int _mode = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"mode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Fields read from the wire with tags this class does not declare are kept here, so they
        /// are written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
