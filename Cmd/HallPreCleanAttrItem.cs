/*
 * Protobuf-net message with an optional 64-bit fromSerId at tag 1 and an optional 32-bit from at
 * tag 2. Zero values match the declared defaults and are not written.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallPreCleanAttrItem")]
	public class HallPreCleanAttrItem : IExtensible
	{
		private long _fromSerId = default(long);
		[ProtoMember(1, IsRequired = false, Name = @"fromSerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long fromSerId
		{
			get { return _fromSerId; }
			set { _fromSerId = value; }
		}
		/// <summary>
		/// The member is named from, which is only a contextual keyword in C#, so it works here
		/// without an @ prefix.
		/// </summary>
		private int _from = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"from", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int from
		{
			get { return _from; }
			set { _from = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
