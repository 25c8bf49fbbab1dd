/*
 * Declares a protobuf-net message that holds a repeated list of Bulletin entries at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemBulletin")]
    public class SystemBulletin : IExtensible
    {
        /// <summary>
        /// Never null. Each Bulletin is written as a separate tag-1 entry, and an empty list
        /// produces no bytes.
        /// </summary>
        private readonly List<Bulletin> _bulletinList = new List<Bulletin>();
        [ProtoMember(1, Name = @"bulletinList", DataFormat = DataFormat.Default)]
        public List<Bulletin> bulletinList
        {
            get { return _bulletinList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
