/*
 * Holds one bulletin entry: an int id, a content string and four ints, maxLoop, interval, priority
 * and typeId. All are optional protobuf-net fields at tags 1 to 6, and unknown fields are kept in
 * the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"Bulletin")]
    public class Bulletin : IExtensible
    {
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        private string _content = "";
        [ProtoMember(2, IsRequired = false, Name = @"content", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        /// <summary>
        /// maxLoop and interval are plain ints with no unit or range enforced here. A value of 0 in
        /// either is not written and reads back as 0, so 0 cannot be told apart from a value that
        /// was never sent.
        /// </summary>
        private int _maxLoop = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"maxLoop", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int maxLoop
        {
            get { return _maxLoop; }
            set { _maxLoop = value; }
        }
        private int _interval = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"interval", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int interval
        {
            get { return _interval; }
            set { _interval = value; }
        }
        /// <summary>
        /// priority and typeId are stored as whatever int they are given and are not interpreted in
        /// this class; negative values encode as 10-byte varints.
        /// </summary>
        private int _priority = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"priority", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int priority
        {
            get { return _priority; }
            set { _priority = value; }
        }
        private int _typeId = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"typeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int typeId
        {
            get { return _typeId; }
            set { _typeId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
