/*
 * Defines the protobuf-net contract WorldBossClientReq with ints instanceId and persist at fields
 * 1 and 2, both skipped when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WorldBossClientReq")]
    public class WorldBossClientReq : IExtensible
    {
        private int _instanceId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"instanceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private int _persist = default(int);
        /// <summary>
        /// persist is an int rather than a bool, so any value is carried. As a varint, 1 costs one
        /// byte after the tag 0x10, and a negative value costs ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"persist", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int persist
        {
            get { return _persist; }
            set { _persist = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the undeclared-field store on demand.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
