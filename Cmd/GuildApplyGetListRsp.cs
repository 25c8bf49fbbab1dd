/*
 * Defines a message pairing an optional nested Message with a repeated list of ApplyMemberRsp
 * entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildApplyGetListRsp")]
    public class GuildApplyGetListRsp : IExtensible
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
        /// Never null: an absent field 2 leaves an empty list. Decoding appends entries in wire
        /// order, preserving the sender's order.
        /// </summary>
        private readonly List<ApplyMemberRsp> _applyList = new List<ApplyMemberRsp>();
        [ProtoMember(2, Name = @"applyList", DataFormat = DataFormat.Default)]
        public List<ApplyMemberRsp> applyList
        {
            get { return _applyList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
