/*
 * Request message with a 64-bit cid at tag 1 and a channel string at tag 2. protobuf-net omits
 * either field while it holds its default value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RequestInviteShareList")]
    public class RequestInviteShareList : IExtensible
    {
        /// <summary>
        /// TwosComplement writes a plain varint, so small positive ids take one or two bytes and
        /// any negative id takes ten.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Empty is the default and is not sent, so a receiver reads an absent channelId and an
        /// empty one the same way.
        /// </summary>
        private string _channelId = "";
        [ProtoMember(2, IsRequired = false, Name = @"channelId", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string channelId
        {
            get { return _channelId; }
            set { _channelId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
