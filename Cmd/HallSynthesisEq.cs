/*
 * Carries a mode int and a list of serId values for an equipment synthesis, serialized by
 * protobuf-net under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallSynthesisEq")]
    public class HallSynthesisEq : IExtensible
    {
        private int _mode = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"mode", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        /// <summary>
        /// Read-only list that protobuf-net fills by adding items; with no IsPacked flag each long
        /// is written as its own tag and varint, and an empty list writes nothing.
        /// </summary>
        private readonly List<long> _serIdArr = new List<long>();
        [ProtoMember(2, Name = @"serIdArr", DataFormat = DataFormat.TwosComplement)]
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
