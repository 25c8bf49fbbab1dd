/*
 * Declares a protobuf-net message of four optional ints, scene_id, scene_type, d_lv and mode, at
 * tags 1 to 4. These have the same tag numbers and wire types as the first four fields of
 * SystemEnteredScene, so bytes written by one parse into the other's id, type, d_lv and mode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemEnterPortal")]
    public class SystemEnterPortal : IExtensible
    {
        private int _scene_id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"scene_id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        private int _scene_type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"scene_type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int scene_type
        {
            get { return _scene_type; }
            set { _scene_type = value; }
        }
        /// <summary>
        /// A 0 is not written, and an absent value reads back as 0. A negative value is still sent
        /// and takes ten bytes as a two's-complement varint.
        /// </summary>
        private int _d_lv = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"d_lv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int d_lv
        {
            get { return _d_lv; }
            set { _d_lv = value; }
        }
        private int _mode = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"mode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
