/*
 * Holds one repeated field, arenaInfo, a list of ArenaInfo messages under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspPkArenaInfoList")]
    public class RspPkArenaInfoList : IExtensible
    {
        /// <summary>
        /// Created once and never replaced; each ArenaInfo on the wire becomes one entry, kept in
        /// the order received, duplicates included.
        /// </summary>
        private readonly List<ArenaInfo> _arenaInfo = new List<ArenaInfo>();
        [ProtoMember(1, Name = @"arenaInfo", DataFormat = DataFormat.Default)]
        public List<ArenaInfo> arenaInfo
        {
            get { return _arenaInfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
