/*
 * Pairs an id with a source position, a destination position and a float duration in a
 * protobuf-net message. Both positions start null and stay null when the sender omits them, so
 * readers must check them. duration is written as a fixed four-byte float and is skipped while it
 * is 0.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BeHitInfo")]
  public class BeHitInfo : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long _cid = default(long);
    private Cmd.Position _srcPos = default(Cmd.Position);
    private Cmd.Position _desPos = default(Cmd.Position);
    private float _duration = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"srcPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position srcPos {
      get { return _srcPos; }
      set { _srcPos = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"desPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position desPos {
      get { return _desPos; }
      set { _desPos = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float duration {
      get { return _duration; }
      set { _duration = value; }
    }
    /// <summary>
    /// Fields with unknown tags read from the wire land in extensionObject through this method and
    /// go back out when the message is written.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
