/*
 * Defines a protobuf-net message carrying an int sid, a combo_count and a list of BeHitInfo
 * entries under tags 1 to 3. Any unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleClientSkillHitted")]
    public class BattleClientSkillHitted : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Tag 1 varint, omitted when 0.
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
        /// Skipped on write when 0; a value of 5 is written as key 0x10 followed by the single byte
        /// 0x05.
        /// </summary>
        private int _combo_count = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "combo_count", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int combo_count
        {
            get { return _combo_count; }
            set { _combo_count = value; }
        }
        /// <summary>
        /// Not packed: each BeHitInfo is a length-delimited entry under tag 3, and entries read
        /// from the wire are appended here in order.
        /// </summary>
        private readonly System.Collections.Generic.List<BeHitInfo> _beHitInfo = new System.Collections.Generic.List<BeHitInfo>();
        [global::ProtoBuf.ProtoMember(3, Name = @"beHitInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BeHitInfo> beHitInfo
        {
            get { return _beHitInfo; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
