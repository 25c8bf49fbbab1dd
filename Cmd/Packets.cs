/*
 * Defines protobuf-net message contracts in the Cmd namespace: an inventory item, a set of reward
 * counters, a player record, a battle skill entry and a mission text record. Each public property
 * is bound to a fixed field number by its ProtoMember attribute, and that number, not the property
 * name, identifies the value on the wire, so both ends must agree on it. Player is the composite:
 * equipArr holds BagItem messages and rewardCounter holds a RewardCounter, each written as a
 * length-prefixed nested message, next to nested Skill, CombatAttr, Position and GuildInfo values.
 * The classes only store values, and each one keeps fields it does not declare in a private
 * extension object so they survive a read-then-write round trip.
 */
using System;
using System.ComponentModel;
using ProtoBuf;
using System.Collections.Generic;

namespace Cmd
{
  /// <summary>
  /// One inventory item with 23 optional scalar fields numbered 1 to 23. An item whose fields all
  /// equal their defaults serializes to zero bytes, and a reader cannot tell it apart from an item
  /// that was never filled in.
  /// </summary>
  [Serializable, ProtoContract(Name=@"BagItem")]
  public class BagItem : IExtensible
  {
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare, so serializing
    /// the object again writes them back unchanged. It stays null until the library asks for it
    /// with createIfMissing set.
    /// </summary>
    private IExtension extensionObject;

