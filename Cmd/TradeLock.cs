/*
 * Defines the protobuf-net contract TradeLock with int key at field 1 and int lock at field 2,
 * both skipped on write when zero.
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
    [Serializable, ProtoContract(Name = @"TradeLock")]
    public class TradeLock : IExtensible
    {
        private int _key = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"key", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int key
        {
            get { return _key; }
            set { _key = value; }
        }
        private int _lock = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"lock", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int @lock
        {
            get { return _lock; }
            set { _lock = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the store for undeclared fields on first request.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
