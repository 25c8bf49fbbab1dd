/*
 * Holds a long leader_cid at tag 1, a repeated CharacterShow list at tag 2 and a repeated int list
 * update_info at tag 3. Both lists are readonly, start empty and are filled by appending when the
 * message is read.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"BattleWaitingList")]
    public class BattleWaitingList : IExtensible
    {
        private long _leader_cid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"leader_cid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long leader_cid
        {
            get { return _leader_cid; }
            set { _leader_cid = value; }
        }
        private readonly List<CharacterShow> _character_list = new List<CharacterShow>();
        [ProtoMember(2, Name = @"character_list", DataFormat = DataFormat.Default)]
        public List<CharacterShow> character_list
        {
            get { return _character_list; }
        }
        /// <summary>
        /// update_info is unpacked, so each int carries its own tag, and nothing here ties its
        /// entries by position to character_list.
        /// </summary>
        private readonly List<int> _update_info = new List<int>();
        [ProtoMember(3, Name = @"update_info", DataFormat = DataFormat.TwosComplement)]
        public List<int> update_info
        {
            get { return _update_info; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
