/*
 * Holds one 64-bit cid as varint field 1. HeroBattleReqCompetitorRsp also carries a cid, but under
 * tag 2, so the two layouts are not interchangeable.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleReqCompetitor")]
  public class HeroBattleReqCompetitor : IExtensible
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
