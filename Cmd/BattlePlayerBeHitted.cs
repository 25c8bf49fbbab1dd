/*
 * Defines a protobuf-net message with a long cid, an int sid, source and target positions and a
 * list of BuffState under tags 1 to 5. The BuffState list sits at tag 5, as it does in
 * BattleCharacterState. Any unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattlePlayerBeHitted")]
    public class BattlePlayerBeHitted : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// cid is a long and sid an int, but both use two's-complement varints, so a negative value
        /// of either takes ten bytes.
        /// </summary>
        private long _cid = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _sid = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "sid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// Written under key 0x1A when set; null and absent decode the same.
        /// </summary>
        private Position _srcPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "srcPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position srcPos
        {
            get { return _srcPos; }
            set { _srcPos = value; }
        }
        /// <summary>
        /// Same handling as srcPos, under tag 4 with key 0x22.
        /// </summary>
        private Position _targetPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "targetPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }
        /// <summary>
        /// Getter only, so the serializer appends into this list; callers fill it with Add rather
        /// than by assignment.
        /// </summary>
        private readonly System.Collections.Generic.List<BuffState> _buffStatus = new System.Collections.Generic.List<BuffState>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = "buffStatus", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BuffState> buffStatus
        {
            get { return _buffStatus; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
