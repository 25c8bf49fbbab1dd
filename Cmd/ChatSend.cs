/*
 * Holds a long destCid, an int type and a msg string in fields 1 to 3. type and msg use the same
 * layout as in ChatReceive, with destCid in place of the CharacterShow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"ChatSend")]
    public class ChatSend : IExtensible
    {
        /// <summary>
        /// A destCid of 0 is the DefaultValue and is not written, so a reader cannot distinguish 0
        /// from an unset destCid.
        /// </summary>
        private long _destCid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"destCid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long destCid
        {
            get { return _destCid; }
            set { _destCid = value; }
        }
        private int _type = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private string _msg = "";
        [ProtoMember(3, IsRequired = false, Name = @"msg", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string msg
        {
            get { return _msg; }
            set { _msg = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
