/*
 * Holds a long cid, an int sid, source and target Position objects and two int values,
 * notCanBeBrken and canBreak. All are optional protobuf-net fields numbered 1 to 6 and are skipped
 * on write when zero or null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleRunFarSkill")]
    public class BattleRunFarSkill : IExtensible
    {
        /// <summary>
        /// cid can take up to 10 bytes as a varint, while sid is read back into 32 bits. Zero is
        /// the DefaultValue for both, so a cid or sid of 0 is never sent and cannot be told apart
        /// from a missing one.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _sid = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"sid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private Position _srcPos = null;
        [ProtoMember(3, IsRequired = false, Name = @"srcPos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Position srcPos
        {
            get { return _srcPos; }
            set { _srcPos = value; }
        }
        private Position _targetPos = null;
        [ProtoMember(4, IsRequired = false, Name = @"targetPos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Position targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }
        /// <summary>
        /// notCanBeBrken and canBreak are separate fields at tags 5 and 6, and nothing here keeps
        /// them consistent with each other; the code filling the message decides how they combine,
        /// and 0 in either one is not written.
        /// </summary>
        private int _notCanBeBrken = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"notCanBeBrken", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int notCanBeBrken
        {
            get { return _notCanBeBrken; }
            set { _notCanBeBrken = value; }
        }
        private int _canBreak = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"canBreak", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int canBreak
        {
            get { return _canBreak; }
            set { _canBreak = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
