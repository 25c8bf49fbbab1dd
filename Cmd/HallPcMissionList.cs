/*
 * A protobuf-net message carrying a repeated list of Mission entries as field 1, each written as a
 * nested message. The list is readonly with no setter, so reading fills the existing instance, and
 * an empty list writes no bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallPcMissionList")]
    public class HallPcMissionList : IExtensible
    {
        private readonly List<Mission> _mission_arr = new List<Mission>();
        [ProtoMember(1, Name = @"mission_arr", DataFormat = DataFormat.Default)]
        public List<Mission> mission_arr
        {
            get { return _mission_arr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
