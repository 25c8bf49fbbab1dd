/*
 * Defines the protobuf-net contract TradeModifyGoods: a long gold at field 1 and a repeated
 * BagItem list at field 2. It has the same shape as TradeGoodsNotice without the key field.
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
    [Serializable, ProtoContract(Name = @"TradeModifyGoods")]
    public class TradeModifyGoods : IExtensible
    {
        private long _gold = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"gold", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gold
        {
            get { return _gold; }
            set { _gold = value; }
        }
        /// <summary>
        /// The list exists from construction and has no setter. Fill it with Add before
        /// serializing; the serializer appends to it when reading.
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
