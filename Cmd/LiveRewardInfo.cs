/*
 * Describes one reward entry: an int threshold (tag 1), an int state (tag 2) and a nested BagItem
 * reward (tag 3), all optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"LiveRewardInfo")]
    public class LiveRewardInfo : IExtensible
    {
        /// <summary>
        /// Both ints start at 0 and are dropped from the output while they are 0. Nothing in this
        /// class relates the threshold to the state.
        /// </summary>
        private int _livenessRequired = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"livenessRequired", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int livenessRequired
        {
            get { return _livenessRequired; }
            set { _livenessRequired = value; }
        }
        private int _state = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Stays null until it is set or read. A message without tag 3 leaves reward null, so code
        /// using it must handle that case.
        /// </summary>
        private BagItem _reward = null;
        [ProtoMember(3, IsRequired = false, Name = @"reward", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem reward
        {
            get { return _reward; }
            set { _reward = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Unknown tags found while reading are kept here once protobuf-net requests the extension
        /// object, and are re-emitted on write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
