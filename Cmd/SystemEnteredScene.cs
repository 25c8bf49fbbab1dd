/*
 * Declares a protobuf-net message with the ints id, type, d_lv and mode at tags 1 to 4, a string
 * key at tag 6 and a long targetCid at tag 7. Tag 5 is not assigned. A tag-5 field that arrives on
 * the wire is therefore stored in the extension object rather than dropped, and it is written back
 * out if the same instance is serialized again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemEnteredScene")]
    public class SystemEnteredScene : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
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
        /// <summary>
        /// Starts empty, not null. An empty key is omitted on write because it equals the
        /// DefaultValue; other text is carried as a length-prefixed UTF-8 string.
        /// </summary>
        private string _key = "";
        [ProtoMember(6, IsRequired = false, Name = @"key", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string key
        {
            get { return _key; }
            set { _key = value; }
        }
        /// <summary>
        /// A long varint at tag 7. For example, a targetCid of 1 is written as two bytes: the key
        /// byte 0x38 (7 shifted left by 3, wire type 0), then 0x01.
        /// </summary>
        private long _targetCid = default(long);
        [ProtoMember(7, IsRequired = false, Name = @"targetCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long targetCid
        {
            get { return _targetCid; }
            set { _targetCid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
