/*
 * Holds the values returned before a refining step: a stone count, a price, a price type and a
 * nested Message. protobuf-net encodes the three ints as varints and omits any that equal 0. A
 * zero and a missing value therefore read back the same.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspPreRefiningItem")]
    public class HallRspPreRefiningItem : IExtensible
    {
        /// <summary>
        /// The first field of this message is stone at tag 1, so msg moves to tag 4, unlike replies
        /// that start with msg.
        /// </summary>
        private int _stone = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"stone", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int stone
        {
            get { return _stone; }
            set { _stone = value; }
        }
        private int _price = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _priceType = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        /// <summary>
        /// An optional embedded Message; null is not written and a reader keeps null.
        /// </summary>
        private Message _msg = null;
        [ProtoMember(4, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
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
