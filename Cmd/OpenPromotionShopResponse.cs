/*
 * Holds a promotion-shop reply as a protobuf contract with five members: an int id, a title, a
 * description, a repeated list of BagItem entries and an optional Message, at tags 1 to 5.
 * protobuf-net reads and writes each member through its public property. The extension object
 * keeps any tag this class does not declare, so those fields survive a read followed by a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"OpenPromotionShopResponse")]
    public class OpenPromotionShopResponse : IExtensible
    {
        /// <summary>
        /// Members are skipped on write when they equal their declared default, so an id of 0 is
        /// never sent and a reader cannot tell 0 from absent.
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _title = "";
        [ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _description = "";
        [ProtoMember(3, IsRequired = false, Name = @"description", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string description
        {
            get { return _description; }
            set { _description = value; }
        }
        /// <summary>
        /// The property is read-only, so the serializer fills this same list; deserializing onto an
        /// existing object appends BagItem entries rather than replacing them, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<BagItem> _item = new List<BagItem>();
        [ProtoMember(4, Name = @"item", DataFormat = DataFormat.Default)]
        public List<BagItem> item
        {
            get { return _item; }
        }
        private Message _msg = null;
        [ProtoMember(5, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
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
