/*
 * A protobuf-net message carrying serIdList, a repeated list of 64-bit ids under tag 1; the list
 * is getter-only and never null, elements are written unpacked one tag each, and an empty list
 * encodes to nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRefiningItem")]
    public class HallRefiningItem : IExtensible
    {
        private readonly List<long> _serIdList = new List<long>();
        [ProtoMember(1, Name = @"serIdList", DataFormat = DataFormat.TwosComplement)]
        public List<long> serIdList
        {
            get { return _serIdList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
