/*
 * Records a player name, an item name and an int quality at tags 1 to 3, all optional.
 * OneCarnivalResult embeds one of these as its record field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"NoticeRecord")]
    public class NoticeRecord : IExtensible
    {
        /// <summary>
        /// Both strings start empty and are left off the wire while empty. A setter given null
        /// stores null, and protobuf-net skips a null string on write as well.
        /// </summary>
        private string _playerName = "";
        [ProtoMember(1, IsRequired = false, Name = @"playerName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string playerName
        {
            get { return _playerName; }
            set { _playerName = value; }
        }
        private string _itemName = "";
        [ProtoMember(2, IsRequired = false, Name = @"itemName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string itemName
        {
            get { return _itemName; }
            set { _itemName = value; }
        }
        /// <summary>
        /// Quality defaults to 0, which is omitted. For example, quality 3 is written as tag byte
        /// 0x18 followed by 0x03.
        /// </summary>
        private int _quality = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"quality", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
