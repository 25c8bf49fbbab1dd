/*
 * Pairs an activityId (field 1) with an exchangeId (field 2) in one protobuf message. Both are
 * varint ints whose zero value is omitted on write.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"GetFestivalInfo")]
  public class GetFestivalInfo : IExtensible
  {
    private int _activityId = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
    public int activityId
    {
      get { return _activityId; }
      set { _activityId = value; }
    }
    /// <summary>
    /// A zero here looks the same on the wire as a value that was never set, because the
    /// DefaultValue keeps it from being written.
    /// </summary>
    private int _exchangeId = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name = @"exchangeId", DataFormat = DataFormat.TwosComplement)]
    public int exchangeId
    {
      get { return _exchangeId; }
      set { _exchangeId = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
