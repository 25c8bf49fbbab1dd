/*
 * One reward entry with four integer fields (rewardType, typeValue, rewardId and state), a title,
 * and a repeated list of nested RewardItem messages. Each RewardItem pairs an isVip int with an
 * optional BagItem. RewardItem is its own message with tags 1 and 2 numbered independently of the
 * outer class, and each item is written as a length-delimited submessage under outer tag 6.
 * RspGetFolliInfo carries a list of these entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RewardInfo")]
    public class RewardInfo : IExtensible
    {
        /// <summary>
        /// Nested message whose tags restart at 1, so its fields cannot clash with the outer
        /// RewardInfo tags.
        /// </summary>
        [Serializable, ProtoContract(Name = @"RewardItem")]
        public class RewardItem : IExtensible
        {
            /// <summary>
            /// Stored as an int rather than a bool: a varint that is omitted at 0. Any meaning of
            /// nonzero values lies outside this class.
            /// </summary>
            private int _isVip = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"isVip", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int isVip
            {
                get { return _isVip; }
                set { _isVip = value; }
            }
            /// <summary>
            /// Null by default and then not written, so an item sent without a bagItem reads back
            /// with null here.
            /// </summary>
            private BagItem _bagItem = null;
            [ProtoMember(2, IsRequired = false, Name = @"bagItem", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public BagItem bagItem
            {
                get { return _bagItem; }
                set { _bagItem = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// rewardType, typeValue, rewardId and state all default to 0 and are skipped at 0. A
        /// reward whose state really is 0 therefore arrives exactly like one with no state field.
        /// </summary>
        private int _rewardType = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"rewardType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        private int _typeValue = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"typeValue", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int typeValue
        {
            get { return _typeValue; }
            set { _typeValue = value; }
        }
        private int _rewardId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }
        private int _state = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        /// <summary>
        /// An empty title is the default and is not sent.
        /// </summary>
        private string _title = "";
        [ProtoMember(5, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        /// <summary>
        /// Get-only list filled in place. Each element becomes its own tag-6 record, so two items
        /// mean two RewardItem submessages in order.
        /// </summary>
        private readonly List<RewardInfo.RewardItem> _itemArr = new List<RewardInfo.RewardItem>();
        [ProtoMember(6, Name = @"itemArr", DataFormat = DataFormat.Default)]
        public List<RewardInfo.RewardItem> itemArr
        {
            get { return _itemArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
