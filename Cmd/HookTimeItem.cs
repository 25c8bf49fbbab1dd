/*
 * Message of three required ints, id, time and price, at tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"HookTimeItem")]
    public class HookTimeItem : IExtensible
    {
        /// <summary>
        /// There is no initializer and no DefaultValue, so the fields start at 0 until they are set
        /// or read.
        /// </summary>
        private int _id;
        /// <summary>
        /// IsRequired = true makes protobuf-net write each of these fields every time, even when
        /// the value is 0, unlike the optional fields used elsewhere in Cmd.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private int _time;
        [ProtoMember(2, IsRequired = true, Name = @"time", DataFormat = DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private int _price;
        [ProtoMember(3, IsRequired = true, Name = @"price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price; }
            set { _price = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
