/*
 * Protobuf response message combining three optional integers with two optional nested messages,
 * Price and Message. The integers are omitted when zero, and the nested messages are omitted when
 * null. A receiver therefore gets 0 or null for anything the sender left out and must check the
 * nested fields before using them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GetActionPointPriceRsp")]
    public class GetActionPointPriceRsp : IExtensible
    {
        private int _currentCount = default(int);
        /// <summary>
        /// An optional varint. The value 0 is not written and is read back as 0 when absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"currentCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentCount
        {
            get { return _currentCount; }
            set { _currentCount = value; }
        }
        /// <summary>
        /// The default is null, so if the sender omits it, this stays null after reading. A null
        /// value is never written.
        /// </summary>
        private Price _price = null;
        [ProtoMember(2, IsRequired = false, Name = @"price", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// The same null-default rule applies here: no Message on the wire leaves this null.
        /// </summary>
        private Message _msg = null;
        [ProtoMember(3, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private int _addPoint = default(int);
        /// <summary>
        /// Zero is not written, so a response with no value here reads back as 0, the same as an
        /// explicit zero.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"addPoint", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int addPoint
        {
            get { return _addPoint; }
            set { _addPoint = value; }
        }
        private int _buyCount = default(int);
        /// <summary>
        /// Written under tag 5 only when non-zero. A negative value would take ten bytes as a
        /// varint.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"buyCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int buyCount
        {
            get { return _buyCount; }
            set { _buyCount = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Keeps fields this class does not declare, so the response can be re-serialized without
        /// losing them.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
