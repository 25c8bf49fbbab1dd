/*
 * Protobuf wrapper around a repeated list of ArtifactUnit at tag 1. The list has no setter, so
 * callers add to the existing instance, and deserializing onto an existing object appends rather
 * than replaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"PlayerArtifact")]
    public class PlayerArtifact : IExtensible
    {
        private readonly List<ArtifactUnit> _artifactUnit = new List<ArtifactUnit>();
        [ProtoMember(1, Name = @"artifactUnit", DataFormat = DataFormat.Default)]
        public List<ArtifactUnit> artifactUnit
        {
            get { return _artifactUnit; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
