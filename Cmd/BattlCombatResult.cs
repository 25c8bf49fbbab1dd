/*
 * Message carrying a combat outcome as an int result and a string info, fields 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"BattlCombatResult")]
    public class BattlCombatResult : IExtensible
    {
        /// <summary>
        /// Zero is the default, so a result of 0 is not written and an absent result reads as 0.
        /// </summary>
        private int _result = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"result", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        /// <summary>
        /// An empty info string is omitted and returns as empty instead of null.
        /// </summary>
        private string _info = "";
        [ProtoMember(2, IsRequired = false, Name = @"info", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string info
        {
            get { return _info; }
            set { _info = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
