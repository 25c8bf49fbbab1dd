/*
 * Declares a protobuf-net message of three ints: price at tag 1, priceType at tag 2 and eventId at
 * tag 3. Each is a two's-complement varint that is skipped when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemConsumePrice")]
    public class SystemConsumePrice : IExtensible
    {
        /// <summary>
        /// The receiving side cannot tell a price of 0 from an absent price, because both read back
        /// as the field initializer 0. A negative price is accepted and takes ten bytes.
        /// </summary>
        private int _price = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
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
        private int _eventId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"eventId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int eventId
        {
            get { return _eventId; }
            set { _eventId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
