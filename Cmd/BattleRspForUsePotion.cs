/*
 * Holds reply data with four optional members: a Message, a signed long hpChange, a
 * HallRspForOpenBag under bagChange and a CombatAttr, each skipped on write when null or zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleRspForUsePotion")]
    public class BattleRspForUsePotion : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private long _hpChange = default(long);
        /// <summary>
        /// TwosComplement writes a plain varint, so a positive change stays short (300 takes 2
        /// bytes) but any negative value, such as -50, takes 10 bytes; a change of 0 equals the
        /// DefaultValue and is not written, so a reader sees 0 either way.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"hpChange", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long hpChange
        {
            get { return _hpChange; }
            set { _hpChange = value; }
        }
        private HallRspForOpenBag _bagChange = null;
        [ProtoMember(3, IsRequired = false, Name = @"bagChange", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bagChange
        {
            get { return _bagChange; }
            set { _bagChange = value; }
        }
        private CombatAttr _attr = null;
        [ProtoMember(4, IsRequired = false, Name = @"attr", DataFormat = DataFormat.Default)]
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
