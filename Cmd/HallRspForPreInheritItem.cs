/*
 * A protobuf-net reply with a nested Message, two optional strings fromAttr and targetAttr, and
 * four optional ints price, priceType, strengthenLv and rawrock, as fields 1 to 7. Every field is
 * optional: the ints are skipped when zero, the strings when empty, and msg when null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForPreInheritItem")]
    public class HallRspForPreInheritItem : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Both attribute strings start as non-null objects, so reading a message that never
        /// carried them still yields a string rather than null.
        /// </summary>
        private string _fromAttr = "";
        [ProtoMember(2, IsRequired = false, Name = @"fromAttr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string fromAttr
        {
            get { return _fromAttr; }
            set { _fromAttr = value; }
        }
        private string _targetAttr = "";
        [ProtoMember(3, IsRequired = false, Name = @"targetAttr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string targetAttr
        {
            get { return _targetAttr; }
            set { _targetAttr = value; }
        }
        /// <summary>
        /// price and priceType are separate fields with no link enforced here; a price of 0 is not
        /// encoded, so the reader sees the default 0 either way.
        /// </summary>
        private int _price = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _priceType = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value; }
        }
        private int _strengthenLv = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"strengthenLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int strengthenLv
        {
            get { return _strengthenLv; }
            set { _strengthenLv = value; }
        }
        /// <summary>
        /// Last declared tag is 7; a new field must take an unused tag number, since a reused
        /// number would be decoded as the old field.
        /// </summary>
        private int _rawrock = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"rawrock", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rawrock
        {
            get { return _rawrock; }
            set { _rawrock = value; }
        }
        /// <summary>
        /// Unrecognized tags read from the wire are kept here and written back on re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
