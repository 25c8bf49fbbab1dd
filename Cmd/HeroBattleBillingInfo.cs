/*
 * Describes one billing entry: a nested CharacterShow message plus rank and sumPoint ints, as
 * optional protobuf fields 1 to 3. HeroBattleBillingInfoLable carries lists of these.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"HeroBattleBillingInfo")]
  public class HeroBattleBillingInfo : IExtensible
  {
    /// <summary>
    /// Left null, this member is skipped when serializing. After reading a message without field 1
    /// it stays null, so readers must check it before use.
    /// </summary>
    private CharacterShow _characterShow = null;
    [DefaultValue(null)]
    [ProtoMember(1, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
    public CharacterShow characterShow
    {
      get { return _characterShow; }
      set { _characterShow = value; }
    }
    private int _rank = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(2, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private int _sumPoint = default(int);
    [DefaultValue(default(int))]
    [ProtoMember(3, IsRequired = false, Name = @"sumPoint", DataFormat = DataFormat.TwosComplement)]
    public int sumPoint
    {
      get { return _sumPoint; }
      set { _sumPoint = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
