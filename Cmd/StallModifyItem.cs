/*
 * A protobuf-net message pairing a long serId with a long unitPrice and an int priceType, as
 * fields 1 to 3, with unknown fields kept for round-tripping. All three default to zero, and zero
 * values are skipped on write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallModifyItem")]
    public class StallModifyItem : IExtensible
    {
        private long _serId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        private long _unitPrice = default(long);
        /// <summary>
        /// unitPrice is a 64-bit varint: a price of 300 needs nine bits and so encodes in two
        /// bytes, while any negative price takes ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"unitPrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long unitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }
        private int _priceType = default(int);
        /// <summary>
        /// priceType is stored as a plain int; nothing here limits its range of values.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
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
