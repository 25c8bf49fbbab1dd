/*
 * Declares protobuf-net contracts for territory traffic. These are a TerritoryMsg record, a
 * TerritoryRule text holder, two requests with no fields, a battle response with a list of records
 * plus rules and scalar values, a search response with a single record and a Player, and a view
 * request carrying three identifying values. Nested records travel length-prefixed under their
 * tags, and getter-only lists are filled in place by decoding. The classes only store values; they
 * check none of them.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritoryMsg")]
  public partial class TerritoryMsg : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Declared first but bound to tag 9, after lordCid's tag 8. protobuf-net writes members in tag
    /// order, so tId is the last of this class's fields in the encoded bytes, and the number, not
    /// the position, is what both ends must agree on.
    /// </summary>
    private int _tId = default(int);
    private string _name = "";
    private int _roomLevel = default(int);
    private string _guildName = "";
    /// <summary>
    /// viewPay and viewPayType are two independent ints linked only by name; each is omitted when
    /// 0, and nothing enforces that a non-zero pay comes with a type.
    /// </summary>
    private int _viewPay = default(int);
    private int _viewPayType = default(int);
    private int _robPay = default(int);
    private int _robPayType = default(int);
    /// <summary>
    /// Encoded as a 64-bit varint, so an id beyond the int range still fits; TerritoryViewReq has a
    /// lordCid of the same type but under a different tag.
    /// </summary>
    private long _lordCid = default(long);
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"tId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tId {
      get { return _tId; }
      set { _tId = value; }
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomLevel {
      get { return _roomLevel; }
      set { _roomLevel = value; }
    }
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"viewPay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int viewPay {
      get { return _viewPay; }
      set { _viewPay = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"viewPayType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int viewPayType {
      get { return _viewPayType; }
      set { _viewPayType = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"robPay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robPay {
      get { return _robPay; }
      set { _robPay = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"robPayType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robPayType {
      get { return _robPayType; }
      set { _robPayType = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"lordCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lordCid {
      get { return _lordCid; }
      set { _lordCid = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritoryRule")]
  public partial class TerritoryRule : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// The only field of TerritoryRule; wrapping the string in its own message lets the battle
    /// response carry a repeated list of them under one tag.
    /// </summary>
    private string _content = "";
    
    [global::System.ComponentModel.DefaultValue("")]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string content {
      get { return _content; }
      set { _content = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritoryBattleReq")]
  public partial class TerritoryBattleReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// With no declared members, an instance encodes to an empty payload unless unknown fields kept
    /// in this extension object are written back out.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritoryBattleResp")]
  public partial class TerritoryBattleResp : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private Cmd.Message _msg = null;
    /// <summary>
    /// Decoded TerritoryMsg records are appended in arrival order; the list starts empty, so a
    /// response without tag 2 yields an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.TerritoryMsg> _territoryMsg = new global::System.Collections.Generic.List<Cmd.TerritoryMsg>();
    private int _gold = default(int);
    private int _goldType = default(int);
    /// <summary>
    /// false equals the default and is not written; true goes out as key byte 0x28 (tag 5, varint)
    /// followed by 0x01.
    /// </summary>
    private bool _isSearch = default(bool);
    /// <summary>
    /// Bound to tag 9 although declared before coolTime at tag 6. protobuf-net orders by tag, so
    /// coolTime precedes contents on the wire, and tags 7 and 8 are not used by this class.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.TerritoryRule> _contents = new global::System.Collections.Generic.List<Cmd.TerritoryRule>();
    /// <summary>
    /// Sent as a 64-bit varint; a value such as 100,000,000 needs 27 bits and so takes four bytes
    /// after the key.
    /// </summary>
    private long _coolTime = default(long);
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    [global::ProtoBuf.ProtoMember(2, Name=@"territoryMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.TerritoryMsg> territoryMsg {
      get { return _territoryMsg; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold {
      get { return _gold; }
      set { _gold = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goldType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goldType {
      get { return _goldType; }
      set { _goldType = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"isSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSearch {
      get { return _isSearch; }
      set { _isSearch = value; }
    }
    [global::ProtoBuf.ProtoMember(9, Name=@"contents", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.TerritoryRule> contents {
      get { return _contents; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"coolTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long coolTime {
      get { return _coolTime; }
      set { _coolTime = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritorySearchReq")]
  public partial class TerritorySearchReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Like the battle request, a field-less message whose bytes are empty unless preserved unknown
    /// fields exist.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritorySeachResp")]
  public partial class TerritorySeachResp : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Named message here, where the other responses use msg; the wire carries only tag 1 and a
    /// length-prefixed Message, so the member name does not change the bytes.
    /// </summary>
    private Cmd.Message _message = null;
    /// <summary>
    /// Same bool rule as in the battle response: false is not written, so false and absent decode
    /// alike.
    /// </summary>
    private bool _isSearch = default(bool);
    /// <summary>
    /// A single nested TerritoryMsg rather than a list; it stays null after decoding when tag 3 is
    /// missing.
    /// </summary>
    private Cmd.TerritoryMsg _territoryMsg = null;
    /// <summary>
    /// Nested Player under tag 4, null unless the payload carries it.
    /// </summary>
    private Cmd.Player _player = null;
    /// <summary>
    /// searchGold is its own field at tag 5, separate from TerritoryBattleResp.gold at tag 3; the
    /// two classes share no storage.
    /// </summary>
    private int _searchGold = default(int);
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"message", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Message message {
      get { return _message; }
      set { _message = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(bool))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isSearch", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSearch {
      get { return _isSearch; }
      set { _isSearch = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"territoryMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.TerritoryMsg territoryMsg {
      get { return _territoryMsg; }
      set { _territoryMsg = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Player player {
      get { return _player; }
      set { _player = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"searchGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int searchGold {
      get { return _searchGold; }
      set { _searchGold = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TerritoryViewReq")]
  public partial class TerritoryViewReq : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Carries the same three names as TerritoryMsg but under tags 1, 2 and 3 instead of 2, 8 and
    /// 9, so a TerritoryMsg payload does not decode into this class field for field.
    /// </summary>
    private int _roomLevel = default(int);
    private long _lordCid = default(long);
    /// <summary>
    /// Here tId is both declared and encoded last at tag 3, unlike TerritoryMsg, where it is
    /// declared first yet encoded last under tag 9.
    /// </summary>
    private int _tId = default(int);
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"roomLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int roomLevel {
      get { return _roomLevel; }
      set { _roomLevel = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lordCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long lordCid {
      get { return _lordCid; }
      set { _lordCid = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"tId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tId {
      get { return _tId; }
      set { _tId = value; }
    }
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
}
