/*
 * Describes an NPC as a protobuf-net message: an id, a position, a resource id, a name and an int
 * refresh flag, plus four repeated fields for function ids, missions, items for sale and talk
 * entries. The nested SellItem message wraps a bag item with a type and an effect flag, and
 * itemArr holds it. All four lists are created with the object and have no setter, so protobuf-net
 * adds decoded elements to them in place. Reading into a reused instance appends after whatever
 * they already hold.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PNPC")]
  public class PNPC : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long _cid = default(long);
    private Cmd.Position _pos = default(Cmd.Position);
    private int _res_id = default(int);
    private readonly global::System.Collections.Generic.List<int> _funcIdArr = new global::System.Collections.Generic.List<int>();
    private readonly global::System.Collections.Generic.List<Cmd.Mission> _missions = new global::System.Collections.Generic.List<Cmd.Mission>();
    private string _name = "";
    /// <summary>
    /// The unqualified SellItem resolves to the nested class declared below, since a nested type is
    /// found before types in the enclosing namespace.
    /// </summary>
    private readonly global::System.Collections.Generic.List<SellItem> _itemArr = new global::System.Collections.Generic.List<SellItem>();
    private int _needRefresh = default(int);
    private readonly global::System.Collections.Generic.List<Cmd.Talk> _talk = new global::System.Collections.Generic.List<Cmd.Talk>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position pos {
      get { return _pos; }
      set { _pos = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"res_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int res_id {
      get { return _res_id; }
      set { _res_id = value; }
    }
    /// <summary>
    /// Packed: all ids share one key 0x22, that is (4 &lt;&lt; 3) | 2, then a byte length, then the
    /// varints back to back. So [1, 2, 300] becomes 22 04 01 02 AC 02. The other lists here are
    /// written one element per key.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, Name=@"funcIdArr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
    public global::System.Collections.Generic.List<int> funcIdArr {
      get { return _funcIdArr; }
    }
  
    /// <summary>
    /// Each Mission is written as its own length-delimited entry under key 0x2A, that is (5
    /// &lt;&lt; 3) | 2.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, Name=@"missions", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.Mission> missions {
      get { return _missions; }
    }
  
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get { return _name; }
      set { _name = value; }
    }
    [global::ProtoBuf.ProtoMember(7, Name=@"itemArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<SellItem> itemArr {
      get { return _itemArr; }
    }
  
    /// <summary>
    /// An int used as a flag. 0 is omitted on write, so only a nonzero value reaches the receiver.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"needRefresh", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int needRefresh {
      get { return _needRefresh; }
      set { _needRefresh = value; }
    }
    [global::ProtoBuf.ProtoMember(9, Name=@"talk", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.Talk> talk {
      get { return _talk; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    /// <summary>
    /// Declared inside PNPC, so its C# name is Cmd.PNPC.SellItem, while its contract name stays
    /// SellItem.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SellItem")]
    public class SellItem : global::ProtoBuf.IExtensible {
      private global::ProtoBuf.IExtension extensionObject;
      private Cmd.BagItem _item = default(Cmd.BagItem);
      private int _type = default(int);
      private bool _effect = default(bool);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public Cmd.BagItem item {
        get { return _item; }
        set { _item = value; }
      }
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int type {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// A bool in Default format is a one-byte varint, 1 for true. false matches the DefaultValue
      /// and is not written.
      /// </summary>
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(default(bool))]
      public bool effect {
        get { return _effect; }
        set { _effect = value; }
      }
      /// <summary>
      /// Keeps fields with unknown tags for this nested message separately from those of the
      /// enclosing PNPC.
      /// </summary>
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  
  }
}
