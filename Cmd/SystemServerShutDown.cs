/*
 * Notice holding an optional Message and an int cdTime, tags 1 and 2 for protobuf-net; both are
 * dropped from the wire when left at their defaults.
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
    [Serializable, ProtoContract(Name = @"SystemServerShutDown")]
    public class SystemServerShutDown : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Varint under key 0x10; a cdTime of 0 is omitted and reads back as 0, and a negative one
        /// takes ten bytes.
        /// </summary>
        private int _cdTime = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"cdTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cdTime
        {
            get { return _cdTime; }
            set { _cdTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
