/*
 * Describes another character as a protobuf-net message: a long id, an int pid, a name, two
 * integer levels, a scene name, an offline int and a relation code. The constants only name
 * relation values. They are not serialized, because only members marked ProtoMember are written.
 * Every field is optional and left off the wire while it holds its default, 0 or an empty string.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CharAttention")]
  public class CharAttention : global::ProtoBuf.IExtensible {
    /// <summary>
    /// relation values: 0 none, 1 added as a friend (the social windows set and test these), 2 friends both ways
    /// (the flag of DHSocialItemIconController, the help button of DHSocialSelectionWindowController).
    /// </summary>
    public const int RELATION_NULL = 0;
    /// <summary>
    /// A const is compiled into the code that uses it, so other assemblies keep the old value until
    /// they are rebuilt.
    /// </summary>
    public const int RELATION_FRIEND = 2;
    private global::ProtoBuf.IExtension extensionObject;
    private long _cid = default(long);
    private int _pid = default(int);
    private string _name = "";
    private int _plv = default(int);
    private int _vlv = default(int);
    private string _sceneName = "";
    /// <summary>
    /// An int rather than a bool, encoded as a varint, so any nonzero value passes through
    /// unchanged.
    /// </summary>
    private int _offline = default(int);
    private int _relation = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pid {
      get { return _pid; }
      set { _pid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"plv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int plv {
      get { return _plv; }
      set { _plv = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"vlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vlv {
      get { return _vlv; }
      set { _vlv = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sceneName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sceneName {
      get { return _sceneName; }
      set { _sceneName = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"offline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int offline {
      get { return _offline; }
      set { _offline = value; }
    }
    /// <summary>
    /// Compared against the constants above. A value of 0 (RELATION_NULL) matches the DefaultValue
    /// and is not written, so an absent field and a zero relation read back the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"relation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int relation {
      get { return _relation; }
      set { _relation = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags in extensionObject so they are written back out with the
    /// message.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
