/*
 * Message holding one optional inviterName string at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"InviterName")]
    public class InviterName : IExtensible
    {
        /// <summary>
        /// Starts as the empty string rather than null, and that empty value is also the
        /// DefaultValue, so an empty name is not written. The setter stores whatever it is given,
        /// null included.
        /// </summary>
        private string _inviterName = "";
        [ProtoMember(1, IsRequired = false, Name = @"inviterName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string inviterName
        {
            get { return _inviterName; }
            set { _inviterName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
