/*
 * Wraps one string, content, as field 1 of a protobuf-net message. It is also embedded whole as
 * the list field of SystemRspForSendFeedback, so changing its tags changes the encoding of both
 * messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemRspForGetFeedbackList")]
    public class SystemRspForGetFeedbackList : IExtensible
    {
        private string _content = "";
        [ProtoMember(1, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
