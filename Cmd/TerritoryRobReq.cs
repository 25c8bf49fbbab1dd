/*
 * Defines the protobuf-net contract TerritoryRobReq: three optional signed integers at field
 * numbers 1 to 3. A serializer reads and writes it through the attributes below, and the extension
 * store keeps any field numbers it does not recognise.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"TerritoryRobReq")]
    public class TerritoryRobReq : IExtensible
    {
        private long _lordCid = default(long);
        /// <summary>
        /// Written as a plain varint with tag byte 08 for field 1, so lordCid = 5 writes 08 05. The
        /// default 0 writes nothing, and any negative value costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"lordCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long lordCid
        {
            get { return _lordCid; }
            set { _lordCid = value; }
        }
        private int _roomLevel = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"roomLevel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roomLevel
        {
            get { return _roomLevel; }
            set { _roomLevel = value; }
        }
        private int _tId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"tId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int tId
        {
            get { return _tId; }
            set { _tId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
