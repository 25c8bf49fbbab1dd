/*
 * Protobuf message pairing a long price at tag 1 with an int priceType at tag 2. Both are
 * varint-encoded and skipped when 0, so price 0 with priceType 0 serializes to an empty payload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"Price")]
    public class Price : IExtensible
    {
        /// <summary>
        /// price is a long, so amounts above 2147483647 survive a round trip without overflow.
        /// </summary>
        private long _price = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _priceType = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
