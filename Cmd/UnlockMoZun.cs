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
    [Serializable, ProtoContract(Name = @"UnlockMoZun")]
    public class UnlockMoZun : IExtensible
    {
        private int _moZunId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"moZunId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunId
        {
            get { return _moZunId; }
            set { _moZunId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
