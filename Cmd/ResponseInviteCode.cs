/*
 * Response to an invite-code request, with five protobuf-net fields: a Message, a validity flag, a
 * list of InviterName entries, and bag and player snapshots. The nested messages start as null and
 * are left off the wire while null, so readers must null-check message, bag and player before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ResponseInviteCode")]
    public class ResponseInviteCode : IExtensible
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
        /// False is the default and is never written, so a missing flag and an explicit false both
        /// read back as false.
        /// </summary>
        private bool _isVaild = default(bool);
        [ProtoMember(2, IsRequired = false, Name = @"isVaild", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isVaild
        {
            get { return _isVaild; }
            set { _isVaild = value; }
        }
        /// <summary>
        /// The list is get-only and created once. Deserializing adds entries to this same instance,
        /// so reading into a reused object appends, and senders fill it with Add.
        /// </summary>
        private readonly List<InviterName> _inviterName = new List<InviterName>();
        [ProtoMember(3, Name = @"inviterName", DataFormat = DataFormat.Default)]
        public List<InviterName> inviterName
        {
            get { return _inviterName; }
        }
        private HallRspForOpenBag _bag = null;
        [ProtoMember(4, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public HallRspForOpenBag bag
        {
            get { return _bag; }
            set { _bag = value; }
        }
        private Player _player = null;
        [ProtoMember(5, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Store for undeclared fields, created lazily. With createIfMissing false it returns
        /// whatever is held, which may be null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
