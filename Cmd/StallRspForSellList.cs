/*
 * Declares a protobuf-net message that combines a name string, an int availTime, a repeated
 * BagItem list and an optional Message under tags 1 to 4. Scalars equal to their defaults and a
 * null msg are omitted when written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallRspForSellList")]
    public class StallRspForSellList : IExtensible
    {
        /// <summary>
        /// Initialised to empty and defaulted to empty. An empty name is therefore omitted on write
        /// and reads back as empty, not null, unless a caller assigns null.
        /// </summary>
        private string _name = "";
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private int _availTime = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"availTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int availTime
        {
            get { return _availTime; }
            set { _availTime = value; }
        }
        /// <summary>
        /// A get-only list that protobuf-net fills in place. Each BagItem is written as its own
        /// tag-3 entry, and an empty list emits no bytes.
        /// </summary>
        private readonly List<BagItem> _itemArr = new List<BagItem>();
        [ProtoMember(3, Name = @"itemArr", DataFormat = DataFormat.Default)]
        public List<BagItem> itemArr
        {
            get { return _itemArr; }
        }
        private Message _msg = null;
        [ProtoMember(4, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
