/*
 * A protobuf-net message naming one equipment serId and up to four gem serIds, plus an int from,
 * as fields 1 to 6. All are optional varints; any field left at zero is not written and reads back
 * as zero, so a receiver cannot tell an unset slot from an explicit zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallInlayEq")]
    public class HallInlayEq : IExtensible
    {
        private long _eqSerId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"eqSerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long eqSerId
        {
            get { return _eqSerId; }
            set { _eqSerId = value; }
        }
        /// <summary>
        /// The four gem slots are separate fields 2 to 5 rather than a list, so the slot a value
        /// sits in is kept on the wire; for example gem1 unset and gem2 set encodes tag 3 but no
        /// tag 2.
        /// </summary>
        private long _gem1SerId = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"gem1SerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gem1SerId
        {
            get { return _gem1SerId; }
            set { _gem1SerId = value; }
        }
        private long _gem2SerId = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"gem2SerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gem2SerId
        {
            get { return _gem2SerId; }
            set { _gem2SerId = value; }
        }
        private long _gem3SerId = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"gem3SerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gem3SerId
        {
            get { return _gem3SerId; }
            set { _gem3SerId = value; }
        }
        private long _gem4SerId = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"gem4SerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gem4SerId
        {
            get { return _gem4SerId; }
            set { _gem4SerId = value; }
        }
        /// <summary>
        /// Tag 6 follows the gem slots; any new field needs its own unused tag number, because a
        /// reused number would be decoded as the old field.
        /// </summary>
        private int _from = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"from", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int from
        {
            get { return _from; }
            set { _from = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
