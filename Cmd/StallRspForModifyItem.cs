/*
 * Declares a protobuf-net message that pairs an optional Message at tag 1 with a repeated list of
 * BagItem entries at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallRspForModifyItem")]
    public class StallRspForModifyItem : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so protobuf-net fills it by adding to this
        /// instance. Reading into an existing object appends to what is already there, and an empty
        /// list writes nothing.
        /// </summary>
        private readonly List<BagItem> _itemArr = new List<BagItem>();
        [ProtoMember(2, Name = @"itemArr", DataFormat = DataFormat.Default)]
        public List<BagItem> itemArr
        {
            get { return _itemArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
