/*
 * Holds one optional 32-bit maxDifficulty under tag 1. A value of 0 equals the declared default,
 * so it is omitted when serialized and reads back as 0.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallDifficultyListInit")]
	public class HallDifficultyListInit : IExtensible
	{
		private int _maxDifficulty = default(int);
		[ProtoMember(1, IsRequired = false, Name = @"maxDifficulty", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int maxDifficulty
		{
			get { return _maxDifficulty; }
			set { _maxDifficulty = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
