/*
 * Defines a message holding a repeated list of CharacterShow entries and an integer canUseHero
 * flag. An empty list and a zero flag both encode to nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GlLoginSuccess")]
    public class GlLoginSuccess : IExtensible
    {
        /// <summary>
        /// Readonly and get-only, so deserialization appends into this existing list. Merging into
        /// an instance that already holds entries therefore adds to them instead of replacing them.
        /// </summary>
        private readonly List<CharacterShow> _character_arr = new List<CharacterShow>();
        [ProtoMember(1, Name = @"character_arr", DataFormat = DataFormat.Default)]
        public List<CharacterShow> character_arr
        {
            get { return _character_arr; }
        }
        private int _canUseHero = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"canUseHero", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int canUseHero
        {
            get { return _canUseHero; }
            set { _canUseHero = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
