/*
 * Holds one 64-bit cid as protobuf field 1. TwosComplement writes it as a plain varint, so a
 * negative cid takes ten bytes and zero is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBatthleQuit")]
  public class HeroBatthleQuit : IExtensible
  {
    private long _cid = default(long);
    [DefaultValue(default(long))]
    [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
    public long cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
