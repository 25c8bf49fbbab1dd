/*
 * Holds the values returned before an inlay step: an optional nested Message, four integer prices
 * and price types, an attribute string, a stone count and a combat power. protobuf-net reads and
 * writes the class through its tagged properties, and each property only stores or returns its
 * backing field, so nothing here checks or derives a value. Every member is optional with a
 * matching DefaultValue, so zeros, empty strings and nulls are left off the wire and read back as
 * those same defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForPreInlayEq")]
    public class HallRspForPreInlayEq : IExtensible
    {
        private Message _msg = null;
        /// <summary>
        /// The wire identity of msg is tag 1; the Name text only affects schema output, so renaming
        /// the property is harmless, but renumbering a tag breaks exchange with peers using the old
        /// numbers.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _inlayPrice = default(int);
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 0 to 127 take one byte, while a
        /// negative value such as -1 is sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"inlayPrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int inlayPrice
        {
            get { return _inlayPrice; }
            set { _inlayPrice = value; }
        }
        private int _inlayPriceType = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"inlayPriceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int inlayPriceType
        {
            get { return _inlayPriceType; }
            set { _inlayPriceType = value; }
        }
        private int _withdrawPrice = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"withdrawPrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int withdrawPrice
        {
            get { return _withdrawPrice; }
            set { _withdrawPrice = value; }
        }
        private int _withdrawPriceType = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"withdrawPriceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int withdrawPriceType
        {
            get { return _withdrawPriceType; }
            set { _withdrawPriceType = value; }
        }
        /// <summary>
        /// Starts as the empty string to match its DefaultValue, so an unset attr sends no field 6
        /// and still reads back as "" rather than null.
        /// </summary>
        private string _attr = "";
        [ProtoMember(6, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string attr
        {
            get { return _attr; }
            set { _attr = value; }
        }
        private int _needStone = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"needStone", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int needStone
        {
            get { return _needStone; }
            set { _needStone = value; }
        }
        private int _combatPower = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"combatPower", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int combatPower
        {
            get { return _combatPower; }
            set { _combatPower = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Field numbers this class does not declare are kept in extensionObject while reading, and
        /// are written out again on re-serialization; the store is created only when
        /// createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
