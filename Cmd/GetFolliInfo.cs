/*
 * Protobuf message with two optional integers under tags 1 and 2. Each is omitted when it is zero,
 * so a receiver cannot tell a zero from a field the sender never set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GetFolliInfo")]
    public class GetFolliInfo : IExtensible
    {
        private int _folliType = default(int);
        /// <summary>
        /// A varint under tag 1, written only when non-zero. For example, 5 takes one byte, and -1
        /// would take ten.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"folliType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int folliType
        {
            get { return _folliType; }
            set { _folliType = value; }
        }
        private int _folliId = default(int);
        /// <summary>
        /// The same optional rule applies under tag 2. An unset value and an explicit 0 encode
        /// identically, as no bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"folliId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int folliId
        {
            get { return _folliId; }
            set { _folliId = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields this class does not declare, so they survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
