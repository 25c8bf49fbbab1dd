/*
 * Converts several response messages to and from the protocol buffers wire format, with one static
 * Write and one Read overload per message type on the shared partial CmdSerializer. Each Write
 * emits its known fields in ascending field number and skips zero, empty or null values. It wraps
 * each nested message in a length-delimited sub-item written by that type's own Write overload,
 * then appends any extension data kept on the message. Each Read loops over field headers until
 * the current message ends and dispatches on the field number. It creates the message only when
 * first needed and stores unrecognized fields as extension data, so a later Write emits them
 * again.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// Decodes a RspHeroBattleInfo whose only known field is 1, a repeated HeroBattleLable
    /// sub-message; every other field number is kept as extension data. When a non-null message is
    /// passed in, fields are read into it in place; otherwise a new instance is made on the first
    /// field, and the final check means empty input still returns a fresh instance, never null.
    /// </summary>
    private static Cmd.RspHeroBattleInfo Read(Cmd.RspHeroBattleInfo message, ProtoReader reader)
{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop; any positive value is a field number to dispatch on.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (message == null)
				{
					Cmd.RspHeroBattleInfo created;
					// NoteObject registers the new instance with the reader as soon as it exists,
					// before any field data is read into it.
					ProtoReader.NoteObject(created = new Cmd.RspHeroBattleInfo(), reader);
					message = created;
				}
				// Unknown field: its raw bytes are copied into the message's extension data rather
				// than dropped, so they survive a round trip through the matching Write.
				reader.AppendExtensionData(message);
			}
			else
			{
				if (message == null)
				{
					Cmd.RspHeroBattleInfo created;
					ProtoReader.NoteObject(created = new Cmd.RspHeroBattleInfo(), reader);
					message = created;
				}
				List<Cmd.HeroBattleLable> list = message.labels;
				if (list == null)
				{
					list = new List<Cmd.HeroBattleLable>();
				}
				// Remembers the field number so the loop keeps consuming entries while the next
				// header repeats it; for example three consecutive field-1 entries are read in one
				// pass, and a field-1 entry that follows a different field re-enters this branch.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<Cmd.HeroBattleLable> target = list;
					// StartSubItem reads the length prefix and confines the reader to that many
					// bytes, so the nested Read stops at the end of this label; EndSubItem then
					// checks the boundary and returns to the enclosing message.
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// Null is passed so each element is read as a new HeroBattleLable rather than
					// into an earlier one.
					Cmd.HeroBattleLable label = Read((Cmd.HeroBattleLable)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(label);
				}while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		// Reached only when no field was present at all, so an empty payload yields a default
		// instance.
		if (message == null)
		{
			Cmd.RspHeroBattleInfo created;
			ProtoReader.NoteObject(created = new Cmd.RspHeroBattleInfo(), reader);
			message = created;
		}
		return message;
	}

    /// <summary>
    /// Encodes RspMineIncomeInfo: fields 1 to 4 and 6 are single nested messages and field 5 is a
    /// repeated BagItem, each written as a length-delimited sub-message by the matching Write
    /// overload. A null member is omitted entirely.
    /// </summary>
    private static void Write(Cmd.RspMineIncomeInfo message, ProtoWriter writer)
{
		// Only the exact type is accepted; an instance of a derived type goes to
		// ThrowUnexpectedSubtype instead of being written with this layout.
		if (message.GetType() != typeof(Cmd.RspMineIncomeInfo))
		{
			ThrowUnexpectedSubtype(typeof(Cmd.RspMineIncomeInfo), message.GetType());
		}
		Cmd.Message msg = message.msg;
		if (msg != null)
		{
			// WireType.String is the length-delimited wire type, used here for a nested message
			// and not only for text.
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			// StartSubItem opens a length-prefixed region, Write fills it and EndSubItem closes
			// it, so the prefix covers exactly the nested bytes; these three calls must stay
			// paired and in this order.
			SubItemToken msgToken = ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoWriter.EndSubItem(msgToken, writer);
		}
		Cmd.Player player = message.player;
		// One token variable serves all the later sub-items, since each is closed before the next
		// one opens.
		SubItemToken token;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Cmd.HallRspForOpenBag bag = message.bag;
		if (bag != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			token = ProtoWriter.StartSubItem(bag, writer);
			Write(bag, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Cmd.RspMineInfo mine = message.mine;
		if (mine != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			token = ProtoWriter.StartSubItem(mine, writer);
			Write(mine, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		List<Cmd.BagItem> item = message.item;
		if (item != null)
		{
			List<Cmd.BagItem> list = item;
			// Each element gets its own field-5 header and length prefix, so a list of 3 items
			// writes three separate field-5 entries; a null or empty list writes nothing.
			for (int i = 0; i < list.Count; i++)
			{
				Cmd.BagItem bagItem = list[i];
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				token = ProtoWriter.StartSubItem(bagItem, writer);
				Write(bagItem, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		Cmd.RspActivityInfo activity = message.activity;
		if (activity != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			token = ProtoWriter.StartSubItem(activity, writer);
			Write(activity, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Extension data collected by Read is emitted last, after every known field.
		ProtoWriter.AppendExtensionData(message, writer);
	}

    /// <summary>
    /// Decodes RspMineIncomeInfo by field number: fields 1 to 4 and 6 each pass the member's
    /// current value to that type's Read overload, field 5 appends BagItem entries, and any other
    /// number goes to extension data.
    /// </summary>
    private static Cmd.RspMineIncomeInfo Read(Cmd.RspMineIncomeInfo message, ProtoReader reader)
{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (field != 6)
								{
									if (message == null)
									{
										Cmd.RspMineIncomeInfo created;
										ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
										message = created;
									}
									reader.AppendExtensionData(message);
								}
								else
								{
									if (message == null)
									{
										Cmd.RspMineIncomeInfo created;
										ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
										message = created;
									}
									Cmd.RspMineIncomeInfo target = message;
									Cmd.RspActivityInfo existing = message.activity;
									SubItemToken token = ProtoReader.StartSubItem(reader);
									// The current activity is handed to its Read overload, so a
									// second field-6 entry reaches the same object that the first
									// one produced.
									Cmd.RspActivityInfo value = Read(existing, reader);
									ProtoReader.EndSubItem(token, reader);
									// Only a non-null result is assigned, so this branch never
									// clears an existing activity.
									if (value != null)
									{
										target.activity = value;
									}
								}
							}
							else
							{
								if (message == null)
								{
									Cmd.RspMineIncomeInfo created;
									ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
									message = created;
								}
								List<Cmd.BagItem> item = message.item;
								if (item == null)
								{
									item = new List<Cmd.BagItem>();
								}
								// Same run-reading loop as for repeated labels: consecutive
								// field-5 entries are consumed in one pass, each into a new
								// BagItem.
								int fieldNumber = reader.FieldNumber;
								do
								{
									List<Cmd.BagItem> target = item;
									SubItemToken token = ProtoReader.StartSubItem(reader);
									Cmd.BagItem value = Read((Cmd.BagItem)null, reader);
									ProtoReader.EndSubItem(token, reader);
									target.Add(value);
								}while (reader.TryReadFieldHeader(fieldNumber));
							}
						}
						else
						{
							if (message == null)
							{
								Cmd.RspMineIncomeInfo created;
								ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
								message = created;
							}
							Cmd.RspMineIncomeInfo target = message;
							Cmd.RspMineInfo existing = message.mine;
							SubItemToken token = ProtoReader.StartSubItem(reader);
							Cmd.RspMineInfo value = Read(existing, reader);
							ProtoReader.EndSubItem(token, reader);
							if (value != null)
							{
								target.mine = value;
							}
						}
					}
					else
					{
						if (message == null)
						{
							Cmd.RspMineIncomeInfo created;
							ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
							message = created;
						}
						Cmd.RspMineIncomeInfo target = message;
						Cmd.HallRspForOpenBag existing = message.bag;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						Cmd.HallRspForOpenBag value = Read(existing, reader);
						ProtoReader.EndSubItem(token, reader);
						if (value != null)
						{
							target.bag = value;
						}
					}
				}
				else
				{
					if (message == null)
					{
						Cmd.RspMineIncomeInfo created;
						ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
						message = created;
					}
					Cmd.RspMineIncomeInfo target = message;
					Cmd.Player existing = message.player;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Cmd.Player value = Read(existing, reader);
					ProtoReader.EndSubItem(token, reader);
					if (value != null)
					{
						target.player = value;
					}
				}
			}
			else
			{
				if (message == null)
				{
					Cmd.RspMineIncomeInfo created;
					ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
					message = created;
				}
				Cmd.RspMineIncomeInfo target = message;
				Cmd.Message existing = message.msg;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Cmd.Message value = Read(existing, reader);
				ProtoReader.EndSubItem(token, reader);
				if (value != null)
				{
					target.msg = value;
				}
			}
		}
		// No field at all in the payload still produces a new RspMineIncomeInfo for the caller.
		if (message == null)
		{
			Cmd.RspMineIncomeInfo created;
			ProtoReader.NoteObject(created = new Cmd.RspMineIncomeInfo(), reader);
			message = created;
		}
		return message;
	}

    /// <summary>
    /// Encodes RspMineInfo as two strings, a nested Price, an int and repeated BagItem entries.
    /// Default values leave no bytes: a null or empty string, a null Price and a zero freeTota are
    /// skipped, and Read leaves those members as they were.
    /// </summary>
    private static void Write(Cmd.RspMineInfo message, ProtoWriter writer)
{
		if (message.GetType() != typeof(Cmd.RspMineInfo))
		{
			ThrowUnexpectedSubtype(typeof(Cmd.RspMineInfo), message.GetType());
		}
		string timeShow = message.timeShow;
		// Null and the empty string are both skipped; for example timeShow set to "" writes
		// nothing.
		if (timeShow != null && timeShow != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(timeShow, writer);
		}
		Cmd.Price price = message.price;
		if (price != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			SubItemToken token;
			token = ProtoWriter.StartSubItem(price, writer);
			Write(price, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int freeTota = message.freeTota;
		if (freeTota != 0)
		{
			// Variant stores the int as a varint, so small positive counts take one or two bytes
			// after the header.
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(freeTota, writer);
		}
		string detail = message.detail;
		if (detail != null && detail != "")
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			ProtoWriter.WriteString(detail, writer);
		}
		List<Cmd.BagItem> item = message.item;
		if (item != null)
		{
			List<Cmd.BagItem> list = item;
			for (int i = 0; i < list.Count; i++)
			{
				Cmd.BagItem bagItem = list[i];
				// Every BagItem is written with its own field-5 header, in list order.
				ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
				SubItemToken token;
				token = ProtoWriter.StartSubItem(bagItem, writer);
				Write(bagItem, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Unknown fields read earlier are written back after all known fields.
		ProtoWriter.AppendExtensionData(message, writer);
	}

    /// <summary>
    /// Decodes RspMineInfo into the given message or a new one: strings and freeTota replace the
    /// current value, field 2 goes through the Price Read overload with the current price, and
    /// BagItem entries are appended.
    /// </summary>
    private static Cmd.RspMineInfo Read(Cmd.RspMineInfo message, ProtoReader reader)
{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (message == null)
								{
									Cmd.RspMineInfo created;
									ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
									message = created;
								}
								reader.AppendExtensionData(message);
							}
							else
							{
								if (message == null)
								{
									Cmd.RspMineInfo created;
									ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
									message = created;
								}
								List<Cmd.BagItem> item = message.item;
								if (item == null)
								{
									item = new List<Cmd.BagItem>();
								}
								int fieldNumber = reader.FieldNumber;
								do
								{
									List<Cmd.BagItem> target = item;
									SubItemToken token = ProtoReader.StartSubItem(reader);
									Cmd.BagItem value = Read((Cmd.BagItem)null, reader);
									ProtoReader.EndSubItem(token, reader);
									target.Add(value);
								}while (reader.TryReadFieldHeader(fieldNumber));
							}
						}
						else
						{
							if (message == null)
							{
								Cmd.RspMineInfo created;
								ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
								message = created;
							}
							Cmd.RspMineInfo target = message;
							// ReadString decodes the length-prefixed UTF-8 bytes; the null check
							// keeps detail unchanged if no string comes back.
							string value = reader.ReadString();
							if (value != null)
							{
								target.detail = value;
							}
						}
					}
					else
					{
						if (message == null)
						{
							Cmd.RspMineInfo created;
							ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
							message = created;
						}
						// freeTota is set without a check, so an explicit zero on the wire does
						// overwrite a non-zero value already in the message.
						int value = reader.ReadInt32();
						message.freeTota = value;
					}
				}
				else
				{
					if (message == null)
					{
						Cmd.RspMineInfo created;
						ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
						message = created;
					}
					Cmd.RspMineInfo target = message;
					Cmd.Price existing = message.price;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					// The existing price is passed in, and only a non-null result replaces the
					// member.
					Cmd.Price value = Read(existing, reader);
					ProtoReader.EndSubItem(token, reader);
					if (value != null)
					{
						target.price = value;
					}
				}
			}
			else
			{
				if (message == null)
				{
					Cmd.RspMineInfo created;
					ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
					message = created;
				}
				Cmd.RspMineInfo target = message;
				string value = reader.ReadString();
				if (value != null)
				{
					target.timeShow = value;
				}
			}
		}
		if (message == null)
		{
			Cmd.RspMineInfo created;
			ProtoReader.NoteObject(created = new Cmd.RspMineInfo(), reader);
			message = created;
		}
		return message;
	}

    /// <summary>
    /// Encodes the thirteen scalar fields of RspPkArenaInfo in order 1 to 13: eleven ints as
    /// varints and the two win rates, fields 9 and 11, as 4-byte Fixed32 floats. Each is skipped
    /// when it equals zero, so an all-zero message writes only its extension data.
    /// </summary>
    private static void Write(Cmd.RspPkArenaInfo message, ProtoWriter writer)
{
		if (message.GetType() != typeof(Cmd.RspPkArenaInfo))
		{
			ThrowUnexpectedSubtype(typeof(Cmd.RspPkArenaInfo), message.GetType());
		}
		int currentBilling = message.currentBilling;
		if (currentBilling != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(currentBilling, writer);
		}
		int honorIncome = message.honorIncome;
		if (honorIncome != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(honorIncome, writer);
		}
		int challengeAccount = message.challengeAccount;
		if (challengeAccount != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(challengeAccount, writer);
		}
		int challengeLimit = message.challengeLimit;
		if (challengeLimit != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(challengeLimit, writer);
		}
		int price = message.price;
		if (price != 0)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(price, writer);
		}
		int priceType = message.priceType;
		if (priceType != 0)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
			ProtoWriter.WriteInt32(priceType, writer);
		}
		int addLimit = message.addLimit;
		if (addLimit != 0)
		{
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteInt32(addLimit, writer);
		}
		int challengeTotal = message.challengeTotal;
		if (challengeTotal != 0)
		{
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
			ProtoWriter.WriteInt32(challengeTotal, writer);
		}
		float challengeWinRate = message.challengeWinRate;
		// The comparison is numeric, so 0f and -0f are both skipped, while NaN compares unequal to
		// zero and is written.
		if (challengeWinRate != 0f)
		{
			// Fixed32 stores the float's four IEEE 754 bytes, so a rate such as 0.5f costs 4 bytes
			// plus the header.
			ProtoWriter.WriteFieldHeader(9, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(challengeWinRate, writer);
		}
		int beChallengedTotal = message.beChallengedTotal;
		if (beChallengedTotal != 0)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
			ProtoWriter.WriteInt32(beChallengedTotal, writer);
		}
		float beChallengedWinRate = message.beChallengedWinRate;
		if (beChallengedWinRate != 0f)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(beChallengedWinRate, writer);
		}
		int bestBilling = message.bestBilling;
		if (bestBilling != 0)
		{
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, writer);
			ProtoWriter.WriteInt32(bestBilling, writer);
		}
		int resetNum = message.resetNum;
		if (resetNum != 0)
		{
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, writer);
			ProtoWriter.WriteInt32(resetNum, writer);
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}

    /// <summary>
    /// Decodes RspPkArenaInfo with one branch per field 1 to 13, each reading a varint int or a
    /// Fixed32 float into the matching member. The if-else chain on field nests each test inside
    /// the previous one's else.
    /// </summary>
    private static Cmd.RspPkArenaInfo Read(Cmd.RspPkArenaInfo message, ProtoReader reader)
{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (field != 5)
							{
								if (field != 6)
								{
									if (field != 7)
									{
										if (field != 8)
										{
											if (field != 9)
											{
												if (field != 10)
												{
													if (field != 11)
													{
														if (field != 12)
														{
															if (field != 13)
															{
																// Innermost branch: any field number other than 1 to
																// 13 lands here and is kept as extension data.
																if (message == null)
																{
																	Cmd.RspPkArenaInfo created;
																	ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
																	message = created;
																}
																reader.AppendExtensionData(message);
															}
															else
															{
																if (message == null)
																{
																	Cmd.RspPkArenaInfo created;
																	ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
																	message = created;
																}
																int value = reader.ReadInt32();
																message.resetNum = value;
															}
														}
														else
														{
															if (message == null)
															{
																Cmd.RspPkArenaInfo created;
																ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
																message = created;
															}
															int value = reader.ReadInt32();
															message.bestBilling = value;
														}
													}
													else
													{
														if (message == null)
														{
															Cmd.RspPkArenaInfo created;
															ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
															message = created;
														}
														// Field 11 is read as a float to match the Fixed32
														// encoding used by Write; reader and writer must
														// agree on the type for each field number.
														float value = reader.ReadSingle();
														message.beChallengedWinRate = value;
													}
												}
												else
												{
													if (message == null)
													{
														Cmd.RspPkArenaInfo created;
														ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
														message = created;
													}
													int value = reader.ReadInt32();
													message.beChallengedTotal = value;
												}
											}
											else
											{
												if (message == null)
												{
													Cmd.RspPkArenaInfo created;
													ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
													message = created;
												}
												// Field 9 is the other float, read the same way as
												// field 11.
												float value = reader.ReadSingle();
												message.challengeWinRate = value;
											}
										}
										else
										{
											if (message == null)
											{
												Cmd.RspPkArenaInfo created;
												ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
												message = created;
											}
											int value = reader.ReadInt32();
											message.challengeTotal = value;
										}
									}
									else
									{
										if (message == null)
										{
											Cmd.RspPkArenaInfo created;
											ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
											message = created;
										}
										int value = reader.ReadInt32();
										message.addLimit = value;
									}
								}
								else
								{
									if (message == null)
									{
										Cmd.RspPkArenaInfo created;
										ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
										message = created;
									}
									int value = reader.ReadInt32();
									message.priceType = value;
								}
							}
							else
							{
								if (message == null)
								{
									Cmd.RspPkArenaInfo created;
									ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
									message = created;
								}
								int value = reader.ReadInt32();
								message.price = value;
							}
						}
						else
						{
							if (message == null)
							{
								Cmd.RspPkArenaInfo created;
								ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
								message = created;
							}
							int value = reader.ReadInt32();
							message.challengeLimit = value;
						}
					}
					else
					{
						if (message == null)
						{
							Cmd.RspPkArenaInfo created;
							ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
							message = created;
						}
						int value = reader.ReadInt32();
						message.challengeAccount = value;
					}
				}
				else
				{
					if (message == null)
					{
						Cmd.RspPkArenaInfo created;
						ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
						message = created;
					}
					int value = reader.ReadInt32();
					message.honorIncome = value;
				}
			}
			else
			{
				if (message == null)
				{
					Cmd.RspPkArenaInfo created;
					ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
					message = created;
				}
				int value = reader.ReadInt32();
				message.currentBilling = value;
			}
		}
		// Empty input returns a new RspPkArenaInfo with every member at its default.
		if (message == null)
		{
			Cmd.RspPkArenaInfo created;
			ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfo(), reader);
			message = created;
		}
		return message;
	}

    /// <summary>
    /// Encodes the arenaInfo list as repeated field 1, one length-delimited ArenaInfo per element
    /// in list order; a null or empty list produces no field bytes, only any extension data.
    /// </summary>
    private static void Write(Cmd.RspPkArenaInfoList message, ProtoWriter writer)
{
		if (message.GetType() != typeof(Cmd.RspPkArenaInfoList))
		{
			ThrowUnexpectedSubtype(typeof(Cmd.RspPkArenaInfoList), message.GetType());
		}
		List<Cmd.ArenaInfo> arenaInfo = message.arenaInfo;
		if (arenaInfo != null)
		{
			List<Cmd.ArenaInfo> list = arenaInfo;
			for (int i = 0; i < list.Count; i++)
			{
				Cmd.ArenaInfo entry = list[i];
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken token;
				token = ProtoWriter.StartSubItem(entry, writer);
				Write(entry, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		ProtoWriter.AppendExtensionData(message, writer);
	}

    /// <summary>
    /// Decodes RspPkArenaInfoList: each run of field-1 entries is read through the ArenaInfo Read
    /// overload into new elements, and every other field number becomes extension data.
    /// </summary>
    private static Cmd.RspPkArenaInfoList Read(Cmd.RspPkArenaInfoList message, ProtoReader reader)
{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (message == null)
				{
					Cmd.RspPkArenaInfoList created;
					ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfoList(), reader);
					message = created;
				}
				reader.AppendExtensionData(message);
			}
			else
			{
				if (message == null)
				{
					Cmd.RspPkArenaInfoList created;
					ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfoList(), reader);
					message = created;
				}
				List<Cmd.ArenaInfo> arenaInfo = message.arenaInfo;
				if (arenaInfo == null)
				{
					arenaInfo = new List<Cmd.ArenaInfo>();
				}
				// Consecutive field-1 headers are consumed in one pass; a field-1 entry after an
				// unknown field starts a new pass through this branch.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<Cmd.ArenaInfo> target = arenaInfo;
					SubItemToken token = ProtoReader.StartSubItem(reader);
					Cmd.ArenaInfo value = Read((Cmd.ArenaInfo)null, reader);
					ProtoReader.EndSubItem(token, reader);
					target.Add(value);
				}while (reader.TryReadFieldHeader(fieldNumber));
			}
		}
		// A payload with no fields still yields a new RspPkArenaInfoList.
		if (message == null)
		{
			Cmd.RspPkArenaInfoList created;
			ProtoReader.NoteObject(created = new Cmd.RspPkArenaInfoList(), reader);
			message = created;
		}
		return message;
	}

    /// <summary>
    /// Encodes RspPkArenaLog as two groups: challenge count, win rate and log list in fields 1 to
    /// 3, then the same three for being challenged in fields 4 to 6. Both lists hold ArenaLog
    /// entries, so on the wire only the field number, 3 or 6, tells them apart.
    /// </summary>
    private static void Write(Cmd.RspPkArenaLog message, ProtoWriter writer)
{
		if (message.GetType() != typeof(Cmd.RspPkArenaLog))
		{
			ThrowUnexpectedSubtype(typeof(Cmd.RspPkArenaLog), message.GetType());
		}
		int challengeTotal = message.challengeTotal;
		if (challengeTotal != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(challengeTotal, writer);
		}
		float challengeWinRate = message.challengeWinRate;
		// As in the other win rates, 0f and -0f are skipped and any other value takes 4 Fixed32
		// bytes.
		if (challengeWinRate != 0f)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(challengeWinRate, writer);
		}
		List<Cmd.RspPkArenaLog.ArenaLog> challengeArenaLog = message.challengeArenaLog;
		if (challengeArenaLog != null)
		{
			List<Cmd.RspPkArenaLog.ArenaLog> list = challengeArenaLog;
			// Each ArenaLog is written through its own Write overload inside a sub-item, so list
			// order is wire order.
			for (int i = 0; i < list.Count; i++)
			{
				Cmd.RspPkArenaLog.ArenaLog arenaLog = list[i];
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token;
				token = ProtoWriter.StartSubItem(arenaLog, writer);
				Write(arenaLog, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		int beChallengedTotal = message.beChallengedTotal;
		if (beChallengedTotal != 0)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(beChallengedTotal, writer);
		}
		float beChallengedWinRate = message.beChallengedWinRate;
		if (beChallengedWinRate != 0f)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.Fixed32, writer);
			ProtoWriter.WriteSingle(beChallengedWinRate, writer);
		}
		// The second list is written after fields 4 and 5, keeping ascending field order.
		List<Cmd.RspPkArenaLog.ArenaLog> beChallengeArenaLog = message.beChallengeArenaLog;
		if (beChallengeArenaLog != null)
		{
			List<Cmd.RspPkArenaLog.ArenaLog> list = beChallengeArenaLog;
			for (int i = 0; i < list.Count; i++)
			{
				Cmd.RspPkArenaLog.ArenaLog arenaLog = list[i];
				ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
				SubItemToken token;
				token = ProtoWriter.StartSubItem(arenaLog, writer);
				Write(arenaLog, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		// Extension data goes last, after field 6.
		ProtoWriter.AppendExtensionData(message, writer);
	}
}
