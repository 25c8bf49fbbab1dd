/*
 * Notice carrying one required int remainTime at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"InInstanceNotice")]
    public class InInstanceNotice : IExtensible
    {
        private int _remainTime;
        /// <summary>
        /// Because the field is required, it is written even when 0. Negative values still encode
        /// as ten-byte varints under TwosComplement.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"remainTime", DataFormat = DataFormat.TwosComplement)]
        public int remainTime
        {
            get { return _remainTime; }
            set { _remainTime = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
