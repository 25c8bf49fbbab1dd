/*
 * Defines a flat protobuf-net message of thirteen optional int fields, numbered 1 to 13 in
 * declaration order: fullCombatPower first, then six current/full pairs. Each field is encoded as
 * a plain varint and left out of the output whenever it equals its DefaultValue of 0, so an
 * all-zero response serializes to zero bytes. Unknown fields are kept through the IExtensible hook
 * at the end.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Cmd
{
	[Serializable, ProtoContract(Name="CombatPowerResponse")]
	public class CombatPowerResponse : IExtensible
	{
		/// <summary>
		/// Holds unrecognized fields from incoming data; stays null until GetExtensionObject is
		/// called with createIfMissing true, and its contents are written back out on
		/// re-serialization.
		/// </summary>
		private IExtension extensionObject;
		private int _fullCombatPower = 0;
		private int _currentLevel = 0;
		private int _fullLevel = 0;
		private int _currentSkill = 0;
		private int _fullSkill = 0;
		private int _currentEquipment = 0;
		private int _fullEquipment = 0;
		private int _currentStrength = 0;
		private int _fullStrength = 0;
		private int _currentClean = 0;
		private int _fullClean = 0;
		private int _currentInlay = 0;
		private int _fullInlay = 0;


		public CombatPowerResponse()
		{
		}


		/// <summary>
		/// TwosComplement means a plain varint: 300 takes two bytes, but any negative value such as
		/// -1 is sign-extended to 64 bits and takes ten bytes, unlike ZigZag encoding.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="fullCombatPower", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullCombatPower
		{
			get { return _fullCombatPower; }
			set { _fullCombatPower = value; }
		}

		/// <summary>
		/// The tag byte is the field number shifted left three bits with wire type 0, so field 2
		/// starts with 0x10; every field here is below 16 and so needs only a one-byte tag.
		/// </summary>
		[ProtoMember(2, IsRequired = false, Name="currentLevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currentLevel
		{
			get { return _currentLevel; }
			set { _currentLevel = value; }
		}

		[ProtoMember(3, IsRequired = false, Name="fullLevel", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullLevel
		{
			get { return _fullLevel; }
			set { _fullLevel = value; }
		}

		[ProtoMember(4, IsRequired = false, Name="currentSkill", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currentSkill
		{
			get { return _currentSkill; }
			set { _currentSkill = value; }
		}

		[ProtoMember(5, IsRequired = false, Name="fullSkill", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullSkill
		{
			get { return _fullSkill; }
			set { _fullSkill = value; }
		}

		[ProtoMember(6, IsRequired = false, Name="currentEquipment", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currentEquipment
		{
			get { return _currentEquipment; }
			set { _currentEquipment = value; }
		}

		[ProtoMember(7, IsRequired = false, Name="fullEquipment", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullEquipment
		{
			get { return _fullEquipment; }
			set { _fullEquipment = value; }
		}

		[ProtoMember(8, IsRequired = false, Name="currentStrength", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currentStrength
		{
			get { return _currentStrength; }
			set { _currentStrength = value; }
		}

		[ProtoMember(9, IsRequired = false, Name="fullStrength", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullStrength
		{
			get { return _fullStrength; }
			set { _fullStrength = value; }
		}

		[ProtoMember(10, IsRequired = false, Name="currentClean", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currentClean
		{
			get { return _currentClean; }
			set { _currentClean = value; }
		}

		[ProtoMember(11, IsRequired = false, Name="fullClean", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullClean
		{
			get { return _fullClean; }
			set { _fullClean = value; }
		}

		[ProtoMember(12, IsRequired = false, Name="currentInlay", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int currentInlay
		{
			get { return _currentInlay; }
			set { _currentInlay = value; }
		}

		/// <summary>
		/// Field 13 gets tag byte 13 &lt;&lt; 3 = 104; renumbering any member changes the wire
		/// format and breaks peers that use the old numbers.
		/// </summary>
		[ProtoMember(13, IsRequired = false, Name="fullInlay", DataFormat = DataFormat.TwosComplement)]
		[DefaultValue((int) 0)]
		public int fullInlay
		{
			get { return _fullInlay; }
			set { _fullInlay = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
