/*
 * Gives a map id and two corner positions, bottom-left and top-right, as a protobuf-net message.
 * An id of 0 is not written.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MapInfo")]
  public class MapInfo : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _mapId = default(int);
    private Cmd.Position _map_bound_bottom_left = default(Cmd.Position);
    private Cmd.Position _map_bound_top_right = default(Cmd.Position);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    /// <summary>
    /// Both corners start null and stay null when absent, so code forming a bounds rectangle from
    /// them must check each one. Nothing here checks that the bottom-left corner lies below and to
    /// the left of the top-right one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"map_bound_bottom_left", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position map_bound_bottom_left {
      get { return _map_bound_bottom_left; }
      set { _map_bound_bottom_left = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"map_bound_top_right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position map_bound_top_right {
      get { return _map_bound_top_right; }
      set { _map_bound_top_right = value; }
    }
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
