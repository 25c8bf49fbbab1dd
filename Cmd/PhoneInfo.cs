/*
 * Protobuf message of four free-form strings, os, model, cpu and gpu, at tags 1 to 4. Each
 * defaults to the empty string rather than null, so a fresh or partly filled instance can be read
 * without null checks, and an empty string is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"PhoneInfo")]
    public class PhoneInfo : IExtensible
    {
        /// <summary>
        /// The setter accepts null; protobuf-net skips a null string on write, so it reads back as
        /// the empty-string default.
        /// </summary>
        private string _os = "";
        [ProtoMember(1, IsRequired = false, Name = @"os", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string os
        {
            get { return _os; }
            set { _os = value; }
        }
        private string _model = "";
        [ProtoMember(2, IsRequired = false, Name = @"model", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string model
        {
            get { return _model; }
            set { _model = value; }
        }
        private string _cpu = "";
        [ProtoMember(3, IsRequired = false, Name = @"cpu", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string cpu
        {
            get { return _cpu; }
            set { _cpu = value; }
        }
        private string _gpu = "";
        [ProtoMember(4, IsRequired = false, Name = @"gpu", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string gpu
        {
            get { return _gpu; }
            set { _gpu = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
