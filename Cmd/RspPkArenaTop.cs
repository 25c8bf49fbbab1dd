/*
 * Pairs two ints, currentBilling and honorIncome at tags 1 and 2, with a repeated list of
 * ArenaInfo under tag 3. The two ints share their names and tag numbers with the first two fields
 * of RspPkArenaInfo.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspPkArenaTop")]
    public class RspPkArenaTop : IExtensible
    {
        private int _currentBilling = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"currentBilling", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int currentBilling
        {
            get { return _currentBilling; }
            set { _currentBilling = value; }
        }
        private int _honorIncome = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"honorIncome", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int honorIncome
        {
            get { return _honorIncome; }
            set { _honorIncome = value; }
        }
        /// <summary>
        /// Readonly and never null; an empty pkTopInfo writes no bytes and reads back as an empty
        /// list.
        /// </summary>
        private readonly List<ArenaInfo> _pkTopInfo = new List<ArenaInfo>();
        [ProtoMember(3, Name = @"pkTopInfo", DataFormat = DataFormat.Default)]
        public List<ArenaInfo> pkTopInfo
        {
            get { return _pkTopInfo; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
