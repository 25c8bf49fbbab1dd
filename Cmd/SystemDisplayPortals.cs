/*
 * Declares a protobuf-net message that wraps one repeated field, portal_arr, a list of Portal
 * entries at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemDisplayPortals")]
    public class SystemDisplayPortals : IExtensible
    {
        /// <summary>
        /// Created once and never replaced. protobuf-net adds each decoded Portal to this same
        /// list, so a reused instance accumulates entries.
        /// </summary>
        private readonly List<Portal> _portal_arr = new List<Portal>();
        [ProtoMember(1, Name = @"portal_arr", DataFormat = DataFormat.Default)]
        public List<Portal> portal_arr
        {
            get { return _portal_arr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
