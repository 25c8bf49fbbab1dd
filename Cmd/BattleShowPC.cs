/*
 * Defines a protobuf-net message whose only member is a list of nested BattleShowPCInfo entries.
 * Each entry holds a PcPosition, an int status, a CombatAttr and an int standUpSuperTime. The
 * outer message and each entry are separate contracts with their own tag numbering and extension
 * object, so the outer tag 1 and the inner tag 1 do not clash. A message with no entries
 * serializes to zero bytes, apart from any kept unknown fields.
 */
using System;
using System.Collections.Generic;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Net;
using global::ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleShowPC")]
    public class BattleShowPC : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Each instance becomes one length-delimited entry under the outer tag 1.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"BattleShowPCInfo")]
        public class BattleShowPCInfo : global::ProtoBuf.IExtensible
        {
            private global::ProtoBuf.IExtension extensionObject;

            /// <summary>
            /// Tag 1 inside the entry; a null pc is left out.
            /// </summary>
            private PcPosition _pc = null;
            [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name = "pc", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public PcPosition pc
            {
                get { return _pc; }
                set { _pc = value; }
            }
            /// <summary>
            /// Varint under tag 2, omitted when 0, so a status of 0 and a missing status read the
            /// same.
            /// </summary>
            private int _status = default(int);
            [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name = "status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int status
            {
                get { return _status; }
                set { _status = value; }
            }
            /// <summary>
            /// Nested CombatAttr message under tag 3; null leaves it out.
            /// </summary>
            private CombatAttr _combatAttr = null;
            [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name = "combatAttr", DataFormat = global::ProtoBuf.DataFormat.Default)]
            [global::System.ComponentModel.DefaultValue(null)]
            public CombatAttr combatAttr
            {
                get { return _combatAttr; }
                set { _combatAttr = value; }
            }
            /// <summary>
            /// Tag 4 varint; a value such as 200 takes two bytes, and a negative one ten.
            /// </summary>
            private int _standUpSuperTime = default(int);
            [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name = "standUpSuperTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            [global::System.ComponentModel.DefaultValue(default(int))]
            public int standUpSuperTime
            {
                get { return _standUpSuperTime; }
                set { _standUpSuperTime = value; }
            }
#pragma warning disable 67
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
        }

        /// <summary>
        /// Readonly and never null; the serializer appends one BattleShowPCInfo per tag-1 entry it
        /// reads.
        /// </summary>
        private readonly System.Collections.Generic.List<BattleShowPC.BattleShowPCInfo> _showPcInfo = new System.Collections.Generic.List<BattleShowPC.BattleShowPCInfo>();
        [global::ProtoBuf.ProtoMemberAttribute(1, Name = "showPcInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<BattleShowPC.BattleShowPCInfo> showPcInfo
        {
            get { return _showPcInfo; }
        }
#pragma warning disable 67
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
#pragma warning restore 67
    }
}
