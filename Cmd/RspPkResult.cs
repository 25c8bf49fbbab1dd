/*
 * Protobuf contract with eight tags: an optional Message, a lastBilling and currentBilling pair, a
 * rest count, three earned amounts (honor, exp, gold) and an optional Player. The integers are
 * varints that default to 0 and are skipped when 0, so a zero gain and an absent gain read the
 * same. The two nested messages stay null when their tags are missing.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RspPkResult")]
    public partial class RspPkResult : global::ProtoBuf.IExtensible
    {
        private Message _msg = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// lastBilling and currentBilling are sent side by side, and the reader must compute any
        /// change itself: for example, lastBilling 1200 and currentBilling 1230 give a change of
        /// 30.
        /// </summary>
        private int _lastBilling = default(int);
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"lastBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int lastBilling
        {
            get { return _lastBilling; }
            set { _lastBilling = value; }
        }
        private int _currentBilling = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"currentBilling", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int currentBilling
        {
            get { return _currentBilling; }
            set { _currentBilling = value; }
        }
        /// <summary>
        /// A plain count with no bound enforced here; a negative value would still encode, using
        /// ten bytes.
        /// </summary>
        private int _rest = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rest", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int rest
        {
            get { return _rest; }
            set { _rest = value; }
        }
        /// <summary>
        /// earnHonor, earnExp and earnGold are independent varints; a value of 0 for any of them is
        /// not written.
        /// </summary>
        private int _earnHonor = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"earnHonor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int earnHonor
        {
            get { return _earnHonor; }
            set { _earnHonor = value; }
        }
        private int _earnExp = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"earnExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int earnExp
        {
            get { return _earnExp; }
            set { _earnExp = value; }
        }
        private int _earnGold = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"earnGold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int earnGold
        {
            get { return _earnGold; }
            set { _earnGold = value; }
        }
        /// <summary>
        /// Nested message that is null if tag 8 was not sent, so callers must not assume every
        /// reply carries a Player.
        /// </summary>
        private Player _player = null;
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value; }
        }
        /// <summary>
        /// Holds tags this contract does not declare, so they survive a read followed by a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
