/*
 * Carries two longs, serId in field 1 and cid in field 2, both as varints that are omitted when
 * they are 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ChatViewItem")]
    public class ChatViewItem : IExtensible
    {
        private long _serId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"serId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long serId
        {
            get { return _serId; }
            set { _serId = value; }
        }
        /// <summary>
        /// cid = 1000 takes two varint bytes after its one-byte header, 10.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(2, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
