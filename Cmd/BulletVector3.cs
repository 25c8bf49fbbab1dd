/*
 * Holds three float coordinates, x, y and z, as optional fixed 32-bit fields at tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BulletVector3")]
    public class BulletVector3 : IExtensible
    {
        /// <summary>
        /// Each coordinate equal to 0 is skipped on write, so the vector (0, 2.5, 0) takes just 5
        /// bytes: one tag byte and four float bytes for y. A reader gets 0 back for the other two.
        /// </summary>
        private float _x = default(float);
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float x
        {
            get { return _x; }
            set { _x = value; }
        }
        private float _y = default(float);
        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float y
        {
            get { return _y; }
            set { _y = value; }
        }
        private float _z = default(float);
        [ProtoMember(3, IsRequired = false, Name = @"z", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float z
        {
            get { return _z; }
            set { _z = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
