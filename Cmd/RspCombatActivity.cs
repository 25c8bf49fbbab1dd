/*
 * Combat activity details in nine optional protobuf-net fields. It carries timeShow and detail
 * text, a Price, three counters (nextOpen, freeTotal and awardCount), a repeated BagItem list, a
 * Portal, and a single BagItem named costItems. Counters are omitted at 0, strings when empty and
 * nested messages while null, so a reader falls back to those defaults for anything missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspCombatActivity")]
    public class RspCombatActivity : IExtensible
    {
        private string _timeShow = "";
        [ProtoMember(1, IsRequired = false, Name = @"timeShow", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string timeShow
        {
            get { return _timeShow; }
            set { _timeShow = value; }
        }
        /// <summary>
        /// Null unless the sender filled it, because a null nested message is not written.
        /// </summary>
        private Price _price = null;
        [ProtoMember(2, IsRequired = false, Name = @"price", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// nextOpen, freeTotal and awardCount are varints that are skipped at 0. No link between
        /// awardCount and the length of items is enforced here.
        /// </summary>
        private int _nextOpen = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"nextOpen", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int nextOpen
        {
            get { return _nextOpen; }
            set { _nextOpen = value; }
        }
        private int _freeTotal = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"freeTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeTotal
        {
            get { return _freeTotal; }
            set { _freeTotal = value; }
        }
        private string _detail = "";
        [ProtoMember(5, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        private int _awardCount = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"awardCount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int awardCount
        {
            get { return _awardCount; }
            set { _awardCount = value; }
        }
        /// <summary>
        /// Get-only list appended to during deserialization. Reusing an instance therefore keeps
        /// old entries unless the list is cleared.
        /// </summary>
        private readonly List<BagItem> _items = new List<BagItem>();
        [ProtoMember(7, Name = @"items", DataFormat = DataFormat.Default)]
        public List<BagItem> items
        {
            get { return _items; }
        }
        private Portal _portal = null;
        [ProtoMember(8, IsRequired = false, Name = @"portal", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Portal portal
        {
            get { return _portal; }
            set { _portal = value; }
        }
        /// <summary>
        /// Holds one BagItem, unlike the items list at tag 7. It stays null and unwritten unless
        /// set.
        /// </summary>
        private BagItem _costItems = null;
        [ProtoMember(9, IsRequired = false, Name = @"costItems", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem costItems
        {
            get { return _costItems; }
            set { _costItems = value; }
        }
        /// <summary>
        /// Extension store created lazily, so undeclared fields are retained.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
