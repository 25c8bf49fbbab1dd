/*
 * A protobuf-net message holding serIdArr, a repeated list of 64-bit ids in field 1, written
 * unpacked with one tag per element; the list is created once and filled in place when a message
 * is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallPreSynthesisEq")]
    public class HallPreSynthesisEq : IExtensible
    {
        private readonly List<long> _serIdArr = new List<long>();
        [ProtoMember(1, Name = @"serIdArr", DataFormat = DataFormat.TwosComplement)]
        public List<long> serIdArr
        {
            get { return _serIdArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
