/*
 * Combines an optional Message (field 1) with a 64-bit cid (field 2) and an int position (field
 * 3). The Message is null by default and is skipped if unset. The numeric fields are varints that
 * are omitted when zero.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleReqCompetitorRsp")]
  public class HeroBattleReqCompetitorRsp : IExtensible
  {
    private Message _msg = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
    public Message msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private long _cid = default(long);
    [DefaultValue(default(long))]
    [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
    public long cid
    {
      get { return _cid; }
      set { _cid = value; }
    }
    /// <summary>
    /// A position of 0 is not written, so a receiver cannot tell 0 apart from a missing value.
    /// </summary>
    private int _position = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name = @"position", DataFormat = DataFormat.TwosComplement)]
    public int position
    {
      get { return _position; }
      set { _position = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
