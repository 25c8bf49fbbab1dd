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
    [Serializable, ProtoContract(Name = @"TerritoryIsGiveUpOwnReq")]
    public class TerritoryIsGiveUpOwnReq : IExtensible
    {
        private bool _isQuit = default(bool);
        [ProtoMember(1, IsRequired = false, Name = @"isQuit", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isQuit
        {
            get { return _isQuit; }
            set { _isQuit = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
