/*
 * Declares the protobuf-net contracts for a guild boss screen and its reset exchange.
 * GuildBossInfoRes carries a list of GuildBossPanel entries plus guild-wide values. Each panel
 * nests ranked GuildBossReward bands, a flat BagItem list and a BossHurtInfo list, and each
 * BossHurtInfo nests its own BagItem rewards. GuildBossResetReq names one instanceId, and
 * GuildBossResetRes answers with a single panel and a Player. Nested messages are written
 * length-prefixed under their tag, and every collection is a getter-only list that decoding
 * appends to.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossPanel")]
  public partial class GuildBossPanel : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A plain int with no enumeration behind it in this class: any value decodes unchanged, and 0
    /// is not written, so an unset status and status 0 look the same to a receiver.
    /// </summary>
    private int _status = default(int);
    private int _needGuildLevel = default(int);
    private int _instanceId = default(int);
    /// <summary>
    /// Starts as the empty string, matching its DefaultValue, so an empty name is not written and a
    /// payload lacking tag 4 decodes to an empty string rather than null; assigning null also keeps
    /// the field off the wire.
    /// </summary>
    private string _bossName = "";
    private int _bossRes = default(int);
    private int _matId = default(int);
    private int _enter = default(int);
    private int _blood = default(int);
    /// <summary>
    /// Each GuildBossReward goes out as its own length-prefixed tag 9 record in list order, and
    /// decoding appends them in the order received, so the sequence of rank bands is preserved end
    /// to end.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.GuildBossReward> _rewards = new global::System.Collections.Generic.List<Cmd.GuildBossReward>();
    /// <summary>
    /// The underscore in rewards_join is part of the contract name used for schema text only;
    /// decoding matches this list by tag 10, so the Name string does not affect the bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.BagItem> _rewards_join = new global::System.Collections.Generic.List<Cmd.BagItem>();
    /// <summary>
    /// Holds BossHurtInfo entries, each carrying its own nested BagItem list, so a full panel can
    /// nest three message levels deep.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.BossHurtInfo> _hurtList = new global::System.Collections.Generic.List<Cmd.BossHurtInfo>();
    private int _resetMoney = default(int);
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int status {
      get { return _status; }
      set { _status = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"needGuildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int needGuildLevel {
      get { return _needGuildLevel; }
      set { _needGuildLevel = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instanceId {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"bossName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string bossName {
      get { return _bossName; }
      set { _bossName = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bossRes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bossRes {
      get { return _bossRes; }
      set { _bossRes = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"matId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int matId {
      get { return _matId; }
      set { _matId = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"enter", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enter {
      get { return _enter; }
      set { _enter = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"blood", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int blood {
      get { return _blood; }
      set { _blood = value; }
    }
    /// <summary>
    /// Getter only: callers fill the list with Add before encoding, since no setter exists to
    /// assign a prebuilt list, and an empty list writes no tag 9 bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.GuildBossReward> rewards {
      get { return _rewards; }
    }
    
    [global::ProtoBuf.ProtoMember(10, Name=@"rewards_join", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.BagItem> rewards_join {
      get { return _rewards_join; }
    }
    
    [global::ProtoBuf.ProtoMember(11, Name=@"hurtList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.BossHurtInfo> hurtList {
      get { return _hurtList; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"resetMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int resetMoney {
      get { return _resetMoney; }
      set { _resetMoney = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossReward")]
  public partial class GuildBossReward : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The two bounds are independent optional ints stored exactly as assigned, with no check of
    /// their order; a bound of 0 is omitted and decodes back as 0.
    /// </summary>
    private int _rankBegin = default(int);
    private int _rankEnd = default(int);
    private readonly global::System.Collections.Generic.List<Cmd.BagItem> _rewards = new global::System.Collections.Generic.List<Cmd.BagItem>();
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankBegin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankBegin {
      get { return _rankBegin; }
      set { _rankBegin = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankEnd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankEnd {
      get { return _rankEnd; }
      set { _rankEnd = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.BagItem> rewards {
      get { return _rewards; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossInfoRes")]
  public partial class GuildBossInfoRes : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private Cmd.Message _msg = null;
    /// <summary>
    /// Each GuildBossPanel is a nested message written length-prefixed under tag 2, so a response
    /// with three bosses carries three tag 2 records, one per list entry.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.GuildBossPanel> _bossList = new global::System.Collections.Generic.List<Cmd.GuildBossPanel>();
    private int _guildLevel = default(int);
    /// <summary>
    /// Sent as a 64-bit varint, so fund values beyond the int range survive the trip; 5,000,000,000
    /// needs 33 bits and therefore five varint bytes after the one-byte key.
    /// </summary>
    private long _guildFund = default(long);
    private long _upgradeFund = default(long);
    /// <summary>
    /// Stored as a raw int with no range check; 0 is omitted and decodes as 0.
    /// </summary>
    private int _permission = default(int);
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"bossList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.GuildBossPanel> bossList {
      get { return _bossList; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildLevel {
      get { return _guildLevel; }
      set { _guildLevel = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long guildFund {
      get { return _guildFund; }
      set { _guildFund = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"upgradeFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long upgradeFund {
      get { return _upgradeFund; }
      set { _upgradeFund = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"permission", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int permission {
      get { return _permission; }
      set { _permission = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BossHurtInfo")]
  public partial class BossHurtInfo : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// rank travels as data on each entry; decoding does not sort hurtList, so entries keep the
    /// order the sender wrote them in, whatever their rank values.
    /// </summary>
    private int _rank = default(int);
    /// <summary>
    /// Same empty-string default rule as bossName: an empty name is omitted and decodes back as an
    /// empty string.
    /// </summary>
    private string _name = "";
    private long _damage = default(long);
    /// <summary>
    /// A long, not a floating value, so it can hold only whole numbers; any fractional part is lost
    /// before it reaches this field.
    /// </summary>
    private long _damagePercent = default(long);
    /// <summary>
    /// Each hurt entry owns its own list, separate from the panel's rewards and rewards_join lists;
    /// filling one does not affect the others.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.BagItem> _rewards = new global::System.Collections.Generic.List<Cmd.BagItem>();
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rank {
      get { return _rank; }
      set { _rank = value; }
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"damage", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long damage {
      get { return _damage; }
      set { _damage = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"damagePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long damagePercent {
      get { return _damagePercent; }
      set { _damagePercent = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.BagItem> rewards {
      get { return _rewards; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossResetReq")]
  public partial class GuildBossResetReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Has the same name and int type as GuildBossPanel.instanceId but is a separate value; nothing
    /// here ties the two together beyond what the caller assigns.
    /// </summary>
    private int _instanceId = default(int);
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int instanceId {
      get { return _instanceId; }
      set { _instanceId = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildBossResetRes")]
  public partial class GuildBossResetRes : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private Cmd.Message _msg = null;
    /// <summary>
    /// Despite its name, this holds one GuildBossPanel, not a list; null is left off the wire and
    /// comes back as null when tag 2 is absent.
    /// </summary>
    private Cmd.GuildBossPanel _bossList = null;
    /// <summary>
    /// Nested Player message under tag 3; like the panel, it is null after decoding unless the
    /// payload contains that tag.
    /// </summary>
    private Cmd.Player _player = null;
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Message msg {
      get { return _msg; }
      set { _msg = value; }
    }

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bossList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.GuildBossPanel bossList {
      get { return _bossList; }
      set { _bossList = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Player player {
      get { return _player; }
      set { _player = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
}
