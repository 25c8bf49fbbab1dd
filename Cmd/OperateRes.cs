/*
 * Protobuf message holding one bool at tag 1. Because false is the declared default, false is
 * never written, and an empty payload and an explicit false both read back as false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"OperateRes")]
    public class OperateRes : IExtensible
    {
        private bool _result = default(bool);
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool result
        {
            get { return _result; }
            set { _result = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
