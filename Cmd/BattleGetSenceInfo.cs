/*
 * Serialises one integer, gateId, as optional protobuf field 1 through protobuf-net, keeping
 * unknown incoming fields in an extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleGetSenceInfo")]
    public class BattleGetSenceInfo : IExtensible
    {
        private int _gateId = default(int);
        /// <summary>
        /// Negative values are accepted, but each costs ten bytes on the wire, because
        /// TwosComplement sign-extends to 64 bits.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"gateId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int gateId
        {
            get { return _gateId; }
            set { _gateId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
