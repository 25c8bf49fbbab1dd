/*
 * Protobuf message pairing an optional BagItem at tag 1 with two ints, costHonor at tag 2 and
 * state at tag 3. The ints are varint-encoded and left out when 0, and bagItem stays null when its
 * tag is absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"PkExChangeInfo")]
    public class PkExChangeInfo : IExtensible
    {
        private BagItem _bagItem = null;
        [ProtoMember(1, IsRequired = false, Name = @"bagItem", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public BagItem bagItem
        {
            get { return _bagItem; }
            set { _bagItem = value; }
        }
        /// <summary>
        /// No range check is applied, so a negative cost is accepted and written as a ten-byte
        /// varint.
        /// </summary>
        private int _costHonor = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"costHonor", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int costHonor
        {
            get { return _costHonor; }
            set { _costHonor = value; }
        }
        /// <summary>
        /// A state of 0 is never written, so 0 is also the value a reader sees when the field was
        /// not sent.
        /// </summary>
        private int _state = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
