/*
 * Protobuf message holding a repeated list of EmailInfo at tag 1 and an int capacity at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"PlayerMails")]
    public class PlayerMails : IExtensible
    {
        private readonly List<EmailInfo> _emailInfo = new List<EmailInfo>();
        [ProtoMember(1, Name = @"emailInfo", DataFormat = DataFormat.Default)]
        public List<EmailInfo> emailInfo
        {
            get { return _emailInfo; }
        }
        /// <summary>
        /// capacity is only a number carried alongside the list; nothing here limits emailInfo to
        /// it, so the list can hold more entries than capacity, and a capacity of 0 is not written.
        /// </summary>
        private int _capacity = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"capacity", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int capacity
        {
            get { return _capacity; }
            set { _capacity = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
