/*
 * Defines a protobuf-net message with a long cid, an int deadType, a Position, a list of nested
 * DropItem messages, exp and suckHp. DropItem is declared inside the class and carries its own
 * tags 1 and 2. Those tags are numbered apart from the outer message's tags 1 to 6. Each class
 * keeps unrecognised fields in its own extension object, so a DropItem and its parent round-trip
 * unknown data separately.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleCharacterDead")]
    public class BattleCharacterDead : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Nested contract named DropItem on the wire; its tag numbers apply only inside each
        /// dropItemArr entry.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"DropItem")]
        public class DropItem : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// A dropType of 0 is not written, so a reader cannot tell it from a missing field.
            /// </summary>
            private int _dropType = default(int);
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "dropType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int dropType
            {
                get { return _dropType; }
                set { _dropType = value; }
            }
            /// <summary>
            /// Wraps a BagItem as a nested message; a null item leaves tag 2 out entirely.
            /// </summary>
            private BagItem _item = null;
            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "item", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public BagItem item
            {
                get { return _item; }
                set { _item = value; }
            }
#pragma warning disable 67
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
        }

        /// <summary>
        /// A long encoded as a varint, so small positive values stay short (1000 takes two bytes),
        /// while any negative value takes ten.
        /// </summary>
        private long _cid = default(long);
        [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _deadType = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "deadType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int deadType
        {
            get { return _deadType; }
            set { _deadType = value; }
        }
        private Position _deadPos = null;
        [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "deadPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public Position deadPos
        {
            get { return _deadPos; }
            set { _deadPos = value; }
        }
        /// <summary>
        /// Each DropItem is written as a separate tag-4 entry with its own length prefix; on read,
        /// entries are appended to this readonly list in wire order.
        /// </summary>
        private readonly System.Collections.Generic.List<BattleCharacterDead.DropItem> _dropItemArr = new System.Collections.Generic.List<BattleCharacterDead.DropItem>();
        [global::ProtoBuf.ProtoMemberAttribute(4, Name = "dropItemArr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BattleCharacterDead.DropItem> dropItemArr
        {
            get { return _dropItemArr; }
        }
        /// <summary>
        /// Tag 5 varint; an exp of 0 is left out and reads back as 0.
        /// </summary>
        private int _exp = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name = "exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int exp
        {
            get { return _exp; }
            set { _exp = value; }
        }
        /// <summary>
        /// Encoded like exp, as a two's-complement varint under tag 6, and skipped when 0.
        /// </summary>
        private int _suckHp = default(int);
        [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name = "suckHp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int suckHp
        {
            get { return _suckHp; }
            set { _suckHp = value; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
