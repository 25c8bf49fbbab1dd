/*
 * Bundles the outcome of one carnival result: five optional sub-messages arranged around an int
 * index at tag 3. Any sub-message the sender leaves out stays null after reading. The player, bag
 * and record parts reuse the message types defined elsewhere in Cmd, so their own default-omission
 * rules apply inside them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"OneCarnivalResult")]
    public class OneCarnivalResult : IExtensible
    {
        /// <summary>
        /// Every reference-typed field here is a length-delimited nested message. Null ones are not
        /// written, so a reader sees null for any part that was not sent.
        /// </summary>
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
        /// An index of 0 is the default and is omitted, so a received 0 cannot be told apart from
        /// no index.
        /// </summary>
        private int _index = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"index", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int index
        {
            get { return _index; }
            set { _index = value; }
        }
        private CarnivalItemInfo _itemInfo = null;
        [ProtoMember(4, IsRequired = false, Name = @"itemInfo", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public CarnivalItemInfo itemInfo
        {
            get { return _itemInfo; }
            set { _itemInfo = value; }
        }
        /// <summary>
        /// Uses NoticeRecord, whose empty strings and zero quality are themselves omitted. A
        /// non-null but empty record therefore costs two bytes: tag byte 0x2A, then length 0.
        /// </summary>
        private NoticeRecord _record = null;
        [ProtoMember(5, IsRequired = false, Name = @"record", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public NoticeRecord record
        {
            get { return _record; }
            set { _record = value; }
        }
        private HallRspForOpenBag _bag = null;
        [ProtoMember(6, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// The extension holder is created only when requested, and then preserves tags this class
        /// does not map.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
