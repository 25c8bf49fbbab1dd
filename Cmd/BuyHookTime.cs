/*
 * Holds one required int itemid at tag 1. With IsRequired true and no DefaultValue, it is written
 * even when 0, so an itemid of 0 is sent as two bytes rather than dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BuyHookTime")]
    public class BuyHookTime : IExtensible
    {
        private int _itemid;
        [ProtoMember(1, IsRequired = true, Name = @"itemid", DataFormat = DataFormat.TwosComplement)]
        public int itemid
        {
            get { return _itemid; }
            set { _itemid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
