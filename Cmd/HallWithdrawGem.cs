/*
 * Message with two optional fields: a 64-bit eqSerId at tag 1 and an int from at tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallWithdrawGem")]
    public class HallWithdrawGem : IExtensible
    {
        /// <summary>
        /// Both fields start at 0 and are optional with a matching DefaultValue, so they are
        /// omitted when zero. A receiver cannot tell an explicit 0 from an absent field.
        /// </summary>
        private long _eqSerId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"eqSerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long eqSerId
        {
            get { return _eqSerId; }
            set { _eqSerId = value; }
        }
        private int _from = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"from", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int from
        {
            get { return _from; }
            set { _from = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// extensionObject stays null until protobuf-net asks with createIfMissing true. It then
        /// keeps any tags this class does not declare, so they survive a read-then-write round
        /// trip.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
