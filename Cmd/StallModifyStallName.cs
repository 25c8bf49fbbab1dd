/*
 * Defines a protobuf-net contract with one string, stallName, at tag 1. Any field tags it does not
 * declare are kept in an extension object, so they survive being read and then written again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallModifyStallName")]
    public class StallModifyStallName : IExtensible
    {
        /// <summary>
        /// Starts as empty rather than null. Because the DefaultValue is also empty, an empty name
        /// is left off the wire entirely.
        /// </summary>
        private string _stallName = "";
        [ProtoMember(1, IsRequired = false, Name = @"stallName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string stallName
        {
            get { return _stallName; }
            set { _stallName = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
