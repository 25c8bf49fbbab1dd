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
    [Serializable, ProtoContract(Name = @"VersionFunctionRes")]
    public class VersionFunctionRes : IExtensible
    {
        private readonly List<FunctionStatus> _list = new List<FunctionStatus>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<FunctionStatus> list
        {
            get { return _list; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
