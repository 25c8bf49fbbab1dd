/*
 * Holds one activity_id as protobuf field 1. Its Name uses an underscore, unlike activityId
 * elsewhere, but the wire uses only the tag number 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleGetReward")]
  public class HeroBattleGetReward : IExtensible
  {
    private int _activity_id = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"activity_id", DataFormat = DataFormat.TwosComplement)]
    public int activity_id
    {
      get { return _activity_id; }
      set { _activity_id = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
