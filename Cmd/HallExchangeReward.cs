/*
 * Defines a message carrying one cdKey string at tag 1, plus storage for unrecognised fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallExchangeReward")]
    public class HallExchangeReward : IExtensible
    {
        /// <summary>
        /// Unlike the other string fields, this one defaults to null rather than "". An unset or
        /// unreceived cdKey reads back as null, so callers must check for null before using it.
        /// </summary>
        private string _cdKey = null;
        [ProtoMember(1, IsRequired = false, Name = @"cdKey", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public string cdKey
        {
            get { return _cdKey; }
            set { _cdKey = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
