/*
 * Protobuf contract carrying an optional Message and Player, plus six integer fields at tags 3 to
 * 8: challengeAccount, challengeLimit, price, priceType, addLimit and resetNum. The two nested
 * messages default to null and are absent when not sent. The integers default to 0 and are omitted
 * when they are 0. Tags, not property order, define the wire layout, so renumbering a ProtoMember
 * breaks compatibility with the other side.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"RspAddPkLimit")]
    public partial class RspAddPkLimit : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null unless the sender includes tag 1. Here the DefaultValue attribute sits on its own
        /// line, with the same effect as the combined form used on the int fields.
        /// </summary>
        private Message _msg = null;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Nested Player message, which stays null when tag 2 is missing, so it must be checked
        /// before its fields are read.
        /// </summary>
        private Player _player = null;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public Player player
        {
            get { return _player; }
            set { _player = value;  }
        }
        private int _challengeAccount = default(int);
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"challengeAccount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challengeAccount
        {
            get { return _challengeAccount; }
            set { _challengeAccount = value;  }
        }
        /// <summary>
        /// challengeAccount and challengeLimit are separate values; no check here keeps one at or
        /// below the other.
        /// </summary>
        private int _challengeLimit = default(int);
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"challengeLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int challengeLimit
        {
            get { return _challengeLimit; }
            set { _challengeLimit = value;  }
        }
        private int _price = default(int);
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int price
        {
            get { return _price; }
            set { _price = value;  }
        }
        /// <summary>
        /// A bare int; the meaning of each value is defined outside this class.
        /// </summary>
        private int _priceType = default(int);
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"priceType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int priceType
        {
            get { return _priceType; }
            set { _priceType = value;  }
        }
        private int _addLimit = default(int);
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"addLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int addLimit
        {
            get { return _addLimit; }
            set { _addLimit = value; }
        }
        private int _resetNum = default(int);
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"resetNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int resetNum
        {
            get { return _resetNum; }
            set { _resetNum = value; }
        }


        /// <summary>
        /// Lazily created store for undeclared tags.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
