/*
 * Holds one timeLimit int in varint field 1. Zero matches the DefaultValue and is omitted, so an
 * instance left at zero serializes to zero bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleStart")]
  public class HeroBattleStart : IExtensible
  {
    private int _timeLimit = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"timeLimit", DataFormat = DataFormat.TwosComplement)]
    public int timeLimit
    {
      get { return _timeLimit; }
      set { _timeLimit = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
