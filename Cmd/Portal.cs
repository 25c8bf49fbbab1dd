/*
 * Protobuf message with eleven optional members at tags 1 to 11: nested Position and MapInfo
 * messages, a string key, a long targetCid and seven int fields. Every scalar is varint-encoded
 * and left out when 0, and the two nested messages and key are left out when null, so a reader
 * only sees members that were set to non-default values. Tag numbers fix the wire layout, so any
 * new member needs a fresh number above 11.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"Portal")]
    public class Portal : IExtensible
    {
        /// <summary>
        /// pos and mapInfo start null and stay null when their tag is absent, so callers must
        /// null-check both before reading nested values.
        /// </summary>
        private Position _pos = null;
        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// res_id, type, target and lv_limit all follow the same rule: 0 is never written, so a 0
        /// that was sent and a missing field cannot be told apart on read.
        /// </summary>
        private int _res_id = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"res_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int res_id
        {
            get { return _res_id; }
            set { _res_id = value; }
        }
        private int _type = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _target = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"target", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int target
        {
            get { return _target; }
            set { _target = value; }
        }
        private int _lv_limit = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"lv_limit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lv_limit
        {
            get { return _lv_limit; }
            set { _lv_limit = value; }
        }
        private MapInfo _mapInfo = null;
        [ProtoMember(6, IsRequired = false, Name = @"mapInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public MapInfo mapInfo
        {
            get { return _mapInfo; }
            set { _mapInfo = value; }
        }
        /// <summary>
        /// key defaults to null rather than the empty string; an empty string is not null, so it is
        /// still written and reads back as empty.
        /// </summary>
        private string _key = null;
        [ProtoMember(7, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// targetCid is a long, so a value beyond int range such as 5000000000 still fits, taking
        /// five varint bytes.
        /// </summary>
        private long _targetCid = default(long);
        [ProtoMember(8, IsRequired = false, Name = @"targetCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetCid
        {
            get { return _targetCid; }
            set { _targetCid = value; }
        }
        private int _status = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _targetDirect = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"targetDirect", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int targetDirect
        {
            get { return _targetDirect; }
            set { _targetDirect = value; }
        }
        /// <summary>
        /// difficulty follows the same default rule as the other ints; a negative value is written
        /// as ten bytes.
        /// </summary>
        private int _difficulty = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
