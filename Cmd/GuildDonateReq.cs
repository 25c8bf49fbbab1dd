/*
 * Carries three integer fields for a guild donation request: a type, the kind of donation and the
 * amount of money to use. They sit on tags 1 to 3, and each is encoded as a varint.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"GuildDonateReq")]
    public class GuildDonateReq : IExtensible {
        private IExtension extensionObject;

        private int _type = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type {
            get { return _type; }
            set { _type = value; }
        }
        private int _donateType = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(2, IsRequired = false, Name = @"donateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int donateType {
            get { return _donateType; }
            set { _donateType = value; }
        }
        /// <summary>
        /// useMoney is an int, so an amount above 2,147,483,647 cannot be sent. A zero amount is
        /// left off the wire and reads back as zero.
        /// </summary>
        private int _useMoney = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(3, IsRequired = false, Name = @"useMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int useMoney {
            get { return _useMoney; }
            set { _useMoney = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
