/*
 * A protobuf-net message with a single int, success, in field 1, written as a plain varint. Any
 * unknown fields read from the wire are kept in extensionObject and written back out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"CancelMoZunAttackSuccess")]
    public class CancelMoZunAttackSuccess : IExtensible
    {
        private int _success = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"success", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int success
        {
            get { return _success; }
            set { _success = value; }
        }
        /// <summary>
        /// Stays null until protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
