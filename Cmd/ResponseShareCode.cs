/*
 * Response of four strings at tags 1 to 4: title, content, currentServer and myCid. protobuf-net
 * omits any of them that is empty, so a reader sees "" for an absent field and never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ResponseShareCode")]
    public class ResponseShareCode : IExtensible
    {
        private string _title = "";
        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _content = "";
        [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private string _currentServer = "";
        [ProtoMember(3, IsRequired = false, Name = @"currentServer", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string currentServer
        {
            get { return _currentServer; }
            set { _currentServer = value; }
        }
        /// <summary>
        /// myCid is carried as a string here, while RequestInviteShareList sends cid as a long, so
        /// comparing the two needs an explicit conversion.
        /// </summary>
        private string _myCid = "";
        [ProtoMember(4, IsRequired = false, Name = @"myCid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string myCid
        {
            get { return _myCid; }
            set { _myCid = value; }
        }
        /// <summary>
        /// Extension store for undeclared fields, created on first request when createIfMissing is
        /// true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
