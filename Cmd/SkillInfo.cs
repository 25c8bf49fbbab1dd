/*
 * Describes one SkillInfo across eleven tags: a nested Skill, three strings, four ints, a second
 * Skill for nextLvInfo, a BagItem skillBook and an int skillAct. The two Skill fields share a type
 * but sit at tags 1 and 9, so each decodes into its own object. Strings default to empty and ints
 * to 0, and no field equal to its default is written, so absent and default values read back the
 * same. Nested message fields stay null unless sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SkillInfo")]
    public class SkillInfo : IExtensible
    {
        /// <summary>
        /// Null when absent; this and nextLvInfo must both be checked before use, and a null
        /// nextLvInfo is not written at all.
        /// </summary>
        private Skill _skill = null;
        [ProtoMember(1, IsRequired = false, Name = @"skill", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Skill skill
        {
            get { return _skill; }
            set { _skill = value; }
        }
        /// <summary>
        /// The string fields are written as length-prefixed UTF-8 and skipped when empty; assigning
        /// null also skips the field, but the getter then returns null instead of "".
        /// </summary>
        private string _skillDetail = "";
        [ProtoMember(2, IsRequired = false, Name = @"skillDetail", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string skillDetail
        {
            get { return _skillDetail; }
            set { _skillDetail = value; }
        }
        private string _skillName = "";
        [ProtoMember(3, IsRequired = false, Name = @"skillName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string skillName
        {
            get { return _skillName; }
            set { _skillName = value; }
        }
        private string _skillFunc = "";
        [ProtoMember(4, IsRequired = false, Name = @"skillFunc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string skillFunc
        {
            get { return _skillFunc; }
            set { _skillFunc = value; }
        }
        private int _requireLv = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"requireLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int requireLv
        {
            get { return _requireLv; }
            set { _requireLv = value; }
        }
        /// <summary>
        /// requirePrice goes with requirePriceType at tag 7, yet this type keeps them as two
        /// unrelated ints and checks no combination.
        /// </summary>
        private int _requirePrice = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"requirePrice", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int requirePrice
        {
            get { return _requirePrice; }
            set { _requirePrice = value; }
        }
        private int _requirePriceType = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"requirePriceType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int requirePriceType
        {
            get { return _requirePriceType; }
            set { _requirePriceType = value; }
        }
        /// <summary>
        /// canReachMaxLv is an int, not a bool; any value, negatives included, round-trips, and 0
        /// is left out as the default.
        /// </summary>
        private int _canReachMaxLv = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"canReachMaxLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int canReachMaxLv
        {
            get { return _canReachMaxLv; }
            set { _canReachMaxLv = value; }
        }
        private Skill _nextLvInfo = null;
        [ProtoMember(9, IsRequired = false, Name = @"nextLvInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Skill nextLvInfo
        {
            get { return _nextLvInfo; }
            set { _nextLvInfo = value; }
        }
        private BagItem _skillBook = null;
        [ProtoMember(10, IsRequired = false, Name = @"skillBook", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem skillBook
        {
            get { return _skillBook; }
            set { _skillBook = value; }
        }
        /// <summary>
        /// Even at tag 11, skillAct keeps a one-byte key, (11 &lt;&lt; 3) | 0 = 88, since tags
        /// below 16 fit in one byte.
        /// </summary>
        private int _skillAct = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"skillAct", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillAct
        {
            get { return _skillAct; }
            set { _skillAct = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
