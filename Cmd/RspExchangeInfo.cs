/*
 * Holds an optional Message, an awardType int, a Player, a HallRspForOpenBag and a nested
 * RspTurnoverCardInfo in fields 1 to 5, plus repeated BagItem entries in field 6. The reference
 * fields default to null and are skipped when unset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"RspExchangeInfo")]
  public class RspExchangeInfo : IExtensible
  {
    private Message _msg = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
    public Message msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// A zero awardType is omitted on write and reads back as zero.
    /// </summary>
    private int _awardType = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name = @"awardType", DataFormat = DataFormat.TwosComplement)]
    public int awardType
    {
      get { return _awardType; }
      set { _awardType = value; }
    }
    private Player _player = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
    public Player player
    {
      get { return _player; }
      set { _player = value; }
    }
    private HallRspForOpenBag _bag = null;
    [DefaultValue(null)]
    [ProtoMember(4, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
    public HallRspForOpenBag bag
    {
      get { return _bag; }
      set { _bag = value; }
    }
    /// <summary>
    /// Nests a whole RspTurnoverCardInfo, which carries its own BagItem list apart from this
    /// class's item list.
    /// </summary>
    private RspTurnoverCardInfo _rspTurnoverCardInfo = null;
    [DefaultValue(null)]
    [ProtoMember(5, IsRequired = false, Name = @"rspTurnoverCardInfo", DataFormat = DataFormat.Default)]
    public RspTurnoverCardInfo rspTurnoverCardInfo
    {
      get { return _rspTurnoverCardInfo; }
      set { _rspTurnoverCardInfo = value; }
    }
    /// <summary>
    /// The list is get-only, so its contents come from adding to it. Received BagItem entries are
    /// appended in wire order.
    /// </summary>
    private readonly List<BagItem> _item = new List<BagItem>();
    [ProtoMember(6, Name = @"item", DataFormat = DataFormat.Default)]
    public List<BagItem> item
    {
      get { return _item; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
