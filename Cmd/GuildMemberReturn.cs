/*
 * Defines a message wrapping a single nested CharacterShow at tag 1. It stays null when the field
 * is absent, and unrecognised fields are retained.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildMemberReturn")]
    public class GuildMemberReturn : IExtensible
    {
        private CharacterShow _characterShow = null;
        [ProtoMember(1, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
