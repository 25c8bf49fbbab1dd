/*
 * Describes one liveness task as seven optional flat fields, six ints and one string, at tags 1 to
 * 7. Each int starts at 0 and the string starts empty. Any field still holding that value is left
 * out when serialized, so a reader sees the same defaults for fields that were never sent. The
 * class holds data only, and no member depends on another.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"LivenessInfo")]
    public class LivenessInfo : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Default is "", matching its DefaultValue, so an empty name produces no bytes.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _iconId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"iconId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }
        private int _type = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// countRequired and currentCount are independent ints. No logic in this class compares
        /// them or clamps currentCount, so any progress check happens in the code that reads them.
        /// </summary>
        private int _countRequired = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"countRequired", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int countRequired
        {
            get { return _countRequired; }
            set { _countRequired = value; }
        }
        /// <summary>
        /// TwosComplement encodes a standard varint. For example, 100 fits in one byte, 300 needs
        /// two, and any negative value takes ten.
        /// </summary>
        private int _livenessPoint = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"livenessPoint", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int livenessPoint
        {
            get { return _livenessPoint; }
            set { _livenessPoint = value; }
        }
        private int _currentCount = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"currentCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension holder is lazily created by Extensible.GetExtensionObject. It exists only
        /// after an unknown tag is read or a caller requests it with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
