/*
 * A protobuf-net request holding only action, field 1, as a plain varint; zero is omitted when
 * writing, a negative value takes ten bytes, and unknown incoming fields are stored in
 * extensionObject so they survive a round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HallGetNormalRewardInfo")]
    public class HallGetNormalRewardInfo : IExtensible
    {
        private int _action = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"action", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int action
        {
            get { return _action; }
            set { _action = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
