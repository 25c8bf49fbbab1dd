/*
 * Carries no fields, so it serializes to zero bytes. Any unknown fields it reads are held in
 * extensionObject.
 */
using System;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleReady")]
  public class HeroBattleReady : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
