/*
 * Defines a message that carries only a repeated list of BuffState entries. An empty list encodes
 * to an empty body.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildBuff")]
    public class GuildBuff : IExtensible
    {
        /// <summary>
        /// Readonly, so decoding appends into this list rather than swapping in a new one.
        /// </summary>
        private readonly List<BuffState> _buffState = new List<BuffState>();
        [ProtoMember(1, Name = @"buffState", DataFormat = DataFormat.Default)]
        public List<BuffState> buffState
        {
            get { return _buffState; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
