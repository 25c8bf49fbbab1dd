/*
 * Reply holding an optional Message under message, a repeated TerritoryMsg list, an optional
 * Player and a long coolTime, tags 1 to 4 for protobuf-net. This field is named message rather
 * than msg, but only the tag number reaches the wire.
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
    [Serializable, ProtoContract(Name = @"TerritoryIsGiveUpOwnResp")]
    public class TerritoryIsGiveUpOwnResp : IExtensible
    {
        private Message _message = null;
        [ProtoMember(1, IsRequired = false, Name = @"message", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message message
        {
            get { return _message; }
            set { _message = value; }
        }
        /// <summary>
        /// Each TerritoryMsg is a separate key-0x12 entry; deserializing into a reused instance
        /// appends to what the list already holds.
        /// </summary>
        private readonly List<TerritoryMsg> _territoryMsg = new List<TerritoryMsg>();
        [ProtoMember(2, Name = @"territoryMsg", DataFormat = DataFormat.Default)]
        public List<TerritoryMsg> territoryMsg
        {
            get { return _territoryMsg; }
        }
        private Player _player = null;
        [ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Long varint under key 0x20; 0 is not written, so a zero cool time and an absent one read
        /// back alike.
        /// </summary>
        private long _coolTime = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"coolTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long coolTime
        {
            get { return _coolTime; }
            set { _coolTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
