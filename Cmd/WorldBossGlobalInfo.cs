/*
 * Defines the protobuf-net contract WorldBossGlobalInfo with two ints, left and rewardNumber, at
 * fields 1 and 2.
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
    [Serializable, ProtoContract(Name = @"WorldBossGlobalInfo")]
    public class WorldBossGlobalInfo : IExtensible
    {
        private int _left = default(int);
        /// <summary>
        /// Zero equals the declared default and is never written, so a reader cannot tell left = 0
        /// from an absent field.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"left", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int left
        {
            get { return _left; }
            set { _left = value; }
        }
        private int _rewardNumber = default(int);
        /// <summary>
        /// rewardNumber = 5 with left = 0 serializes to just 10 05.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"rewardNumber", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardNumber
        {
            get { return _rewardNumber; }
            set { _rewardNumber = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps undeclared fields so a later write includes them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
