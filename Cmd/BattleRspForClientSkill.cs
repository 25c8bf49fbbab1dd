/*
 * Defines a protobuf-net message with a BattleSkillStates, a repeated BattleCharacterDead list, a
 * Player and an RspPkResult under tags 1 to 4. It carries the same first three kinds of data as
 * BattleBeHittedByServer but numbers them 1, 2 and 3 instead of 1, 4 and 5. Bytes written by one
 * of the two classes therefore do not decode into the matching members of the other.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleRspForClientSkill")]
    public class BattleRspForClientSkill : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        private BattleSkillStates _states = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "states", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattleSkillStates states
        {
            get { return _states; }
            set { _states = value; }
        }
        /// <summary>
        /// Each BattleCharacterDead is a separate tag-2 entry; a new instance starts empty and
        /// gains entries only through deserialization or Add.
        /// </summary>
        private readonly System.Collections.Generic.List<BattleCharacterDead> _characterDeadArr = new System.Collections.Generic.List<BattleCharacterDead>();
        [global::ProtoBuf.ProtoMemberAttribute(2, Name = "characterDeadArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BattleCharacterDead> characterDeadArr
        {
            get { return _characterDeadArr; }
        }

        /// <summary>
        /// Tag 3 nested message; null leaves it out of the output.
        /// </summary>
        private Player _player = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }

        /// <summary>
        /// Declared with ProtoMember rather than ProtoMemberAttribute, which is the same attribute;
        /// null leaves tag 4 out.
        /// </summary>
        private RspPkResult _result = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RspPkResult result
        {
            get { return _result; }
            set { _result = value; }
        }

#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
