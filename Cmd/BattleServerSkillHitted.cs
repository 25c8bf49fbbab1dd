/*
 * Defines a protobuf-net message with a long cid, a hitter Position and a nested
 * BattleBeHittedByServer under tags 1 to 3. The nested message is written in full inside tag 3.
 * Its own tags 1, 4 and 5 and its extension data therefore travel within that length-delimited
 * block.
 */
using System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleServerSkillHitted")]
    public class BattleServerSkillHitted : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private long _cid = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Tag 2 nested message; null is not written.
        /// </summary>
        private Position _hitterPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "hitterPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position hitterPos
        {
            get { return _hitterPos; }
            set { _hitterPos = value; }
        }
        /// <summary>
        /// Null by default and then omitted; when set, it is encoded as a complete
        /// BattleBeHittedByServer, so a reader gets a new instance with its own lists filled.
        /// </summary>
        private BattleBeHittedByServer _beHittedCntx = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "beHittedCntx", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattleBeHittedByServer beHittedCntx
        {
            get { return _beHittedCntx; }
            set { _beHittedCntx = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
