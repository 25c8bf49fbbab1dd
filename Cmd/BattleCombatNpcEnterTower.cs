/*
 * Pairs a 64-bit cid with a 32-bit towerId in one protobuf message. The two values travel as
 * independent optional varint fields 1 and 2, and either may be left out of the bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleCombatNpcEnterTower")]
    public class BattleCombatNpcEnterTower : IExtensible
    {
        private long _cid = default(long);
        /// <summary>
        /// cid = 300 encodes as tag 0x08 followed by 0xAC 0x02. A value of 0 is skipped entirely
        /// because it equals the declared default.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _towerId = default(int);
        /// <summary>
        /// Tag byte 0x10. Field numbers must match the peer's schema, so renumbering breaks
        /// decoding on the other side.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"towerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int towerId
        {
            get { return _towerId; }
            set { _towerId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
