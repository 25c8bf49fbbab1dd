/*
 * Defines one permission entry: an integer cmdId plus three integers named manage, deputyManage
 * and member. Each is optional and omitted when 0, so an entry whose values are all 0 encodes to
 * an empty body. Entries appear in the permission list of the guild info response.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GuildPermissionRsp")]
    public class GuildPermissionRsp : IExtensible
    {
        private int _cmdId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"cmdId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int cmdId
        {
            get { return _cmdId; }
            set { _cmdId = value; }
        }
        /// <summary>
        /// The value is passed through as an integer. No range is enforced here, and a value of 0
        /// is never transmitted.
        /// </summary>
        private int _manage = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"manage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int manage
        {
            get { return _manage; }
            set { _manage = value; }
        }
        private int _deputyManage = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"deputyManage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int deputyManage
        {
            get { return _deputyManage; }
            set { _deputyManage = value; }
        }
        private int _member = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"member", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int member
        {
            get { return _member; }
            set { _member = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
