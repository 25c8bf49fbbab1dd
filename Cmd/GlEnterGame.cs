/*
 * Defines a message with an optional 64-bit cid, a version string and a nested PhoneInfo. It has
 * the same version/phoneInfo pair as the character-creation message but under tags 2 and 3 instead
 * of 4 and 5, so the two layouts are not interchangeable. Unrecognised fields are kept in the
 * extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GlEnterGame")]
    public class GlEnterGame : IExtensible
    {
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private string _version = "";
        [ProtoMember(2, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Null when field 3 is absent. Only a non-null value is serialized as a length-prefixed
        /// nested message.
        /// </summary>
        private PhoneInfo _phoneInfo = null;
        [ProtoMember(3, IsRequired = false, Name = @"phoneInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public PhoneInfo phoneInfo
        {
            get { return _phoneInfo; }
            set { _phoneInfo = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
