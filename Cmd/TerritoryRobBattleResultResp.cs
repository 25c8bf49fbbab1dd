/*
 * Shares tags 1 to 3 (message, territoryMsg, player) with TerritoryIsGiveUpOwnResp, but puts an
 * int result at tag 4 and moves the long coolTime to tag 5. Code reading coolTime must therefore
 * use the class that matches the message it received.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"TerritoryRobBattleResultResp")]
    public class TerritoryRobBattleResultResp : IExtensible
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
        /// Repeated TerritoryMsg entries under key 0x12, appended on read.
        /// </summary>
        private readonly List<TerritoryMsg> _territoryMsg = new List<TerritoryMsg>();
        [ProtoMember(2, Name = @"territoryMsg", DataFormat = DataFormat.Default)]
        public List<TerritoryMsg> territoryMsg
        {
            get { return _territoryMsg; }
        }
        private Player _player = null;
        [ProtoMember(3, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Varint int under key 0x20; a result of 0 is not written and reads back as 0.
        /// </summary>
        private int _result = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// Long under key 0x28 (field 5, wire type 0), omitted at 0.
        /// </summary>
        private long _coolTime = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"coolTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long coolTime
        {
            get { return _coolTime; }
            set { _coolTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
