/*
 * Describes one entry with a string title, an optional BagItem rewardItem, an int status and an
 * int rewardId under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ShareReward")]
    public class ShareReward : IExtensible
    {
        /// <summary>
        /// Starts as an empty string, which is also the DefaultValue, so an empty title is left off
        /// the wire and a decoded message without it still yields "" rather than null.
        /// </summary>
        private string _title = "";
        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private BagItem _rewardItem = null;
        [ProtoMember(2, IsRequired = false, Name = @"rewardItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem rewardItem
        {
            get { return _rewardItem; }
            set { _rewardItem = value; }
        }
        /// <summary>
        /// status and rewardId are plain varint ints; a value of 0 is not written and so cannot be
        /// told apart from a missing one.
        /// </summary>
        private int _status = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private int _rewardId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"rewardId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rewardId
        {
            get { return _rewardId; }
            set { _rewardId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
