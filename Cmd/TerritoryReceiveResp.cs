/*
 * Reply with an optional Message and an int robResource, tags 1 and 2 for protobuf-net; a missing
 * field reads back as null or 0.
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
    [Serializable, ProtoContract(Name = @"TerritoryReceiveResp")]
    public class TerritoryReceiveResp : IExtensible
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
        /// Varint under key 0x10; 0 is omitted, and values above 127 take two or more bytes, such
        /// as 200 written as C8 01.
        /// </summary>
        private int _robResource = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"robResource", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robResource
        {
            get { return _robResource; }
            set { _robResource = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
