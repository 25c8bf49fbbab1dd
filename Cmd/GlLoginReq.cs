/*
 * Defines a message of eight optional fields, tags 1 to 8: a 64-bit uid, two 32-bit ids and five
 * strings. Every field is left out of the encoding when it equals its default of 0 or "". A
 * receiver therefore cannot tell an explicit 0 or empty string from an omitted field. Unrecognised
 * fields are kept in the extension slot, so they survive a decode/encode round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GlLoginReq")]
    public class GlLoginReq : IExtensible
    {
        /// <summary>
        /// A 64-bit varint. Field 1 with the value 1 encodes as the bytes 0x08 0x01.
        /// </summary>
        private long _uid = default(long);
        [ProtoMember(1, IsRequired = false, Name = @"uid", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long uid
        {
            get { return _uid; }
            set { _uid = value; }
        }
        private string _version = "";
        [ProtoMember(2, IsRequired = false, Name = @"version", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string version
        {
            get { return _version; }
            set { _version = value; }
        }
        /// <summary>
        /// Plain varint, so a negative sessionId takes ten bytes. A value of 0 is not sent at all.
        /// </summary>
        private int _sessionId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"sessionId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int sessionId
        {
            get { return _sessionId; }
            set { _sessionId = value; }
        }
        private int _serverId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        /// <summary>
        /// This and the remaining string fields start as "" to match their DefaultValue, so reading
        /// an unset one never yields null.
        /// </summary>
        private string _characterIdentity = "";
        [ProtoMember(5, IsRequired = false, Name = @"characterIdentity", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string characterIdentity
        {
            get { return _characterIdentity; }
            set { _characterIdentity = value; }
        }
        private string _accountName = "";
        [ProtoMember(6, IsRequired = false, Name = @"accountName", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string accountName
        {
            get { return _accountName; }
            set { _accountName = value; }
        }
        private string _accountChannel = "";
        [ProtoMember(7, IsRequired = false, Name = @"accountChannel", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string accountChannel
        {
            get { return _accountChannel; }
            set { _accountChannel = value; }
        }
        private string _thirdPartyUid = "";
        [ProtoMember(8, IsRequired = false, Name = @"thirdPartyUid", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string thirdPartyUid
        {
            get { return _thirdPartyUid; }
            set { _thirdPartyUid = value; }
        }
        /// <summary>
        /// Created lazily by Extensible.GetExtensionObject, and only when asked with
        /// createIfMissing true. Otherwise the call may return null.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
