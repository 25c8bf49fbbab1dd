/*
 * Bundles an int, three Price sub-messages, a desc string, two repeated lists and a Message into
 * one protobuf-net message. Scalar and object members are optional and are skipped when they are
 * at their zero, empty or null default. Each list element is written as its own occurrence of the
 * list's field. A reader fills the lists through their getters, so the lists are appended to and
 * never replaced.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"CarnivalShowData")]
    public class CarnivalShowData : IExtensible
    {
        private int _oneFreeTime = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"oneFreeTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int oneFreeTime
        {
            get { return _oneFreeTime; }
            set { _oneFreeTime = value; }
        }
        /// <summary>
        /// onePirce, tenPirce and refreshPirce are separate Price instances in fields 2 to 4; any
        /// of them left null is not written.
        /// </summary>
        private Price _onePirce = null;
        [ProtoMember(2, IsRequired = false, Name = @"onePirce", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price onePirce
        {
            get { return _onePirce; }
            set { _onePirce = value; }
        }
        private Price _tenPirce = null;
        [ProtoMember(3, IsRequired = false, Name = @"tenPirce", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price tenPirce
        {
            get { return _tenPirce; }
            set { _tenPirce = value; }
        }
        private Price _refreshPirce = null;
        [ProtoMember(4, IsRequired = false, Name = @"refreshPirce", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price refreshPirce
        {
            get { return _refreshPirce; }
            set { _refreshPirce = value; }
        }
        /// <summary>
        /// Starts as the empty string that DefaultValue names, so an unchanged desc adds no bytes.
        /// </summary>
        private string _desc = "";
        [ProtoMember(5, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        /// <summary>
        /// Read-only and created with the object, so records is never null on a constructed
        /// instance. Callers add to it, and deserializing into an existing instance appends to what
        /// the list already holds.
        /// </summary>
        private readonly List<NoticeRecord> _records = new List<NoticeRecord>();
        [ProtoMember(6, Name = @"records", DataFormat = DataFormat.Default)]
        public List<NoticeRecord> records
        {
            get { return _records; }
        }
        /// <summary>
        /// A get-only list like records; each CarnivalItemInfo goes out as its own field-7 entry.
        /// </summary>
        private readonly List<CarnivalItemInfo> _itemInfos = new List<CarnivalItemInfo>();
        [ProtoMember(7, Name = @"itemInfos", DataFormat = DataFormat.Default)]
        public List<CarnivalItemInfo> itemInfos
        {
            get { return _itemInfos; }
        }
        private Message _msg = null;
        [ProtoMember(8, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
