/*
 * Carries a nested Message, the next attribute string, a price, a price type and a stone count for
 * a gem synthesis step. The properties are plain storage read and written by protobuf-net.
 * Defaults (null, "", 0) are not sent and come back unchanged, so a missing field and a default
 * one look the same to the reader.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForPreSynthesisGem")]
    public class HallRspForPreSynthesisGem : IExtensible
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
        /// Initialised to "" to match DefaultValue(""), so an untouched nextAttr writes nothing for
        /// tag 2 and a reader never sees null from a missing field.
        /// </summary>
        private string _nextAttr = "";
        [ProtoMember(2, IsRequired = false, Name = @"nextAttr", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string nextAttr
        {
            get { return _nextAttr; }
            set { _nextAttr = value; }
        }
        private int _price = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// Only stored and passed through; nothing in this class checks which priceType values are
        /// valid.
        /// </summary>
        private int _priceType = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"priceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value; }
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
