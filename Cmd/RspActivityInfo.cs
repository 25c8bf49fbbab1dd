/*
 * Returns a list of activity entries in repeated field 1. Each entry is a nested ActivityInfo with
 * ten optional fields: an icon id, a title, type and id ints, a button status, two level ranges
 * and feeTimes. The nested tags 1 to 10 are numbered separately from the outer tag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
  [Serializable, ProtoContract(Name = @"RspActivityInfo")]
  public class RspActivityInfo : IExtensible
  {
    /// <summary>
    /// The nested type is a ProtoContract of its own. All its int fields use varint encoding and
    /// drop zero values on write, so an entry with every int at zero writes only its title, if that
    /// is non-empty.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ActivityInfo")]
    public class ActivityInfo : IExtensible
    {
      private int _iconId = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(1, IsRequired = false, Name = @"iconId", DataFormat = DataFormat.TwosComplement)]
      public int iconId
      {
        get { return _iconId; }
        set { _iconId = value; }
      }
      /// <summary>
      /// The title defaults to an empty string and is omitted while empty, so an untitled entry
      /// reads back as empty, not null.
      /// </summary>
      private string _title = "";
      [DefaultValue("")]
      [ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
      public string title
      {
        get { return _title; }
        set { _title = value; }
      }
      private int _activityType = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(3, IsRequired = false, Name = @"activityType", DataFormat = DataFormat.TwosComplement)]
      public int activityType
      {
        get { return _activityType; }
        set { _activityType = value; }
      }
      private int _activityId = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(4, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
      public int activityId
      {
        get { return _activityId; }
        set { _activityId = value; }
      }
      private int _buttonStatus = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(5, IsRequired = false, Name = @"buttonStatus", DataFormat = DataFormat.TwosComplement)]
      public int buttonStatus
      {
        get { return _buttonStatus; }
        set { _buttonStatus = value; }
      }
      /// <summary>
      /// showLvMin and showLvMax form one range, and useLvMin and useLvMax form another. Nothing
      /// here orders them, so a minimum above its maximum passes through unchanged.
      /// </summary>
      private int _showLvMin = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(6, IsRequired = false, Name = @"showLvMin", DataFormat = DataFormat.TwosComplement)]
      public int showLvMin
      {
        get { return _showLvMin; }
        set { _showLvMin = value; }
      }
      private int _showLvMax = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(7, IsRequired = false, Name = @"showLvMax", DataFormat = DataFormat.TwosComplement)]
      public int showLvMax
      {
        get { return _showLvMax; }
        set { _showLvMax = value; }
      }
      private int _useLvMin = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(8, IsRequired = false, Name = @"useLvMin", DataFormat = DataFormat.TwosComplement)]
      public int useLvMin
      {
        get { return _useLvMin; }
        set { _useLvMin = value; }
      }
      private int _useLvMax = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(9, IsRequired = false, Name = @"useLvMax", DataFormat = DataFormat.TwosComplement)]
      public int useLvMax
      {
        get { return _useLvMax; }
        set { _useLvMax = value; }
      }
      /// <summary>
      /// feeTimes is a plain int like the others. Zero is omitted and reads back as zero.
      /// </summary>
      private int _feeTimes = default(int);
      [DefaultValue(default(int))]
      [ProtoMember(10, IsRequired = false, Name = @"feeTimes", DataFormat = DataFormat.TwosComplement)]
      public int feeTimes
      {
        get { return _feeTimes; }
        set { _feeTimes = value; }
      }
      private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
    /// <summary>
    /// The list is created once and exposed without a setter. Reading a message appends each
    /// ActivityInfo in wire order, and an empty list writes no bytes.
    /// </summary>
    private readonly List<RspActivityInfo.ActivityInfo> _activity = new List<RspActivityInfo.ActivityInfo>();
    [ProtoMember(1, Name = @"activity", DataFormat = DataFormat.Default)]
    public List<RspActivityInfo.ActivityInfo> activity
    {
      get { return _activity; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
