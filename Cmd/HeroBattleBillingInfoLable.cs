/*
 * Groups billing entries under one level. Field 2 repeats HeroBattleBillingInfo, field 3 holds one
 * separate billing entry, and field 4 holds a pvpTitle string. HeroBattleBillingRes sends a list
 * of these groups.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleBillingInfoLable")]
  public class HeroBattleBillingInfoLable : IExtensible
  {
    private int _level = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(1, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// The list is readonly with no setter, so protobuf-net fills it by adding to the existing list
    /// on read. Deserializing into a reused instance appends to the items already there.
    /// </summary>
    private readonly List<HeroBattleBillingInfo> _infos = new List<HeroBattleBillingInfo>();
    [ProtoMember(2, Name = @"infos", DataFormat = DataFormat.Default)]
    public List<HeroBattleBillingInfo> infos
    {
      get { return _infos; }
    }
  
    private HeroBattleBillingInfo _billing = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name = @"billing", DataFormat = DataFormat.Default)]
    public HeroBattleBillingInfo billing
    {
      get { return _billing; }
      set { _billing = value; }
    }
    /// <summary>
    /// An empty string equals the DefaultValue and is not written. A null value is skipped as well.
    /// </summary>
    private string _pvpTitle = "";
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name = @"pvpTitle", DataFormat = DataFormat.Default)]
    public string pvpTitle
    {
      get { return _pvpTitle; }
      set { _pvpTitle = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
