#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Cmd
{
    [global::ProtoBuf.ProtoContract()]
    public partial class BattleJoinAgree : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Zero is the default and the writer omits it, so a zero cid is indistinguishable on the
        /// wire from an absent one.
        /// </summary>
        private long _cid;
        /// <summary>
        /// Field number 1 is the wire identity; renumbering or reusing it breaks compatibility with
        /// peers built from the same contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Holds fields this contract does not declare, so they survive a read and are written back
        /// out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Lets protobuf-net create the extension store lazily; with createIfMissing false it may
        /// return null when nothing unknown was read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleJoinTeam : global::ProtoBuf.IExtensible
    {
        private int _scene_id;
        /// <summary>
        /// TwosComplement encodes as a plain varint, so a negative scene_id costs ten bytes on the
        /// wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"scene_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int scene_id
        {
            get { return _scene_id; }
            set { _scene_id = value; }
        }
        private int _d_lv;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"d_lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int d_lv
        {
            get { return _d_lv; }
            set { _d_lv = value; }
        }
        private int _mode;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// Unknown fields read into this message are kept here and re-emitted after the known
        /// fields on write.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleKick : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// kick_cid zero is never written, so receivers see zero both when it is unset and when it
        /// is zero.
        /// </summary>
        private long _kick_cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"kick_cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long kick_cid
        {
            get { return _kick_cid; }
            set { _kick_cid = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleKickAsk : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null is the default; a null characterShow is skipped on write and leaves the field
        /// absent.
        /// </summary>
        private Cmd.CharacterShow _characterShow;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"characterShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleKickNotice : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Field 1 and field 2 are separate nested messages; each is written only when non-null.
        /// </summary>
        private Cmd.CharacterShow _characterShow;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"characterShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private Cmd.Message _msg;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleLaunchKick : global::ProtoBuf.IExtensible
    {
        private long _cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleLeaveTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// leave zero is omitted on the wire and reads back as zero, so zero cannot be told apart
        /// from absent.
        /// </summary>
        private int _leave;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"leave", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int leave
        {
            get { return _leave; }
            set { _leave = value; }
        }
        private Cmd.Message _msg;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleMove : global::ProtoBuf.IExtensible
    {
        private long _cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// A null pos is not written, so a reader keeps whatever pos it already had or null on a
        /// fresh object.
        /// </summary>
        private Cmd.Position _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleMoveBySkill : global::ProtoBuf.IExtensible
    {
        private long _cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private Cmd.Position _pos;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// sid is field 3 and follows pos in write order; readers accept fields in any order.
        /// </summary>
        private int _sid;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleNPC : global::ProtoBuf.IExtensible
    {
        private long _cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// hp and maxHp are 64-bit varints; negative values are legal but take ten bytes each.
        /// </summary>
        private long _hp;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"hp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long hp
        {
            get { return _hp; }
            set { _hp = value; }
        }
        private Cmd.Position _pos;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// FixedSize stores the float as four raw bytes, matching the Fixed32 wire type used by the
        /// writer.
        /// </summary>
        private float _hit_rate;
        /// <summary>
        /// hit_rate of exactly 0f is skipped on write; negative zero also compares equal to 0f and
        /// is skipped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"hit_rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float hit_rate
        {
            get { return _hit_rate; }
            set { _hit_rate = value; }
        }
        private float _speed;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"speed", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        private int _ctype;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"ctype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int ctype
        {
            get { return _ctype; }
            set { _ctype = value; }
        }
        /// <summary>
        /// The declared default is the empty string, and the writer skips both null and empty
        /// names, so both read back as the field's unset value.
        /// </summary>
        private string _name;
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _teamId;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"teamId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int teamId
        {
            get { return _teamId; }
            set { _teamId = value; }
        }
        /// <summary>
        /// Readonly with no setter: callers add to or clear this list rather than replace it, and a
        /// fresh instance always starts empty.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _immunityArr = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// No IsRequired or DefaultValue because a repeated field has no single default; each
        /// element is its own field-9 entry.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, Name=@"immunityArr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> immunityArr
        {
            get { return _immunityArr; }
        }

        private int _npcType;
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"npcType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int npcType
        {
            get { return _npcType; }
            set { _npcType = value; }
        }
        private int _meshId;
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"meshId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int meshId
        {
            get { return _meshId; }
            set { _meshId = value; }
        }
        /// <summary>
        /// meshId and matId are independent fields; a zero in either is omitted and reads as zero.
        /// </summary>
        private int _matId;
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"matId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int matId
        {
            get { return _matId; }
            set { _matId = value; }
        }
        private int _isSuper;
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"isSuper", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int isSuper
        {
            get { return _isSuper; }
            set { _isSuper = value; }
        }
        private int _showMethod;
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"showMethod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int showMethod
        {
            get { return _showMethod; }
            set { _showMethod = value; }
        }
        private int _selfBombSkill;
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"selfBombSkill", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int selfBombSkill
        {
            get { return _selfBombSkill; }
            set { _selfBombSkill = value; }
        }
        private int _bornTime;
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"bornTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int bornTime
        {
            get { return _bornTime; }
            set { _bornTime = value; }
        }
        private long _maxHp;
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"maxHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long maxHp
        {
            get { return _maxHp; }
            set { _maxHp = value; }
        }
        private int _level;
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        /// <summary>
        /// Preserves unknown fields so newer senders' extra data is not lost when this side
        /// re-serializes.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
