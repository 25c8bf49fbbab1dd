/*
 * Protobuf message with a long charId at tag 1 and four ints, moZunId, monsterId, miZunModel and
 * mozunMap, at tags 2 to 5. All five are varint-encoded and left unwritten at 0, so a reader sees
 * 0 for any member the sender did not set. Only tag numbers matter in the binary encoding, so
 * renaming a property such as miZunModel leaves the bytes unchanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RadioChangeToMoZun")]
    public class RadioChangeToMoZun : IExtensible
    {
        /// <summary>
        /// charId is a long while the other ids are int; copying a long into one of the int members
        /// needs an explicit cast and can truncate.
        /// </summary>
        private long _charId = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"charId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long charId
        {
            get { return _charId; }
            set { _charId = value; }
        }
        private int _moZunId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"moZunId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int moZunId
        {
            get { return _moZunId; }
            set { _moZunId = value; }
        }
        private int _monsterId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"monsterId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int monsterId
        {
            get { return _monsterId; }
            set { _monsterId = value; }
        }
        private int _miZunModel = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"miZunModel", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int miZunModel
        {
            get { return _miZunModel; }
            set { _miZunModel = value; }
        }
        private int _mozunMap = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"mozunMap", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int mozunMap
        {
            get { return _mozunMap; }
            set { _mozunMap = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
