/*
 * Defines a protobuf-net message with a hitter Position, an int sid, a packed list of int cids,
 * source and target Position lists and a combo number. The serializer matches members by their tag
 * numbers 1 to 6, not by property order. Unknown tags are kept in the extension object, so they
 * survive a read followed by a rewrite. Scalar members equal to their defaults are left off the
 * wire, so a receiver sees 0 or null the same way it sees a missing field.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleBeHittedByClient")]
    public class BattleBeHittedByClient : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Holds fields read under tags this contract does not declare; protobuf-net fills it
        /// lazily through GetExtensionObject.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        private Position _hitterPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "hitterPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position hitterPos
        {
            get { return _hitterPos; }
            set { _hitterPos = value; }
        }
        /// <summary>
        /// Written as a plain varint, so a negative sid costs ten bytes while a value such as 300
        /// takes two.
        /// </summary>
        private int _sid = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "sid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int sid
        {
            get { return _sid; }
            set { _sid = value; }
        }
        private readonly System.Collections.Generic.List<int> _be_hitter_cid_arr = new System.Collections.Generic.List<int>();
        /// <summary>
        /// Packed, so all cids go out as one length-delimited block under key 0x1A: for [1, 2, 300]
        /// that is the key, a length byte of 4, then varints of 1, 1 and 2 bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMemberAttribute(3, Name = "be_hitter_cid_arr", DataFormat = global::ProtoBuf.DataFormat.TwosComplement, Options = global::ProtoBuf.MemberSerializationOptions.Packed)]
        public System.Collections.Generic.List<int> be_hitter_cid_arr
        {
            get { return _be_hitter_cid_arr; }
        }
        /// <summary>
        /// Each Position is written as its own length-delimited entry under tag 4, so element order
        /// is kept, but nothing here checks its count against targetPosArr.
        /// </summary>
        private readonly System.Collections.Generic.List<Position> _srcPosArr = new System.Collections.Generic.List<Position>();
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "srcPosArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<Position> srcPosArr
        {
            get { return _srcPosArr; }
        }
        private readonly System.Collections.Generic.List<Position> _targetPosArr = new System.Collections.Generic.List<Position>();
        [global::ProtoBuf.ProtoMemberAttribute(5, Name = "targetPosArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<Position> targetPosArr
        {
            get { return _targetPosArr; }
        }
        private int _combo_number = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "combo_number", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int combo_number
        {
            get { return _combo_number; }
            set { _combo_number = value; }
        }
#pragma warning disable 67
        /// <summary>
        /// Called by protobuf-net; with createIfMissing false it returns null when no unknown
        /// fields were read.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
