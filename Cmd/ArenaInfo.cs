/*
 * Message pairing an optional CharacterShow with an int characterBilling, as fields 1 and 2.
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
    [Serializable, ProtoContract(Name = @"ArenaInfo")]
    public class ArenaInfo : IExtensible
    {
        /// <summary>
        /// A nested message that stays null when the sender omits it.
        /// </summary>
        private CharacterShow _characterShow = null;
        [ProtoMember(1, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        /// <summary>
        /// An int varint that defaults to 0, which is not written; a negative value would take ten
        /// bytes on the wire.
        /// </summary>
        private int _characterBilling = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"characterBilling", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int characterBilling
        {
            get { return _characterBilling; }
            set { _characterBilling = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
