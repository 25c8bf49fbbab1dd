/*
 * A protobuf-net message holding a serId and a Player, as fields 1 and 2. Unknown fields read from
 * the wire are kept in an extension object, so they survive being serialized again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallBuyItemNoticeSeller")]
    public class StallBuyItemNoticeSeller : IExtensible
    {
        private long _serId = default(long);
        /// <summary>
        /// Written as a two's-complement varint, so a negative value costs ten bytes. Zero matches
        /// the default and is left out of the output.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        private Player _player = null;
        [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
