/*
 * Has the same wire shape as HallAcceptMission: npc_id is a 64-bit varint at tag 1 and mission_id
 * is a 32-bit varint at tag 2. Both are optional and skipped on write when zero.
 * HallRspForHandMission carries mission_arr, gold, exp, bag and player.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallHandMission")]
	public class HallHandMission : IExtensible
	{
		private long _npc_id = default(long);
		[ProtoMember(1, IsRequired = false, Name = @"npc_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(long))]
		public long npc_id
		{
			get { return _npc_id; }
			set { _npc_id = value; }
		}
		private int _mission_id = default(int);
		[ProtoMember(2, IsRequired = false, Name = @"mission_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[System.ComponentModel.DefaultValue(default(int))]
		public int mission_id
		{
			get { return _mission_id; }
			set { _mission_id = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
