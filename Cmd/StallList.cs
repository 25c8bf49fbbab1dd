/*
 * A protobuf-net message with four int fields, pid, quality, rqrLv and part, numbered 1 to 4, plus
 * an extension store for unknown fields. Each field defaults to zero, and protobuf-net leaves a
 * zero field out on write. A reader therefore cannot tell an explicit zero from an absent field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallList")]
    public class StallList : IExtensible
    {
        private int _pid = default(int);
        /// <summary>
        /// Encoded as a two's-complement varint: a negative int is sign-extended to 64 bits and
        /// takes ten bytes, while values 0 to 127 take one.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"pid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private int _quality = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        private int _rqrLv = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"rqrLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rqrLv
        {
            get { return _rqrLv; }
            set { _rqrLv = value; }
        }
        private int _part = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"part", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int part
        {
            get { return _part; }
            set { _part = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
