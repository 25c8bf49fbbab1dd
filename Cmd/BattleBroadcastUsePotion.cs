/*
 * Message with a long cid, a long hpChange and an optional CombatAttr, as fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleBroadcastUsePotion")]
    public class BattleBroadcastUsePotion : IExtensible
    {
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Encoded as a plain varint, so a negative change takes ten bytes; a change of 0 equals
        /// the default and is not sent.
        /// </summary>
        private long _hpChange = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"hpChange", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long hpChange
        {
            get { return _hpChange; }
            set { _hpChange = value; }
        }
        /// <summary>
        /// Stays null when the sender omits it, so readers check it before use.
        /// </summary>
        private CombatAttr _attr = null;
        [ProtoMember(3, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CombatAttr attr
        {
            get { return _attr; }
            set { _attr = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
