/*
 * Describes one mission as ten flat optional scalars (tags 1 to 10) plus two repeated sub-message
 * lists: steps (tag 11) and difficultyInfo (tag 12). Each step is a nested MissionStep that may
 * hold a Talk, a TaskNPC and a nested TaskGuide, any of which can be absent. The nested classes
 * carry their own ProtoContract, so they serialize as ordinary sub-messages inside the steps list.
 * Scalars still at 0 or "" are omitted on write, and the two lists are never null because they are
 * created with the instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"MissionInfo")]
    public class MissionInfo : IExtensible
    {
        /// <summary>
        /// One step of a mission, with up to three optional nested messages at tags 1 to 3. Any of
        /// them may be null after reading, so a consumer has to check each one rather than assume a
        /// step carries all three.
        /// </summary>
        [Serializable, ProtoContract(Name = @"MissionStep")]
        public class MissionStep : IExtensible
        {
            private Talk _talk = null;
            [ProtoMember(1, IsRequired = false, Name = @"talk", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public Talk talk
            {
                get { return _talk; }
                set { _talk = value; }
            }
            private TaskNPC _npc = null;
            [ProtoMember(2, IsRequired = false, Name = @"npc", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public TaskNPC npc
            {
                get { return _npc; }
                set { _npc = value; }
            }
            /// <summary>
            /// Refers to the nested type MissionInfo.TaskGuide declared below, not to a top-level
            /// type.
            /// </summary>
            private MissionInfo.TaskGuide _guide = null;
            [ProtoMember(3, IsRequired = false, Name = @"guide", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public MissionInfo.TaskGuide guide
            {
                get { return _guide; }
                set { _guide = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Carries only an int id at tag 1. A zero id is not written, so a non-null guide holding
        /// id 0 still appears on the wire as a present but zero-length sub-message, which is
        /// different from a null guide.
        /// </summary>
        [Serializable, ProtoContract(Name = @"TaskGuide")]
        public class TaskGuide : IExtensible
        {
            private int _id = default(int);
            [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int id
            {
                get { return _id; }
                set { _id = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Tags 1 to 10 are flat optional scalars, and each is omitted on write while it holds its
        /// default of 0 or "".
        /// </summary>
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        private string _desc = "";
        [ProtoMember(3, IsRequired = false, Name = @"desc", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        private int _type = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private int _kind = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"kind", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int kind
        {
            get { return _kind; }
            set { _kind = value; }
        }
        /// <summary>
        /// cid is the only 64-bit field in this message. Like the ints, it is a plain varint, so a
        /// negative cid takes ten bytes.
        /// </summary>
        private long _cid = default(long);
        [ProtoMember(6, IsRequired = false, Name = @"cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _targetScene = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"targetScene", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int targetScene
        {
            get { return _targetScene; }
            set { _targetScene = value; }
        }
        private int _talkType = default(int);
        [ProtoMember(8, IsRequired = false, Name = @"talkType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int talkType
        {
            get { return _talkType; }
            set { _talkType = value; }
        }
        private int _state = default(int);
        [ProtoMember(9, IsRequired = false, Name = @"state", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _difficulty = default(int);
        [ProtoMember(10, IsRequired = false, Name = @"difficulty", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int difficulty
        {
            get { return _difficulty; }
            set { _difficulty = value; }
        }
        /// <summary>
        /// Repeated field at tag 11 with no setter. protobuf-net adds decoded steps to this
        /// existing list in wire order, so reading into an instance that already holds steps
        /// appends to them instead of replacing them. The list is not packed: each step is its own
        /// tag-11 record.
        /// </summary>
        private readonly List<MissionInfo.MissionStep> _steps = new List<MissionInfo.MissionStep>();
        [ProtoMember(11, Name = @"steps", DataFormat = DataFormat.Default)]
        public List<MissionInfo.MissionStep> steps
        {
            get { return _steps; }
        }
        /// <summary>
        /// Follows the same pattern at tag 12. An empty list writes nothing, and because the field
        /// is readonly and initialised here, it is never null.
        /// </summary>
        private readonly List<DifficultyInfo> _difficultyInfo = new List<DifficultyInfo>();
        [ProtoMember(12, Name = @"difficultyInfo", DataFormat = DataFormat.Default)]
        public List<DifficultyInfo> difficultyInfo
        {
            get { return _difficultyInfo; }
        }
        private IExtension extensionObject;
        /// <summary>
        /// Any tags from the stream that this class does not declare are stored here after the
        /// first request with createIfMissing true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
