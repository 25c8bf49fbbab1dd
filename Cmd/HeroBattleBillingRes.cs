/*
 * Carries the full billing listing as repeated field 1 of HeroBattleBillingInfoLable entries. An
 * empty list writes nothing, and reading such a message leaves labels empty rather than null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleBillingRes")]
  public class HeroBattleBillingRes : IExtensible
  {
    private readonly List<HeroBattleBillingInfoLable> _labels = new List<HeroBattleBillingInfoLable>();
    [ProtoMember(1, Name = @"labels", DataFormat = DataFormat.Default)]
    public List<HeroBattleBillingInfoLable> labels
    {
      get { return _labels; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
