/*
 * Holds values given before a synthesis step: a nested Message, a normal price, a normal rate as a
 * float, an insurance price and a stone count. protobuf-net maps each property to its tag. Fields
 * equal to their defaults are skipped when writing, so the receiver sees 0 or null for both unset
 * and zero values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForPreSynthesisEq")]
    public class HallRspForPreSynthesisEq : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _normalPrice = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"normalPrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int normalPrice
        {
            get { return _normalPrice; }
            set { _normalPrice = value; }
        }
        private float _normalRate = default(float);
        /// <summary>
        /// FixedSize stores the float as four little-endian bytes, so every non-zero rate costs the
        /// same space; 0.0f equals the DefaultValue and is skipped entirely.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"normalRate", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float normalRate
        {
            get { return _normalRate; }
            set { _normalRate = value; }
        }
        /// <summary>
        /// Encoded as a varint like the other prices; because 0 is omitted, a reader cannot tell a
        /// zero insurance price from one that was never sent.
        /// </summary>
        private int _insurancePrice = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"insurancePrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int insurancePrice
        {
            get { return _insurancePrice; }
            set { _insurancePrice = value; }
        }
        private int _needStone = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"needStone", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needStone
        {
            get { return _needStone; }
            set { _needStone = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
