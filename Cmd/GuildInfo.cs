/*
 * Describes one guild as a protobuf-net message with six optional fields: an id, a name, a member
 * limit, a power value, a billing value and a pid. Ints and the long are encoded as plain varints
 * and strings as length-prefixed UTF-8. Any field still at 0 or an empty string is left out on
 * write.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildInfo")]
  public class GuildInfo : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _guildId = default(int);
    private string _guildName = "";
    /// <summary>
    /// Only carried, not checked against any count here. A limit of 0 is not written and reads back
    /// the same as an absent field.
    /// </summary>
    private int _guildNumberLimit = default(int);
    /// <summary>
    /// A long rather than an int, so power can exceed int.MaxValue (2,147,483,647). A value of 2^31
    /// takes five varint bytes.
    /// </summary>
    private long _guildPower = default(long);
    private int _guildBilling = default(int);
    private int _pid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildId {
      get { return _guildId; }
      set { _guildId = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildName {
      get { return _guildName; }
      set { _guildName = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"guildNumberLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildNumberLimit {
      get { return _guildNumberLimit; }
      set { _guildNumberLimit = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"guildPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long guildPower {
      get { return _guildPower; }
      set { _guildPower = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"guildBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildBilling {
      get { return _guildBilling; }
      set { _guildBilling = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pid {
      get { return _pid; }
      set { _pid = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so they survive a round trip through this class.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
