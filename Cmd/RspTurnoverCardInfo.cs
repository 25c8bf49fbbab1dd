/*
 * Groups a timeShow string, an optional nested Price, a freeTota int and a detail string in fields
 * 1 to 4, with repeated BagItem entries in field 5. RspExchangeInfo embeds this type as its field
 * 5.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"RspTurnoverCardInfo")]
  public class RspTurnoverCardInfo : IExtensible
  {
    private string _timeShow = "";
    [DefaultValue("")]
    [ProtoMember(1, IsRequired = false, Name = @"timeShow", DataFormat = DataFormat.Default)]
    public string timeShow
    {
      get { return _timeShow; }
      set { _timeShow = value; }
    }
    /// <summary>
    /// price is null by default. When unset the field is skipped, so readers check for null before
    /// using price.
    /// </summary>
    private Price _price = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = @"price", DataFormat = DataFormat.Default)]
    public Price price
    {
      get { return _price; }
      set { _price = value; }
    }
    /// <summary>
    /// A zero freeTota is omitted on write and reads back as zero.
    /// </summary>
    private int _freeTota = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name = @"freeTota", DataFormat = DataFormat.TwosComplement)]
    public int freeTota
    {
      get { return _freeTota; }
      set { _freeTota = value; }
    }
    private string _detail = "";
    [DefaultValue("")]
    [ProtoMember(4, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
    public string detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    /// <summary>
    /// The list is empty by default and never null. Entries are appended in wire order as they are
    /// read.
    /// </summary>
    private readonly List<BagItem> _item = new List<BagItem>();
    [ProtoMember(5, Name = @"item", DataFormat = DataFormat.Default)]
    public List<BagItem> item
    {
      get { return _item; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
