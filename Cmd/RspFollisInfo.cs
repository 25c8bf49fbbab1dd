/*
 * Response holding a repeated list of nested FolliInfo messages at tag 1. Each FolliInfo carries a
 * title and four ints: folliType, folliId, buttonStatus and feeTimes. The nested type numbers its
 * tags from 1 on its own, and each element is written as a separate length-delimited record in the
 * outer message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"RspFollisInfo")]
    public class RspFollisInfo : IExtensible
    {
        /// <summary>
        /// Nested message: its tags 1 to 5 are unrelated to the outer follis tag.
        /// </summary>
        [Serializable, ProtoContract(Name = @"FolliInfo")]
        public class FolliInfo : IExtensible
        {
            private string _title = "";
            [ProtoMember(1, IsRequired = false, Name = @"title", DataFormat = DataFormat.Default)]
            [DefaultValue("")]
            public string title
            {
                get { return _title; }
                set { _title = value; }
            }
            /// <summary>
            /// folliType, folliId, buttonStatus and feeTimes are all varints that are omitted at 0,
            /// so a zero value and an absent one are indistinguishable on read.
            /// </summary>
            private int _folliType = default(int);
            [ProtoMember(2, IsRequired = false, Name = @"folliType", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int folliType
            {
                get { return _folliType; }
                set { _folliType = value; }
            }
            private int _folliId = default(int);
            [ProtoMember(3, IsRequired = false, Name = @"folliId", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int folliId
            {
                get { return _folliId; }
                set { _folliId = value; }
            }
            private int _buttonStatus = default(int);
            [ProtoMember(4, IsRequired = false, Name = @"buttonStatus", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int buttonStatus
            {
                get { return _buttonStatus; }
                set { _buttonStatus = value; }
            }
            private int _feeTimes = default(int);
            [ProtoMember(5, IsRequired = false, Name = @"feeTimes", DataFormat = DataFormat.TwosComplement)]
            [DefaultValue(default(int))]
            public int feeTimes
            {
                get { return _feeTimes; }
                set { _feeTimes = value; }
            }
            private IExtension extensionObject;
            IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            {
                return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
            }
        }
        /// <summary>
        /// The list is get-only and created once, and deserialization adds to it. An empty list
        /// writes no bytes, so an empty reply reads back as an empty list, never null.
        /// </summary>
        private readonly List<RspFollisInfo.FolliInfo> _follis = new List<RspFollisInfo.FolliInfo>();
        [ProtoMember(1, Name = @"follis", DataFormat = DataFormat.Default)]
        public List<RspFollisInfo.FolliInfo> follis
        {
            get { return _follis; }
        }
        /// <summary>
        /// Extension store for undeclared outer fields. Each FolliInfo keeps its own separate
        /// store.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
