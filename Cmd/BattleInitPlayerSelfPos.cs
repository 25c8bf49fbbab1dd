/*
 * Protobuf message wrapping one nested Position as field 1, which protobuf-net writes with a
 * length prefix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleInitPlayerSelfPos")]
    public class BattleInitPlayerSelfPos : IExtensible
    {
        private Position _pos = null;
        /// <summary>
        /// When pos is null the field is not written at all. A message decoded without it leaves
        /// pos null, so readers must check for null before using it.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Position pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
