/*
 * Declares a protobuf-net message whose only field is a repeated BagItem list at tag 1. An empty
 * list serializes to zero bytes, apart from any preserved unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallRspForSellRecord")]
    public class StallRspForSellRecord : IExtensible
    {
        /// <summary>
        /// Never null; decoded entries are appended to this same list.
        /// </summary>
        private readonly List<BagItem> _sellItemArr = new List<BagItem>();
        [ProtoMember(1, Name = @"sellItemArr", DataFormat = DataFormat.Default)]
        public List<BagItem> sellItemArr
        {
            get { return _sellItemArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
