/*
 * Holds an optional msg, an int remainTime and an optional player under tags 1 to 3, the same tag
 * layout as RspTryPk with remainTime in place of rest.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspUpdateHookTime")]
    public class RspUpdateHookTime : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// A plain int sent as a varint; nothing here fixes the unit of remainTime, and a value of
        /// 0 is left out of the output as equal to the default.
        /// </summary>
        private int _remainTime = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int remainTime
        {
            get { return _remainTime; }
            set { _remainTime = value; }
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
        /// Lets unknown tags survive a decode and re-encode.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
