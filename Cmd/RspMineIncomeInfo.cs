/*
 * Bundles msg, player and bag at tags 1 to 3, a nested RspMineInfo at tag 4, a repeated BagItem
 * list at tag 5 and an RspActivityInfo at tag 6. The message-typed members start null and are only
 * written when set. The item list, by contrast, always exists, possibly empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspMineIncomeInfo")]
    public class RspMineIncomeInfo : IExtensible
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
        private HallRspForOpenBag _bag = null;
        [ProtoMember(3, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        /// <summary>
        /// Nests a whole RspMineInfo, which carries its own item list at its own tag 5; that list
        /// and the item list of this type are separate and decoded independently.
        /// </summary>
        private RspMineInfo _mine = null;
        [ProtoMember(4, IsRequired = false, Name = @"mine", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RspMineInfo mine
        {
            get { return _mine; }
            set { _mine = value; }
        }
        /// <summary>
        /// Readonly and never null; merging data into an existing instance appends to the items
        /// already there.
        /// </summary>
        private readonly List<BagItem> _item = new List<BagItem>();
        [ProtoMember(5, Name = @"item", DataFormat = DataFormat.Default)]
        public List<BagItem> item
        {
            get { return _item; }
        }
        private RspActivityInfo _activity = null;
        [ProtoMember(6, IsRequired = false, Name = @"activity", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public RspActivityInfo activity
        {
            get { return _activity; }
            set { _activity = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
