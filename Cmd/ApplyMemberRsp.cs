/*
 * Message for one member entry: a long cid, a string name, an int pid and an int level, as fields
 * 1 to 4.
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
    [Serializable, ProtoContract(Name = @"ApplyMemberRsp")]
    public class ApplyMemberRsp : IExtensible
    {
        /// <summary>
        /// A long with TwosComplement is a plain varint, so a value up to 127 fits in one byte, 128
        /// needs two, and a negative one takes ten.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// An empty name is the default; it is omitted when sent and returned when absent.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// pid and level default to 0, so a zero value is not sent and reads back as 0 when
        /// missing.
        /// </summary>
        private int _pid = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"pid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int pid
        {
            get { return _pid; }
            set { _pid = value; }
        }
        private int _level = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"level", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
