/*
 * Sends a list of Device entries as repeated protobuf field 1. Each entry is a nested message with
 * an id, resTypeId, position and status. protobuf-net writes every element as its own
 * length-prefixed block. When decoding, it appends entries to the existing list, which is created
 * once and can never be replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleRefreshDevice")]
    public class BattleRefreshDevice : IExtensible
    {
        /// <summary>
        /// Nested message type whose field numbers belong to Device alone, so they do not clash
        /// with the outer field 1.
        /// </summary>
        [Serializable, ProtoContract(Name = @"Device")]
        public class Device : IExtensible
        {
            private int _id;
            /// <summary>
            /// Marked required with no default, so id is written even when it is 0, unlike the
            /// optional fields beside it.
            /// </summary>
            [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private int _resTypeId = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"resTypeId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int resTypeId
            {
                get { return _resTypeId; }
                set { _resTypeId = value; }
            }
            private Position _position = null;
            /// <summary>
            /// A null position is skipped when writing and stays null after decoding.
            /// </summary>
            [ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public Position position
            {
                get { return _position; }
                set { _position = value; }
            }
            private int _status = default(int);
            /// <summary>
            /// A status of 0 is not written, so a receiver also sees 0 when status was omitted.
            /// </summary>
            [ProtoMember(4, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Readonly and get-only, so callers add or clear entries rather than assigning a new list.
        /// An empty list writes nothing.
        /// </summary>
        private readonly List<BattleRefreshDevice.Device> _deviceArr = new List<BattleRefreshDevice.Device>();
        /// <summary>
        /// Decoding into an instance that already holds entries appends to them, so clear the list
        /// before reusing the instance.
        /// </summary>
        [ProtoMember(1, Name = @"deviceArr", DataFormat = DataFormat.Default)]
        public List<BattleRefreshDevice.Device> deviceArr
        {
            get { return _deviceArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
