/*
 * Declares a protobuf-net message of eight scalar fields at tags 1 to 8: the ints from and target,
 * the longs unitPrice, fromId and targetId, and the ints fromIndex, targetIndex and priceType.
 * Every field defaults to 0, and a 0 is never sent, so the receiver sees a missing value and a
 * zero in the same way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallSwap")]
    public class StallSwap : IExtensible
    {
        /// <summary>
        /// from and target sit beside fromId/targetId and fromIndex/targetIndex at tags 4 to 7. All
        /// six are independent fields, and nothing here checks that they agree with each other.
        /// </summary>
        private int _from = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"from", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int from
        {
            get { return _from; }
            set { _from = value; }
        }
        private int _target = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"target", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        /// <summary>
        /// Stored as a long, so prices beyond the int range survive. As with the other varint
        /// fields, the value 300 takes two bytes after the tag byte, while -1 takes ten.
        /// </summary>
        private long _unitPrice = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"unitPrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long unitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }
        private long _fromId = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"fromId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long fromId
        {
            get { return _fromId; }
            set { _fromId = value; }
        }
        private long _targetId = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"targetId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetId
        {
            get { return _targetId; }
            set { _targetId = value; }
        }
        private int _fromIndex = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"fromIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int fromIndex
        {
            get { return _fromIndex; }
            set { _fromIndex = value; }
        }
        private int _targetIndex = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"targetIndex", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int targetIndex
        {
            get { return _targetIndex; }
            set { _targetIndex = value; }
        }
        /// <summary>
        /// A plain int with no enum type attached, so any integer round-trips unchanged and an
        /// unexpected value is not rejected during deserialization.
        /// </summary>
        private int _priceType = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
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
