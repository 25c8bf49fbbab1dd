/*
 * Holds a bullet record with six optional members: an int type, a long cid, an int actionId, a
 * float duration, and two BulletVector3 values, pos and size.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BulletInfo")]
    public class BulletInfo : IExtensible
    {
        private int _type = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private long _cid = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _actionId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"actionId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int actionId
        {
            get { return _actionId; }
            set { _actionId = value; }
        }
        /// <summary>
        /// FixedSize stores the float as a 4-byte little-endian value, so a set duration costs 5
        /// bytes with its tag whatever its magnitude. A value of 0 is left out, and a negative or
        /// NaN value is written as given.
        /// </summary>
        private float _duration = default(float);
        [ProtoMember(4, IsRequired = false, Name = @"duration", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
        /// <summary>
        /// pos and size are separate BulletVector3 objects. Each is null until set and is then
        /// written as a length-prefixed nested message whose body is at most 15 bytes, since each
        /// of its three floats takes 5.
        /// </summary>
        private BulletVector3 _pos = null;
        [ProtoMember(5, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BulletVector3 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private BulletVector3 _size = null;
        [ProtoMember(6, IsRequired = false, Name = @"size", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BulletVector3 size
        {
            get { return _size; }
            set { _size = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
