/*
 * Pairs a build level with a list of integer ids. GuildStoreRes carries a list of these in
 * buildCnfList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildStoreBuildInfo")]
    public class GuildStoreBuildInfo : IExtensible {
        private IExtension extensionObject;

        private int _buildLevel = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"buildLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buildLevel {
            get { return _buildLevel; }
            set { _buildLevel = value; }
        }
        /// <summary>
        /// The ids are not marked packed, so each one is written as its own tag 2 varint. On read,
        /// protobuf-net appends them to this existing list, and a duplicate id is kept as a second
        /// entry.
        /// </summary>
        private readonly List<int> _id = new List<int>();
        [ProtoMember(2, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public List<int> id {
            get { return _id; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
