/*
 * Message describing one artifact: type, name, an ownership int, current and maximum level, three
 * description strings, a model int and a repeated Item list, as fields 1 to 10.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ArtifactUnit")]
    public class ArtifactUnit : IExtensible
    {
        /// <summary>
        /// An int varint with default 0, which is omitted when sent.
        /// </summary>
        private int _artifactType = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"artifactType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int artifactType
        {
            get { return _artifactType; }
            set { _artifactType = value; }
        }
        /// <summary>
        /// Strings default to empty, so an empty name or description is not sent and reads back as
        /// empty, not null.
        /// </summary>
        private string _artifactName = "";
        [ProtoMember(2, IsRequired = false, Name = @"artifactName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string artifactName
        {
            get { return _artifactName; }
            set { _artifactName = value; }
        }
        /// <summary>
        /// An int, not a bool; whatever value the sender uses is passed through unchanged, and 0 is
        /// omitted as the default.
        /// </summary>
        private int _isHas = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"isHas", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isHas
        {
            get { return _isHas; }
            set { _isHas = value; }
        }
        /// <summary>
        /// curLevel and maxLevel are independent fields; nothing here keeps curLevel at or below
        /// maxLevel.
        /// </summary>
        private int _curLevel = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"curLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int curLevel
        {
            get { return _curLevel; }
            set { _curLevel = value; }
        }
        private int _maxLevel = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"maxLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxLevel
        {
            get { return _maxLevel; }
            set { _maxLevel = value; }
        }
        /// <summary>
        /// The description strings in fields 6 to 8 follow the same empty-string default as
        /// artifactName.
        /// </summary>
        private string _artifactAttrDes = "";
        [ProtoMember(6, IsRequired = false, Name = @"artifactAttrDes", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string artifactAttrDes
        {
            get { return _artifactAttrDes; }
            set { _artifactAttrDes = value; }
        }
        private string _artifNextActAttrDes = "";
        [ProtoMember(7, IsRequired = false, Name = @"artifNextActAttrDes", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string artifNextActAttrDes
        {
            get { return _artifNextActAttrDes; }
            set { _artifNextActAttrDes = value; }
        }
        private string _artifactCondition = "";
        [ProtoMember(8, IsRequired = false, Name = @"artifactCondition", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string artifactCondition
        {
            get { return _artifactCondition; }
            set { _artifactCondition = value; }
        }
        /// <summary>
        /// The name keeps its underscore as written, since it maps to field 9 under the name
        /// artifact_model.
        /// </summary>
        private int _artifact_model = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"artifact_model", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int artifact_model
        {
            get { return _artifact_model; }
            set { _artifact_model = value; }
        }
        /// <summary>
        /// Getter-only and created up front, so item is never null; received items are added to it,
        /// and callers fill it in place rather than replacing it.
        /// </summary>
        private readonly List<Item> _item = new List<Item>();
        [ProtoMember(10, Name = @"item", DataFormat = DataFormat.Default)]
        public List<Item> item
        {
            get { return _item; }
        }
        /// <summary>
        /// Unknown fields are stored here and written back when this object is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
