/*
 * Protobuf notice of a PK outcome, made up of an integer result code, a CharacterShow and a
 * billingChange value. All three fields are optional and default to 0 or null.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name = @"NotifyPkResult")]
    public  partial class NotifyPkResult : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Initialized with a literal 0 that matches DefaultValue(default(int)). The two must stay
        /// equal, because protobuf-net skips writing a value equal to DefaultValue, and a reader
        /// that finds no tag keeps the field initializer.
        /// </summary>
        private int _result = 0;
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private CharacterShow _characterShow = null;
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = @"characterShow", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue(null)]
        public CharacterShow characterShow
        {
            get { return _characterShow;  }
            set { _characterShow = value;  }
        }
        /// <summary>
        /// Signed varint; a negative change still encodes but takes ten bytes.
        /// </summary>
        private int _billingChange = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = @"billingChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement), DefaultValue(default(int))]
        public int billingChange
        {
            get { return _billingChange; }
            set { _billingChange = value; }
        }


        private  global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
