/*
 * Reply carrying up to four nested messages, Message, Portal, Player and HallRspForOpenBag, as
 * protobuf fields 1 to 4. Any member left null is not written and reads back as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleRspForInviteInfo")]
    public class BattleRspForInviteInfo : IExtensible
    {
        private Message _msg = null;
        /// <summary>
        /// Fields are written in order of their member numbers 1 to 4, but decoding accepts them in
        /// any order.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private Portal _portal = null;
        [ProtoMember(2, IsRequired = false, Name = @"portal", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Portal portal
        {
            get { return _portal; }
            set { _portal = value; }
        }
        private Player _player = null;
        /// <summary>
        /// player and bag use tags 0x1A and 0x22. Both are length-prefixed, so a receiver can skip
        /// either one without knowing its type.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        private HallRspForOpenBag _bag = null;
        [ProtoMember(4, IsRequired = false, Name = @"bag", DataFormat = DataFormat.Default)]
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
