/*
 * A one-field protobuf-net message with an int screenSeq in field 1, written only when it is
 * non-zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ClearLockNotice")]
    public class ClearLockNotice : IExtensible
    {
        /// <summary>
        /// screenSeq = 200 encodes as 08 C8 01, three bytes in total.
        /// </summary>
        private int _screenSeq = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"screenSeq", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int screenSeq
        {
            get { return _screenSeq; }
            set { _screenSeq = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
