/*
 * A protobuf-net reply with two optional strings, title and des, and a repeated BagItem list, as
 * fields 1 to 3. Both strings start non-null, so reading a message that lacks either field still
 * leaves a string object to use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallRspForGetFirstRechargeRewardInfo")]
    public class HallRspForGetFirstRechargeRewardInfo : IExtensible
    {
        private string _title = "";
        [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        private string _des = "";
        [ProtoMember(2, IsRequired = false, Name = @"des", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string des
        {
            get { return _des; }
            set { _des = value; }
        }
        /// <summary>
        /// Getter-only list created with the object, so it is never null; each BagItem is encoded
        /// as a nested message under tag 3.
        /// </summary>
        private readonly List<BagItem> _itemArr = new List<BagItem>();
        [ProtoMember(3, Name = @"itemArr", DataFormat = DataFormat.Default)]
        public List<BagItem> itemArr
        {
            get { return _itemArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
