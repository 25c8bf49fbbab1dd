/*
 * Notice with one optional bool open at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"NoticeCarnival")]
    public class NoticeCarnival : IExtensible
    {
        /// <summary>
        /// false is both the initial value and the DefaultValue, so a closed notice serializes to
        /// no bytes. A value of true writes tag byte 0x08 followed by 0x01.
        /// </summary>
        private bool _open = default(bool);
        [ProtoMember(1, IsRequired = false, Name = @"open", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool open
        {
            get { return _open; }
            set { _open = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
