/*
 * A two-field protobuf-net message: serId as a long varint in field 1 and name as a string in
 * field 2. Each is omitted when it is at its default of 0 or the empty string.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ChangeGuildNameRequest")]
    public class ChangeGuildNameRequest : IExtensible
    {
        private long _serId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        /// <summary>
        /// Strings go out as length-prefixed UTF-8; an empty name adds nothing and reads back as
        /// the empty string.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
