/*
 * Protobuf-net message pairing part_id (tag 1) with bag_index (tag 2), both optional 32-bit
 * varints. HallRspForDressEq carries fields of the same names under tags 2 and 3.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallDressEq")]
	public class HallDressEq : IExtensible
	{
		private int _part_id = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"part_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int part_id
		{
			get { return _part_id; }
			set { _part_id = value; }
		}
		/// <summary>
		/// Index 0 is the default and is not written, but the reader still sees 0, so slot zero
		/// comes through the round trip intact.
		/// </summary>
		private int _bag_index = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"bag_index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int bag_index
		{
			get { return _bag_index; }
			set { _bag_index = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
