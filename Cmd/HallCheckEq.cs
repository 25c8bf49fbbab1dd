/*
 * Protobuf-net request holding ser_id as a 64-bit value at tag 1, plus type and target as 32-bit
 * values at tags 2 and 3. Every field is optional with a zero default, so only non-zero values
 * reach the wire.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallCheckEq")]
	public class HallCheckEq : IExtensible
	{
		private long _ser_id = default(long);
		[ProtoMember(1, IsRequired = false, Name = @"ser_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long ser_id
		{
			get { return _ser_id; }
			set { _ser_id = value; }
		}
		private int _type = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		private int _target = default(int);
		[ProtoMember(3, IsRequired = false, Name = @"target", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int target
		{
			get { return _target; }
			set { _target = value; }
		}
		private IExtension extensionObject;

		/// <summary>
		/// Returns the held extension and creates it only when createIfMissing is true.
		/// Protobuf-net stores undeclared tags in it, such as a tag 4 in the input, and writes them
		/// back out.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
