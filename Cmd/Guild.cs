/*
 * Declares three protobuf-net message contracts for guild traffic. The first carries a single
 * guild id. The second carries a Message with the owner id, member display records, an int list
 * and three guild-wide numbers. The third carries only a Message. Each property is bound to a
 * fixed wire tag, unknown tags are kept in a lazily created extension object so they survive a
 * decode-encode round trip, and the classes hold no logic beyond storage.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildInviteReq")]
  public partial class GuildInviteReq : global::ProtoBuf.IExtensible {
    /// <summary>
    /// Stays null until protobuf-net meets a tag this class does not declare, or a caller asks with
    /// createIfMissing set, so ordinary messages carry no extra object.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    private int _guildId = default(int);

    /// <summary>
    /// The DefaultValue equals the field's initial 0, so protobuf-net leaves a 0 id off the wire
    /// and a receiver cannot tell it from an absent one. A non-zero id such as 300 is written as
    /// key byte 0x08 (tag 1, varint) followed by 0xAC 0x02.
    /// </summary>
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildId {
      get { return _guildId; }
      set { _guildId = value; }
    }
    
    #region IExtensible
    /// <summary>
    /// Explicit interface implementation, reachable only through an IExtensible reference;
    /// Extensible.GetExtensionObject creates the store through the ref field when createIfMissing
    /// is true and otherwise hands back whatever is already there, possibly null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberGetListRsp")]
  public partial class GuildMemberGetListRsp : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private Cmd.Message _msg = null;
    private long _guildOwnerCid = default(long);
    /// <summary>
    /// Created with the instance and never reassigned, so the getter never yields null.
    /// protobuf-net adds decoded elements through the getter, and merging a second payload into the
    /// same object appends to the list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.CharacterShow> _characterShow = new global::System.Collections.Generic.List<Cmd.CharacterShow>();
    /// <summary>
    /// No IsPacked flag is set, so each entry is written with its own tag 4 key; a negative entry
    /// costs ten bytes as a TwosComplement varint.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _lastOnline = new global::System.Collections.Generic.List<int>();
    private int _guildNumberLimit = 0;
    private int _guildPower = default(int);
    private int _guildBilling = default(int);
    
    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(long))]
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildOwnerCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long guildOwnerCid {
      get { return _guildOwnerCid; }
      set { _guildOwnerCid = value; }
    }
    [global::ProtoBuf.ProtoMember(3, Name=@"characterShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.CharacterShow> characterShow {
      get { return _characterShow; }
    }
    
    [global::ProtoBuf.ProtoMember(4, Name=@"lastOnline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lastOnline {
      get { return _lastOnline; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildNumberLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildNumberLimit {
      get { return _guildNumberLimit; }
      set { _guildNumberLimit = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guildPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildPower {
      get { return _guildPower; }
      set { _guildPower = value; }
    }
    
    [global::System.ComponentModel.DefaultValue(default(int))]
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guildBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildBilling {
      get { return _guildBilling; }
      set { _guildBilling = value; }
    }
    
    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMsgRsp")]
  public partial class GuildMsgRsp : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// A null msg is skipped when encoding and stays null after decoding a payload without tag 1,
    /// so readers have to expect null here.
    /// </summary>
    private Cmd.Message _msg = null;

    [global::System.ComponentModel.DefaultValue(null)]
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Cmd.Message msg {
      get { return _msg; }
      set { _msg = value; }
    }

    #region IExtensible
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    #endregion
  }
}
