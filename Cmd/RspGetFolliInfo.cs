/*
 * Response describing a folli activity: timeShow and detail text, an integer lvLimit and a
 * repeated list of RewardInfo entries at tags 1 to 4. Every RewardInfo is written whole, including
 * its nested RewardItem list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspGetFolliInfo")]
    public class RspGetFolliInfo : IExtensible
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
        /// A varint that is omitted at 0, so an absent limit reads back as 0.
        /// </summary>
        private int _lvLimit = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"lvLimit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int lvLimit
        {
            get { return _lvLimit; }
            set { _lvLimit = value; }
        }
        private string _detail = "";
        [ProtoMember(3, IsRequired = false, Name = @"detail", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string detail
        {
            get { return _detail; }
            set { _detail = value; }
        }
        /// <summary>
        /// The list is get-only and filled in place, and deserializing into a reused instance
        /// appends to it.
        /// </summary>
        private readonly List<RewardInfo> _infoArr = new List<RewardInfo>();
        [ProtoMember(4, Name = @"infoArr", DataFormat = DataFormat.Default)]
        public List<RewardInfo> infoArr
        {
            get { return _infoArr; }
        }
        /// <summary>
        /// Undeclared fields are stored here and written back on re-serialization.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
