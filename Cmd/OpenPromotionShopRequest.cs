/*
 * Request with one required int open_type at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"OpenPromotionShopRequest")]
    public class OpenPromotionShopRequest : IExtensible
    {
        private int _open_type;
        /// <summary>
        /// Because the field is required, even an open_type of 0 is always written, as tag byte
        /// 0x08 followed by 0x00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"open_type", DataFormat = DataFormat.TwosComplement)]
        public int open_type
        {
            get { return _open_type; }
            set { _open_type = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
