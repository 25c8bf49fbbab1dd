/*
 * Holds one flat record of twenty-two optional fields at tags 1 to 22: ints, descriptive strings,
 * and two nested messages. Every field starts at 0, "" or null. A field still at that value is
 * skipped when written and comes back as the same default when read, so a receiver cannot
 * distinguish "sent as default" from "not sent". The class contains no logic: the fields are
 * independent values, and the only shared state besides them is the lazily created extension
 * holder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"MoZunUnit")]
    public class MoZunUnit : IExtensible
    {
        /// <summary>
        /// Tags 1 to 7 are descriptive ints, each omitted while 0.
        /// </summary>
        private int _moZunId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"moZunId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunId
        {
            get { return _moZunId; }
            set { _moZunId = value; }
        }
        private string _moZunName = "";
        [ProtoMember(2, IsRequired = false, Name = @"moZunName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string moZunName
        {
            get { return _moZunName; }
            set { _moZunName = value; }
        }
        private int _moZunMonster = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"moZunMonster", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunMonster
        {
            get { return _moZunMonster; }
            set { _moZunMonster = value; }
        }
        private int _moZunModel = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"moZunModel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunModel
        {
            get { return _moZunModel; }
            set { _moZunModel = value; }
        }
        /// <summary>
        /// The binary form identifies this field only by tag 5. Renaming the property or its Name
        /// would not change the encoded bytes, but changing the tag would.
        /// </summary>
        private int _mozunMap = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"mozunMap", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mozunMap
        {
            get { return _mozunMap; }
            set { _mozunMap = value; }
        }
        private int _moZunQuality = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"moZunQuality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunQuality
        {
            get { return _moZunQuality; }
            set { _moZunQuality = value; }
        }
        private int _moZunOrder = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"moZunOrder", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunOrder
        {
            get { return _moZunOrder; }
            set { _moZunOrder = value; }
        }
        /// <summary>
        /// isHas and isAttack are ints, not bools, so values other than 0 and 1 pass through
        /// unchanged. Zero is the default and is not written.
        /// </summary>
        private int _isHas = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"isHas", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isHas
        {
            get { return _isHas; }
            set { _isHas = value; }
        }
        private int _isAttack = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"isAttack", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isAttack
        {
            get { return _isAttack; }
            set { _isAttack = value; }
        }
        private int _moZunAttack = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"moZunAttack", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunAttack
        {
            get { return _moZunAttack; }
            set { _moZunAttack = value; }
        }
        private int _moZunSkillId = default(int);
        [ProtoMember(11, IsRequired = false, Name = @"moZunSkillId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunSkillId
        {
            get { return _moZunSkillId; }
            set { _moZunSkillId = value; }
        }
        /// <summary>
        /// Three descriptive strings at tags 12 to 14. They are empty by default and skipped while
        /// empty.
        /// </summary>
        private string _skillTitle = "";
        [ProtoMember(12, IsRequired = false, Name = @"skillTitle", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string skillTitle
        {
            get { return _skillTitle; }
            set { _skillTitle = value; }
        }
        private string _skillDescribe = "";
        [ProtoMember(13, IsRequired = false, Name = @"skillDescribe", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string skillDescribe
        {
            get { return _skillDescribe; }
            set { _skillDescribe = value; }
        }
        private string _mozunAttrDes = "";
        [ProtoMember(14, IsRequired = false, Name = @"mozunAttrDes", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string mozunAttrDes
        {
            get { return _mozunAttrDes; }
            set { _mozunAttrDes = value; }
        }
        /// <summary>
        /// The piece id and count at tags 15 and 16 are independent ints. Nothing in this class
        /// checks one against the other.
        /// </summary>
        private int _moZunPieceId = default(int);
        [ProtoMember(15, IsRequired = false, Name = @"moZunPieceId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunPieceId
        {
            get { return _moZunPieceId; }
            set { _moZunPieceId = value; }
        }
        private int _moZunPieceNum = default(int);
        [ProtoMember(16, IsRequired = false, Name = @"moZunPieceNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunPieceNum
        {
            get { return _moZunPieceNum; }
            set { _moZunPieceNum = value; }
        }
        /// <summary>
        /// Optional nested Message at tag 17. It stays null unless the sender included it.
        /// </summary>
        private Message _msg = null;
        [ProtoMember(17, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Optional nested HallRspForOpenBag at tag 18, the same type OneCarnivalResult uses for
        /// its bag. When present, protobuf-net writes it as a length-delimited sub-message in
        /// ascending tag order, after tags 1 to 17.
        /// </summary>
        private HallRspForOpenBag _bag = null;
        [ProtoMember(18, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        /// <summary>
        /// A plain int at tag 19 with no unit given in this class. A value of 0 is treated as
        /// absent on the wire.
        /// </summary>
        private int _time = default(int);
        [ProtoMember(19, IsRequired = false, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private string _moZunUnlockDescribe = "";
        [ProtoMember(20, IsRequired = false, Name = @"moZunUnlockDescribe", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string moZunUnlockDescribe
        {
            get { return _moZunUnlockDescribe; }
            set { _moZunUnlockDescribe = value; }
        }
        /// <summary>
        /// The change cost id and amount at tags 21 and 22 both start at 0 and are omitted while
        /// they stay at 0.
        /// </summary>
        private int _moZunChangeCostId = default(int);
        [ProtoMember(21, IsRequired = false, Name = @"moZunChangeCostId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunChangeCostId
        {
            get { return _moZunChangeCostId; }
            set { _moZunChangeCostId = value; }
        }
        private int _moZunChangeCostNum = default(int);
        [ProtoMember(22, IsRequired = false, Name = @"moZunChangeCostNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunChangeCostNum
        {
            get { return _moZunChangeCostNum; }
            set { _moZunChangeCostNum = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension holder keeps unknown tags so that re-serializing a received MoZunUnit does
        /// not drop them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
