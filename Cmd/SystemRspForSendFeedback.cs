/*
 * Reply holding an optional Message and, as field 2, a whole SystemRspForGetFeedbackList nested as
 * a length-delimited submessage.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemRspForSendFeedback")]
    public class SystemRspForSendFeedback : IExtensible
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
        /// Null leaves field 2 off the wire; when set, its content string is written inside key
        /// 0x12 with its own length prefix.
        /// </summary>
        private SystemRspForGetFeedbackList _list = null;
        [ProtoMember(2, IsRequired = false, Name = @"list", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public SystemRspForGetFeedbackList list
        {
            get { return _list; }
            set { _list = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
