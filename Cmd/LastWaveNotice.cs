/*
 * Notice with one optional int isLastAllDead at tag 1. The field is an int, not a bool, so any
 * number can be sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"LastWaveNotice")]
    public class LastWaveNotice : IExtensible
    {
        /// <summary>
        /// Zero is the default and is not written, so a message without the field and one carrying
        /// 0 decode the same.
        /// </summary>
        private int _isLastAllDead = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"isLastAllDead", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isLastAllDead
        {
            get { return _isLastAllDead; }
            set { _isLastAllDead = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
