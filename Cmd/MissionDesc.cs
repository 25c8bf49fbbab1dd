/*
 * Pairs an optional desc string (tag 1) with an optional int kind (tag 2).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"MissionDesc")]
    public class MissionDesc : IExtensible
    {
        /// <summary>
        /// An empty desc and a zero kind equal their DefaultValues and are skipped on write. A
        /// freshly constructed MissionDesc with no extension data therefore serializes to zero
        /// bytes.
        /// </summary>
        private string _desc = "";
        [ProtoMember(1, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private int _kind = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"kind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
