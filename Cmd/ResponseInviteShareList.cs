/*
 * Response carrying the invite and share data. It holds a validity flag, repeated InviterName and
 * ShareReward lists, a currentNum/maxNum pair, and a run of display strings: reward texts, share
 * title, subhead and content, and two download links. Every scalar field is optional. Strings are
 * omitted when empty and ints when zero, so a reader gets default values for anything the sender
 * left out, never an error. Both lists are get-only and filled in place during deserialization,
 * and the fifteen tags follow declaration order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ResponseInviteShareList")]
    public class ResponseInviteShareList : IExtensible
    {
        /// <summary>
        /// Default false is never written, so an explicit false cannot be told apart from a missing
        /// flag on read.
        /// </summary>
        private bool _isVaild = default(bool);
        [ProtoMember(1, IsRequired = false, Name = @"isVaild", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isVaild
        {
            get { return _isVaild; }
            set { _isVaild = value; }
        }
        private string _giftContent = "";
        [ProtoMember(2, IsRequired = false, Name = @"giftContent", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string giftContent
        {
            get { return _giftContent; }
            set { _giftContent = value; }
        }
        /// <summary>
        /// Repeated field written as one tag-3 record per element. The instance is never replaced,
        /// so deserializing into a reused object appends to its existing entries.
        /// </summary>
        private readonly List<InviterName> _inviterName = new List<InviterName>();
        [ProtoMember(3, Name = @"inviterName", DataFormat = DataFormat.Default)]
        public List<InviterName> inviterName
        {
            get { return _inviterName; }
        }
        /// <summary>
        /// This list follows the same get-only pattern as inviterName, so clear it first if stale
        /// rewards must not remain when an instance is reused.
        /// </summary>
        private readonly List<ShareReward> _reward = new List<ShareReward>();
        [ProtoMember(4, Name = @"reward", DataFormat = DataFormat.Default)]
        public List<ShareReward> reward
        {
            get { return _reward; }
        }
        private string _inviteCode = "";
        [ProtoMember(5, IsRequired = false, Name = @"inviteCode", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string inviteCode
        {
            get { return _inviteCode; }
            set { _inviteCode = value; }
        }
        /// <summary>
        /// currentNum and maxNum are separate varints, and nothing here enforces currentNum ≤
        /// maxNum. A progress ratio such as 3 of 5 needs a guard, because an absent maxNum reads as
        /// 0.
        /// </summary>
        private int _currentNum = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"currentNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentNum
        {
            get { return _currentNum; }
            set { _currentNum = value; }
        }
        private int _maxNum = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"maxNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxNum
        {
            get { return _maxNum; }
            set { _maxNum = value; }
        }
        /// <summary>
        /// The three shareRewardContent strings are independent fields at tags 8, 9 and 10. Any of
        /// them that is empty is simply not sent.
        /// </summary>
        private string _shareRewardContent1 = "";
        [ProtoMember(8, IsRequired = false, Name = @"shareRewardContent1", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string shareRewardContent1
        {
            get { return _shareRewardContent1; }
            set { _shareRewardContent1 = value; }
        }
        private string _shareRewardContent2 = "";
        [ProtoMember(9, IsRequired = false, Name = @"shareRewardContent2", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string shareRewardContent2
        {
            get { return _shareRewardContent2; }
            set { _shareRewardContent2 = value; }
        }
        private string _shareRewardContent3 = "";
        [ProtoMember(10, IsRequired = false, Name = @"shareRewardContent3", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string shareRewardContent3
        {
            get { return _shareRewardContent3; }
            set { _shareRewardContent3 = value; }
        }
        /// <summary>
        /// fbShareContent, fbShareTitle and fbShareSubhead sit at tags 11, 14 and 15 and are plain
        /// text with no length limit here.
        /// </summary>
        private string _fbShareContent = "";
        [ProtoMember(11, IsRequired = false, Name = @"fbShareContent", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string fbShareContent
        {
            get { return _fbShareContent; }
            set { _fbShareContent = value; }
        }
        /// <summary>
        /// Both URL fields are opaque strings. Nothing in this class checks their form, and an
        /// empty one is omitted.
        /// </summary>
        private string _appDownUrl = "";
        [ProtoMember(12, IsRequired = false, Name = @"appDownUrl", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string appDownUrl
        {
            get { return _appDownUrl; }
            set { _appDownUrl = value; }
        }
        private string _iconDownUrl = "";
        [ProtoMember(13, IsRequired = false, Name = @"iconDownUrl", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string iconDownUrl
        {
            get { return _iconDownUrl; }
            set { _iconDownUrl = value; }
        }
        private string _fbShareTitle = "";
        [ProtoMember(14, IsRequired = false, Name = @"fbShareTitle", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string fbShareTitle
        {
            get { return _fbShareTitle; }
            set { _fbShareTitle = value; }
        }
        private string _fbShareSubhead = "";
        [ProtoMember(15, IsRequired = false, Name = @"fbShareSubhead", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string fbShareSubhead
        {
            get { return _fbShareSubhead; }
            set { _fbShareSubhead = value; }
        }
        /// <summary>
        /// Undeclared fields from newer senders are held here and written back out on
        /// re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
