/*
 * Describes one line of donation history: the donor name, a message text and the bag item donated.
 * GuildDonateRes carries these in its donateRecord list, in the order they appear on the wire.
 */
using System;
using System.ComponentModel;

using ProtoBuf;

namespace Cmd {
    [global::System.Serializable, ProtoContract(Name = @"DonateRecordMsg")]
    public class DonateRecordMsg : IExtensible {
        private IExtension extensionObject;

        private string _name = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(1, IsRequired = false, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name {
            get { return _name; }
            set { _name = value; }
        }

        private string _msg = "";
        [global::System.ComponentModel.DefaultValue("")]
        [ProtoMember(2, IsRequired = false, Name = @"msg", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string msg {
            get { return _msg; }
            set { _msg = value; }
        }
        /// <summary>
        /// Null by default. A null item is not written, and a reader that gets no tag 3 leaves it
        /// null, so callers must check it before use.
        /// </summary>
        private BagItem _bagItem = null;
        [global::System.ComponentModel.DefaultValue(null)]
        [ProtoMember(3, IsRequired = false, Name = @"bagItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public BagItem bagItem {
            get { return _bagItem; }
            set { _bagItem = value; }
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
