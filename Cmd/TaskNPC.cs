using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    /// <summary>
    /// The serializer carries no layout for this message; members are those the client uses,
    /// numbered in member order.
    /// </summary>
    [Serializable, ProtoContract(Name = @"TaskNPC")]
    public class TaskNPC : IExtensible
    {
        /// <summary>
        /// Step types the client compares with TaskNPCStep.type. Only 21 and 31 show in the code
        /// (DHTaskManager pairs them as DHTaskPlayerMoveStep pairs follow and team mission); the other
        /// values are not in the code base and are numbered in order here.
        /// </summary>
        public enum MissionType
        {
            eTypeStoryDialog = 1,
            eTypeKillAllMonster = 2,
            eTypeWhenHpRemain = 3,
            eTypeResurection = 4,
            eTypeHistoryDialog = 5,
            eTypeReachPoint = 6,
            eTypeCameraMove = 7,
            eTypeStrikeOffUI = 8,
            eTypeFollowNPC = 21,
            eTypeTutorialTeamMission = 31,
        }
        /// <summary>
        /// The serializer carries no layout for this message; members are those the client uses,
        /// numbered in member order.
        /// </summary>
        [Serializable, ProtoContract(Name = @"TaskNPCStep")]
        public class TaskNPCStep : IExtensible
        {
            private int _type = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int type
            {
                get { return _type; }
                set { _type = value; }
            }
            private TaskPosition _pos = null;
            [ProtoMember(2, IsRequired = false, Name = @"pos", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public TaskPosition pos
            {
                get { return _pos; }
                set { _pos = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private readonly List<TaskNPC.TaskNPCStep> _steps = new List<TaskNPC.TaskNPCStep>();
        [ProtoMember(2, Name = @"steps", DataFormat = DataFormat.Default)]
        public List<TaskNPC.TaskNPCStep> steps
        {
            get { return _steps; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
