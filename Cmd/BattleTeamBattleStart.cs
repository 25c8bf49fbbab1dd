/*
 * Holds a single int start at tag 1. Because 0 is its DefaultValue, a message with start 0 writes
 * no bytes and reads back as 0, so 0 cannot mean anything different from an absent value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleTeamBattleStart")]
    public class BattleTeamBattleStart : IExtensible
    {
        private int _start = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"start", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int start
        {
            get { return _start; }
            set { _start = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
