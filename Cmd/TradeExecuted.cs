/*
 * Defines the protobuf-net contract TradeExecuted with two int fields, key and trade, at numbers 1
 * and 2, each written as a varint only when non-zero.
 */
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
    [Serializable, ProtoContract(Name = @"TradeExecuted")]
    public class TradeExecuted : IExtensible
    {
        private int _key = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _trade = default(int);
        /// <summary>
        /// Example: key = 3 and trade = 1 serialize to 08 03 10 01, where the second tag is 2
        /// &lt;&lt; 3 = 0x10.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"trade", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int trade
        {
            get { return _trade; }
            set { _trade = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Holds unrecognised fields so a later write preserves them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
