/*
 * Holds three 64-bit values, cid, serId and price, and an int priceType under tags 1 to 4, each
 * left off the wire when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallBuyItem")]
    public class StallBuyItem : IExtensible
    {
        /// <summary>
        /// TwosComplement on a long is a plain varint of up to ten bytes: a value near
        /// long.MaxValue takes nine bytes and any negative value takes ten.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private long _serId = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        /// <summary>
        /// price is a long here, wider than the int price of RspPkArenaInfo, so only this message
        /// can carry values above int.MaxValue.
        /// </summary>
        private long _price = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// A priceType of 0 is treated as absent on the wire and is not sent.
        /// </summary>
        private int _priceType = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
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
