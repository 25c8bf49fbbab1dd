/*
 * Defines a message that returns one integer count in optional field 1, plus storage for
 * unrecognised fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace Cmd
{
    [Serializable, ProtoContract(Name = @"GetUnreadMailCountResponse")]
    public class GetUnreadMailCountResponse : IExtensible
    {
        private int _unread_mail_amount = default(int);
        /// <summary>
        /// Because the declared default is 0, a count of 0 is not written. A reader whose field 1
        /// is absent also sees 0, so "no unread mail" and "field omitted" look the same.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"unread_mail_amount", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int unread_mail_amount
        {
            get { return _unread_mail_amount; }
            set { _unread_mail_amount = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
}
