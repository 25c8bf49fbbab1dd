/*
 * A protobuf-net reply listing BagItem entries as repeated field 1; it is also nested as the bag
 * field inside several other reply messages, and an empty list encodes to nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForOpenBag")]
    public class HallRspForOpenBag : IExtensible
    {
        private readonly List<BagItem> _item_arr = new List<BagItem>();
        [ProtoMember(1, Name = @"item_arr", DataFormat = DataFormat.Default)]
        public List<BagItem> item_arr
        {
            get { return _item_arr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
