/*
 * Defines one guild member entry: a 64-bit cid, a name, a pid, a level, a 64-bit sum and a
 * lastLogin string. Every field is optional and skipped at its default of 0 or "". Instances of
 * this type are appended to the member list of the guild info response. Unknown fields are kept in
 * the extension slot.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildMemberRsp")]
    public class GuildMemberRsp : IExtensible
    {
        private long _cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        /// <summary>
        /// Starts as "" to match DefaultValue, so an unset name reads as "" and is not written.
        /// </summary>
        private string _cName = "";
        [ProtoMember(2, IsRequired = false, Name = @"cName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string cName
        {
            get { return _cName; }
            set { _cName = value; }
        }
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
        /// <summary>
        /// A 64-bit varint with no zigzag encoding. A negative sum would take ten bytes on the
        /// wire.
        /// </summary>
        private long _sum = default(long);
        [ProtoMember(5, IsRequired = false, Name = @"sum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long sum
        {
            get { return _sum; }
            set { _sum = value; }
        }
        /// <summary>
        /// Carried as a string, not a number. The code applies no format to it, so its content is
        /// whatever the sender put there.
        /// </summary>
        private string _lastLogin = "";
        [ProtoMember(6, IsRequired = false, Name = @"lastLogin", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string lastLogin
        {
            get { return _lastLogin; }
            set { _lastLogin = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
