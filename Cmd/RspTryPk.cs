/*
 * Returns an optional msg at tag 1, an int rest at tag 2 and an optional player at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspTryPk")]
    public class RspTryPk : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// A rest of 0 is not written because it equals the declared default, so a receiver sees 0
        /// both when the sender set 0 and when it sent nothing.
        /// </summary>
        private int _rest = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"rest", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rest
        {
            get { return _rest; }
            set { _rest = value; }
        }
        private Player _player = null;
        [ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Extension storage for unknown tags, created only when first requested with
        /// createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
