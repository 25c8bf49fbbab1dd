/*
 * Protobuf wrapper around a repeated MoZunUnit list at tag 1; with no setter the same list lives
 * as long as the object, and an empty list writes nothing and reads back empty, never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"PlayerMoZuns")]
    public class PlayerMoZuns : IExtensible
    {
        private readonly List<MoZunUnit> _moZunUnits = new List<MoZunUnit>();
        [ProtoMember(1, Name = @"moZunUnits", DataFormat = DataFormat.Default)]
        public List<MoZunUnit> moZunUnits
        {
            get { return _moZunUnits; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
