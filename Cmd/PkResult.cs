/*
 * Protobuf record that pairs a cid with a result. Both members are IsRequired = true and carry no
 * DefaultValue, so protobuf-net always writes them, even when they are 0.
 */
using System;
using ProtoBuf;

namespace Cmd
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"PkResult")]
    public partial class PkResult : global::ProtoBuf.IExtensible
    {
      
        /// <summary>
        /// No initializer, so a new instance starts at 0 and still sends tag 1 with the value 0.
        /// </summary>
        private long _cid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"cid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long cid
        {
            get { return _cid; }
            set { _cid = value; }
        }
        private int _result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
