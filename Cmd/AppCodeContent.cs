/*
 * Message pairing a string gcmRegisterID with an int type, as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"AppCodeContent")]
    public class AppCodeContent : IExtensible
    {
        /// <summary>
        /// The default is empty, so an empty ID is omitted and a missing one reads back as empty
        /// rather than null.
        /// </summary>
        private string _gcmRegisterID = "";
        [ProtoMember(1, IsRequired = false, Name = @"gcmRegisterID", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string gcmRegisterID
        {
            get { return _gcmRegisterID; }
            set { _gcmRegisterID = value; }
        }
        /// <summary>
        /// Sent as a varint; 0 is the default and is left off the wire.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
