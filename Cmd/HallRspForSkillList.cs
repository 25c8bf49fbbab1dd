/*
 * Lists active and passive SkillInfo entries as two repeated protobuf fields. Both lists exist
 * from construction and are never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForSkillList")]
    public class HallRspForSkillList : IExtensible
    {
        /// <summary>
        /// Read-only with no setter: protobuf-net adds decoded items to this existing list, and an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<SkillInfo> _list = new List<SkillInfo>();
        [ProtoMember(1, Name = @"list", DataFormat = DataFormat.Default)]
        public List<SkillInfo> list
        {
            get { return _list; }
        }
        private readonly List<SkillInfo> _passiveList = new List<SkillInfo>();
        [ProtoMember(2, Name = @"passiveList", DataFormat = DataFormat.Default)]
        public List<SkillInfo> passiveList
        {
            get { return _passiveList; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