    /// <summary>
    /// The initializer must match the DefaultValue attribute below. protobuf-net omits a member
    /// equal to that attribute and leaves the field untouched when the member is absent on read, so
    /// a mismatch would make that value come back as the initializer instead.
    /// </summary>
    private long _ser_id = default(long);
    /// <summary>
    /// TwosComplement writes the long as a plain varint. Field 1 with wire type 0 gives the key
    /// byte 0x08, and a value of 300 follows as 0xAC 0x02. A negative value is sign-extended and
    /// takes ten bytes.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"ser_id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long ser_id
    {
      get { return _ser_id; }
      // The setter stores any value without checks; a negative value is kept as is and costs ten
      // bytes when written.
      set { _ser_id = value; }
    }
    private int _part = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"part", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int part
    {
      get { return _part; }
      set { _part = value; }
    }
    private string _name = "";
    /// <summary>
    /// A string is written as key, byte length, then UTF-8 bytes; for field 3 the key is (3
    /// &lt;&lt; 3) | 2 = 0x1A. An empty string equals the default and is not written, and a null
    /// value is skipped too, so both read back as the empty initializer.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _is_boe = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"is_boe", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int is_boe
    {
      get { return _is_boe; }
      set { _is_boe = value; }
    }
    /// <summary>
    /// In this class attr is a plain string; Player's attr under its own field 5 is a nested
    /// CombatAttr message, and the two share only the name.
    /// </summary>
    private string _attr = "";
    [ProtoMember(5, IsRequired = false, Name=@"attr", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string attr
    {
      get { return _attr; }
      set { _attr = value; }
    }
    private int _quality = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"quality", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int quality
    {
      get { return _quality; }
      set { _quality = value; }
    }
    private int _meshId = default(int);
    [ProtoMember(7, IsRequired = false, Name=@"meshId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int meshId
    {
      get { return _meshId; }
      set { _meshId = value; }
    }
    private int _matId = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"matId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int matId
    {
      get { return _matId; }
      set { _matId = value; }
    }
    private int _iconId = default(int);
    [ProtoMember(9, IsRequired = false, Name=@"iconId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int iconId
    {
      get { return _iconId; }
      set { _iconId = value; }
    }
    private int _bag_index = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"bag_index", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bag_index
    {
      get { return _bag_index; }
      set { _bag_index = value; }
    }
    private long _price = default(long);
    [ProtoMember(11, IsRequired = false, Name=@"price", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _amount = default(int);
    [ProtoMember(12, IsRequired = false, Name=@"amount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int amount
    {
      get { return _amount; }
      set { _amount = value; }
    }
    private int _rqr_lv = default(int);
    [ProtoMember(13, IsRequired = false, Name=@"rqr_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rqr_lv
    {
      get { return _rqr_lv; }
      set { _rqr_lv = value; }
    }
    private int _is_new = default(int);
    [ProtoMember(14, IsRequired = false, Name=@"is_new", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int is_new
    {
      get { return _is_new; }
      set { _is_new = value; }
    }
    private int _strength_lv = default(int);
    [ProtoMember(15, IsRequired = false, Name=@"strength_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int strength_lv
    {
      get { return _strength_lv; }
      set { _strength_lv = value; }
    }
    /// <summary>
    /// From field 16 on the key needs two varint bytes: (16 &lt;&lt; 3) | 0 = 128, written 0x80
    /// 0x01. Fields 1 to 15 fit their key in one byte.
    /// </summary>
    private int _priceType = default(int);
    [ProtoMember(16, IsRequired = false, Name=@"priceType", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int priceType
    {
      get { return _priceType; }
      set { _priceType = value; }
    }
    private int _professionLimit = default(int);
    [ProtoMember(17, IsRequired = false, Name=@"professionLimit", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int professionLimit
    {
      get { return _professionLimit; }
      set { _professionLimit = value; }
    }
    private int _itemLv = default(int);
    [ProtoMember(18, IsRequired = false, Name=@"itemLv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int itemLv
    {
      get { return _itemLv; }
      set { _itemLv = value; }
    }
    /// <summary>
    /// This member is an int while price at field 11 is a long. Both use the same varint encoding;
    /// only the range of values that fits differs.
    /// </summary>
    private int _list_price = default(int);
    [ProtoMember(19, IsRequired = false, Name=@"list_price", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int list_price
    {
      get { return _list_price; }
      set { _list_price = value; }
    }
    private int _remain_amount = default(int);
    [ProtoMember(20, IsRequired = false, Name=@"remain_amount", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int remain_amount
    {
      get { return _remain_amount; }
      set { _remain_amount = value; }
    }
    private int _typeId = default(int);
    [ProtoMember(21, IsRequired = false, Name=@"typeId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int typeId
    {
      get { return _typeId; }
      set { _typeId = value; }
    }
    private int _combatPower = default(int);
    [ProtoMember(22, IsRequired = false, Name=@"combatPower", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int combatPower
    {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    /// <summary>
    /// A bool is a varint 0 or 1. false equals the default and is omitted, and true under field 23
    /// is written as the key 0xB8 0x01, then 0x01.
    /// </summary>
    private bool _effect = default(bool);
    [ProtoMember(23, IsRequired = false, Name=@"effect", DataFormat = DataFormat.Default)]
    [DefaultValue(default(bool))]
    public bool effect
    {
      get { return _effect; }
      set { _effect = value; }
    }
    /// <summary>
    /// Explicit IExtensible implementation, reachable only through the interface.
    /// Extensible.GetExtensionObject takes the field by ref so it can create and store an extension
    /// when createIfMissing is true; otherwise it returns whatever is stored, which may be null.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Six optional int counters at fields 1 to 6. All zero means nothing is written. Player carries
  /// one of these as its field 22.
  /// </summary>
  [Serializable, ProtoContract(Name=@"RewardCounter")]
  public class RewardCounter : IExtensible
  {
    private IExtension extensionObject;

    private int _login = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"login", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int login
    {
      get { return _login; }
      set { _login = value; }
    }
    private int _activity = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"activity", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int activity
    {
      get { return _activity; }
      set { _activity = value; }
    }
    private int _growUp = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"growUp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int growUp
    {
      get { return _growUp; }
      set { _growUp = value; }
    }
    private int _vip = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"vip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vip
    {
      get { return _vip; }
      set { _vip = value; }
    }
    private int _recharge = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"recharge", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int recharge
    {
      get { return _recharge; }
      set { _recharge = value; }
    }
    private int _invite = default(int);
    [ProtoMember(6, IsRequired = false, Name=@"invite", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int invite
    {
      get { return _invite; }
      set { _invite = value; }
    }
    /// <summary>
    /// Same unknown-field hookup as BagItem, over this class's own extensionObject.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Player record with 36 numbered members: scalars, two repeated lists (equipArr, skill) and four
  /// nested message references (attr, pos, guildInfo, rewardCounter).
  /// </summary>
  [Serializable, ProtoContract(Name=@"Player")]
  public class Player : IExtensible
  {
    /// <summary>
    /// Keeps Player fields this contract does not declare, for the same round-trip reason as in
    /// BagItem.
    /// </summary>
    private IExtension extensionObject;

    private long _cid = default(long);
    [ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// A getter-only list, so protobuf-net fills it by calling Add on the existing instance.
    /// Deserializing into a Player that already holds items appends to them rather than replacing
    /// them. Each BagItem is written as its own field 2 entry (key 0x12, then length, then the
    /// item's bytes), and an empty list writes nothing.
    /// </summary>
    private readonly List<Cmd.BagItem> _equipArr = new List<Cmd.BagItem>();
    [ProtoMember(2, Name=@"equipArr", DataFormat = DataFormat.Default)]
    public List<Cmd.BagItem> equipArr
    {
      get { return _equipArr; }
    }

    /// <summary>
    /// Same repeated handling as equipArr, under field 3. With no setter, callers change the
    /// contents through the list itself.
    /// </summary>
    private readonly List<Cmd.Skill> _skill = new List<Cmd.Skill>();
    [ProtoMember(3, Name=@"skill", DataFormat = DataFormat.Default)]
    public List<Cmd.Skill> skill
    {
      get { return _skill; }
    }

    private int _pid = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"pid", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int pid
    {
      get { return _pid; }
      set { _pid = value; }
    }
    /// <summary>
    /// A nested message that is null by default. A null value is not written and an absent field
    /// leaves it null, so readers must check for null. An instance with all defaults is still
    /// written as key plus length 0 and reads back as a non-null object.
    /// </summary>
    private Cmd.CombatAttr _attr = null;
    [ProtoMember(5, IsRequired = false, Name=@"attr", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Cmd.CombatAttr attr
    {
      get { return _attr; }
      set { _attr = value; }
    }
    /// <summary>
    /// Follows the same null-versus-present rule as attr, under field 6.
    /// </summary>
    private Cmd.Position _pos = null;
    [ProtoMember(6, IsRequired = false, Name=@"pos", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Cmd.Position pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// As with BagItem.name, an empty name and a null name both read back as the empty string.
    /// </summary>
    private string _name = "";
    [ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _p_lv = default(int);
    [ProtoMember(8, IsRequired = false, Name=@"p_lv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int p_lv
    {
      get { return _p_lv; }
      set { _p_lv = value; }
    }
    /// <summary>
    /// Long members like this share the varint encoding of the int members; only the range of
    /// values differs.
    /// </summary>
    private long _honor = default(long);
    [ProtoMember(9, IsRequired = false, Name=@"honor", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long honor
    {
      get { return _honor; }
      set { _honor = value; }
    }
    private int _curr_exp = default(int);
    [ProtoMember(10, IsRequired = false, Name=@"curr_exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int curr_exp
    {
      get { return _curr_exp; }
      set { _curr_exp = value; }
    }
    private int _next_exp = default(int);
    [ProtoMember(11, IsRequired = false, Name=@"next_exp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int next_exp
    {
      get { return _next_exp; }
      set { _next_exp = value; }
    }
    private string _portrait = "";
    [ProtoMember(12, IsRequired = false, Name=@"portrait", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string portrait
    {
      get { return _portrait; }
      set { _portrait = value; }
    }
    private long _gold = default(long);
    [ProtoMember(13, IsRequired = false, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long gold
    {
      get { return _gold; }
      set { _gold = value; }
    }
    private long _money = default(long);
    [ProtoMember(14, IsRequired = false, Name=@"money", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _bag_capacity = default(int);
    [ProtoMember(15, IsRequired = false, Name=@"bag_capacity", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int bag_capacity
    {
      get { return _bag_capacity; }
      set { _bag_capacity = value; }
    }
    private int _storage_capacity = default(int);
    [ProtoMember(16, IsRequired = false, Name=@"storage_capacity", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int storage_capacity
    {
      get { return _storage_capacity; }
      set { _storage_capacity = value; }
    }
    /// <summary>
    /// Null leaves field 17 out. Tags from 16 up have a two-byte key; here (17 &lt;&lt; 3) | 2 =
    /// 138, written 0x8A 0x01.
    /// </summary>
    private Cmd.GuildInfo _guildInfo = null;
    [ProtoMember(17, IsRequired = false, Name=@"guildInfo", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Cmd.GuildInfo guildInfo
    {
      get { return _guildInfo; }
      set { _guildInfo = value; }
    }
    private int _maxNormalAttack = default(int);
    [ProtoMember(18, IsRequired = false, Name=@"maxNormalAttack", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int maxNormalAttack
    {
      get { return _maxNormalAttack; }
      set { _maxNormalAttack = value; }
    }
    private int _vipLv = default(int);
    [ProtoMember(19, IsRequired = false, Name=@"vipLv", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int vipLv
    {
      get { return _vipLv; }
      set { _vipLv = value; }
    }
    private int _teamId = default(int);
    [ProtoMember(20, IsRequired = false, Name=@"teamId", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int teamId
    {
      get { return _teamId; }
      set { _teamId = value; }
    }
    private int _currentPkBilling = default(int);
    [ProtoMember(21, IsRequired = false, Name=@"currentPkBilling", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int currentPkBilling
    {
      get { return _currentPkBilling; }
      set { _currentPkBilling = value; }
    }
    /// <summary>
    /// When set, a RewardCounter whose six counters are all zero is still written as 0xB2 0x01 0x00
    /// and reads back non-null. A null reference is omitted and reads back null.
    /// </summary>
    private Cmd.RewardCounter _rewardCounter = null;
    [ProtoMember(22, IsRequired = false, Name=@"rewardCounter", DataFormat = DataFormat.Default)]
    [DefaultValue(null)]
    public Cmd.RewardCounter rewardCounter
    {
      get { return _rewardCounter; }
      set { _rewardCounter = value; }
    }
    private int _skillRemainUpNum = default(int);
    [ProtoMember(23, IsRequired = false, Name=@"skillRemainUpNum", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int skillRemainUpNum
    {
      get { return _skillRemainUpNum; }
      set { _skillRemainUpNum = value; }
    }
    private int _acBilling = default(int);
    [ProtoMember(24, IsRequired = false, Name=@"acBilling", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int acBilling
    {
      get { return _acBilling; }
      set { _acBilling = value; }
    }
    private int _attackBilling = default(int);
    [ProtoMember(25, IsRequired = false, Name=@"attackBilling", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int attackBilling
    {
      get { return _attackBilling; }
      set { _attackBilling = value; }
    }
    private long _bindMoney = default(long);
    [ProtoMember(26, IsRequired = false, Name=@"bindMoney", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long bindMoney
    {
      get { return _bindMoney; }
      set { _bindMoney = value; }
    }
    private int _actionPoint = default(int);
    [ProtoMember(27, IsRequired = false, Name=@"actionPoint", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int actionPoint
    {
      get { return _actionPoint; }
      set { _actionPoint = value; }
    }
    private int _maxActionPoint = default(int);
    [ProtoMember(28, IsRequired = false, Name=@"maxActionPoint", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int maxActionPoint
    {
      get { return _maxActionPoint; }
      set { _maxActionPoint = value; }
    }
    private int _lvBilling = default(int);
    [ProtoMember(29, IsRequired = false, Name=@"lvBilling", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int lvBilling
    {
      get { return _lvBilling; }
      set { _lvBilling = value; }
    }
    private int _friendShip = default(int);
    [ProtoMember(30, IsRequired = false, Name=@"friendShip", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int friendShip
    {
      get { return _friendShip; }
      set { _friendShip = value; }
    }
    private int _livenessPoint = default(int);
    [ProtoMember(31, IsRequired = false, Name=@"livenessPoint", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int livenessPoint
    {
      get { return _livenessPoint; }
      set { _livenessPoint = value; }
    }
    private int _stone = default(int);
    [ProtoMember(32, IsRequired = false, Name=@"stone", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int stone
    {
      get { return _stone; }
      set { _stone = value; }
    }
    private int _ablePromotion = default(int);
    [ProtoMember(33, IsRequired = false, Name=@"ablePromotion", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int ablePromotion
    {
      get { return _ablePromotion; }
      set { _ablePromotion = value; }
    }
    private int _currentHeroBilling = default(int);
    [ProtoMember(34, IsRequired = false, Name=@"currentHeroBilling", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int currentHeroBilling
    {
      get { return _currentHeroBilling; }
      set { _currentHeroBilling = value; }
    }
    /// <summary>
    /// Shares its name with BagItem.combatPower but uses field 35. Field numbers are scoped to each
    /// message, so the two never clash.
    /// </summary>
    private int _combatPower = default(int);
    [ProtoMember(35, IsRequired = false, Name=@"combatPower", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int combatPower
    {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    private long _exploit = default(long);
    [ProtoMember(36, IsRequired = false, Name=@"exploit", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(long))]
    public long exploit
    {
      get { return _exploit; }
      set { _exploit = value; }
    }
    /// <summary>
    /// Lets the library attach unknown Player fields to extensionObject on read and emit them again
    /// on write.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// Five int fields numbered 1 to 5, each with a one-byte key. A zero in any of them looks the
  /// same on the wire as the field being absent.
  /// </summary>
  [Serializable, ProtoContract(Name=@"BattleSkill")]
  public class BattleSkill : IExtensible
  {
    private IExtension extensionObject;

    private int _id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _range = default(int);
    [ProtoMember(2, IsRequired = false, Name=@"range", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int range
    {
      get { return _range; }
      set { _range = value; }
    }
    private int _limit = default(int);
    [ProtoMember(3, IsRequired = false, Name=@"limit", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int limit
    {
      get { return _limit; }
      set { _limit = value; }
    }
    private int _cd = default(int);
    [ProtoMember(4, IsRequired = false, Name=@"cd", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int cd
    {
      get { return _cd; }
      set { _cd = value; }
    }
    private int _rsp = default(int);
    [ProtoMember(5, IsRequired = false, Name=@"rsp", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int rsp
    {
      get { return _rsp; }
      set { _rsp = value; }
    }
    /// <summary>
    /// Same unknown-field hookup as the other contracts, over BattleSkill's own extensionObject.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

  /// <summary>
  /// An id plus three strings, each omitted when empty. A Mission with only id set to 5 serializes
  /// to the two bytes 0x08 0x05.
  /// </summary>
  [Serializable, ProtoContract(Name=@"Mission")]
  public class Mission : IExtensible
  {
    private IExtension extensionObject;

    private int _id = default(int);
    [ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = DataFormat.TwosComplement)]
    [DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// name, target and desc are separate length-prefixed UTF-8 strings at fields 2, 3 and 4. Each
    /// one reads back as empty when it is absent, empty or null.
    /// </summary>
    private string _name = "";
    [ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private string _target = "";
    [ProtoMember(3, IsRequired = false, Name=@"target", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string target
    {
      get { return _target; }
      set { _target = value; }
    }
    private string _desc = "";
    [ProtoMember(4, IsRequired = false, Name=@"desc", DataFormat = DataFormat.Default)]
    [DefaultValue("")]
    public string desc
    {
      get { return _desc; }
      set { _desc = value; }
    }
    /// <summary>
    /// Lets the library attach unknown Mission fields to extensionObject on read and write them
    /// back out unchanged.
    /// </summary>
    IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }

}
