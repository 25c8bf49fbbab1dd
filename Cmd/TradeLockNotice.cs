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
    [Serializable, ProtoContract(Name = @"TradeLockNotice")]
    public class TradeLockNotice : IExtensible
    {
        private int _lock = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"lock", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int @lock
        {
            get { return _lock; }
            set { _lock = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
