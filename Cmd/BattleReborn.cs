/*
 * Two optional integers, method and count, carried in a protobuf message as fields 1 and 2 for
 * protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleReborn")]
    public class BattleReborn : IExtensible
    {
        private int _method = default(int);
        /// <summary>
        /// No range check happens here. Any int is encoded, including negatives, which take ten
        /// bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"method", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int method
        {
            get { return _method; }
            set { _method = value; }
        }
        private int _count = default(int);
        /// <summary>
        /// method = 1 and count = 3 give the four bytes 0x08 0x01 0x10 0x03. A count of 0 would
        /// leave out the last two.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"count", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
