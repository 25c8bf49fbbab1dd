/*
 * Packs rank, totalPoint, point and result as optional varint ints in fields 1 to 4, and reward
 * items as repeated BagItem field 5. Each int that is zero is omitted when written and reads back
 * as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleGameOver")]
  public class HeroBattleGameOver : IExtensible
  {
    private int _rank = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _totalPoint = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name = @"totalPoint", DataFormat = DataFormat.TwosComplement)]
    public int totalPoint
    {
      get { return _totalPoint; }
      set { _totalPoint = value; }
    }
    /// <summary>
    /// point and totalPoint are separate fields. Nothing in this class keeps totalPoint in step
    /// with point, so senders set both.
    /// </summary>
    private int _point = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name = @"point", DataFormat = DataFormat.TwosComplement)]
    public int point
    {
      get { return _point; }
      set { _point = value; }
    }
    private int _result = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(4, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    /// <summary>
    /// The list is get-only, so senders add BagItem entries to it instead of assigning a new list.
    /// protobuf-net appends each received entry in wire order.
    /// </summary>
    private readonly List<BagItem> _reward = new List<BagItem>();
    [ProtoMember(5, Name = @"reward", DataFormat = DataFormat.Default)]
    public List<BagItem> reward
    {
      get { return _reward; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
