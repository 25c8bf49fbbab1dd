/*
 * Carries one repeated int field, groups, as tag 1 for protobuf-net.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"SystemRspForGetQQGroups")]
    public class SystemRspForGetQQGroups : IExtensible
    {
        /// <summary>
        /// Not packed, so every value gets its own key: [1, 2, 3] is written as 08 01 08 02 08 03,
        /// six bytes. A read appends to this list.
        /// </summary>
        private readonly List<int> _groups = new List<int>();
        [ProtoMember(1, Name = @"groups", DataFormat = DataFormat.TwosComplement)]
        public List<int> groups
        {
            get { return _groups; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
