/*
 * Defines a message whose five optional fields are uid, pid, name, version and a nested PhoneInfo.
 * Each field is omitted from the encoding when it equals its declared default. Decoding an empty
 * body yields 0, 0, "", "" and null. Unrecognised fields are kept in the extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GlCreateCharacter")]
    public class GlCreateCharacter : IExtensible
    {
        /// <summary>
        /// The value is a 64-bit varint with no zigzag encoding, so a negative uid costs ten bytes
        /// on the wire, while 300 costs two.
        /// </summary>
        private long _uid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private int _pid = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"pid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        /// <summary>
        /// The field starts as "" to match its DefaultValue, so an unset name is never written and
        /// reads back as "" rather than null.
        /// </summary>
        private string _name = "";
        [ProtoMember(3, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _version = "";
        [ProtoMember(4, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Stays null unless the sender includes field 5. Code reading it must check for null
        /// before using the nested PhoneInfo.
        /// </summary>
        private PhoneInfo _phoneInfo = null;
        [ProtoMember(5, IsRequired = false, Name = @"phoneInfo", DataFormat = DataFormat.Default)]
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
