/*
 * Describes one skill as a protobuf-net message: id, level, key, a cooldown float, a list of
 * BuffState entries, a damage percentage float, an extra value and a combat power. BuffState is
 * the same message type that SkillState carries, so a buff's id and two floats use one layout in
 * both places. Every scalar field is optional and dropped from the wire while it is zero.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Skill")]
  public class Skill : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private int _id = default(int);
    private int _level = default(int);
    private int _key = default(int);
    /// <summary>
    /// Four fixed bytes under key 0x25; a cooldown of 0 is not sent and reads back as 0.
    /// </summary>
    private float _cd = default(float);
    /// <summary>
    /// Readonly list filled in place by protobuf-net. Each BuffState goes out as its own
    /// length-delimited entry under key 0x2A, that is (5 &lt;&lt; 3) | 2.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.BuffState> _buffState = new global::System.Collections.Generic.List<Cmd.BuffState>();
    /// <summary>
    /// Float sent as four fixed bytes under key 0x35, that is (6 &lt;&lt; 3) | 5. Nothing here
    /// fixes its scale, so 50 and 0.5 both pass through as given.
    /// </summary>
    private float _damagePercent = default(float);
    private int _extraVal = default(int);
    private int _combatPower = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level {
      get { return _level; }
      set { _level = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"key", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int key {
      get { return _key; }
      set { _key = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cd", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float cd {
      get { return _cd; }
      set { _cd = value; }
    }
    [global::ProtoBuf.ProtoMember(5, Name=@"buffState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.BuffState> buffState {
      get { return _buffState; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"damagePercent", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float damagePercent {
      get { return _damagePercent; }
      set { _damagePercent = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"extraVal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int extraVal {
      get { return _extraVal; }
      set { _extraVal = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"combatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int combatPower {
      get { return _combatPower; }
      set { _combatPower = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so they survive a read and a re-write.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
