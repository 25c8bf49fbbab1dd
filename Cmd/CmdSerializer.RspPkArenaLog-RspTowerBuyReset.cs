/*
 * Converts several arena, ranking and tower response messages to and from protocol buffer bytes,
 * using direct protobuf-net reader and writer calls inside a partial TypeModel. Each Write method
 * rejects subclasses and emits only fields that are not zero or null. It frames nested messages as
 * length-delimited sub-items by calling the matching Write overload, and it finishes with any
 * stored extension data. Each Read method loops over field headers, creates its target the first
 * time a field arrives, hands nested messages to the matching Read overload, and keeps unknown
 * fields as extension data so a later Write can emit them again. The overloads call each other by
 * argument type, so a change to a message's field numbers has to be made in both its Read and its
 * Write.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Fills obj, or a new RspPkArenaLog when obj is null, until ReadFieldHeader reports the end of
	/// the current message or sub-item. Fields 1 and 4 are int32 counts and fields 2 and 5 are
	/// floats. Fields 3 and 6 are repeated ArenaLog sub-messages, and any other field number goes
	/// to extension data.
	/// </summary>
	private static global::Cmd.RspPkArenaLog Read(global::Cmd.RspPkArenaLog obj, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the stream or at the limit set by an
		// enclosing StartSubItem, so the same loop serves top-level and nested reads.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						// The instance is created only when a field actually arrives. NoteObject
						// registers it with the reader before any nested read, so the reader's
						// object tracking sees the parent before its children.
						if (obj == null)
						{
							global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						List<global::Cmd.RspPkArenaLog.ArenaLog> list = obj.challengeArenaLog;
						if (list == null)
						{
							list = new List<global::Cmd.RspPkArenaLog.ArenaLog>();
						}
						// The field number is saved so that TryReadFieldHeader can consume a run
						// of consecutive entries with the same number in one pass. For example,
						// three field-3 entries in a row are all read here, while a field-3 entry
						// that appears after a field-4 entry comes back through the outer loop.
						int fieldNumber = reader.FieldNumber;
						do
						{
							// StartSubItem reads the element's length prefix and limits the reader
							// to it, so the nested Read stops at the element's end. EndSubItem
							// checks that the element was fully consumed before the next header is
							// read.
							SubItemToken token = ProtoReader.StartSubItem(reader);
							// Passing null makes each element a fresh ArenaLog, so entries are
							// never merged into one another.
							global::Cmd.RspPkArenaLog.ArenaLog item = CmdSerializer.Read((global::Cmd.RspPkArenaLog.ArenaLog)null, reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					else if (num == 4)
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						// Read as a varint int32, which matches the Variant wire type that
						// WriteInt32 produces.
						obj.beChallengedTotal = reader.ReadInt32();
					}
					else if (num == 5)
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						// ReadSingle expects a fixed 32-bit value, the wire form of a protobuf
						// float. Field 2 is read the same way.
						obj.beChallengedWinRate = reader.ReadSingle();
					}
					else if (num == 6)
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						List<global::Cmd.RspPkArenaLog.ArenaLog> list2 = obj.beChallengeArenaLog;
						if (list2 == null)
						{
							list2 = new List<global::Cmd.RspPkArenaLog.ArenaLog>();
						}
						// Same grouping of consecutive entries as field 3, applied to the second
						// ArenaLog list.
						int fieldNumber2 = reader.FieldNumber;
						do
						{
							SubItemToken token2 = ProtoReader.StartSubItem(reader);
							global::Cmd.RspPkArenaLog.ArenaLog item2 = CmdSerializer.Read((global::Cmd.RspPkArenaLog.ArenaLog)null, reader);
							ProtoReader.EndSubItem(token2, reader);
							list2.Add(item2);
						}
						while (reader.TryReadFieldHeader(fieldNumber2));
					}
					else
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						// Unrecognised field numbers are kept on the object instead of being
						// dropped. This is what lets a Write call pass them on unchanged through
						// AppendExtensionData.
						reader.AppendExtensionData(obj);
					}
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					obj.challengeWinRate = reader.ReadSingle();
				}
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				obj.challengeTotal = reader.ReadInt32();
			}
		}
		// Reached with obj still null only when the payload had no fields at all, so an empty
		// message yields a new instance rather than null.
		if (obj == null)
		{
			global::Cmd.RspPkArenaLog created = new global::Cmd.RspPkArenaLog();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes one ArenaLog as fields 1 to 4. The caller has already written the field header and
	/// opened the length-prefixed sub-item that surrounds this call.
	/// </summary>
	private static void Write(global::Cmd.RspPkArenaLog.ArenaLog obj, ProtoWriter writer)
	{
		// Only the exact type is accepted. A subclass could carry members this writer does not
		// know, so ThrowUnexpectedSubtype throws instead of writing a partial message.
		if (obj.GetType() != typeof(global::Cmd.RspPkArenaLog.ArenaLog))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspPkArenaLog.ArenaLog), obj.GetType());
		}
		// A zero value is skipped, so a reader sees no field 1 and leaves the value as a newly
		// constructed ArenaLog holds it. A negative value is written as a ten-byte varint.
		if (obj.challengeResult != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.challengeResult, writer);
		}
		if (obj.characterShow != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem reserves room for the length of characterShow, and EndSubItem fills
			// that length in once the nested Write has finished.
			SubItemToken token = ProtoWriter.StartSubItem(obj.characterShow, writer);
			CmdSerializer.Write(obj.characterShow, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if (obj.challengeThenBilling != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.challengeThenBilling, writer);
		}
		if (obj.challengeBillingChange != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.challengeBillingChange, writer);
		}
		// Extension data kept from an earlier Read is appended after the known fields, so unknown
		// fields survive the round trip.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Mirrors the ArenaLog writer. Fields 1, 3 and 4 are int32 varints, field 2 is a nested
	/// CharacterShow, and any other number is stored as extension data.
	/// </summary>
	private static global::Cmd.RspPkArenaLog.ArenaLog Read(global::Cmd.RspPkArenaLog.ArenaLog obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num == 4)
						{
							if (obj == null)
							{
								global::Cmd.RspPkArenaLog.ArenaLog created = new global::Cmd.RspPkArenaLog.ArenaLog();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							obj.challengeBillingChange = reader.ReadInt32();
						}
						else
						{
							if (obj == null)
							{
								global::Cmd.RspPkArenaLog.ArenaLog created = new global::Cmd.RspPkArenaLog.ArenaLog();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							reader.AppendExtensionData(obj);
						}
					}
					else
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaLog.ArenaLog created = new global::Cmd.RspPkArenaLog.ArenaLog();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						obj.challengeThenBilling = reader.ReadInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.RspPkArenaLog.ArenaLog created = new global::Cmd.RspPkArenaLog.ArenaLog();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					// The current characterShow is passed in, so a second field-2 entry merges
					// into the same CharacterShow instead of replacing it. The result is assigned
					// only when it is not null.
					global::Cmd.RspPkArenaLog.ArenaLog target = obj;
					global::Cmd.CharacterShow existing = obj.characterShow;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					global::Cmd.CharacterShow value = CmdSerializer.Read(existing, reader);
					ProtoReader.EndSubItem(token, reader);
					if (value != null)
					{
						target.characterShow = value;
					}
				}
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspPkArenaLog.ArenaLog created = new global::Cmd.RspPkArenaLog.ArenaLog();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				obj.challengeResult = reader.ReadInt32();
			}
		}
		// An empty sub-item reaches this point with obj null, so the caller's list still receives
		// a non-null ArenaLog.
		if (obj == null)
		{
			global::Cmd.RspPkArenaLog.ArenaLog created = new global::Cmd.RspPkArenaLog.ArenaLog();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes the currency count and the honor income as varints at fields 1 and 2, then each
	/// ArenaInfo in pkTopInfo as a length-delimited field 3.
	/// </summary>
	private static void Write(global::Cmd.RspPkArenaTop obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspPkArenaTop))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspPkArenaTop), obj.GetType());
		}
		if (obj.currentBilling != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.currentBilling, writer);
		}
		if (obj.honorIncome != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.honorIncome, writer);
		}
		if (obj.pkTopInfo != null)
		{
			// Each element gets its own field-3 header and length prefix, so the list is written
			// unpacked and an empty list produces no bytes at all.
			List<global::Cmd.ArenaInfo> pkTopInfo = obj.pkTopInfo;
			using (List<global::Cmd.ArenaInfo>.Enumerator enumerator = pkTopInfo.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.ArenaInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					CmdSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the two int32 fields and the repeated ArenaInfo list written by the matching Write.
	/// Any other field number is kept as extension data.
	/// </summary>
	private static global::Cmd.RspPkArenaTop Read(global::Cmd.RspPkArenaTop obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num == 3)
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaTop created = new global::Cmd.RspPkArenaTop();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						List<global::Cmd.ArenaInfo> list = obj.pkTopInfo;
						if (list == null)
						{
							list = new List<global::Cmd.ArenaInfo>();
						}
						// Consecutive field-3 entries are read in one pass; each one is decoded
						// into a new ArenaInfo through its own bounded sub-item.
						int fieldNumber = reader.FieldNumber;
						do
						{
							SubItemToken token = ProtoReader.StartSubItem(reader);
							global::Cmd.ArenaInfo item = CmdSerializer.Read((global::Cmd.ArenaInfo)null, reader);
							ProtoReader.EndSubItem(token, reader);
							list.Add(item);
						}
						while (reader.TryReadFieldHeader(fieldNumber));
					}
					else
					{
						if (obj == null)
						{
							global::Cmd.RspPkArenaTop created = new global::Cmd.RspPkArenaTop();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						reader.AppendExtensionData(obj);
					}
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.RspPkArenaTop created = new global::Cmd.RspPkArenaTop();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					obj.honorIncome = reader.ReadInt32();
				}
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspPkArenaTop created = new global::Cmd.RspPkArenaTop();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				obj.currentBilling = reader.ReadInt32();
			}
		}
		if (obj == null)
		{
			global::Cmd.RspPkArenaTop created = new global::Cmd.RspPkArenaTop();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes eight fields in ascending order. The nested msg is at field 1 and the nested player
	/// is at field 8, and the six int32 values between them are at fields 2 to 7, each omitted when
	/// zero.
	/// </summary>
	private static void Write(global::Cmd.RspPkResult obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspPkResult))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspPkResult), obj.GetType());
		}
		if (obj.msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(obj.msg, writer);
			CmdSerializer.Write(obj.msg, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if (obj.lastBilling != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.lastBilling, writer);
		}
		if (obj.currentBilling != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.currentBilling, writer);
		}
		if (obj.rest != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.rest, writer);
		}
		// For example, with earnHonor 0 and earnExp 120, only field 6 is written: the tag byte 48,
		// which is 6 shifted left by 3 with wire type 0, followed by 120 as a single varint byte.
		if (obj.earnHonor != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.earnHonor, writer);
		}
		if (obj.earnExp != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.earnExp, writer);
		}
		if (obj.earnGold != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.earnGold, writer);
		}
		// The player is framed like msg, as a length-delimited sub-item whose body comes from the
		// Player overload of Write.
		if (obj.player != null)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(obj.player, writer);
			CmdSerializer.Write(obj.player, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads RspPkResult field by field. Field numbers 2 to 7 map to the int32 members in the same
	/// order the writer uses. Fields 1 and 8 are nested messages, and unknown numbers go to
	/// extension data.
	/// </summary>
	private static global::Cmd.RspPkResult Read(global::Cmd.RspPkResult obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num == 8)
										{
											if (obj == null)
											{
												global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
												ProtoReader.NoteObject(created, reader);
												obj = created;
											}
											// The existing player is handed to the Player reader,
											// so repeated field-8 entries merge into one object. A
											// null result leaves the current value in place.
											global::Cmd.RspPkResult target = obj;
											global::Cmd.Player existing = obj.player;
											SubItemToken token = ProtoReader.StartSubItem(reader);
											global::Cmd.Player value = CmdSerializer.Read(existing, reader);
											ProtoReader.EndSubItem(token, reader);
											if (value != null)
											{
												target.player = value;
											}
										}
										else
										{
											if (obj == null)
											{
												global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
												ProtoReader.NoteObject(created, reader);
												obj = created;
											}
											reader.AppendExtensionData(obj);
										}
									}
									else
									{
										if (obj == null)
										{
											global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
											ProtoReader.NoteObject(created, reader);
											obj = created;
										}
										obj.earnGold = reader.ReadInt32();
									}
								}
								else
								{
									if (obj == null)
									{
										global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
										ProtoReader.NoteObject(created, reader);
										obj = created;
									}
									obj.earnExp = reader.ReadInt32();
								}
							}
							else
							{
								if (obj == null)
								{
									global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
									ProtoReader.NoteObject(created, reader);
									obj = created;
								}
								obj.earnHonor = reader.ReadInt32();
							}
						}
						else
						{
							if (obj == null)
							{
								global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
								ProtoReader.NoteObject(created, reader);
								obj = created;
							}
							obj.rest = reader.ReadInt32();
						}
					}
					else
					{
						if (obj == null)
						{
							global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
							ProtoReader.NoteObject(created, reader);
							obj = created;
						}
						obj.currentBilling = reader.ReadInt32();
					}
				}
				else
				{
					if (obj == null)
					{
						global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
						ProtoReader.NoteObject(created, reader);
						obj = created;
					}
					obj.lastBilling = reader.ReadInt32();
				}
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				// Same merge rule for msg: the existing Message is passed in and replaced only by
				// a non-null result.
				global::Cmd.RspPkResult target = obj;
				global::Cmd.Message existing = obj.msg;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				global::Cmd.Message value = CmdSerializer.Read(existing, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (value != null)
				{
					target.msg = value;
				}
			}
		}
		// Guarantees a non-null result for a payload with no fields.
		if (obj == null)
		{
			global::Cmd.RspPkResult created = new global::Cmd.RspPkResult();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes every CharacterShow in list as its own length-delimited field 1, then any extension
	/// data. A null list and an empty list both produce only the extension data.
	/// </summary>
	private static void Write(global::Cmd.RspTopAcList obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspTopAcList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTopAcList), obj.GetType());
		}
		if (obj.list != null)
		{
			List<global::Cmd.CharacterShow> list = obj.list;
			using (List<global::Cmd.CharacterShow>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.CharacterShow current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					CmdSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Field 1 is the only known field. Each run of consecutive field-1 entries is read in one
	/// do-while pass, one bounded sub-item per CharacterShow.
	/// </summary>
	private static global::Cmd.RspTopAcList Read(global::Cmd.RspTopAcList obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					global::Cmd.RspTopAcList created = new global::Cmd.RspTopAcList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspTopAcList created = new global::Cmd.RspTopAcList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				List<global::Cmd.CharacterShow> list = obj.list;
				if (list == null)
				{
					list = new List<global::Cmd.CharacterShow>();
				}
				// TryReadFieldHeader consumes the next header only when it is field 1 again.
				// Otherwise it leaves that header for the outer loop.
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					global::Cmd.CharacterShow item = CmdSerializer.Read((global::Cmd.CharacterShow)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (obj == null)
		{
			global::Cmd.RspTopAcList created = new global::Cmd.RspTopAcList();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Same layout as RspTopAcList: repeated CharacterShow entries at field 1, followed by
	/// extension data.
	/// </summary>
	private static void Write(global::Cmd.RspTopAttackList obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspTopAttackList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTopAttackList), obj.GetType());
		}
		if (obj.list != null)
		{
			List<global::Cmd.CharacterShow> list = obj.list;
			using (List<global::Cmd.CharacterShow>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.CharacterShow current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					CmdSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads the field-1 CharacterShow entries in runs, as RspTopAcList does. Other field numbers
	/// are stored as extension data.
	/// </summary>
	private static global::Cmd.RspTopAttackList Read(global::Cmd.RspTopAttackList obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					global::Cmd.RspTopAttackList created = new global::Cmd.RspTopAttackList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspTopAttackList created = new global::Cmd.RspTopAttackList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				List<global::Cmd.CharacterShow> list = obj.list;
				if (list == null)
				{
					list = new List<global::Cmd.CharacterShow>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					global::Cmd.CharacterShow item = CmdSerializer.Read((global::Cmd.CharacterShow)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (obj == null)
		{
			global::Cmd.RspTopAttackList created = new global::Cmd.RspTopAttackList();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes each GuildInfo as a separate length-delimited field 1, using the GuildInfo overload
	/// of Write for each body.
	/// </summary>
	private static void Write(global::Cmd.RspTopGuildList obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspTopGuildList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTopGuildList), obj.GetType());
		}
		if (obj.list != null)
		{
			List<global::Cmd.GuildInfo> list = obj.list;
			using (List<global::Cmd.GuildInfo>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.GuildInfo current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					CmdSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads repeated GuildInfo entries from field 1, each as a new object decoded inside its own
	/// sub-item. Unknown fields go to extension data.
	/// </summary>
	private static global::Cmd.RspTopGuildList Read(global::Cmd.RspTopGuildList obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					global::Cmd.RspTopGuildList created = new global::Cmd.RspTopGuildList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspTopGuildList created = new global::Cmd.RspTopGuildList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				List<global::Cmd.GuildInfo> list = obj.list;
				if (list == null)
				{
					list = new List<global::Cmd.GuildInfo>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					global::Cmd.GuildInfo item = CmdSerializer.Read((global::Cmd.GuildInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (obj == null)
		{
			global::Cmd.RspTopGuildList created = new global::Cmd.RspTopGuildList();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes each CharacterShow in list as field 1, in the same form as the other ranking lists.
	/// </summary>
	private static void Write(global::Cmd.RspTopLevelList obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspTopLevelList))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTopLevelList), obj.GetType());
		}
		if (obj.list != null)
		{
			List<global::Cmd.CharacterShow> list = obj.list;
			using (List<global::Cmd.CharacterShow>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					global::Cmd.CharacterShow current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					CmdSerializer.Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		ProtoWriter.AppendExtensionData(obj, writer);
	}
	/// <summary>
	/// Reads field-1 CharacterShow entries in runs of consecutive headers. The empty-payload case
	/// still returns a new RspTopLevelList.
	/// </summary>
	private static global::Cmd.RspTopLevelList Read(global::Cmd.RspTopLevelList obj, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (obj == null)
				{
					global::Cmd.RspTopLevelList created = new global::Cmd.RspTopLevelList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				reader.AppendExtensionData(obj);
			}
			else
			{
				if (obj == null)
				{
					global::Cmd.RspTopLevelList created = new global::Cmd.RspTopLevelList();
					ProtoReader.NoteObject(created, reader);
					obj = created;
				}
				List<global::Cmd.CharacterShow> list = obj.list;
				if (list == null)
				{
					list = new List<global::Cmd.CharacterShow>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					SubItemToken token = ProtoReader.StartSubItem(reader);
					global::Cmd.CharacterShow item = CmdSerializer.Read((global::Cmd.CharacterShow)null, reader);
					ProtoReader.EndSubItem(token, reader);
					list.Add(item);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		if (obj == null)
		{
			global::Cmd.RspTopLevelList created = new global::Cmd.RspTopLevelList();
			ProtoReader.NoteObject(created, reader);
			obj = created;
		}
		return obj;
	}
	/// <summary>
	/// Writes msg and player as length-delimited sub-messages at fields 1 and 2, then resetNumber,
	/// nextPrice and canBuyReset as int32 varints at fields 3 to 5, each skipped when zero.
	/// </summary>
	private static void Write(global::Cmd.RspTowerBuyReset obj, ProtoWriter writer)
	{
		if (obj.GetType() != typeof(global::Cmd.RspTowerBuyReset))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.RspTowerBuyReset), obj.GetType());
		}
		if (obj.msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(obj.msg, writer);
			CmdSerializer.Write(obj.msg, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		if (obj.player != null)
		{
			// A separate token is kept for the player so it cannot be confused with the one used
			// for msg. Each EndSubItem has to close its own StartSubItem, in order.
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(obj.player, writer);
			CmdSerializer.Write(obj.player, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		if (obj.resetNumber != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.resetNumber, writer);
		}
		if (obj.nextPrice != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.nextPrice, writer);
		}
		if (obj.canBuyReset != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(obj.canBuyReset, writer);
		}
		// Appended last, so unknown fields captured on an earlier read follow the known fields in
		// the output.
		ProtoWriter.AppendExtensionData(obj, writer);
	}
}
