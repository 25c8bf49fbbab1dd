/*
 * Defines the protobuf-net contract WorldBossBroadcast with two ints, instanceId at field 1 and
 * startSecond at field 2, each omitted when zero.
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
    [Serializable, ProtoContract(Name = @"WorldBossBroadcast")]
    public class WorldBossBroadcast : IExtensible
    {
        private int _instanceId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"instanceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private int _startSecond = default(int);
        /// <summary>
        /// Example: instanceId = 2 and startSecond = 300 serialize to 08 02 10 AC 02. A startSecond
        /// of 0 would drop the last three bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"startSecond", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int startSecond
        {
            get { return _startSecond; }
            set { _startSecond = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Holds unrecognised fields for round-tripping.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
