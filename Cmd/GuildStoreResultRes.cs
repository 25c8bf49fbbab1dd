/*
 * Defines a message with a single 64-bit contribute value at tag 1. It is omitted from the
 * encoding when 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildStoreResultRes")]
    public class GuildStoreResultRes : IExtensible
    {
        private long _contribute = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"contribute", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long contribute
        {
            get { return _contribute; }
            set { _contribute = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
