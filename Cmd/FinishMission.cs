/*
 * Protobuf message combining an optional id, an optional nested Player message and a repeated list
 * of Award messages. The id is omitted when zero and the Player when null. Awards are appended in
 * place to a read-only list when the message is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"FinishMission")]
    public class FinishMission : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// The default is null, so an absent field stays null after reading, and callers must check
        /// before using it. A null value is not written.
        /// </summary>
        private Player _player = null;
        [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// A getter-only list that protobuf-net fills in place. Reading into an instance that
        /// already holds awards appends to them rather than replacing them, and an empty list
        /// writes nothing.
        /// </summary>
        private readonly List<Award> _award = new List<Award>();
        [ProtoMember(3, Name = @"award", DataFormat = DataFormat.Default)]
        public List<Award> award
        {
            get { return _award; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
