/*
 * Pairs a skillId with a keyId, both ints written as varints under tags 1 and 2. Either value is
 * skipped when it equals 0, so a receiver reads 0 for an unset field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallSkillSetKey")]
    public class HallSkillSetKey : IExtensible
    {
        private int _skillId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"skillId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        /// <summary>
        /// Stored as given; nothing in this class limits the range of keyId, and a negative value
        /// costs ten bytes as a varint.
        /// </summary>
        private int _keyId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"keyId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int keyId
        {
            get { return _keyId; }
            set { _keyId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
