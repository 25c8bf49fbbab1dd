/*
 * Message carrying a tower's hit points, the tower id and a long cid, as fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattlRefreshTowerHp")]
    public class BattlRefreshTowerHp : IExtensible
    {
        /// <summary>
        /// towerHp and towerId are int varints with default 0, so a tower at 0 hp sends no towerHp
        /// field and still reads back as 0.
        /// </summary>
        private int _towerHp = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"towerHp", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int towerHp
        {
            get { return _towerHp; }
            set { _towerHp = value; }
        }
        private int _towerId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"towerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int towerId
        {
            get { return _towerId; }
            set { _towerId = value; }
        }
        /// <summary>
        /// A 64-bit id sent as a plain varint; an id of 0 is omitted.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
