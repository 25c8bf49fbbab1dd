/*
 * Protobuf message holding one optional integer id. A zero id is not written, so a receiver sees
 * zero whether the sender set it or not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"FinishTalk")]
    public class FinishTalk : IExtensible
    {
        private int _id = default(int);
        /// <summary>
        /// A varint under tag 1, written only when it is non-zero.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields this class does not declare for a later re-send.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
