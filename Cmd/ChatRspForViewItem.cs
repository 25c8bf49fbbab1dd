/*
 * Holds a BagItem and a Message as two optional nested messages in fields 1 and 2. A null member
 * leaves its field out entirely.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ChatRspForViewItem")]
    public class ChatRspForViewItem : IExtensible
    {
        /// <summary>
        /// A reader that sees no field 1 leaves item null, so consumers must handle a missing item.
        /// </summary>
        private BagItem _item = null;
        [ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        private Message _msg = null;
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
