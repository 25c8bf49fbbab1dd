/*
 * Carries a single activityId as protobuf field 1, encoded as a varint. A value of 0 matches the
 * DefaultValue and is left off the wire, so a reader that gets no field 1 keeps 0.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"FestivalInfo")]
  public class FestivalInfo : IExtensible
  {
    private int _activityId = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
