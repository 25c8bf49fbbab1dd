/*
 * Protocol-buffer message carrying a single integer, change, encoded as field 1 through
 * protobuf-net. Fields it does not declare are kept in a lazily created extension object, so they
 * survive a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleChangeRoom")]
    public class BattleChangeRoom : IExtensible
    {
        private int _change = default(int);
        /// <summary>
        /// A value of 0 is never written, so the receiver cannot tell 0 from absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"change", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int change
        {
            get { return _change; }
            set { _change = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
