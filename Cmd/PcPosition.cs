/*
 * Pairs an id with a position in a protobuf-net message. pos starts null and stays null when the
 * sender leaves it out, and an id of 0 is not written.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PcPosition")]
  public class PcPosition : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long _cid = default(long);
    private Cmd.Position _pos = default(Cmd.Position);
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
    /// <summary>
    /// Keeps fields with unknown tags so they are written back out on re-serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
