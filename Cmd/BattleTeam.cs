/*
 * Defines seven protobuf-net message contracts in the Cmd namespace for joining, agreeing, kicking
 * and leaving. Each class is a plain holder of numbered wire fields plus a private extension
 * store. The CmdSerializer methods read and write these properties by field number and route
 * unknown fields into that store, so each number here must match the number used there. Every
 * field defaults to zero or null, and the serializer leaves such values off the wire, so a
 * receiver cannot tell an unset field from a zero one.
 */
#pragma warning disable CS1591, CS0612, CS3021, IDE1006
namespace Cmd
{
    [global::ProtoBuf.ProtoContract()]
    public partial class BattleJoinAgree : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing store for wire field 1; the property adds no logic, so any long, zero or
        /// negative, is accepted as is.
        /// </summary>
        private long _cid;
        /// <summary>
        /// TwosComplement selects a plain varint without zigzag: 300 takes two bytes, while any
        /// negative value is sign-extended and takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Stays null until GetExtensionObject is asked to create it, which happens when a reader
        /// meets a field number this class does not declare.
        /// </summary>
        private global::ProtoBuf.IExtension __pbn__extensionData;
        /// <summary>
        /// Explicit interface member, so the store is reachable only through IExtensible; with
        /// createIfMissing false nothing is allocated.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleJoinTeam : global::ProtoBuf.IExtensible
    {
        private int _scene_id;
        /// <summary>
        /// Fields 1 to 3 are written in ascending number; renumbering one here without changing the
        /// matching case label and WriteFieldHeader call in the serializer breaks the wire format.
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
        /// <summary>
        /// Like scene_id and d_lv, zero is the default, so mode 0 adds no bytes to the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mode", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        private global::ProtoBuf.IExtension __pbn__extensionData;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref __pbn__extensionData, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract()]
    public partial class BattleKick : global::ProtoBuf.IExtensible
    {
        private long _kick_cid;
        /// <summary>
        /// Same wire shape as BattleJoinAgree.cid and BattleLaunchKick.cid, a varint long in field
        /// 1, so equal values encode to identical bytes in all three messages.
        /// </summary>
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
        private Cmd.CharacterShow _characterShow;
        /// <summary>
        /// DataFormat.Default on a class-typed member means a nested length-delimited message; null
        /// is the default and nothing is written for it.
        /// </summary>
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
        private Cmd.CharacterShow _characterShow;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"characterShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Cmd.CharacterShow characterShow
        {
            get { return _characterShow; }
            set { _characterShow = value; }
        }
        private Cmd.Message _msg;
        /// <summary>
        /// Follows characterShow as field 2; each of the two may be null independently and is
        /// written only when set.
        /// </summary>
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
        private int _leave;
        /// <summary>
        /// Zero is the default here too, so a leave value of 0 reads back the same as an absent
        /// field.
        /// </summary>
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
}
#pragma warning restore CS1591, CS0612, CS3021, IDE1006
