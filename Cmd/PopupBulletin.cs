/*
 * Protobuf message with title and content strings at tags 1 and 2 and an int type at tag 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"PopupBulletin")]
    public class PopupBulletin : IExtensible
    {
        /// <summary>
        /// Unlike the empty-string defaults in PhoneInfo, title and content default to null, so an
        /// instance read from a stream that omits them returns null and callers must check before
        /// use; an empty string is still written because it differs from null.
        /// </summary>
        private string _title = null;
        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _content = null;
        [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// type is skipped on write when 0, so 0 doubles as the value for a missing field.
        /// </summary>
        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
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
