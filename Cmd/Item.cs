/*
 * Item message with three ints, a name string and an optional nested BagItem at tags 1 to 5. Every
 * field is optional, so only values that differ from their defaults reach the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"Item")]
    public class Item : IExtensible
    {
        /// <summary>
        /// The three ints default to 0. A zero id, num or price is omitted and reads back as 0, so
        /// it cannot be told apart from a field that was never set.
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _num = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int num
        {
            get { return _num; }
            set { _num = value; }
        }
        private int _price = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// The empty-string default doubles as the DefaultValue, so an empty name is not written.
        /// </summary>
        private string _itemName = "";
        [ProtoMember(4, IsRequired = false, Name = @"itemName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string itemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// Nested message, written length-delimited. Null means absent: it is skipped on write and
        /// stays null when tag 5 is missing on read.
        /// </summary>
        private BagItem _bagItem = null;
        [ProtoMember(5, IsRequired = false, Name = @"bagItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem bagItem
        {
            get { return _bagItem; }
            set { _bagItem = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension holder is created only on demand. It holds unrecognised tags so they are
        /// written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
