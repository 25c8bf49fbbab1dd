/*
 * Message carrying a required int waveId and an optional string msg, as fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleBroadcastMsg")]
    public class BattleBroadcastMsg : IExtensible
    {
        /// <summary>
        /// Marked required with no default, so waveId is always written, even when it is 0.
        /// </summary>
        private int _waveId;
        [ProtoMember(1, IsRequired = true, Name = @"waveId", DataFormat = DataFormat.TwosComplement)]
        public int waveId
        {
            get { return _waveId; }
            set { _waveId = value; }
        }
        /// <summary>
        /// An empty msg is the default and is left off the wire.
        /// </summary>
        private string _msg = "";
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
