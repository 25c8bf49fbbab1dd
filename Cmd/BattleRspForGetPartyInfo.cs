/*
 * Carries a nested Message and a nested Portal as protobuf fields 1 and 2. Each is written with a
 * length prefix and omitted when null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleRspForGetPartyInfo")]
    public class BattleRspForGetPartyInfo : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private Portal _portal = null;
        /// <summary>
        /// Tag byte 0x12 marks field 2 as length-delimited. If a sender includes field 2 twice, the
        /// two blocks are merged into one Portal rather than the last one replacing the first.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"portal", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Portal portal
        {
            get { return _portal; }
            set { _portal = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
