/*
 * Plain data classes that protobuf-net turns into numbered wire fields and back, with no logic of
 * their own beyond property storage. Several reply shapes embed other contracts such as
 * HallRspForOpenBag, HallRspForOpenStorage, Player, Message and Price as nested length-prefixed
 * messages, so a single reply can carry whole updated snapshots. Every scalar member starts at 0,
 * "" or null, and a value equal to its DefaultValue is left off the wire, so a receiver cannot
 * tell "sent as zero" from "not sent". Repeated members are read-only lists that the serializer
 * fills in place. Each class keeps fields it does not recognise in a private extension slot so
 * that re-serializing preserves them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd {
  /// <summary>
  /// Reply shape with an optional Message, an attribute string, any number of Price entries and one
  /// separate lockPrice; field numbers 1 to 4 are the wire identity, so renaming a property is
  /// harmless but renumbering breaks existing peers.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForPreCleanAttrItem")]
  public class HallRspForPreCleanAttrItem : ProtoBuf.IExtensible {
    /// <summary>
    /// Reference members default to null; a null value writes nothing, and a decoded reply without
    /// field 1 leaves msg null, so readers must null-check before use.
    /// </summary>
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Message))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// Starts as "" rather than null and matches DefaultValue(""), so an empty attr is skipped on
    /// write and decodes back to "", while an absent field also reads as "".
    /// </summary>
    private string _attr = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string attr {
      get { return _attr; }
      set { _attr = value; }
    }
    /// <summary>
    /// No setter and readonly: protobuf-net appends each decoded element to this same list
    /// instance, and callers populate it with Add; each entry is written as its own field-3 record
    /// in list order, and an empty list writes nothing.
    /// </summary>
    private readonly System.Collections.Generic.List<Price> _price = new System.Collections.Generic.List<Price>();
    [global::ProtoBuf.ProtoMember(3, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Price> price {
      get { return _price; }
    }
  
    /// <summary>
    /// Kept apart from the price list under field 4 so the single value does not mix with the
    /// repeated entries.
    /// </summary>
    private Price _lockPrice = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lockPrice", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Price))]
    public Price lockPrice {
      get { return _lockPrice; }
      set { _lockPrice = value; }
    }
    /// <summary>
    /// Holds raw bytes of any field numbers this class does not declare, so a message from a peer
    /// with extra fields survives decode and re-encode unchanged.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Delegates to the Extensible helper, which creates the backing store only when
    /// createIfMissing is true and otherwise can hand back null when nothing unknown was read.
    /// </summary>
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request shape naming one item by a 64-bit serial id plus an int location code, with a list of
  /// attribute strings in lockAttr.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallCleanAttrItem")]
  public class HallCleanAttrItem : ProtoBuf.IExtensible {
    /// <summary>
    /// TwosComplement means plain varint encoding: small non-negative ids take few bytes, a
    /// negative id always takes ten, and 0 is not written at all.
    /// </summary>
    private long _fromSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fromSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long fromSerId {
      get { return _fromSerId; }
      set { _fromSerId = value; }
    }
    /// <summary>
    /// Int code whose meanings are set by the peers, not here; as with every scalar in this file, 0
    /// is the default and is omitted on the wire.
    /// </summary>
    private int _from = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int from {
      get { return _from; }
      set { _from = value; }
    }
    /// <summary>
    /// Strings are written one per field-3 record and read back in the same order; duplicates are
    /// kept as separate entries, since nothing here checks them.
    /// </summary>
    private readonly System.Collections.Generic.List<string> _lockAttr = new System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"lockAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<string> lockAttr {
      get { return _lockAttr; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply carrying an optional Message, an attribute string and an optional Player snapshot, each
  /// of which may be absent and so read as null or "".
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForCleanAttrItem")]
  public class HallRspForCleanAttrItem : ProtoBuf.IExtensible {
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Message))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    private string _attr = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string attr {
      get { return _attr; }
      set { _attr = value; }
    }
    /// <summary>
    /// Embedded Player message under field 3; when null nothing is written, and when present its
    /// own fields follow that contract's rules.
    /// </summary>
    private Player _player = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Player))]
    public Player player {
      get { return _player; }
      set { _player = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same two fields with the same numbers and formats as HallCleanAttrItem but without lockAttr,
  /// so bytes of that shape decode here with field 3 landing in the extension data instead of
  /// failing.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallSaveCleanAttr")]
  public class HallSaveCleanAttr : ProtoBuf.IExtensible {
    private long _fromSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fromSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long fromSerId {
      get { return _fromSerId; }
      set { _fromSerId = value; }
    }
    private int _from = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int from {
      get { return _from; }
      set { _from = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply that can carry an optional Message, a full HallRspForOpenBag snapshot and a Player
  /// snapshot together; any of the three can be null after decode.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForSaveCleanAttr")]
  public class HallRspForSaveCleanAttr : ProtoBuf.IExtensible {
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Message))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    /// <summary>
    /// Nested message reused as a field, so its whole content is sent length-prefixed under field 2
    /// rather than flattened into this message.
    /// </summary>
    private HallRspForOpenBag _bag = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(HallRspForOpenBag))]
    public HallRspForOpenBag bag {
      get { return _bag; }
      set { _bag = value; }
    }
    private Player _player = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Player))]
    public Player player {
      get { return _player; }
      set { _player = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Single-int request; with action left at 0 the encoded message is zero bytes long, which is
  /// still a valid message that decodes back to action 0.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallOpenStorage")]
  public class HallOpenStorage : ProtoBuf.IExtensible {
    private int _action = (int)0;
    /// <summary>
    /// default(int) is 0, matching the field initialiser, so the skip-on-default rule works as it
    /// does for the other ints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue(default(int))]
    public int action {
      get { return _action; }
      set { _action = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForOpenStorage")]
  public class HallRspForOpenStorage : ProtoBuf.IExtensible {
    /// <summary>
    /// Repeated BagItem entries in list order; an empty storage encodes to nothing and decodes to
    /// an empty, non-null list.
    /// </summary>
    private readonly System.Collections.Generic.List<BagItem> _itemArr = new System.Collections.Generic.List<BagItem>();
    [global::ProtoBuf.ProtoMember(1, Name=@"itemArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<BagItem> itemArr {
      get { return _itemArr; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request shape naming two positions, each as a serial id and an index, plus two int codes in
  /// source and target; all six are independent optional fields.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallStorageBagSwapItem")]
  public class HallStorageBagSwapItem : ProtoBuf.IExtensible {
    private long _srcSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"srcSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long srcSerId {
      get { return _srcSerId; }
      set { _srcSerId = value; }
    }
    /// <summary>
    /// Index 0 is the default and so is not written, but it decodes back to 0, so slot 0 still
    /// round-trips correctly.
    /// </summary>
    private int _srcIndex = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"srcIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int srcIndex {
      get { return _srcIndex; }
      set { _srcIndex = value; }
    }
    private long _targetSerId = (long)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long targetSerId {
      get { return _targetSerId; }
      set { _targetSerId = value; }
    }
    /// <summary>
    /// Paired with targetSerId the same way srcIndex pairs with srcSerId; nothing here checks that
    /// the two indexes or ids differ.
    /// </summary>
    private int _targetIndex = (int)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"targetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int targetIndex {
      get { return _targetIndex; }
      set { _targetIndex = value; }
    }
    /// <summary>
    /// Int codes sent as varints; any value, including negatives, passes through unchanged, as no
    /// range is enforced in this class.
    /// </summary>
    private int _source = (int)0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"source", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int source {
      get { return _source; }
      set { _source = value; }
    }
    private int _target = (int)0;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int target {
      get { return _target; }
      set { _target = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply that can carry an optional Message plus both a bag snapshot and a storage snapshot,
  /// letting one response refresh both sides after a move.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForStorageBagSwapItem")]
  public class HallRspForStorageBagSwapItem : ProtoBuf.IExtensible {
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Message))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    private HallRspForOpenBag _bag = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(HallRspForOpenBag))]
    public HallRspForOpenBag bag {
      get { return _bag; }
      set { _bag = value; }
    }
    /// <summary>
    /// Embeds the same HallRspForOpenStorage shape that other replies use, so its itemArr list
    /// follows the same append-on-decode behaviour.
    /// </summary>
    private HallRspForOpenStorage _storage = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"storage", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(HallRspForOpenStorage))]
    public HallRspForOpenStorage storage {
      get { return _storage; }
      set { _storage = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply holding a list of StorageBagPrice rows, one per entry, with no key uniqueness enforced;
  /// two rows with the same target and page are both kept.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForGetStorageBagExpandPrice")]
  public class HallRspForGetStorageBagExpandPrice : ProtoBuf.IExtensible {
    /// <summary>
    /// Element type is the nested class below, so the outer list and inner rows are serialized as
    /// field-1 records each wrapping one embedded message.
    /// </summary>
    private readonly System.Collections.Generic.List<HallRspForGetStorageBagExpandPrice.StorageBagPrice> _pageArr = new System.Collections.Generic.List<HallRspForGetStorageBagExpandPrice.StorageBagPrice>();
    [global::ProtoBuf.ProtoMember(1, Name=@"pageArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<HallRspForGetStorageBagExpandPrice.StorageBagPrice> pageArr {
      get { return _pageArr; }
    }
  
    /// <summary>
    /// Nested contract with its own field numbering starting at 1; its numbers do not clash with
    /// the outer class because each embedded message is decoded separately.
    /// </summary>
    [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"StorageBagPrice")]
    public class StorageBagPrice : ProtoBuf.IExtensible {
      private int _target = (int)0;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
      public int target {
        get { return _target; }
        set { _target = value; }
      }
      private int _page = (int)0;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
      public int page {
        get { return _page; }
        set { _page = value; }
      }
      /// <summary>
      /// Whole-number price carried as a varint; priceType is a separate int code, and both default
      /// to 0, which is omitted on write.
      /// </summary>
      private int _price = (int)0;
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
      public int price {
        get { return _price; }
        set { _price = value; }
      }
      private int _priceType = (int)0;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"priceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
      public int priceType {
        get { return _priceType; }
        set { _priceType = value; }
      }
      /// <summary>
      /// Each nested row has its own extension slot, separate from the outer message's slot further
      /// down.
      /// </summary>
      private ProtoBuf.IExtension extensionObject;
      ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    /// <summary>
    /// Outer extension slot; unknown fields at the outer level go here, while unknown fields inside
    /// a row stay with that row.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request with two ints, target and selectedRow; a row value of 0 is legal to send but is
  /// indistinguishable from omitting it.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallExpandStorageBag")]
  public class HallExpandStorageBag : ProtoBuf.IExtensible {
    private int _target = (int)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int target {
      get { return _target; }
      set { _target = value; }
    }
    private int _selectedRow = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"selectedRow", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int selectedRow {
      get { return _selectedRow; }
      set { _selectedRow = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply pairing an optional Message with an optional Player snapshot; either can be null after
  /// decode.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForExpandStorageBag")]
  public class HallRspForExpandStorageBag : ProtoBuf.IExtensible {
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(HallRspForOpenBag))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    private Player _player = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Player))]
    public Player player {
      get { return _player; }
      set { _player = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one item by serial id plus an int target code; both default to 0 and are
  /// omitted when unset.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallItemIsNew")]
  public class HallItemIsNew : ProtoBuf.IExtensible {
    private long _itemSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long itemSerId {
      get { return _itemSerId; }
      set { _itemSerId = value; }
    }
    private int _target = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int target {
      get { return _target; }
      set { _target = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one item by serial id and an int location code, with the same two-field shape
  /// as HallItemIsNew but a distinct contract name.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallPreImproveItem")]
  public class HallPreImproveItem : ProtoBuf.IExtensible {
    private long _itemSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long itemSerId {
      get { return _itemSerId; }
      set { _itemSerId = value; }
    }
    private int _from = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int from {
      get { return _from; }
      set { _from = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply with the widest set of fields in this file: a Message, an attribute string, prices,
  /// stone counts, success rates and numeric limits, fields 1 to 11, each optional.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForPreImproveItem")]
  public class HallRspForPreImproveItem : ProtoBuf.IExtensible {
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Message))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    private string _attr = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"attr", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue("")]
    public string attr {
      get { return _attr; }
      set { _attr = value; }
    }
    /// <summary>
    /// normalPrice and normalPriceType travel as separate varint ints; nothing here ties the two
    /// together or checks that the price is non-negative.
    /// </summary>
    private int _normalPrice = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"normalPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int normalPrice {
      get { return _normalPrice; }
      set { _normalPrice = value; }
    }
    private int _normalPriceType = (int)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"normalPriceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int normalPriceType {
      get { return _normalPriceType; }
      set { _normalPriceType = value; }
    }
    private int _neededStone = (int)0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"neededStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int neededStone {
      get { return _neededStone; }
      set { _neededStone = value; }
    }
    /// <summary>
    /// FixedSize for a float means the value always takes exactly four bytes on the wire, unlike
    /// the varint ints; 0.0 is the default and is not written.
    /// </summary>
    private float _normalSuccRate = default(float);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"normalSuccRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float normalSuccRate {
      get { return _normalSuccRate; }
      set { _normalSuccRate = value; }
    }
    /// <summary>
    /// Same fixed four-byte float encoding as normalSuccRate; the class stores whatever value was
    /// sent and applies no range check, so values outside 0 to 1 also pass through.
    /// </summary>
    private float _superSuccRate = default(float);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"superSuccRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float superSuccRate {
      get { return _superSuccRate; }
      set { _superSuccRate = value; }
    }
    /// <summary>
    /// imprStoneAmount, neededStone and maxStoneNum are independent ints; nothing in this class
    /// checks one against another.
    /// </summary>
    private int _imprStoneAmount = (int)0;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"imprStoneAmount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int imprStoneAmount {
      get { return _imprStoneAmount; }
      set { _imprStoneAmount = value; }
    }
    private int _nextCombatPower = (int)0;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"nextCombatPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int nextCombatPower {
      get { return _nextCombatPower; }
      set { _nextCombatPower = value; }
    }
    private int _maxStoneNum = (int)0;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"maxStoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int maxStoneNum {
      get { return _maxStoneNum; }
      set { _maxStoneNum = value; }
    }
    /// <summary>
    /// Third fixed-size float, sent as field 11 after the int fields; field order in the class does
    /// not affect decoding, which goes by field number.
    /// </summary>
    private float _stoneSingleRate = default(float);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"stoneSingleRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize), global::System.ComponentModel.DefaultValue(default(float))]
    public float stoneSingleRate {
      get { return _stoneSingleRate; }
      set { _stoneSingleRate = value; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming one item by serial id and location code, plus three more ints: method,
  /// autoSupplyImprStone and stoneNum.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallImproveItem")]
  public class HallImproveItem : ProtoBuf.IExtensible {
    private long _itemSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"itemSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long itemSerId {
      get { return _itemSerId; }
      set { _itemSerId = value; }
    }
    private int _from = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int from {
      get { return _from; }
      set { _from = value; }
    }
    private int _method = (int)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"method", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int method {
      get { return _method; }
      set { _method = value; }
    }
    /// <summary>
    /// Carried as an int rather than bool, so any value passes through; 0 is the default and is
    /// left off the wire.
    /// </summary>
    private int _autoSupplyImprStone = (int)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"autoSupplyImprStone", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int autoSupplyImprStone {
      get { return _autoSupplyImprStone; }
      set { _autoSupplyImprStone = value; }
    }
    /// <summary>
    /// Requested count sent as a varint; a negative count would encode in ten bytes and is not
    /// rejected here.
    /// </summary>
    private int _stoneNum = (int)0;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"stoneNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int stoneNum {
      get { return _stoneNum; }
      set { _stoneNum = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Reply that can carry an optional Message with updated Player and HallRspForOpenBag snapshots;
  /// any of the three may be null after decode.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallRspForImproveItem")]
  public class HallRspForImproveItem : ProtoBuf.IExtensible {
    private Message _msg = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Message))]
    public Message msg {
      get { return _msg; }
      set { _msg = value; }
    }
    private Player _player = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(Player))]
    public Player player {
      get { return _player; }
      set { _player = value; }
    }
    private HallRspForOpenBag _bag = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(default(HallRspForOpenBag))]
    public HallRspForOpenBag bag {
      get { return _bag; }
      set { _bag = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Request naming two items, each as a serial id plus an int location code: fields 1 and 2 for
  /// the first item, fields 3 and 4 for the second.
  /// </summary>
  [global::System.Serializable, ProtoBuf.ProtoContract(Name=@"HallPreInheritItem")]
  public class HallPreInheritItem : ProtoBuf.IExtensible {
    private long _fromSerId = (long)0;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fromSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long fromSerId {
      get { return _fromSerId; }
      set { _fromSerId = value; }
    }
    private int _from = (int)0;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int from {
      get { return _from; }
      set { _from = value; }
    }
    /// <summary>
    /// Second item's id, separate from fromSerId; the class does not check that the two ids differ
    /// or are non-zero.
    /// </summary>
    private long _targetSerId = (long)0;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"targetSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((long)0)]
    public long targetSerId {
      get { return _targetSerId; }
      set { _targetSerId = value; }
    }
    private int _target = (int)0;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), global::System.ComponentModel.DefaultValue((int)0)]
    public int target {
      get { return _target; }
      set { _target = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
