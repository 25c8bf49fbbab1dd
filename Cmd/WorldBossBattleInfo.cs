/*
 * Defines the protobuf-net contract WorldBossBattleInfo: a repeated WorldBossPlayer list at field
 * 1, followed by a long damage and three ints. countOfPlayer is a separate field filled by the
 * sender; the serializer does not derive it from the list length.
 */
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
    [Serializable, ProtoContract(Name = @"WorldBossBattleInfo")]
    public class WorldBossBattleInfo : IExtensible
    {
        /// <summary>
        /// The list is created with the object and only appended to during deserialization, so a
        /// reused instance accumulates entries. An empty list and an absent field read the same.
        /// </summary>
        private readonly List<WorldBossPlayer> _player = new List<WorldBossPlayer>();
        [ProtoMember(1, Name = @"player", DataFormat = DataFormat.Default)]
        public List<WorldBossPlayer> player
        {
            get { return _player; }
        }
        private long _damage = default(long);
        /// <summary>
        /// damage is a long, so values above the int range fit. As a plain varint, a value such as
        /// 1000000 takes three bytes after the tag.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = @"damage", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long damage
        {
            get { return _damage; }
            set { _damage = value; }
        }
        private int _rank = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"rank", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int rank
        {
            get { return _rank; }
            set { _rank = value; }
        }
        private int _leftTime = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"leftTime", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int leftTime
        {
            get { return _leftTime; }
            set { _leftTime = value; }
        }
        private int _countOfPlayer = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"countOfPlayer", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int countOfPlayer
        {
            get { return _countOfPlayer; }
            set { _countOfPlayer = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
