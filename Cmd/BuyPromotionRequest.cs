/*
 * Holds a purchase request with three optional ints: id at tag 1, goods_id at tag 2 and amount at
 * tag 3, each omitted on write when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BuyPromotionRequest")]
    public class BuyPromotionRequest : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _goods_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"goods_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int goods_id
        {
            get { return _goods_id; }
            set { _goods_id = value; }
        }
        /// <summary>
        /// amount is not range-checked here. A negative amount is sent as a 10-byte varint, so any
        /// limit has to be enforced by the side that handles the request.
        /// </summary>
        private int _amount = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"amount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int amount
        {
            get { return _amount; }
            set { _amount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
