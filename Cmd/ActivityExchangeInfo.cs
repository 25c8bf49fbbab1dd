/*
 * Protocol buffer message for one exchange entry: an exchangeId and two repeated BagItem lists,
 * serialized by protobuf-net through the tag numbers in the attributes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ActivityExchangeInfo")]
    public class ActivityExchangeInfo : IExtensible
    {
        /// <summary>
        /// Zero is the declared default, so an exchangeId of 0 is not written and a missing one
        /// reads back as 0.
        /// </summary>
        private int _exchangeId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"exchangeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int exchangeId
        {
            get { return _exchangeId; }
            set { _exchangeId = value; }
        }
        /// <summary>
        /// Both lists are getter-only and created up front, so they are never null. The
        /// deserializer adds received items into them, and callers fill them in place.
        /// </summary>
        private readonly List<BagItem> _needItems = new List<BagItem>();
        [ProtoMember(2, Name = @"needItems", DataFormat = DataFormat.Default)]
        public List<BagItem> needItems
        {
            get { return _needItems; }
        }
        private readonly List<BagItem> _targetItems = new List<BagItem>();
        [ProtoMember(3, Name = @"targetItems", DataFormat = DataFormat.Default)]
        public List<BagItem> targetItems
        {
            get { return _targetItems; }
        }
        /// <summary>
        /// Stores fields this contract does not declare, so they are written back when the object
        /// is serialized again.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
