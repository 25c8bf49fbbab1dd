/*
 * Result message combining an optional Message and Player, two repeated lists of CarnivalItemInfo
 * and NoticeRecord, and an optional HallRspForOpenBag, tagged 1 to 5 for protobuf-net. Lists are
 * written as one length-delimited entry per element, and null submessages are left out.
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
    [Serializable, ProtoContract(Name = @"TenCarnivalResult")]
    public class TenCarnivalResult : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private Player _player = null;
        [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Readonly list filled on read by appending; entries go out under key 0x1A in list order,
        /// and an empty list writes nothing.
        /// </summary>
        private readonly List<CarnivalItemInfo> _itemInfos = new List<CarnivalItemInfo>();
        [ProtoMember(3, Name = @"itemInfos", DataFormat = DataFormat.Default)]
        public List<CarnivalItemInfo> itemInfos
        {
            get { return _itemInfos; }
        }
        /// <summary>
        /// Key 0x22 for each NoticeRecord, with the same append-on-read rule.
        /// </summary>
        private readonly List<NoticeRecord> _record = new List<NoticeRecord>();
        [ProtoMember(4, Name = @"record", DataFormat = DataFormat.Default)]
        public List<NoticeRecord> record
        {
            get { return _record; }
        }
        /// <summary>
        /// Another response type nested whole as field 5; null means it was not sent.
        /// </summary>
        private HallRspForOpenBag _bag = null;
        [ProtoMember(5, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
