/*
 * Three-field protobuf-net message: an int id and two floats, each optional and left off the wire
 * while it equals zero. A receiver therefore cannot tell an explicit 0 from an absent field.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"BuffState")]
  public class BuffState : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _id = default(int);
    private float _left_time = default(float);
    private float _showNum = default(float);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// FixedSize float: key (2 &lt;&lt; 3) | 5 = 0x15 followed by four little-endian bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"left_time", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float left_time {
      get { return _left_time; }
      set { _left_time = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"showNum", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float showNum {
      get { return _showNum; }
      set { _showNum = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so they survive a read and a re-write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
