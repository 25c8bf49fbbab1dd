/*
 * Carries two optional integers, type and id, as protobuf fields 1 and 2 for protobuf-net, plus an
 * extension slot for undeclared fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleEnterSpaceDoor")]
    public class BattleEnterSpaceDoor : IExtensible
    {
        private int _type = default(int);
        /// <summary>
        /// Because 0 is the declared default it is not written, so a receiver sees type 0 both when
        /// it was set to 0 and when it was never set.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _id = default(int);
        /// <summary>
        /// With id = 5 and type = 0, the whole message is the two bytes 0x10 0x05.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
