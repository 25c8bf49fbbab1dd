/*
 * Holds five optional members: a Message at tag 1, a Price at tag 2, a targetName string at tag 3,
 * a Portal at tag 4 and a single BagItem at tag 5. A reader must treat each as possibly unset and
 * check the nested objects for null before using them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleRspTryToJoin")]
    public class BattleRspTryToJoin : IExtensible
    {
        private Message _msg = null;
        [ProtoMember(1, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Message msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private Price _price = null;
        [ProtoMember(2, IsRequired = false, Name = @"price", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price price
        {
            get { return _price; }
            set { _price = value; }
        }
        private string _targetName = "";
        [ProtoMember(3, IsRequired = false, Name = @"targetName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string targetName
        {
            get { return _targetName; }
            set { _targetName = value; }
        }
        private Portal _portal = null;
        [ProtoMember(4, IsRequired = false, Name = @"portal", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Portal portal
        {
            get { return _portal; }
            set { _portal = value; }
        }
        /// <summary>
        /// costItems is one BagItem, not a list; if a second tag 5 entry arrives, protobuf-net
        /// merges it into the same object rather than keeping both.
        /// </summary>
        private BagItem _costItems = null;
        [ProtoMember(5, IsRequired = false, Name = @"costItems", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem costItems
        {
            get { return _costItems; }
            set { _costItems = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
