/*
 * Request message with two ints, artifacType and flag, as fields 1 and 2.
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
    [Serializable, ProtoContract(Name = @"ArtifactBringUp")]
    public class ArtifactBringUp : IExtensible
    {
        /// <summary>
        /// The field name is spelled artifacType here and artifactType in ArtifactUnit; each is
        /// bound by its own tag number.
        /// </summary>
        private int _artifacType = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"artifacType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int artifacType
        {
            get { return _artifacType; }
            set { _artifacType = value; }
        }
        /// <summary>
        /// A flag of 0 equals the default and is not sent, so the receiver sees 0 either way.
        /// </summary>
        private int _flag = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"flag", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
