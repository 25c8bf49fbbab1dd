using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"FunctionStatus")]
    public class FunctionStatus : IExtensible
    {
        /// <summary>
        /// Switch ids; the guild switch is id 2 (DHTaskManager.checkifOpenGuild).
        /// </summary>
        public enum CurrentId
        {
            CI_GUILD = 2,
        }
        /// <summary>
        /// A status of 0 switches the function off.
        /// </summary>
        public const int CV_STATUS_CLOSE = 0;
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _status = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"status", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int status
        {
            get { return _status; }
            set { _status = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
