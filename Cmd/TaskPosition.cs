/*
 * A two-int point message, x and y under varint tags 1 and 2, used inside Talk as foucus.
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
    [Serializable, ProtoContract(Name = @"TaskPosition")]
    public class TaskPosition : IExtensible
    {
        /// <summary>
        /// Position (0, 0) writes no fields at all, so an empty submessage and the origin decode
        /// the same; a negative coordinate costs ten bytes.
        /// </summary>
        private int _x = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"x", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int x
        {
            get { return _x; }
            set { _x = value; }
        }
        private int _y = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"y", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int y
        {
            get { return _y; }
            set { _y = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
