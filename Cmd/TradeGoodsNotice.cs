/*
 * Defines the protobuf-net contract TradeGoodsNotice: an int key, a long gold and a repeated
 * BagItem list. Only non-zero numbers and list elements appear in the output.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TradeGoodsNotice")]
    public class TradeGoodsNotice : IExtensible
    {
        private int _key = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private long _gold = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// The list is never null and never replaced; deserialization appends to it. Reading two
        /// payloads into one instance therefore concatenates their items, and an empty list writes
        /// nothing.
        /// </summary>
        private readonly List<BagItem> _itemArr = new List<BagItem>();
        [ProtoMember(3, Name = @"itemArr", DataFormat = DataFormat.Default)]
        public List<BagItem> itemArr
        {
            get { return _itemArr; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Stores undeclared fields so they are written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
