/*
 * Writes and reads Cmd.StallBuyItemNoticeSeller in protobuf-net format, with serId as field 1
 * (varint int64) and a nested Cmd.Player as field 2 (length-delimited). Write and Read use the
 * same field numbers, so a written instance reads back with the same values. Both hand the Player
 * body to the CmdSerializer overloads for that type. Field numbers they do not handle are carried
 * through as extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallBuyItemNoticeSeller instance, ProtoWriter dest)
	{
		// ThrowUnexpectedSubtype throws for any derived type, so only exact
		// StallBuyItemNoticeSeller instances are written.
		if (instance.GetType() != typeof(global::Cmd.StallBuyItemNoticeSeller))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallBuyItemNoticeSeller), instance.GetType());
		}
		long num = instance.serId;
		// A serId of 0 is not written at all, and a read of a stream without field 1 leaves serId
		// as it was on the instance.
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt64(num, dest);
		}
		global::Cmd.Player player = instance.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			// The StartSubItem/EndSubItem pair wraps the bytes from Write(Player) so they are
			// framed as one length-delimited field 2.
			SubItemToken token = ProtoWriter.StartSubItem(player, dest);
			CmdSerializer.Write(player, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		// Extension data read earlier is written after the known fields.
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallBuyItemNoticeSeller Read(global::Cmd.StallBuyItemNoticeSeller instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (instance == null)
					{
						global::Cmd.StallBuyItemNoticeSeller stallBuyItemNoticeSeller;
						instance = (stallBuyItemNoticeSeller = new global::Cmd.StallBuyItemNoticeSeller());
						ProtoReader.NoteObject(stallBuyItemNoticeSeller, source);
					}
					source.AppendExtensionData(instance);
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallBuyItemNoticeSeller stallBuyItemNoticeSeller2;
						instance = (stallBuyItemNoticeSeller2 = new global::Cmd.StallBuyItemNoticeSeller());
						ProtoReader.NoteObject(stallBuyItemNoticeSeller2, source);
					}
					global::Cmd.StallBuyItemNoticeSeller stallBuyItemNoticeSeller3 = instance;
					// The current player is handed to Read(Player) as the target to merge into.
					// Because of this, a second field 2 in the stream builds on the first instead
					// of starting over.
					global::Cmd.Player player = instance.player;
					SubItemToken token = ProtoReader.StartSubItem(source);
					global::Cmd.Player player2 = CmdSerializer.Read(player, source);
					ProtoReader.EndSubItem(token, source);
					// A null result leaves the existing player reference untouched.
					if (player2 != null)
					{
						stallBuyItemNoticeSeller3.player = player2;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallBuyItemNoticeSeller stallBuyItemNoticeSeller4;
					instance = (stallBuyItemNoticeSeller4 = new global::Cmd.StallBuyItemNoticeSeller());
					ProtoReader.NoteObject(stallBuyItemNoticeSeller4, source);
				}
				instance.serId = source.ReadInt64();
			}
		}
		if (instance == null)
		{
			global::Cmd.StallBuyItemNoticeSeller stallBuyItemNoticeSeller5;
			instance = (stallBuyItemNoticeSeller5 = new global::Cmd.StallBuyItemNoticeSeller());
			ProtoReader.NoteObject(stallBuyItemNoticeSeller5, source);
		}
		return instance;
	}
}
