/*
 * Wraps a single optional Message in field 1. When it is null nothing is written, and the message
 * serializes to zero bytes unless extension data is attached.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleQuitRsp")]
  public class HeroBattleQuitRsp : IExtensible
  {
    private Message _msg = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
    public Message msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
