/*
 * Wraps one integer, act, as protobuf field 1 for protobuf-net, with an extension slot that keeps
 * fields this type does not declare.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleCloseInvite")]
    public class BattleCloseInvite : IExtensible
    {
        private int _act = default(int);
        /// <summary>
        /// Encoded as a plain varint: act = 1 becomes the two bytes 0x08 0x01, while a negative
        /// value takes ten bytes after the tag.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"act", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int act
        {
            get { return _act; }
            set { _act = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
