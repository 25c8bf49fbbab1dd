/*
 * Defines a protobuf-net message with a long cid, a Position and an int sid under tags 1 to 3. Any
 * unknown tags are kept in the extension object.
 */
using System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleMoveBySkill")]
    public class BattleMoveBySkill : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private long _cid = default(long);
        /// <summary>
        /// Declared with ProtoMember, which C# resolves to the same ProtoMemberAttribute used
        /// elsewhere, giving the same tag-1 varint encoding.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Nested message under tag 2; if null it is not written, and a reader gets null back
        /// rather than an empty Position.
        /// </summary>
        private Position _pos = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Tag 3 varint under key 0x18; a sid of 0 is omitted.
        /// </summary>
        private int _sid = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "sid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
