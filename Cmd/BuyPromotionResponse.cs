/*
 * Holds the reply to a purchase: a Message, a Player and a HallRspForOpenBag as optional nested
 * messages at tags 1 to 3, plus remain_amount and hasNewPromotion as scalars at tags 4 and 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BuyPromotionResponse")]
    public class BuyPromotionResponse : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private Player _player = null;
        [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private HallRspForOpenBag _bag = null;
        [ProtoMember(3, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        /// <summary>
        /// A remain_amount of 0 matches the DefaultValue and is not sent, so a reader sees 0 both
        /// when nothing remains and when the field was left unset.
        /// </summary>
        private int _remain_amount = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"remain_amount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remain_amount
        {
            get { return _remain_amount; }
            set { _remain_amount = value; }
        }
        /// <summary>
        /// hasNewPromotion is written only when true, as the two bytes 0x28 0x01 (tag 5, varint 1);
        /// false is omitted and reads back as false.
        /// </summary>
        private bool _hasNewPromotion = default(bool);
        [ProtoMember(5, IsRequired = false, Name = @"hasNewPromotion", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool hasNewPromotion
        {
            get { return _hasNewPromotion; }
            set { _hasNewPromotion = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
