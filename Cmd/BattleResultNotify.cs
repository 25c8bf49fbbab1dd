/*
 * Sends a list of integers, newStars, as repeated protobuf field 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleResultNotify")]
    public class BattleResultNotify : IExtensible
    {
        /// <summary>
        /// The list is not packed, so [3, 1] is written as 0x08 0x03 0x08 0x01, with one tag per
        /// element. An empty list writes nothing, and decoding appends to whatever the list already
        /// holds.
        /// </summary>
        private readonly List<int> _newStars = new List<int>();
        [ProtoMember(1, Name = @"newStars", DataFormat = DataFormat.TwosComplement)]
        public List<int> newStars
        {
            get { return _newStars; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
