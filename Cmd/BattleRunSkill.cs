/*
 * Defines a protobuf-net message with an int sid, source and target positions and a float duration
 * under tags 1 to 4. BattleRunSkillByOther holds the same members plus a cid. Because of that cid,
 * each member here sits one tag lower than its counterpart in that class. Unknown tags are kept in
 * the extension object.
 */
using System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleRunSkill")]
    public class BattleRunSkill : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1 varint under key 0x08; omitted when 0.
        /// </summary>
        private int _sid = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "sid", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        /// <summary>
        /// Nested message under key 0x12; null is not written.
        /// </summary>
        private Position _srcPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "srcPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position srcPos
        {
            get { return _srcPos; }
            set { _srcPos = value; }
        }
        /// <summary>
        /// Tag 3 nested message, handled like srcPos.
        /// </summary>
        private Position _targetPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "targetPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }
        /// <summary>
        /// Fixed 32-bit float under key 0x25, four payload bytes when present; a duration of 0 is
        /// omitted.
        /// </summary>
        private float _duration = default(float);
        [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "duration", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float duration
        {
            get { return _duration; }
            set { _duration = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
