/*
 * Defines a protobuf-net message holding a BattleSkillStates under tag 1, a repeated
 * BattleCharacterDead list under tag 4 and a Player under tag 5. Tags 2 and 3 are not declared, so
 * if a sender writes them they are kept in the extension object rather than dropped.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleBeHittedByServer")]
    public class BattleBeHittedByServer : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Null by default and then omitted from the output; a non-null value is written as a
        /// nested length-delimited message.
        /// </summary>
        private BattleSkillStates _skillStates = null;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "skillStates", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public BattleSkillStates skillStates
        {
            get { return _skillStates; }
            set { _skillStates = value; }
        }
        /// <summary>
        /// Getter only, so the serializer adds decoded entries to this list; an empty list writes
        /// nothing under tag 4.
        /// </summary>
        private readonly System.Collections.Generic.List<BattleCharacterDead> _characterDeadArr = new System.Collections.Generic.List<BattleCharacterDead>();
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "characterDeadArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BattleCharacterDead> characterDeadArr
        {
            get { return _characterDeadArr; }
        }

        private Player _player = null;
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }

#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
