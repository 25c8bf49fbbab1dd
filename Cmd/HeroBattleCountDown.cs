/*
 * Holds a single remainTime int as protobuf varint field 1. A zero value equals the DefaultValue
 * and is not written, and a reader that gets no field 1 keeps the zero initializer.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleCountDown")]
  public class HeroBattleCountDown : IExtensible
  {
    private int _remainTime = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
    public int remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
