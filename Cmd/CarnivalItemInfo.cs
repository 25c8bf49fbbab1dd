/*
 * Pairs a BagItem with an int index in one protobuf-net message. The BagItem goes in field 1 as a
 * nested length-delimited message, and index goes in field 2 as a varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"CarnivalItemInfo")]
    public class CarnivalItemInfo : IExtensible
    {
        /// <summary>
        /// Null by default; when it is null, field 1 is omitted and a reader leaves item null.
        /// </summary>
        private BagItem _item = null;
        [ProtoMember(1, IsRequired = false, Name = @"item", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem item
        {
            get { return _item; }
            set { _item = value; }
        }
        /// <summary>
        /// An index of 0 equals the DefaultValue and is not written, so it cannot be told apart
        /// from an absent field.
        /// </summary>
        private int _index = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
