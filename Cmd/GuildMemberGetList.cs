/*
 * Defines a message with one integer guildId at tag 1. A guildId of 0 is not encoded, so the body
 * is then empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildMemberGetList")]
    public class GuildMemberGetList : IExtensible
    {
        private int _guildId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"guildId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
