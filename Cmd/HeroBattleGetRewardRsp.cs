/*
 * Holds a Message, a Player and a HallRspForOpenBag as optional nested fields 1 to 3. Each stays
 * null unless the sender sets it, and null members are skipped on write, so a receiver checks each
 * one before use.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleGetRewardRsp")]
  public class HeroBattleGetRewardRsp : IExtensible
  {
    private Message _msg = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
    public Message msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private Player _player = null;
    [DefaultValue(null)]
    [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
    public Player player
    {
      get { return _player; }
      set { _player = value; }
    }
    private HallRspForOpenBag _bag = null;
    [DefaultValue(null)]
    [ProtoMember(3, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
    public HallRspForOpenBag bag
    {
      get { return _bag; }
      set { _bag = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
