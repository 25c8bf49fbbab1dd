/*
 * Protobuf message with two required integers under tags 1 and 2. Because both are marked
 * required, protobuf-net always writes them, even when they are zero, unlike the optional fields
 * in the other messages here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"DifficultyAction")]
    public class DifficultyAction : IExtensible
    {
        private int _difficulty;
        /// <summary>
        /// TwosComplement is a plain varint. 1 takes one byte, while a negative value such as -1 is
        /// widened to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private int _actionPointConsume;
        [ProtoMember(2, IsRequired = true, Name = @"actionPointConsume", DataFormat = DataFormat.TwosComplement)]
        public int actionPointConsume
        {
            get { return _actionPointConsume; }
            set { _actionPointConsume = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields this class does not declare, so reading and re-sending the message does not
        /// drop them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
