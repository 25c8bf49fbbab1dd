/*
 * Defines the protobuf-net contract TerritoryRobResp: two nested messages, a repeated TerritoryMsg
 * list, a bool and two longs at fields 1 to 6. The nested members stay null unless their field
 * arrives, so readers must check them before use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"TerritoryRobResp")]
    public class TerritoryRobResp : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private Player _player = null;
        [ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Readonly and created with the object, so the list is never null. Deserializing appends
        /// each element in wire order, and reading into a reused instance adds to the items already
        /// there.
        /// </summary>
        private readonly List<TerritoryMsg> _territoryMsg = new List<TerritoryMsg>();
        [ProtoMember(3, Name = @"territoryMsg", DataFormat = DataFormat.Default)]
        public List<TerritoryMsg> territoryMsg
        {
            get { return _territoryMsg; }
        }
        private bool _isFight = default(bool);
        /// <summary>
        /// A bool goes out as varint 0 or 1. False matches the default and is omitted, so a missing
        /// field and false read the same.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = @"isFight", DataFormat = DataFormat.Default)]
        [DefaultValue(default(bool))]
        public bool isFight
        {
            get { return _isFight; }
            set { _isFight = value; }
        }
        private long _lordCid = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"lordCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lordCid
        {
            get { return _lordCid; }
            set { _lordCid = value; }
        }
        private long _coolTime = default(long);
        [ProtoMember(6, IsRequired = false, Name = @"coolTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long coolTime
        {
            get { return _coolTime; }
            set { _coolTime = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on demand; it keeps fields this contract does not declare,
        /// so they are written back when the object is serialized again.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
