/*
 * A protobuf-net message holding a repeated list of nested Stall entries, each carrying a
 * CharacterShow, a stallName string and an itemCount. On read, protobuf-net appends each decoded
 * Stall to the existing list, since the property has no setter. The outer message and each Stall
 * keep unknown fields in their own extension objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"StallRspForList")]
    public class StallRspForList : IExtensible
    {
        [Serializable, ProtoContract(Name = @"Stall")]
        public class Stall : IExtensible
        {
            private CharacterShow _characterShow = null;
            [ProtoMember(1, IsRequired = false, Name = @"characterShow", DataFormat = DataFormat.Default)]
            [DefaultValue(null)]
            public CharacterShow characterShow
            {
                get { return _characterShow; }
                set { _characterShow = value; }
            }
            /// <summary>
            /// Starts as an empty string, which matches the DefaultValue and is therefore left out
            /// when serialized.
            /// </summary>
            private string _stallName = "";
            [ProtoMember(2, IsRequired = false, Name = @"stallName", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string stallName
            {
                get { return _stallName; }
                set { _stallName = value; }
            }
            private int _itemCount = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"itemCount", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int itemCount
            {
                get { return _itemCount; }
                set { _itemCount = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// Readonly and created at construction, so stallArr is never null and callers fill it with
        /// Add. An empty list writes no field 1 at all.
        /// </summary>
        private readonly List<StallRspForList.Stall> _stallArr = new List<StallRspForList.Stall>();
        [ProtoMember(1, Name = @"stallArr", DataFormat = DataFormat.Default)]
        public List<StallRspForList.Stall> stallArr
        {
            get { return _stallArr; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
