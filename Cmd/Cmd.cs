/*
 * Defines protobuf-net wire contracts for a handful of game messages: a status reply with a code
 * and text, a two-float coordinate, a large block of combat figures, per-slot equipment display
 * data, and a character summary. The character summary nests the coordinate, equipment entries and
 * other message types. Each contract class keeps its values in private fields behind get/set
 * properties, and the ProtoMember numbers, not the property names, identify each value on the
 * wire. Values equal to their declared defaults are left out when written, and fields read from a
 * stream that a class does not declare are kept in a per-instance extension object.
 */
namespace Cmd {
  using System;
  using System.Collections.Generic;
  using ProtoBuf;
  using System.ComponentModel;
  public class Class1 {
    public Class1() {}
  }
  #region Messages
  /// <summary>
  /// Status-style message: field 1 is a varint int and field 2 a length-prefixed UTF-8 string. With
  /// code at 0 and msg empty, both match their defaults, so the serialized body is zero bytes long.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Message")]
  public class Message : ProtoBuf.IExtensible {
    /// <summary>
    /// Holds fields read from a stream whose numbers this class does not declare, so a
    /// read-then-write pass keeps them. It stays null until the extension interface asks for it
    /// with createIfMissing set, so instances without unknown data carry no extra object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private int _code = (int)0;
    /// <summary>
    /// TwosComplement is a plain varint. For example, code = 300 is written as key 0x08 followed by
    /// 0xAC 0x02, three bytes in all, while any negative value is sign-extended to ten varint bytes
    /// plus the key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int code {
      get { return _code; }
      set { _code = value; }
    }
    /// <summary>
    /// Starts as an empty string rather than null, so a reader of a message without field 2 sees
    /// "". An empty msg matches the DefaultValue and is not written at all.
    /// </summary>
    private string _msg = @"";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string msg {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// Explicit interface member through which protobuf-net stores and fetches unknown fields. With
    /// false it returns the current object, which may be null; with true it creates one on first
    /// use and saves it back through the ref field.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Pair of 32-bit floats. A null Position reference in a containing message means the field is
  /// absent. An instance at (0, 0) is still written as a present, zero-length submessage, because
  /// both coordinates match their defaults and are skipped.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Position")]
  public class Position : ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private float _x = (float)0;
    /// <summary>
    /// FixedSize on a float writes four bytes after key 0x0D (field 1, wire type 5), whatever the
    /// value. A zero is skipped entirely because it equals the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float x {
      get { return _x; }
      set { _x = value; }
    }
    private float _y = (float)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float y {
      get { return _y; }
      set { _y = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Flat record of 32 scalar figures plus one repeated list. Most figures are floats with fixed
  /// 4-byte encoding; hp, maxHp and bindMoney are 64-bit varints, and actionPoint and
  /// maxActionPoint are 32-bit varints.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CombatAttr")]
  public class CombatAttr : ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Like every float here, a value of exactly 0 is indistinguishable on the wire from an unsent
    /// field, since both leave the property at 0 after reading.
    /// </summary>
    private float _speed = (float)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float speed {
      get { return _speed; }
      set { _speed = value; }
    }
    /// <summary>
    /// The varint length depends on the value. For example, hp = 1500 takes two bytes (0xDC 0x0B)
    /// after the key, while any negative hp costs ten.
    /// </summary>
    private long _hp = (long)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long hp {
      get { return _hp; }
      set { _hp = value; }
    }
    private float _strength = (float)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"strength", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float strength {
      get { return _strength; }
      set { _strength = value; }
    }
    private float _dexterity = (float)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"dexterity", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float dexterity {
      get { return _dexterity; }
      set { _dexterity = value; }
    }
    private float _intelligence = (float)0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"intelligence", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float intelligence {
      get { return _intelligence; }
      set { _intelligence = value; }
    }
    private float _vitality = (float)0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"vitality", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float vitality {
      get { return _vitality; }
      set { _vitality = value; }
    }
    private float _ac = (float)0;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"ac", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float ac {
      get { return _ac; }
      set { _ac = value; }
    }
    private float _as = (float)0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"as", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float @as {
      get { return _as; }
      set { _as = value; }
    }
    private float _chc = (float)0;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"chc", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float chc {
      get { return _chc; }
      set { _chc = value; }
    }
    private float _chd = (float)0;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"chd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float chd {
      get { return _chd; }
      set { _chd = value; }
    }
    private float _dodge = (float)0;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"dodge", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float dodge {
      get { return _dodge; }
      set { _dodge = value; }
    }
    private float _attackMin = (float)0;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"attackMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float attackMin {
      get { return _attackMin; }
      set { _attackMin = value; }
    }
    private float _attackMax = (float)0;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"attackMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float attackMax {
      get { return _attackMax; }
      set { _attackMax = value; }
    }
    private float _cdChangeRate = (float)0;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"cdChangeRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float cdChangeRate {
      get { return _cdChangeRate; }
      set { _cdChangeRate = value; }
    }
    private float _mf = (float)0;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"mf", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float mf {
      get { return _mf; }
      set { _mf = value; }
    }
    private float _expChangeRate = (float)0;
    /// <summary>
    /// From field 16 onward the key no longer fits in one byte: (16 &lt;&lt; 3) | 5 = 133, which
    /// needs two varint bytes. Each present float from here on therefore costs six bytes instead of
    /// five.
    /// </summary>
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"expChangeRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float expChangeRate {
      get { return _expChangeRate; }
      set { _expChangeRate = value; }
    }
    private float _goldChangeRate = (float)0;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"goldChangeRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float goldChangeRate {
      get { return _goldChangeRate; }
      set { _goldChangeRate = value; }
    }
    private float _bloodSuckRate = (float)0;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"bloodSuckRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float bloodSuckRate {
      get { return _bloodSuckRate; }
      set { _bloodSuckRate = value; }
    }
    private float _dps = (float)0;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"dps", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float dps {
      get { return _dps; }
      set { _dps = value; }
    }
    /// <summary>
    /// This class enforces no relation between hp and maxHp; any pair of long values is serialized
    /// as given.
    /// </summary>
    private long _maxHp = (long)0;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long maxHp {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    /// <summary>
    /// Repeated field with no setter. The list is created with the object and is never null, so
    /// callers add or clear items rather than assign a new list, and protobuf-net fills it by
    /// appending. Deserializing onto an existing instance therefore adds to the entries already
    /// present instead of replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<BuffState> _buffStatus = new global::System.Collections.Generic.List<BuffState>();
    /// <summary>
    /// Has no DefaultValue or IsRequired. An empty list writes nothing, and each element is written
    /// as its own length-prefixed field 21 entry, so the list's order on the wire follows its order
    /// in memory.
    /// </summary>
    [global::ProtoBuf.ProtoMember(21, Name=@"buffStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<BuffState> buffStatus {
      get { return _buffStatus; }
    }
  
    private float _doubleHitRate = (float)0;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"doubleHitRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float doubleHitRate {
      get { return _doubleHitRate; }
      set { _doubleHitRate = value; }
    }
    private float _speedRate = (float)0;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"speedRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float speedRate {
      get { return _speedRate; }
      set { _speedRate = value; }
    }
    private float _hpRate = (float)0;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"hpRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float hpRate {
      get { return _hpRate; }
      set { _hpRate = value; }
    }
    private float _baseAc = (float)0;
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"baseAc", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float baseAc {
      get { return _baseAc; }
      set { _baseAc = value; }
    }
    private float _baseAttackMin = (float)0;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"baseAttackMin", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float baseAttackMin {
      get { return _baseAttackMin; }
      set { _baseAttackMin = value; }
    }
    private float _baseAttackMax = (float)0;
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"baseAttackMax", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float baseAttackMax {
      get { return _baseAttackMax; }
      set { _baseAttackMax = value; }
    }
    /// <summary>
    /// A 64-bit varint like hp. Values up to 127 fit in one byte after the two-byte key that field
    /// 28 needs.
    /// </summary>
    private long _bindMoney = (long)0;
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"bindMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long bindMoney {
      get { return _bindMoney; }
      set { _bindMoney = value; }
    }
    /// <summary>
    /// Both action point values are 32-bit varints. A negative int is still sign-extended to ten
    /// bytes under TwosComplement.
    /// </summary>
    private int _actionPoint = (int)0;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"actionPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int actionPoint {
      get { return _actionPoint; }
      set { _actionPoint = value; }
    }
    private int _maxActionPoint = (int)0;
    [global::ProtoBuf.ProtoMember(30, IsRequired = false, Name=@"maxActionPoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int maxActionPoint {
      get { return _maxActionPoint; }
      set { _maxActionPoint = value; }
    }
    /// <summary>
    /// The three resistance figures use fields 31 to 33. Their keys, for example (33 &lt;&lt; 3) |
    /// 5 = 269, need two bytes each.
    /// </summary>
    private float _chcResistance = (float)0;
    [global::ProtoBuf.ProtoMember(31, IsRequired = false, Name=@"chcResistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float chcResistance {
      get { return _chcResistance; }
      set { _chcResistance = value; }
    }
    private float _chdResistance = (float)0;
    [global::ProtoBuf.ProtoMember(32, IsRequired = false, Name=@"chdResistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float chdResistance {
      get { return _chdResistance; }
      set { _chdResistance = value; }
    }
    private float _doubleHitResistance = (float)0;
    [global::ProtoBuf.ProtoMember(33, IsRequired = false, Name=@"doubleHitResistance", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue((float)0)]
    public float doubleHitResistance {
      get { return _doubleHitResistance; }
      set { _doubleHitResistance = value; }
    }
    /// <summary>
    /// Same extension hook as in the other contracts; unknown fields of a combat record are kept
    /// per instance.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Four int varints describing one equipment slot. An all-zero entry encodes to an empty body but
  /// still counts as one element when carried in a list such as CharacterShow.eqShow.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"EquipmentShow")]
  public class EquipmentShow : ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The int properties here hold whatever ids the sender supplies; this class checks no range
    /// and matches no lookup.
    /// </summary>
    private int _partId = (int)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"partId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int partId {
      get { return _partId; }
      set { _partId = value; }
    }
    private int _meshId = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"meshId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int meshId {
      get { return _meshId; }
      set { _meshId = value; }
    }
    private int _matId = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"matId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int matId {
      get { return _matId; }
      set { _matId = value; }
    }
    private int _strength_lv = (int)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"strength_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int strength_lv {
      get { return _strength_lv; }
      set { _strength_lv = value; }
    }
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Per-character summary: scalar identity, level and ranking values, the nested Position,
  /// equipment and skill lists, and optional GuildInfo and RadioChangeToMoZun submessages. Nested
  /// message fields start as null and are omitted while null, so code reading this type must
  /// null-check them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CharacterShow")]
  public class CharacterShow : ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A 64-bit varint, distinct from the 32-bit pid in field 3. Both default to 0 and are then
    /// omitted.
    /// </summary>
    private long _cid = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// Read-only list, like buffStatus. Each EquipmentShow is written as a separate field 2 entry
    /// in list order, and reading appends to the existing list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<EquipmentShow> _eqShow = new global::System.Collections.Generic.List<EquipmentShow>();
    [global::ProtoBuf.ProtoMember(2, Name=@"eqShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<EquipmentShow> eqShow {
      get { return _eqShow; }
    }
  
    private int _pid = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int pid {
      get { return _pid; }
      set { _pid = value; }
    }
    /// <summary>
    /// Null by default. A stream without field 4 leaves it null, so x and y must not be read
    /// without a check. Receiving the field, even with an empty body, yields a new Position whose
    /// missing coordinates are 0.
    /// </summary>
    private Position _pos = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Position pos {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// An empty name matches the default and is not written. A null name is also skipped when
    /// writing, so after a round trip it reads back as "".
    /// </summary>
    private string _name = @"";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(@"")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    private int _p_lv = (int)0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"p_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int p_lv {
      get { return _p_lv; }
      set { _p_lv = value; }
    }
    private long _honor = (long)0;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long honor {
      get { return _honor; }
      set { _honor = value; }
    }
    private int _status = (int)0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int status {
      get { return _status; }
      set { _status = value; }
    }
    private int _acBilling = (int)0;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"acBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int acBilling {
      get { return _acBilling; }
      set { _acBilling = value; }
    }
    /// <summary>
    /// Because 0 is the default and is skipped, a reader cannot tell "sent as 0" from "not sent"
    /// for teamId or any other scalar here.
    /// </summary>
    private long _teamId = (long)0;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long teamId {
      get { return _teamId; }
      set { _teamId = value; }
    }
    /// <summary>
    /// Read-only list of Skill entries under field 11, filled by appending like eqShow.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Skill> _eqSkillArr = new global::System.Collections.Generic.List<Skill>();
    [global::ProtoBuf.ProtoMember(11, Name=@"eqSkillArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Skill> eqSkillArr {
      get { return _eqSkillArr; }
    }
  
    /// <summary>
    /// Optional submessage. It stays null unless field 12 is present, and setting it back to null
    /// removes it from the next write.
    /// </summary>
    private GuildInfo _guildInfo = null;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"guildInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildInfo guildInfo {
      get { return _guildInfo; }
      set { _guildInfo = value; }
    }
    private int _vip_lv = (int)0;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vip_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int vip_lv {
      get { return _vip_lv; }
      set { _vip_lv = value; }
    }
    private int _maxNormalAttack = (int)0;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"maxNormalAttack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int maxNormalAttack {
      get { return _maxNormalAttack; }
      set { _maxNormalAttack = value; }
    }
    private int _currentPkBilling = (int)0;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"currentPkBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int currentPkBilling {
      get { return _currentPkBilling; }
      set { _currentPkBilling = value; }
    }
    /// <summary>
    /// An int varint here, whereas CombatAttr.ac is a fixed 4-byte float. The two share a name but
    /// not a type, so moving a value from that float into this int needs an explicit cast, which
    /// truncates any fraction toward zero.
    /// </summary>
    private int _ac = (int)0;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"ac", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int ac {
      get { return _ac; }
      set { _ac = value; }
    }
    private int _attackBilling = (int)0;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"attackBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int attackBilling {
      get { return _attackBilling; }
      set { _attackBilling = value; }
    }
    /// <summary>
    /// A 64-bit varint. Large positive values grow to at most ten bytes, the same as any negative
    /// value.
    /// </summary>
    private long _mostGold = (long)0;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"mostGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long mostGold {
      get { return _mostGold; }
      set { _mostGold = value; }
    }
    private int _attack = (int)0;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"attack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int attack {
      get { return _attack; }
      set { _attack = value; }
    }
    private int _lvBilling = (int)0;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"lvBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int lvBilling {
      get { return _lvBilling; }
      set { _lvBilling = value; }
    }
    private int _pkPower = (int)0;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"pkPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int pkPower {
      get { return _pkPower; }
      set { _pkPower = value; }
    }
    private int _currentHeroBilling = (int)0;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"currentHeroBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int currentHeroBilling {
      get { return _currentHeroBilling; }
      set { _currentHeroBilling = value; }
    }
    /// <summary>
    /// Declared as an int, not a bool, so any value is carried. Only 0 matches the default and is
    /// left out.
    /// </summary>
    private int _isChange = (int)0;
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"isChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((int)0)]
    public int isChange {
      get { return _isChange; }
      set { _isChange = value; }
    }
    /// <summary>
    /// Optional submessage under field 24; it is null until set or read from a stream that contains
    /// the field.
    /// </summary>
    private RadioChangeToMoZun _radioChangeToMoZun = null;
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"radioChangeToMoZun", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RadioChangeToMoZun radioChangeToMoZun {
      get { return _radioChangeToMoZun; }
      set { _radioChangeToMoZun = value; }
    }
    /// <summary>
    /// Keeps unknown fields of the character summary, so data under numbers beyond 24 survives a
    /// read-then-write pass.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
}
