/*
 * Carries a long cid and an integer agree as optional protobuf fields 1 and 2. protobuf-net
 * handles both, and an extension slot holds unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleReplyKick")]
    public class BattleReplyKick : IExtensible
    {
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _agree = default(int);
        /// <summary>
        /// agree is a plain int on the wire. With agree = 0 the field is dropped and only cid
        /// remains, so cid 7 gives the two bytes 0x08 0x07.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"agree", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int agree
        {
            get { return _agree; }
            set { _agree = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
