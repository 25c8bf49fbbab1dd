/*
 * Holds three strings, timeShow, detail and exchangeInfo, in fields 1 to 3, and a repeated
 * ActivityExchangeInfo list in field 4. Each string defaults to empty and is not written while
 * empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"RspFestivalInfo")]
  public class RspFestivalInfo : IExtensible
  {
    /// <summary>
    /// timeShow is kept as a plain string. This class does no parsing or formatting of it.
    /// </summary>
    private string _timeShow = "";
    [DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name = @"timeShow", DataFormat = DataFormat.Default)]
    public string timeShow
    {
      get { return _timeShow; }
      set { _timeShow = value; }
    }
    private string _detail = "";
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
    public string detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    private string _exchangeInfo = "";
    [DefaultValue("")]
    [ProtoMember(3, IsRequired = false, Name = @"exchangeInfo", DataFormat = DataFormat.Default)]
    public string exchangeInfo
    {
      get { return _exchangeInfo; }
      set { _exchangeInfo = value; }
    }
    /// <summary>
    /// The list is readonly and filled by adding to it. Deserializing appends entries, so reusing
    /// an instance for another read keeps the earlier ones.
    /// </summary>
    private readonly List<ActivityExchangeInfo> _infos = new List<ActivityExchangeInfo>();
    [ProtoMember(4, Name = @"infos", DataFormat = DataFormat.Default)]
    public List<ActivityExchangeInfo> infos
    {
      get { return _infos; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
