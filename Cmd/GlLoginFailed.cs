/*
 * Defines a message that pairs an integer state with an optional nested Message. The state is
 * skipped on the wire when it is 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GlLoginFailed")]
    public class GlLoginFailed : IExtensible
    {
        private int _state = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// Defaults to null, so a reader receiving only a state must handle a missing msg.
        /// </summary>
        private Message _msg = null;
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
