/*
 * An empty protobuf message with no declared fields. Any fields it receives are kept only in the
 * extension object.
 */
using System;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleBillingReq")]
  public class HeroBattleBillingReq : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
