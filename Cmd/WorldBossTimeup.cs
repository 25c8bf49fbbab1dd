/*
 * Carries two integers, timeup and activityId, as a protobuf-net message. Both are marked
 * required, so they are always written, even when 0, unlike the optional fields of the
 * neighbouring messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"WorldBossTimeup")]
    public class WorldBossTimeup : IExtensible
    {
        private int _timeup;
        [ProtoMember(1, IsRequired = true, Name = @"timeup", DataFormat = DataFormat.TwosComplement)]
        public int timeup
        {
            get { return _timeup; }
            set { _timeup = value; }
        }
        private int _activityId;
        [ProtoMember(2, IsRequired = true, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
