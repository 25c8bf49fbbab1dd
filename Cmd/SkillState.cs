/*
 * Groups, for one cid, an hp change and a current hp, a critical-hit int, a float, source and
 * destination positions, a duration and a list of BuffState entries in a protobuf-net message. It
 * reuses Position and BuffState, so those parts decode the same way as in BeHitInfo and Skill.
 * Both positions may be null, and every scalar at zero is left off the wire.
 */
namespace Cmd {
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SkillState")]
  public class SkillState : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    private long _cid = default(long);
    /// <summary>
    /// A long written with TwosComplement, so a negative change such as -5 is sign-extended and
    /// takes ten bytes, while +5 takes one. A change of 0 is not written at all.
    /// </summary>
    private long _hpChange = default(long);
    private int _criticalHit = default(int);
    /// <summary>
    /// Carried separately from hpChange; nothing here checks that the two agree. 0 is omitted and
    /// reads back as 0.
    /// </summary>
    private long _currHp = default(long);
    private float _bloodNum = default(float);
    private Cmd.Position _srcPos = default(Cmd.Position);
    private Cmd.Position _desPos = default(Cmd.Position);
    private float _duration = default(float);
    /// <summary>
    /// Readonly list filled in place. Each element goes under key 0x4A, that is (9 &lt;&lt; 3) | 2,
    /// as one length-delimited BuffState.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Cmd.BuffState> _buffState = new global::System.Collections.Generic.List<Cmd.BuffState>();
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long cid {
      get { return _cid; }
      set { _cid = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hpChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long hpChange {
      get { return _hpChange; }
      set { _hpChange = value; }
    }
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"criticalHit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int criticalHit {
      get { return _criticalHit; }
      set { _criticalHit = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"currHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long currHp {
      get { return _currHp; }
      set { _currHp = value; }
    }
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"bloodNum", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float bloodNum {
      get { return _bloodNum; }
      set { _bloodNum = value; }
    }
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"srcPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position srcPos {
      get { return _srcPos; }
      set { _srcPos = value; }
    }
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"desPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Cmd.Position desPos {
      get { return _desPos; }
      set { _desPos = value; }
    }
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float duration {
      get { return _duration; }
      set { _duration = value; }
    }
    [global::ProtoBuf.ProtoMember(9, Name=@"buffState", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<Cmd.BuffState> buffState {
      get { return _buffState; }
    }
    /// <summary>
    /// Keeps fields with unknown tags so they are written back out with the message.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
