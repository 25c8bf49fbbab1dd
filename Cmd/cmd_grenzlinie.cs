/*
 * Declares protobuf-net message classes that only carry data; serialisation is done entirely by
 * protobuf-net reading the attributes. Each public property is bound to a numbered field by
 * ProtoMember. Most scalars are backed by a private field that starts at the value named in its
 * DefaultValue attribute, so protobuf-net leaves that field out of the output while it is
 * unchanged. Each repeated field is a get-only property over a readonly list, which
 * deserialisation fills in place. Every class implements IExtensible, so fields with unknown tags
 * are kept and written back when the object is serialised again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd {
    /// <summary>
    /// This is the widest message here: 29 optional members with tags 1 to 29 and no gaps. It mixes
    /// nested messages, int, float and bool scalars, and seven repeated lists. The tag numbers and
    /// DataFormat values fix the wire layout, so changing either breaks compatibility with peers
    /// that use the current numbering.
    /// </summary>
    [Serializable, ProtoContract(Name = "GlRspForFirstEnterScene")]
    public class GlRspForFirstEnterScene : IExtensible
  {

    /// <summary>
    /// A nested message left null is not written at all. A reader that gets no tag 1 keeps the null
    /// from the field initialiser, so consumers must null-check msg before use.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name = "msg", DataFormat = global::ProtoBuf.DataFormat.Default)][DefaultValue(null)]
    public Message msg
    {
      get
      {
        return this._msg;
      }
      set
      {
        this._msg = value;
      }
    }

    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small positive values take one or two
    /// bytes, but a negative value is sign-extended to ten bytes. Switching to ZigZag would change
    /// the bytes, so peers would misread each other.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = "sceneId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)][DefaultValue(0)]
    public int sceneId
    {
      get
      {
        return this._sceneId;
      }
      set
      {
        this._sceneId = value;
      }
    }
    [DefaultValue(0)]
    [ProtoMember(3, IsRequired = false, Name = "sceneType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sceneType
    {
      get
      {
        return this._sceneType;
      }
      set
      {
        this._sceneType = value;
      }
    }

    [ProtoMember(4, IsRequired = false, Name = "mapInfo", DataFormat = global::ProtoBuf.DataFormat.Default)][DefaultValue(null)]
    public MapInfo mapInfo
    {
      get
      {
        return this._mapInfo;
      }
      set
      {
        this._mapInfo = value;
      }
    }

    [ProtoMember(5, IsRequired = false, Name = "storageBagPrice", DataFormat = global::ProtoBuf.DataFormat.Default)][DefaultValue(null)]
    public HallRspForGetStorageBagExpandPrice storageBagPrice
    {
      get
      {
        return this._storageBagPrice;
      }
      set
      {
        this._storageBagPrice = value;
      }
    }

    [ProtoMember(6, IsRequired = false, Name = "player", DataFormat = global::ProtoBuf.DataFormat.Default)][DefaultValue(null)]
    public Player player
    {
      get
      {
        return this._player;
      }
      set
      {
        this._player = value;
      }
    }

    [ProtoMember(7, IsRequired = false, Name = "missionInfo", DataFormat = global::ProtoBuf.DataFormat.Default)][DefaultValue(null)]
    public MissionInfo missionInfo
    {
      get
      {
        return this._missionInfo;
      }
      set
      {
        this._missionInfo = value;
      }
    }

    /// <summary>
    /// The DefaultValue and the field initialiser must agree. If they differed, a fresh instance
    /// would serialise a value the reader then treats as its default, or would omit one the reader
    /// does not expect.
    /// </summary>
    [ProtoMember(8, IsRequired = false, Name = "professionDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue("")]
    public string professionDetail
    {
      get
      {
        return this._professionDetail;
      }
      set
      {
        this._professionDetail = value;
      }
    }

    [ProtoMember(9, IsRequired = false, Name = "guideNumberLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int guideNumberLimit
    {
      get
      {
        return this._guideNumberLimit;
      }
      set
      {
        this._guideNumberLimit = value;
      }
    }

    /// <summary>
    /// FixedSize writes the float as four little-endian bytes. Since the default is 0f, a value of
    /// exactly zero is not sent and reads back as 0 from the initialiser.
    /// </summary>
    [ProtoMember(10, IsRequired = false, Name = "stallRate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [DefaultValue(0f)]
    public float stallRate
    {
      get
      {
        return this._stallRate;
      }
      set
      {
        this._stallRate = value;
      }
    }

    /// <summary>
    /// There is no setter, so protobuf-net adds decoded elements to the list returned by the
    /// getter; the readonly initialiser guarantees that list is never null. Without IsPacked, each
    /// element is written with its own tag, and an empty list writes nothing.
    /// </summary>
    [ProtoMember(11, Name = "blackList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<long> blackList
    {
      get
      {
        return this._blackList;
      }
    }


    /// <summary>
    /// Each Bulletin element is written as a separate length-delimited entry under tag 12. Element
    /// order in the list is the order on the wire.
    /// </summary>
    [ProtoMember(12, Name = "bulletinList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<Bulletin> bulletinList
    {
      get
      {
        return this._bulletinList;
      }
    }


    [ProtoMember(13, Name = "popupBulletin", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<PopupBulletin> popupBulletin
    {
      get
      {
        return this._popupBulletin;
      }
    }

    [ProtoMember(14, IsRequired = false, Name = "drinkBloodBottleCD", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int drinkBloodBottleCD
    {
      get
      {
        return this._drinkBloodBottleCD;
      }
      set
      {
        this._drinkBloodBottleCD = value;
      }
    }

    /// <summary>
    /// This list is filled in place like the other get-only lists. Deserialising into an instance
    /// that already holds elements appends to them rather than replacing them.
    /// </summary>
    [ProtoMember(15, Name = "difficultyAction", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<DifficultyAction> difficultyAction
    {
      get
      {
        return this._difficultyAction;
      }
    }


    /// <summary>
    /// Each int is a separate tag-16 varint here, not a packed block, because IsPacked is not set.
    /// </summary>
    [ProtoMember(16, Name = "pidHpRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> pidHpRatio
    {
      get
      {
        return this._pidHpRatio;
      }
    }

    [ProtoMember(17, IsRequired = false, Name = "firstRechargeStatus", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int firstRechargeStatus
    {
      get
      {
        return this._firstRechargeStatus;
      }
      set
      {
        this._firstRechargeStatus = value;
      }
    }
    /// <summary>
    /// The order of the two attributes has no effect; only the ProtoMember tag and format decide
    /// how the field is encoded.
    /// </summary>
    [DefaultValue(0)]
    [ProtoMember(18, IsRequired = false, Name = "actionpointRecoverMinute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actionpointRecoverMinute
    {
      get
      {
        return this._actionpointRecoverMinute;
      }
      set
      {
        this._actionpointRecoverMinute = value;
      }
    }
    [DefaultValue(0)]
    [ProtoMember(19, IsRequired = false, Name = "lastActionpointRecoverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastActionpointRecoverTime
    {
      get
      {
        return this._lastActionpointRecoverTime;
      }
      set
      {
        this._lastActionpointRecoverTime = value;
      }
    }
    [DefaultValue(0)]
    [ProtoMember(20, IsRequired = false, Name = "actionpointExpRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actionpointExpRate
    {
      get
      {
        return this._actionpointExpRate;
      }
      set
      {
        this._actionpointExpRate = value;
      }
    }
    [DefaultValue(0)]
    [ProtoMember(21, IsRequired = false, Name = "actionpointItemRate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int actionpointItemRate
    {
      get
      {
        return this._actionpointItemRate;
      }
      set
      {
        this._actionpointItemRate = value;
      }
    }
    [DefaultValue(0)]
    [ProtoMember(22, IsRequired = false, Name = "hookTimeRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int hookTimeRemain
    {
      get
      {
        return this._hookTimeRemain;
      }
      set
      {
        this._hookTimeRemain = value;
      }
    }

    /// <summary>
    /// This repeated nested message is treated like the other lists: the getter exposes the
    /// readonly list, and decoding appends each HookTimeItem in wire order.
    /// </summary>
    [ProtoMember(23, Name = "hookTimePrice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<HookTimeItem> hookTimePrice
    {
      get
      {
        return this._hookTimePrice;
      }
    }

    [ProtoMember(24, IsRequired = false, Name = "disableRecharge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int disableRecharge
    {
      get
      {
        return this._disableRecharge;
      }
      set
      {
        this._disableRecharge = value;
      }
    }

    [ProtoMember(25, IsRequired = false, Name = "maxEquipmentLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int maxEquipmentLv
    {
      get
      {
        return this._maxEquipmentLv;
      }
      set
      {
        this._maxEquipmentLv = value;
      }
    }

    [ProtoMember(26, IsRequired = false, Name = "maxEquipmentQuality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int maxEquipmentQuality
    {
      get
      {
        return this._maxEquipmentQuality;
      }
      set
      {
        this._maxEquipmentQuality = value;
      }
    }

    [ProtoMember(27, Name = "functionList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public List<int> functionList
    {
      get
      {
        return this._functionList;
      }
    }
    /// <summary>
    /// The Default format writes a bool as a one-byte varint. Because the default is false, only
    /// true ever reaches the wire.
    /// </summary>
    [DefaultValue(false)]
    [ProtoMember(28, IsRequired = false, Name = "carnivalFlag", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool carnivalFlag
    {
      get
      {
        return this._carnivalFlag;
      }
      set
      {
        this._carnivalFlag = value;
      }
    }
    [DefaultValue(0)]
    [ProtoMember(29, IsRequired = false, Name = "selectStoneOpen", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int selectStoneOpen
    {
      get
      {
        return this._selectStoneOpen;
      }
      set
      {
        this._selectStoneOpen = value;
      }
    }

    /// <summary>
    /// This is an explicit interface implementation, so it is reachable only through IExtensible.
    /// Extensible.GetExtensionObject works on the ref to extensionObject: it creates and stores the
    /// holder only when createIfMissing is true, and otherwise returns whatever is already there.
    /// Unknown tags seen during decoding are stored here and written back out on the next
    /// serialisation.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

        /// <summary>
        /// Every initialiser in this block matches its DefaultValue, every reference starts null
        /// and every list starts empty. A new instance therefore serialises to zero bytes. Setting
        /// only sceneId = 5 produces two bytes: the key 0x10 (field 2 shifted left three, wire type
        /// 0) followed by 0x05.
        /// </summary>
        private Message _msg = null;
        private int _sceneId = (int)default;
        private int _sceneType = (int)default;
        private MapInfo _mapInfo = null;
        private HallRspForGetStorageBagExpandPrice _storageBagPrice = null;
        private Player _player = null;
        private MissionInfo _missionInfo = null;
        private string _professionDetail = "";
        private int _guideNumberLimit = default;
        private float _stallRate = default;
        /// <summary>
        /// These lists are readonly so the getters can never hand protobuf-net a null target to
        /// append into. Callers fill them through Add, not by assignment.
        /// </summary>
        private readonly List<long> _blackList = new List<long>();
        private readonly List<Bulletin> _bulletinList = new List<Bulletin>();
        private readonly List<PopupBulletin> _popupBulletin = new List<PopupBulletin>();
        private int _drinkBloodBottleCD = (int)default;
        private readonly List<DifficultyAction> _difficultyAction = new List<DifficultyAction>();
        private readonly List<int> _pidHpRatio = new List<int>();
        private int _firstRechargeStatus = (int)default;
        private int _actionpointRecoverMinute = (int)default;
        private int _lastActionpointRecoverTime = (int)default;
        private int _actionpointExpRate = (int)default;
        private int _actionpointItemRate = (int)default;
        private int _hookTimeRemain = (int)default;
        private readonly List<HookTimeItem> _hookTimePrice = new List<HookTimeItem>();
        private int _disableRecharge = (int)default;
        private int _maxEquipmentLv = (int)default;
        private int _maxEquipmentQuality = (int)default;
        private readonly List<int> _functionList = new List<int>();
        private bool _carnivalFlag = (bool)default;
        private int _selectStoneOpen = (int)default;
    /// <summary>
    /// This field stays null until GetExtensionObject is called with createIfMissing true.
    /// </summary>
    private IExtension extensionObject;
  }

  /// <summary>
  /// Both members are optional and start at their declared defaults, so a new instance with nothing
  /// set serialises to an empty message.
  /// </summary>
  [Serializable, ProtoContract(Name = "GlGetRandName")]
  public class GlGetRandName : IExtensible {

    [ProtoMember(1, IsRequired = false, Name = "uid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0L)]
    public long uid
    {
      get
      {
        return this._uid;
      }
      set
      {
        this._uid = value;
      }
    }
    /// <summary>
    /// A string is written length-delimited under tag 2: the key, then the UTF-8 byte count, then
    /// the bytes.
    /// </summary>
    [DefaultValue("")]
    [ProtoMember(2, IsRequired = false, Name = "version", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string version
    {
      get
      {
        return this._version;
      }
      set
      {
        this._version = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

        private long _uid = (long)default;
        private string _version = "";
    private IExtension extensionObject;
  }

  /// <summary>
  /// The single member is marked IsRequired and has no DefaultValue, so a value that has been set
  /// is written without first being compared against a default.
  /// </summary>
  [Serializable, ProtoContract(Name = "GlRspForGetRandName")]
  public class GlRspForGetRandName : IExtensible {

    [ProtoMember(1, IsRequired = true, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get
      {
        return this._name;
      }
      set
      {
        this._name = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }
    
        /// <summary>
        /// There is no initialiser, so name is null until it is assigned or decoded.
        /// </summary>
        private string _name;
    private IExtension extensionObject;
  }
  

    /// <summary>
    /// All three members are optional, with defaults of 0L, 0L and the same string value as their
    /// initialisers. Values left unchanged are omitted from the output.
    /// </summary>
    [Serializable, ProtoContract(Name = "GlDeleteCharacter")]
    public class GlDeleteCharacter : IExtensible
    {

        [ProtoMember(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long cid
        {
            get
            {
                return this._cid;
            }
            set
            {
                this._cid = value;
            }
        }

        /// <summary>
        /// Like cid, this long uses plain two's-complement varints. A positive id up to 127 costs
        /// one byte after the key, while -1 costs ten.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "userId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue(0L)]
        public long userId
        {
            get
            {
                return this._userId;
            }
            set
            {
                this._userId = value;
            }
        }
        [DefaultValue("")]
        [ProtoMember(3, IsRequired = false, Name = "version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string version
        {
            get
            {
                return this._version;
            }
            set
            {
                this._version = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private long _cid = default;
        private long _userId = default;
        private string _version = "";
        private IExtension extensionObject;
    }

    /// <summary>
    /// result defaults to 0 and so is not written when it is 0. A reader cannot tell an explicit 0
    /// from an absent field; both read back as 0.
    /// </summary>
    [Serializable, ProtoContract(Name = "GlRspForDeleteCharacter")]
    public class GlRspForDeleteCharacter : IExtensible
    {
        [DefaultValue(0)]
        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                return this._result;
            }
            set
            {
                this._result = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get
            {
                return this._msg;
            }
            set
            {
                this._msg = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private int _result = default;
        private Message _msg = null;
        private IExtension extensionObject;
    }

    /// <summary>
    /// A single optional long. An instance with cid left at 0 serialises to an empty message.
    /// </summary>
    [Serializable, ProtoContract(Name = "GlExitCharacter")]
    public class GlExitCharacter : IExtensible
    {
        [DefaultValue(0L)]
        [ProtoMember(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long cid
        {
            get
            {
                return this._cid;
            }
            set
            {
                this._cid = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private long _cid = default;
        private IExtension extensionObject;
    }

    /// <summary>
    /// The two optional members follow the same pattern: serId is a two's-complement varint, and
    /// name is written only when it differs from its initial value.
    /// </summary>
    [Serializable, ProtoContract(Name = "ChangeCharNameRequest")]
    public class ChangeCharNameRequest : IExtensible
    {

        [DefaultValue(0L)]
        [ProtoMember(1, IsRequired = false, Name = "serId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long serId
        {
            get
            {
                return this._serId;
            }
            set
            {
                this._serId = value;
            }
        }

        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

private long _serId = default;
        private string _name = "";
private IExtension extensionObject;
    }

    /// <summary>
    /// All three members are nested messages that default to null. Any that are not set are absent
    /// on the wire and null after decoding, so each one needs its own null check.
    /// </summary>
    [Serializable, ProtoContract(Name = "ChangeCharNameResponse")]
    public class ChangeCharNameResponse : IExtensible
    {
        [DefaultValue(null)]
        [ProtoMember(1, IsRequired = false, Name = "msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public Message msg
        {
            get
            {
                return this._msg;
            }
            set
            {
                this._msg = value;
            }
        }


        [ProtoMember(2, IsRequired = false, Name = "bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get
            {
                return this._bag;
            }
            set
            {
                this._bag = value;
            }
        }

        [ProtoMember(3, IsRequired = false, Name = "player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get
            {
                return this._player;
            }
            set
            {
                this._player = value;
            }
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        private Message _msg = null;
        private HallRspForOpenBag _bag = null;
        private Player _player = null;
        private IExtension extensionObject;
    }

  /// <summary>
  /// This combines a long id, an int and a repeated nested message. The list getter is how decoded
  /// SkillState entries arrive; there is no way to replace the list.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleSkillStates")]
  public class BattleSkillStates : IExtensible
  {
    [ProtoMember(1, IsRequired = false, Name = "attackerCid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0L)]
    public long attackerCid
    {
      get
      {
        return this._attackerCid;
      }
      set
      {
        this._attackerCid = value;
      }
    }

    [ProtoMember(2, IsRequired = false, Name = "sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int sid
    {
      get
      {
        return this._sid;
      }
      set
      {
        this._sid = value;
      }
    }

    [ProtoMember(3, Name = "skillStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<SkillState> skillStatus
    {
      get
      {
        return this._skillStatus;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

        private long _attackerCid = (long)default;
        private int _sid = (int)default;
        private readonly List<SkillState> _skillStatus = new List<SkillState>();
    private IExtension extensionObject;
  }

  /// <summary>
  /// The property name contains an underscore, unlike its siblings. The ProtoMember Name only
  /// affects schema output, not the bytes, which carry tag 1 alone.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleSingleModeInit")]
  public class BattleSingleModeInit : IExtensible
  {
    [ProtoMember(1, IsRequired = false, Name = "scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int scene_id
    {
      get
      {
        return this._scene_id;
      }
      set
      {
        this._scene_id = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

        private int _scene_id = (int)default;
    private IExtension extensionObject;
  }

  /// <summary>
  /// This holds only a repeated list of the nested BattlePcInitInfo type. Each entry is written as
  /// a length-delimited sub-message under tag 1.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattlePcInit")]
  public class BattlePcInit : IExtensible
  {
    [ProtoMember(1, Name = "pcInitInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattlePcInit.BattlePcInitInfo> pcInitInfo
    {
      get
      {
        return this._pcInitInfo;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    /// <summary>
    /// This is readonly and initialised so the get-only pcInitInfo property always returns a list
    /// protobuf-net can append to.
    /// </summary>
    private readonly List<BattlePcInit.BattlePcInitInfo> _pcInitInfo = new List<BattlePcInit.BattlePcInitInfo>();
    private IExtension extensionObject;

        /// <summary>
        /// The nested class has its own ProtoContract and extension object, so each list entry
        /// keeps its own unknown fields independently of the outer message. Code outside refers to
        /// it as BattlePcInit.BattlePcInitInfo.
        /// </summary>
        [Serializable, ProtoContract(Name = "BattlePcInitInfo")]
        public class BattlePcInitInfo : IExtensible
    {

      [ProtoMember(1, IsRequired = false, Name = "characterShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [DefaultValue(null)]
      public CharacterShow characterShow
      {
        get
        {
          return this._characterShow;
        }
        set
        {
          this._characterShow = value;
        }
      }

      [ProtoMember(2, IsRequired = false, Name = "combatAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [DefaultValue(null)]
      public CombatAttr combatAttr
      {
        get
        {
          return this._combatAttr;
        }
        set
        {
          this._combatAttr = value;
        }
      }

      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
      }

      private CharacterShow _characterShow = null;
      private CombatAttr _combatAttr = null;
      private IExtension extensionObject;
    }
  }

  /// <summary>
  /// This is the same shape as BattlePcInit: one repeated member whose element type is nested
  /// inside it and reached as BattleNpcResInit.BattleNPCResInfo.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleNpcResInit")]
  public class BattleNpcResInit : IExtensible
  {
    [ProtoMember(1, Name = "npcResInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleNpcResInit.BattleNPCResInfo> npcResInfo
    {
      get
      {
        return this._npcResInfo;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private readonly List<BattleNpcResInit.BattleNPCResInfo> _npcResInfo = new List<BattleNpcResInit.BattleNPCResInfo>();
    private IExtension extensionObject;

        /// <summary>
        /// All three ints are IsRequired and have no DefaultValue, so zeros are written too. An
        /// entry with meshID, matID and count all 0 encodes as six bytes: 08 00 10 00 18 00.
        /// </summary>
        [Serializable, ProtoContract(Name = "BattleNPCResInfo")]
        public class BattleNPCResInfo : IExtensible
    {

      [ProtoMember(1, IsRequired = true, Name = "meshID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int meshID
      {
        get
        {
          return this._meshID;
        }
        set
        {
          this._meshID = value;
        }
      }
      [ProtoMember(2, IsRequired = true, Name = "matID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int matID
      {
        get
        {
          return this._matID;
        }
        set
        {
          this._matID = value;
        }
      }
      [ProtoMember(3, IsRequired = true, Name = "count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int count
      {
        get
        {
          return this._count;
        }
        set
        {
          this._count = value;
        }
      }

      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      {
        return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
      }

      /// <summary>
      /// There are no initialisers, so each int starts at 0, and that 0 is still written because
      /// the members are required.
      /// </summary>
      private int _meshID;
      private int _matID;
      private int _count;
      private IExtension extensionObject;
    }
  }

  /// <summary>
  /// The skills list is filled in place during decoding; an empty list writes nothing and decodes
  /// back to an empty list, never null.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleSkillInit")]
  public class BattleSkillInit : IExtensible
  {
    [ProtoMember(1, Name = "skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleSkill> skills
    {
      get
      {
        return this._skills;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private readonly List<BattleSkill> _skills = new List<BattleSkill>();
    private IExtension extensionObject;
  }

  /// <summary>
  /// isReady is an int with default 0, so only non-zero values are sent, and any int value, not
  /// just 0 and 1, passes through unchanged.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattlePlayerReady")]
  public class BattlePlayerReady : IExtensible
  {
    [ProtoMember(1, IsRequired = false, Name = "isReady", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int isReady
    {
      get
      {
        return this._isReady;
      }
      set
      {
        this._isReady = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

        private int _isReady = (int)default;
    private IExtension extensionObject;
  }

  /// <summary>
  /// countDown is omitted when it is 0, so a decoded 0 may mean either an explicit zero or no field
  /// sent.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleCountDown")]
  public class BattleCountDown : IExtensible
  {
    [ProtoMember(1, IsRequired = false, Name = "countDown", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0)]
    public int countDown
    {
      get
      {
        return this._countDown;
      }
      set
      {
        this._countDown = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

        private int _countDown = (int)default;
    private IExtension extensionObject;
  }

  /// <summary>
  /// Each BattleNPC is a separate tag-1 entry; the receiver's list keeps the sender's order.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleShowNPC")]
  public class BattleShowNPC : IExtensible
  {
    [ProtoMember(1, Name = "npc", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public List<BattleNPC> npc
    {
      get
      {
        return this._npc;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

    private readonly List<BattleNPC> _npc = new List<BattleNPC>();
    private IExtension extensionObject;
  }

  /// <summary>
  /// A long and a nested Position, both optional. An instance with cid 0 and pos null serialises to
  /// nothing.
  /// </summary>
  [Serializable, ProtoContract(Name = "BattleMove")]
  public class BattleMove : IExtensible
  {
    [ProtoMember(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [DefaultValue(0L)]
    public long cid
    {
      get
      {
        return this._cid;
      }
      set
      {
        this._cid = value;
      }
    }

    /// <summary>
    /// If pos is null it is skipped on write and stays null on read, so readers must handle a move
    /// without a position.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name = "pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [DefaultValue(null)]
    public Position pos
    {
      get
      {
        return this._pos;
      }
      set
      {
        this._pos = value;
      }
    }

    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
    {
      return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
    }

/// <summary>
/// The initialisers match the declared defaults of 0L and null, which keeps a fresh instance empty
/// on the wire.
/// </summary>
private long _cid = (long)default;
        private Position _pos = null;
private IExtension extensionObject;
  }
}
