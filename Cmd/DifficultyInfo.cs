/*
 * Protobuf message with two required integers under tags 1 and 2. Each is always written, so zero
 * is sent explicitly and a reader can tell it apart from a missing field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"DifficultyInfo")]
    public class DifficultyInfo : IExtensible
    {
        private int _difficulty;
        /// <summary>
        /// Required fields have no DefaultValue here, so the value is written even when zero. The
        /// int encodes as a varint of one to ten bytes depending on magnitude and sign.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        private int _openInstance;
        [ProtoMember(2, IsRequired = true, Name = @"openInstance", DataFormat = DataFormat.TwosComplement)]
        public int openInstance
        {
            get { return _openInstance; }
            set { _openInstance = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lazily allocates the store for fields this class does not declare, so those fields
        /// survive a round trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
