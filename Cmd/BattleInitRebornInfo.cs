/*
 * Groups seven optional integers, numbered 1 to 7, into one protobuf message handled by
 * protobuf-net. Every field defaults to 0 and is left out of the bytes when it is 0. A freshly
 * constructed instance therefore serialises to an empty payload, and decoding an empty payload
 * gives all zeros.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleInitRebornInfo")]
    public class BattleInitRebornInfo : IExtensible
    {
        private int _curr_cd = default(int);
        /// <summary>
        /// curr_cd = 30 costs two bytes, 0x08 0x1E. Any value from 0 to 127 fits in one varint byte
        /// after the tag.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"curr_cd", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curr_cd
        {
            get { return _curr_cd; }
            set { _curr_cd = value; }
        }
        private int _curr_price = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"curr_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curr_price
        {
            get { return _curr_price; }
            set { _curr_price = value; }
        }
        private int _curr_type = default(int);
        /// <summary>
        /// The curr_ fields and the pay_reborn_ fields are independent on the wire. Nothing here
        /// ties one to another or checks their ranges.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"curr_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curr_type
        {
            get { return _curr_type; }
            set { _curr_type = value; }
        }
        private int _freeRebornLimit = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"freeRebornLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeRebornLimit
        {
            get { return _freeRebornLimit; }
            set { _freeRebornLimit = value; }
        }
        private int _pay_reborn_price = default(int);
        /// <summary>
        /// pay_reborn_price = 200 is written as tag 0x28 followed by the two varint bytes 0xC8
        /// 0x01.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"pay_reborn_price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_reborn_price
        {
            get { return _pay_reborn_price; }
            set { _pay_reborn_price = value; }
        }
        private int _pay_reborn_Limit = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"pay_reborn_Limit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_reborn_Limit
        {
            get { return _pay_reborn_Limit; }
            set { _pay_reborn_Limit = value; }
        }
        private int _pay_reborn_type = default(int);
        /// <summary>
        /// Field 7's tag byte is 0x38. Tags stay a single byte for field numbers up to 15, so
        /// adding fields 8 to 15 keeps the same cost.
        /// </summary>
        [ProtoMember(7, IsRequired = false, Name = @"pay_reborn_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pay_reborn_type
        {
            get { return _pay_reborn_type; }
            set { _pay_reborn_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
