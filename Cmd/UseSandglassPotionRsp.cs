/*
 * Defines the protobuf-net contract UseSandglassPotionRsp: a nested Message, a nested
 * HallRspForOpenBag and an int remaintime at fields 1 to 3. Members that are null or zero are left
 * out of the output.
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
    [Serializable, ProtoContract(Name = @"UseSandglassPotionRsp")]
    public class UseSandglassPotionRsp : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private HallRspForOpenBag _bag = null;
        [ProtoMember(2, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        private int _remaintime = default(int);
        /// <summary>
        /// An int in TwosComplement: zero is omitted, positives under 128 take one byte after the
        /// tag 0x18, and a negative value takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"remaintime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remaintime
        {
            get { return _remaintime; }
            set { _remaintime = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the store for undeclared fields only when requested.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
