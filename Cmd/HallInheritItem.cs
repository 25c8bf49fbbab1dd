/*
 * A protobuf-net message naming two items, a source and a target, each by a 64-bit serId and an
 * int (from, target), in fields 1 to 4. Every field is optional, and a zero matches its declared
 * default, so it is left out of the encoded bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallInheritItem")]
    public class HallInheritItem : IExtensible
    {
        private long _fromSerId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"fromSerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long fromSerId
        {
            get { return _fromSerId; }
            set { _fromSerId = value; }
        }
        /// <summary>
        /// Travels as its own tag, apart from fromSerId; nothing here checks that the two are set
        /// together.
        /// </summary>
        private int _from = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"from", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int from
        {
            get { return _from; }
            set { _from = value; }
        }
        private long _targetSerId = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"targetSerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetSerId
        {
            get { return _targetSerId; }
            set { _targetSerId = value; }
        }
        private int _target = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"target", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// Holds fields with tags this class does not declare, so they survive a read and re-write.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
