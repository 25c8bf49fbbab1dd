/*
 * Describes one entry with an int reqStars, an optional BagItem rewardItem and an int isGot under
 * tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SenceRewardsInfo")]
    public class SenceRewardsInfo : IExtensible
    {
        private int _reqStars = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"reqStars", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int reqStars
        {
            get { return _reqStars; }
            set { _reqStars = value; }
        }
        /// <summary>
        /// Null when no reward item was sent; this length-delimited field at tag 2 is keyed (2
        /// &lt;&lt; 3) | 2 = 18.
        /// </summary>
        private BagItem _rewardItem = null;
        [ProtoMember(2, IsRequired = false, Name = @"rewardItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem rewardItem
        {
            get { return _rewardItem; }
            set { _rewardItem = value; }
        }
        /// <summary>
        /// isGot is a plain int rather than a bool, so any int value round-trips, and 0, the
        /// default, is not written.
        /// </summary>
        private int _isGot = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"isGot", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int isGot
        {
            get { return _isGot; }
            set { _isGot = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
