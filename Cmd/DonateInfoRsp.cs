/*
 * Carries one donation outcome as a protobuf-net contract: the kind of donation, the bag item
 * involved, and the contribution, experience and fund amounts it added. protobuf-net reads and
 * writes each property by its tag number. GuildDonateRes holds a list of these in its donateList
 * field.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"DonateInfoRsp")]
    public class DonateInfoRsp : IExtensible {
        /// <summary>
        /// Holds fields with unknown tags read from the wire so that they survive a read and
        /// rewrite. It stays null until protobuf-net asks for it with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;

        /// <summary>
        /// Zero is the declared default, so protobuf-net leaves a zero donateType off the wire, and
        /// a reader cannot tell zero from absent.
        /// </summary>
        private int _donateType = default(int);
        [global::System.ComponentModel.DefaultValue(default(int))]
        [ProtoMember(1, IsRequired = false, Name = @"donateType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int donateType {
            get { return _donateType; }
            set { _donateType = value; }
        }
        private BagItem _bagItem = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(2, IsRequired = false, Name = @"bagItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BagItem bagItem {
            get { return _bagItem; }
            set { _bagItem = value; }
        }
        /// <summary>
        /// The three long amounts use TwosComplement, which is a plain varint, so a negative amount
        /// takes ten bytes on the wire.
        /// </summary>
        private long _addContribute = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(3, IsRequired = false, Name = @"addContribute", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long addContribute {
            get { return _addContribute; }
            set { _addContribute = value; }
        }
        private long _addExp = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(4, IsRequired = false, Name = @"addExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long addExp {
            get { return _addExp; }
            set { _addExp = value; }
        }
        private long _addFund = default(long);
        [global::System.ComponentModel.DefaultValue(default(long))]
        [ProtoMember(5, IsRequired = false, Name = @"addFund", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long addFund {
            get { return _addFund; }
            set { _addFund = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
