/*
 * Defines the protobuf-net contract TradeRspForLaunch: a nested Message, a nested CharacterShow
 * and an int key at fields 1 to 3. The two nested members default to null and are omitted when
 * null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TradeRspForLaunch")]
    public class TradeRspForLaunch : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private CharacterShow _characterShow = null;
        [ProtoMember(2, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private int _key = default(int);
        /// <summary>
        /// key is the only scalar here. Zero is its default and is not sent, so a receiver cannot
        /// tell zero from an absent field.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lazily creates the store that carries unrecognised fields through a read and a later
        /// write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
