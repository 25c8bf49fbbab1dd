/*
 * Protobuf message with a single optional activityId under tag 1. It has the same shape as
 * CombatActivity, and as there, a zero id is not sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GetCombatAward")]
    public class GetCombatAward : IExtensible
    {
        private int _activityId = default(int);
        /// <summary>
        /// A varint that is skipped when it equals its default of 0.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"activityId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int activityId
        {
            get { return _activityId; }
            set { _activityId = value; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Stores fields this class does not declare, so they are written back out.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
