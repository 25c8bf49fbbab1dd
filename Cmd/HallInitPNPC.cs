/*
 * Carries a repeated list of PNPC entries under tag 1. The list is created with the object and
 * exposed without a setter, so deserialization appends each entry to it rather than replacing it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;


namespace Cmd
{
	[Serializable]
	[ProtoContract(Name = @"HallInitPNPC")]
	public class HallInitPNPC : IExtensible
	{
		private readonly List<PNPC> _pnpc_arr = new List<PNPC>();
		[ProtoMember(1, Name = @"pnpc_arr", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<PNPC> pnpc_arr
		{
			get { return _pnpc_arr; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
}
