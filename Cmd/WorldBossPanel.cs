/*
 * Defines the protobuf-net contract WorldBossPanel with thirteen fields: ints, strings, a nested
 * CharacterShow, a nested WorldBossPlayer and a repeated WorldBossRewardPackage list. Every scalar
 * and nested member is optional and written only when it differs from its default, so the sender
 * includes just the values it sets and a reader falls back to zero, empty string or null. beginLv
 * and endLv are independent fields, and nothing here checks that one is below the other.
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
    [Serializable, ProtoContract(Name = @"WorldBossPanel")]
    public class WorldBossPanel : IExtensible
    {
        private int _instanceId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"instanceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        private string _bossName = "";
        /// <summary>
        /// String fields start empty, and an empty value is omitted. A non-empty value is written
        /// as tag, UTF-8 byte length, then the bytes, so bossName = "ab" gives 12 02 61 62.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"bossName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string bossName
        {
            get { return _bossName; }
            set { _bossName = value; }
        }
        private int _bossRes = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"bossRes", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int bossRes
        {
            get { return _bossRes; }
            set { _bossRes = value; }
        }
        private int _matId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"matId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int matId
        {
            get { return _matId; }
            set { _matId = value; }
        }
        private string _activityTime = "";
        /// <summary>
        /// activityTime travels as text; the serializer does no parsing or validation of its
        /// content.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"activityTime", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string activityTime
        {
            get { return _activityTime; }
            set { _activityTime = value; }
        }
        private int _beginLv = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"beginLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int beginLv
        {
            get { return _beginLv; }
            set { _beginLv = value; }
        }
        private int _endLv = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"endLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int endLv
        {
            get { return _endLv; }
            set { _endLv = value; }
        }
        private int _nextStartLeft = default(int);
        /// <summary>
        /// nextStartLeft is a plain int, so a value of 0 cannot be told apart from the field being
        /// absent.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = @"nextStartLeft", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nextStartLeft
        {
            get { return _nextStartLeft; }
            set { _nextStartLeft = value; }
        }
        private int _enter = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"enter", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int enter
        {
            get { return _enter; }
            set { _enter = value; }
        }
        private string _statement = "";
        [ProtoMember(10, IsRequired = false, Name = @"statement", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string statement
        {
            get { return _statement; }
            set { _statement = value; }
        }
        private CharacterShow _championShow = null;
        /// <summary>
        /// championShow stays null unless field 11 arrives, so code reading it must check for null
        /// first.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = @"championShow", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow championShow
        {
            get { return _championShow; }
            set { _championShow = value; }
        }
        private readonly List<WorldBossRewardPackage> _rewards = new List<WorldBossRewardPackage>();
        /// <summary>
        /// Getter-only and never null; the serializer appends each decoded package. Every element
        /// carries its own tag 0x62 (12 &lt;&lt; 3 | 2) and a length prefix.
        /// </summary>
        [ProtoMember(12, Name = @"rewards", DataFormat = DataFormat.Default)]
        public List<WorldBossRewardPackage> rewards
        {
            get { return _rewards; }
        }
        private WorldBossPlayer _myInfo = null;
        /// <summary>
        /// Field 13 is still below 16, so its tag is one byte, 0x6A. Any new field numbered 16 or
        /// more needs a two-byte tag.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = @"myInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public WorldBossPlayer myInfo
        {
            get { return _myInfo; }
            set { _myInfo = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store only when createIfMissing is true; it carries undeclared
        /// fields through a read and a later write.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
