/*
 * Holds two optional integer fields, npc_id and mission_id, as a protobuf-net contract. Each is
 * written as a varint under tag 1 or 2 and is left out of the output when it holds zero.
 */
using System;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallAcceptMission")]
	public class HallAcceptMission : IExtensible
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
		/// <summary>
		/// Tags that are read from the stream but not declared here are kept in this object, so a
		/// later write emits them again.
		/// </summary>
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
