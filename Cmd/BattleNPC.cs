/*
 * Holds one battle NPC as a protobuf-net message. protobuf-net reads and writes each public
 * property by its ProtoMember tag, 1 to 18, and the private fields only back those properties.
 * Scalars start at zero, strings at an empty string and the position at null. A message that omits
 * a field leaves that starting value in place. Fields with tags the class does not declare are
 * kept in the extension object and written back out when the message is serialized again.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BattleNPC")]
  public class BattleNPC : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Store for undeclared fields. It stays null until protobuf-net asks for it with
    /// createIfMissing true, and it is reached only through the explicit interface method at the
    /// end of the class.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private long _cid = default(long);
    private long _hp = default(long);
    /// <summary>
    /// Null until pos is set or read from the wire, so code reading pos must handle null when the
    /// sender left the field out.
    /// </summary>
    private Cmd.Position _pos = default(Cmd.Position);
    private float _hit_rate = default(float);
    private float _speed = default(float);
    private int _ctype = default(int);
    /// <summary>
    /// Starts as an empty string rather than null, matching the DefaultValue on the property, so an
    /// unnamed NPC is sent with no name field at all.
    /// </summary>
    private string _name = "";
    private int _teamId = default(int);
    /// <summary>
    /// Readonly and exposed without a setter, so the list object never changes. Deserializing into
    /// an existing instance appends to it, so a reused instance must be cleared first.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _immunityArr = new global::System.Collections.Generic.List<int>();
    private int _npcType = default(int);
    private int _meshId = default(int);
    private int _matId = default(int);
    private int _isSuper = default(int);
    private int _showMethod = default(int);
    private int _selfBombSkill = default(int);
    private int _bornTime = default(int);
    private long _maxHp = default(long);
    private int _level = default(int);
    /// <summary>
    /// TwosComplement writes a plain varint under key byte (1 &lt;&lt; 3) | 0 = 0x08. A cid of 0
    /// matches the DefaultValue and is skipped on write, and a negative cid costs ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// For example, hp = 300 is sent as 0x10 then 0xAC 0x02: first the low seven bits 0x2C with the
    /// continuation bit set, then the remaining 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hp {
      get { return _hp; }
      set { _hp = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position pos {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// FixedSize float: key (4 &lt;&lt; 3) | 5 = 0x25 followed by four bytes whatever the value. 0
    /// is not written because of the DefaultValue.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hit_rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float hit_rate {
      get { return _hit_rate; }
      set { _hit_rate = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float speed {
      get { return _speed; }
      set { _speed = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ctype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ctype {
      get { return _ctype; }
      set { _ctype = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int teamId {
      get { return _teamId; }
      set { _teamId = value; }
    }
    /// <summary>
    /// Repeated without Packed, so each element goes out with its own key 0x48, that is (9 &lt;&lt;
    /// 3) | 0. The list [3, 7] becomes 48 03 48 07, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(9, Name=@"immunityArr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> immunityArr {
      get { return _immunityArr; }
    }
  
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"npcType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int npcType {
      get { return _npcType; }
      set { _npcType = value; }
    }
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"meshId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int meshId {
      get { return _meshId; }
      set { _meshId = value; }
    }
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"matId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int matId {
      get { return _matId; }
      set { _matId = value; }
    }
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"isSuper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int isSuper {
      get { return _isSuper; }
      set { _isSuper = value; }
    }
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"showMethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int showMethod {
      get { return _showMethod; }
      set { _showMethod = value; }
    }
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"selfBombSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int selfBombSkill {
      get { return _selfBombSkill; }
      set { _selfBombSkill = value; }
    }
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"bornTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int bornTime {
      get { return _bornTime; }
      set { _bornTime = value; }
    }
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long maxHp {
      get { return _maxHp; }
      set { _maxHp = value; }
    }
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// protobuf-net calls this explicit IExtensible method. Extensible.GetExtensionObject returns
    /// the stored object, creating it and storing it in extensionObject only when createIfMissing
    /// is true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
