/*
 * Wraps a single repeated field, list, of PkExChangeInfo messages under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspGetHonorTreasureBoxList")]
    public class RspGetHonorTreasureBoxList : IExtensible
    {
        /// <summary>
        /// Readonly and created up front, so list is never null; protobuf-net appends decoded
        /// entries to it in wire order, and an empty list writes nothing.
        /// </summary>
        private readonly List<PkExChangeInfo> _list = new List<PkExChangeInfo>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<PkExChangeInfo> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
