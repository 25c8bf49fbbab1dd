using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"WorldBossPanelData")]
    public class WorldBossPanelData : IExtensible
    {
        private readonly List<WorldBossPanel> _panel = new List<WorldBossPanel>();
        [ProtoMember(1, Name = @"panel", DataFormat = DataFormat.Default)]
        public List<WorldBossPanel> panel
        {
            get { return _panel; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
