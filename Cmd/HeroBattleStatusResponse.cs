/*
 * Holds one remain_time int in varint field 1. It has the same shape as HeroBattleCountDown's
 * remainTime, since only the tag and type reach the wire. A zero is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleStatusResponse")]
  public class HeroBattleStatusResponse : IExtensible
  {
    private int _remain_time = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"remain_time", DataFormat = DataFormat.TwosComplement)]
    public int remain_time
    {
      get { return _remain_time; }
      set { _remain_time = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
