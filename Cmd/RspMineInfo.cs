/*
 * Holds two strings, timeShow and detail, a nested Price, an int freeTota and a repeated BagItem
 * list. Scalar fields are left out of the wire when equal to their defaults. An empty string or
 * zero therefore reads back the same as a field that was never sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspMineInfo")]
    public class RspMineInfo : IExtensible
    {
        /// <summary>
        /// Starts as an empty string rather than null, so timeShow on a fresh or partly filled
        /// message yields null only if a caller assigns null.
        /// </summary>
        private string _timeShow = "";
        [ProtoMember(1, IsRequired = false, Name = @"timeShow", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string timeShow
        {
            get { return _timeShow; }
            set { _timeShow = value; }
        }
        private Price _price = null;
        [ProtoMember(2, IsRequired = false, Name = @"price", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public Price price
        {
            get { return _price; }
            set { _price = value; }
        }
        /// <summary>
        /// Encoded as a plain varint: a negative value takes ten bytes, and 0 is not written at
        /// all.
        /// </summary>
        private int _freeTota = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"freeTota", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int freeTota
        {
            get { return _freeTota; }
            set { _freeTota = value; }
        }
        private string _detail = "";
        [ProtoMember(4, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        private readonly List<BagItem> _item = new List<BagItem>();
        [ProtoMember(5, Name = @"item", DataFormat = DataFormat.Default)]
        public List<BagItem> item
        {
            get { return _item; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
