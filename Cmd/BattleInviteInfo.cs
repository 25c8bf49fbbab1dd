/*
 * Describes an invitation as one protobuf message: a nested CharacterShow, Price and Portal
 * alongside an instanceId, instanceName and difficulty. protobuf-net writes sub-messages with a
 * length prefix and drops them when null. Scalar fields are dropped when they equal their
 * defaults, so a receiver must treat null, 0 and empty as not sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleInviteInfo")]
    public class BattleInviteInfo : IExtensible
    {
        private CharacterShow _characterShow = null;
        /// <summary>
        /// Null unless the sender included field 1, so check it before dereferencing after
        /// decoding.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private int _instanceId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"instanceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private string _instanceName = "";
        /// <summary>
        /// The empty string is the default, so an empty name is not written and decodes as empty
        /// rather than null. The name "ab" becomes tag 0x1A, length 0x02, then its two UTF-8 bytes.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"instanceName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string instanceName
        {
            get { return _instanceName; }
            set { _instanceName = value; }
        }
        private Price _price = null;
        /// <summary>
        /// Price is a separate message type, and its own fields are encoded inside this
        /// length-prefixed block.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"price", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price price
        {
            get { return _price; }
            set { _price = value; }
        }
        private int _difficulty = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private Portal _portal = null;
        /// <summary>
        /// Field 6 carries the Portal. Like the other nested members, it stays null when absent.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = @"portal", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Portal portal
        {
            get { return _portal; }
            set { _portal = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
