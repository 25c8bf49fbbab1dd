/*
 * Protobuf message with one required integer under tag 1. Because it is required, the value is
 * written even when it is zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ExchangeHonorTreasureBox")]
    public class ExchangeHonorTreasureBox : IExtensible
    {
        private int _costHonor;
        /// <summary>
        /// A required field with no DefaultValue, so zero is sent explicitly. A negative value
        /// costs ten bytes as a varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"costHonor", DataFormat = DataFormat.TwosComplement)]
        public int costHonor
        {
            get { return _costHonor; }
            set { _costHonor = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Lets fields this class does not declare pass through a read and write cycle.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
