/*
 * Defines two protobuf-net message contracts: GuildGetListRsp, with two ints and a repeated list
 * of GuildDetail entries, and GuildDismiss, with a single int guildId. Both implement IExtensible,
 * so protobuf-net can keep fields it does not recognise in a lazily created extension object and
 * write them back when the message is serialized again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildGetListRsp")]
    public class GuildGetListRsp : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public GuildGetListRsp() {}

        private int _todayRemain = default(int);
        /// <summary>
        /// Wire tag 1, varint-encoded; because the declared default is 0, a value of 0 is not
        /// written and a reader sees 0 when the field is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"todayRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int todayRemain
        {
            get { return _todayRemain; }
            set { _todayRemain = value; }
        }
        /// <summary>
        /// Has no setter and is never null; protobuf-net adds decoded items to this existing list,
        /// so reading into an already-filled instance appends to it.
        /// </summary>
        private readonly global::System.Collections.Generic.List<Cmd.GuildDetail> _guildDetail = new global::System.Collections.Generic.List<Cmd.GuildDetail>();
        [global::ProtoBuf.ProtoMember(2, Name=@"guildDetail", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<Cmd.GuildDetail> guildDetail
        {
            get { return _guildDetail; }
        }

        private int _createLevelLimit = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"createLevelLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int createLevelLimit
        {
            get { return _createLevelLimit; }
            set { _createLevelLimit = value; }
        }
        /// <summary>
        /// Passes the field by ref so the library helper can create and store the extension object
        /// on first use when createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildDismiss")]
    public class GuildDismiss : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        public GuildDismiss() {}

        /// <summary>
        /// Wire tag 1; a guildId of 0 is omitted on the wire and cannot be told apart from an unset
        /// one.
        /// </summary>
        private int _guildId = default(int);
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int guildId
        {
            get { return _guildId; }
            set { _guildId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
