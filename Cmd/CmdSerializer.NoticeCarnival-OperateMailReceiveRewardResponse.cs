/*
 * Converts a set of message classes to and from protobuf wire data by hand, one static Write and
 * Read per type inside a TypeModel subclass. Each Write first rejects any object whose runtime
 * type is not exactly the declared type. It then emits fields in ascending field-number order and
 * nests child messages as length-prefixed blocks through the child's own Write. It ends by
 * re-emitting stored unknown fields. Each Read loops over field headers, creating and registering
 * the target object the first time it needs one, merging nested messages into any child already
 * present, and storing unrecognised fields as extension data.
 */
using System;
using System.Collections.Generic;
using Cmd;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class CmdSerializer : TypeModel
{
	/// <summary>
	/// Field 1 is written only when open is true; false produces no bytes at all, and Read then
	/// leaves the field at the new object's default.
	/// </summary>
	private static void Write(NoticeCarnival value, ProtoWriter writer)
	{
		// Only the exact type is accepted because this writer knows just the declared fields; a
		// derived instance would lose its extra data, so it throws instead.
		if (value.GetType() != typeof(NoticeCarnival))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NoticeCarnival), value.GetType());
		}
		bool flag = value.open;
		if (flag)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(flag, writer);
		}
		// Field numbers that an earlier Read did not recognise were kept on the object; appending
		// them here lets a read-then-write round trip keep them.
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// The value passed in may be null, and a new object is then created, or it may be an existing
	/// object, and the stream's fields are then merged into it. The loop stops when ReadFieldHeader
	/// returns 0 or less, which marks the end of the message or of the enclosing sub-item.
	/// </summary>
	private static NoticeCarnival Read(NoticeCarnival value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					NoticeCarnival noticeCarnival = new NoticeCarnival();
					// The new instance is registered with the reader before any field is assigned
					// to it, so the reader can track the object while the rest of the stream is
					// read.
					ProtoReader.NoteObject(noticeCarnival, reader);
					value = noticeCarnival;
				}
				value.open = reader.ReadBoolean();
			}
			else
			{
				if (value == null)
				{
					NoticeCarnival noticeCarnival2 = new NoticeCarnival();
					ProtoReader.NoteObject(noticeCarnival2, reader);
					value = noticeCarnival2;
				}
				// Any field number other than 1 is not dropped. The reader stores it on the object
				// as extension data, and Write appends it back later.
				reader.AppendExtensionData(value);
			}
		}
		// A payload with no fields still yields a fresh registered object, so this method does not
		// return null even when given null.
		if (value == null)
		{
			NoticeCarnival noticeCarnival3 = new NoticeCarnival();
			ProtoReader.NoteObject(noticeCarnival3, reader);
			value = noticeCarnival3;
		}
		return value;
	}

	/// <summary>
	/// Writes three optional fields: two strings under wire type String and an int under Variant.
	/// An empty string is treated like null, so playerName "" writes nothing and a reader sees the
	/// default.
	/// </summary>
	private static void Write(NoticeRecord value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(NoticeRecord))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NoticeRecord), value.GetType());
		}
		string text = value.playerName;
		if (text != null && !(text == ""))
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(text, writer);
		}
		string itemName = value.itemName;
		if (itemName != null && !(itemName == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(itemName, writer);
		}
		int num = value.quality;
		// A quality of 0 is omitted because 0 is the default a reader assumes when field 3 is
		// absent.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Each case in the chain lazily creates the object, so whichever field arrives first triggers
	/// creation. Fields may arrive in any order.
	/// </summary>
	private static NoticeRecord Read(NoticeRecord value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					NoticeRecord noticeRecord = new NoticeRecord();
					ProtoReader.NoteObject(noticeRecord, reader);
					value = noticeRecord;
				}
				NoticeRecord noticeRecord2 = value;
				string text = reader.ReadString();
				// The field is assigned only when the reader returned a string, so a null result
				// keeps whatever playerName the object already had.
				if (text != null)
				{
					noticeRecord2.playerName = text;
				}
			}
			else if (num == 2)
			{
				if (value == null)
				{
					NoticeRecord noticeRecord3 = new NoticeRecord();
					ProtoReader.NoteObject(noticeRecord3, reader);
					value = noticeRecord3;
				}
				NoticeRecord noticeRecord4 = value;
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					noticeRecord4.itemName = text2;
				}
			}
			else if (num == 3)
			{
				if (value == null)
				{
					NoticeRecord noticeRecord5 = new NoticeRecord();
					ProtoReader.NoteObject(noticeRecord5, reader);
					value = noticeRecord5;
				}
				// A later occurrence overwrites an earlier one. If field 3 arrives twice with 2
				// and then 5, quality ends as 5.
				value.quality = reader.ReadInt32();
			}
			else
			{
				if (value == null)
				{
					NoticeRecord noticeRecord6 = new NoticeRecord();
					ProtoReader.NoteObject(noticeRecord6, reader);
					value = noticeRecord6;
				}
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			NoticeRecord noticeRecord7 = new NoticeRecord();
			ProtoReader.NoteObject(noticeRecord7, reader);
			value = noticeRecord7;
		}
		return value;
	}

	/// <summary>
	/// Writes result and billingChange as varints, each skipped when 0. characterShow goes in
	/// between as field 2, wrapped in a length-prefixed block between StartSubItem and EndSubItem.
	/// </summary>
	private static void Write(NotifyPkResult value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(NotifyPkResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(NotifyPkResult), value.GetType());
		}
		int num = value.result;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		CharacterShow characterShow = value.characterShow;
		if (characterShow != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem opens the nested block and EndSubItem must be called with the same
			// token afterwards to close it. Skipping EndSubItem would leave the outer stream
			// without a complete length for field 2.
			SubItemToken token = ProtoWriter.StartSubItem(characterShow, writer);
			Write(characterShow, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int num2 = value.billingChange;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num2, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads fields 1 to 3 through nested ifs. Field 2 reaches the characterShow code at the bottom
	/// of the else branch, while field 3 and unknown fields each end with continue before it.
	/// </summary>
	private static NotifyPkResult Read(NotifyPkResult value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					NotifyPkResult notifyPkResult = new NotifyPkResult();
					ProtoReader.NoteObject(notifyPkResult, reader);
					value = notifyPkResult;
				}
				value.result = reader.ReadInt32();
			}
			else
			{
				if (num != 2)
				{
					// billingChange is read as a plain Int32 varint, mirroring WriteInt32 in
					// Write. A later field 3 replaces an earlier one.
					if (num == 3)
					{
						if (value == null)
						{
							NotifyPkResult notifyPkResult4 = new NotifyPkResult();
							ProtoReader.NoteObject(notifyPkResult4, reader);
							value = notifyPkResult4;
						}
						value.billingChange = reader.ReadInt32();
						continue;
					}
					if (value == null)
					{
						NotifyPkResult notifyPkResult5 = new NotifyPkResult();
						ProtoReader.NoteObject(notifyPkResult5, reader);
						value = notifyPkResult5;
					}
					reader.AppendExtensionData(value);
					continue;
				}
				if (value == null)
				{
					NotifyPkResult notifyPkResult2 = new NotifyPkResult();
					ProtoReader.NoteObject(notifyPkResult2, reader);
					value = notifyPkResult2;
				}
				NotifyPkResult notifyPkResult3 = value;
				// The current child, which may be null, is handed to the nested Read. A second
				// field-2 block therefore merges into the same CharacterShow rather than replacing
				// it.
				CharacterShow characterShow = value.characterShow;
				// The sub-item token limits the nested Read to the block's length, so its own
				// header loop ends at the block's end and not at the end of the outer message.
				SubItemToken token = ProtoReader.StartSubItem(reader);
				CharacterShow characterShow2 = Read(characterShow, reader);
				ProtoReader.EndSubItem(token, reader);
				// Reassigning only a non-null result keeps an existing child intact.
				if (characterShow2 != null)
				{
					notifyPkResult3.characterShow = characterShow2;
				}
			}
		}
		if (value == null)
		{
			NotifyPkResult notifyPkResult6 = new NotifyPkResult();
			ProtoReader.NoteObject(notifyPkResult6, reader);
			value = notifyPkResult6;
		}
		return value;
	}

	/// <summary>
	/// Writes five nested messages as length-prefixed fields 1, 2, 4, 5 and 6, plus index as varint
	/// field 3. One token variable is reused because each block is closed before the next one
	/// opens.
	/// </summary>
	private static void Write(OneCarnivalResult value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(OneCarnivalResult))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OneCarnivalResult), value.GetType());
		}
		Message msg = value.msg;
		SubItemToken token;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			token = ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Player player = value.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		int num = value.index;
		// An index of 0 is omitted, so a reader cannot tell an explicit 0 from an absent field 3.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		CarnivalItemInfo itemInfo = value.itemInfo;
		if (itemInfo != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			token = ProtoWriter.StartSubItem(itemInfo, writer);
			Write(itemInfo, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		NoticeRecord noticeRecord = value.record;
		if (noticeRecord != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			token = ProtoWriter.StartSubItem(noticeRecord, writer);
			Write(noticeRecord, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		HallRspForOpenBag bag = value.bag;
		if (bag != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			token = ProtoWriter.StartSubItem(bag, writer);
			Write(bag, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads fields 1 to 6 into OneCarnivalResult. Every nested case passes the current child to
	/// that type's Read, so repeated blocks with the same field number merge into one child.
	/// </summary>
	private static OneCarnivalResult Read(OneCarnivalResult value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult, reader);
					value = oneCarnivalResult;
				}
				OneCarnivalResult oneCarnivalResult2 = value;
				Message msg = value.msg;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// Message's own Read fills or creates the child from the bounded sub-item.
				// EndSubItem then moves the reader back to the outer message.
				Message message = Read(msg, reader);
				ProtoReader.EndSubItem(token, reader);
				if (message != null)
				{
					oneCarnivalResult2.msg = message;
				}
			}
			else if (num == 2)
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult3 = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult3, reader);
					value = oneCarnivalResult3;
				}
				OneCarnivalResult oneCarnivalResult4 = value;
				Player player = value.player;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				Player player2 = Read(player, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (player2 != null)
				{
					oneCarnivalResult4.player = player2;
				}
			}
			else if (num == 3)
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult5 = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult5, reader);
					value = oneCarnivalResult5;
				}
				// Index is a scalar, so the last field 3 in the stream wins.
				value.index = reader.ReadInt32();
			}
			else if (num == 4)
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult6 = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult6, reader);
					value = oneCarnivalResult6;
				}
				OneCarnivalResult oneCarnivalResult7 = value;
				CarnivalItemInfo itemInfo = value.itemInfo;
				SubItemToken token3 = ProtoReader.StartSubItem(reader);
				CarnivalItemInfo carnivalItemInfo = Read(itemInfo, reader);
				ProtoReader.EndSubItem(token3, reader);
				if (carnivalItemInfo != null)
				{
					oneCarnivalResult7.itemInfo = carnivalItemInfo;
				}
			}
			else if (num == 5)
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult8 = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult8, reader);
					value = oneCarnivalResult8;
				}
				OneCarnivalResult oneCarnivalResult9 = value;
				NoticeRecord noticeRecord = value.record;
				SubItemToken token4 = ProtoReader.StartSubItem(reader);
				NoticeRecord noticeRecord2 = Read(noticeRecord, reader);
				ProtoReader.EndSubItem(token4, reader);
				if (noticeRecord2 != null)
				{
					oneCarnivalResult9.record = noticeRecord2;
				}
			}
			else if (num == 6)
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult10 = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult10, reader);
					value = oneCarnivalResult10;
				}
				OneCarnivalResult oneCarnivalResult11 = value;
				HallRspForOpenBag bag = value.bag;
				SubItemToken token5 = ProtoReader.StartSubItem(reader);
				// The bag block is decoded by the HallRspForOpenBag Read. Its result is stored
				// only when non-null.
				HallRspForOpenBag hallRspForOpenBag = Read(bag, reader);
				ProtoReader.EndSubItem(token5, reader);
				if (hallRspForOpenBag != null)
				{
					oneCarnivalResult11.bag = hallRspForOpenBag;
				}
			}
			else
			{
				if (value == null)
				{
					OneCarnivalResult oneCarnivalResult12 = new OneCarnivalResult();
					ProtoReader.NoteObject(oneCarnivalResult12, reader);
					value = oneCarnivalResult12;
				}
				// Field numbers 7 and above, and any other unknown ones, are kept as extension
				// data so Write can append them back.
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			OneCarnivalResult oneCarnivalResult13 = new OneCarnivalResult();
			ProtoReader.NoteObject(oneCarnivalResult13, reader);
			value = oneCarnivalResult13;
		}
		return value;
	}

	/// <summary>
	/// Unlike the other int fields here, open_type is written even when it is 0. An open_type of 0
	/// therefore still encodes as two bytes: the header for field 1 with wire type Variant (1
	/// &lt;&lt; 3 | 0 = 8), followed by the varint 0.
	/// </summary>
	private static void Write(OpenPromotionShopRequest value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(OpenPromotionShopRequest))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OpenPromotionShopRequest), value.GetType());
		}
		int openType = value.open_type;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(openType, writer);
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads only field 1 as an Int32. Other field numbers go to extension data, and an empty
	/// payload still yields a fresh object whose open_type is at its default.
	/// </summary>
	private static OpenPromotionShopRequest Read(OpenPromotionShopRequest value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					OpenPromotionShopRequest openPromotionShopRequest = new OpenPromotionShopRequest();
					ProtoReader.NoteObject(openPromotionShopRequest, reader);
					value = openPromotionShopRequest;
				}
				value.open_type = reader.ReadInt32();
			}
			else
			{
				if (value == null)
				{
					OpenPromotionShopRequest openPromotionShopRequest2 = new OpenPromotionShopRequest();
					ProtoReader.NoteObject(openPromotionShopRequest2, reader);
					value = openPromotionShopRequest2;
				}
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			OpenPromotionShopRequest openPromotionShopRequest3 = new OpenPromotionShopRequest();
			ProtoReader.NoteObject(openPromotionShopRequest3, reader);
			value = openPromotionShopRequest3;
		}
		return value;
	}

	/// <summary>
	/// Writes id, title, description and msg as single optional fields. item is a repeated field
	/// with one field-4 header and one length-prefixed block per element; a null or empty list
	/// writes nothing for field 4.
	/// </summary>
	private static void Write(OpenPromotionShopResponse value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(OpenPromotionShopResponse))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OpenPromotionShopResponse), value.GetType());
		}
		int id = value.id;
		if (id != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(id, writer);
		}
		string title = value.title;
		if (title != null && !(title == ""))
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(title, writer);
		}
		string description = value.description;
		if (description != null && !(description == ""))
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			ProtoWriter.WriteString(description, writer);
		}
		List<BagItem> item = value.item;
		if (item != null)
		{
			// Each element gets its own header and sub-item, so three items produce three separate
			// field-4 entries in list order.
			foreach (BagItem bag in item)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
				SubItemToken token = ProtoWriter.StartSubItem(bag, writer);
				Write(bag, writer);
				ProtoWriter.EndSubItem(token, writer);
			}
		}
		Message msg = value.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken token2 = ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoWriter.EndSubItem(token2, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads fields 1 to 5 through nested branches. Field 2 (title) is handled after the inner
	/// if-chain; field 3 (description) is in its else block; fields 4, 5 and unknown numbers each
	/// end with continue.
	/// </summary>
	private static OpenPromotionShopResponse Read(OpenPromotionShopResponse value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					OpenPromotionShopResponse openPromotionShopResponse = new OpenPromotionShopResponse();
					ProtoReader.NoteObject(openPromotionShopResponse, reader);
					value = openPromotionShopResponse;
				}
				value.id = reader.ReadInt32();
			}
			else
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num == 4)
						{
							if (value == null)
							{
								OpenPromotionShopResponse openPromotionShopResponse4 = new OpenPromotionShopResponse();
								ProtoReader.NoteObject(openPromotionShopResponse4, reader);
								value = openPromotionShopResponse4;
							}
							// Starts from the object's current item list when there is one, so a
							// merge appends to it, or from a new list otherwise.
							List<BagItem> list = value.item ?? new List<BagItem>();
							// The field number of the current header is saved so the loop below
							// can accept only further headers with that same number.
							int field = reader.FieldNumber;
							do
							{
								List<BagItem> list2 = list;
								SubItemToken token = ProtoReader.StartSubItem(reader);
								// Each element is read into a new BagItem, since null is passed
								// rather than an existing element, and is added in stream order.
								BagItem item = Read((BagItem)null, reader);
								ProtoReader.EndSubItem(token, reader);
								list2.Add(item);
							}
							while (reader.TryReadFieldHeader(field));
							continue;
						}
						if (num == 5)
						{
							if (value == null)
							{
								OpenPromotionShopResponse openPromotionShopResponse5 = new OpenPromotionShopResponse();
								ProtoReader.NoteObject(openPromotionShopResponse5, reader);
								value = openPromotionShopResponse5;
							}
							OpenPromotionShopResponse openPromotionShopResponse6 = value;
							Message msg = value.msg;
							SubItemToken token2 = ProtoReader.StartSubItem(reader);
							// An existing msg is merged with the incoming block, as in the other
							// nested fields.
							Message message = Read(msg, reader);
							ProtoReader.EndSubItem(token2, reader);
							if (message != null)
							{
								openPromotionShopResponse6.msg = message;
							}
							continue;
						}
						if (value == null)
						{
							OpenPromotionShopResponse openPromotionShopResponse7 = new OpenPromotionShopResponse();
							ProtoReader.NoteObject(openPromotionShopResponse7, reader);
							value = openPromotionShopResponse7;
						}
						reader.AppendExtensionData(value);
						continue;
					}
					else
					{
						if (value == null)
						{
							OpenPromotionShopResponse openPromotionShopResponse2 = new OpenPromotionShopResponse();
							ProtoReader.NoteObject(openPromotionShopResponse2, reader);
							value = openPromotionShopResponse2;
						}
						OpenPromotionShopResponse openPromotionShopResponse3 = value;
						string text = reader.ReadString();
						// A null result keeps the previous description. A later field 3 replaces
						// an earlier one.
						if (text != null)
						{
							openPromotionShopResponse3.description = text;
						}
						continue;
					}
				}
				if (value == null)
				{
					OpenPromotionShopResponse openPromotionShopResponse8 = new OpenPromotionShopResponse();
					ProtoReader.NoteObject(openPromotionShopResponse8, reader);
					value = openPromotionShopResponse8;
				}
				OpenPromotionShopResponse openPromotionShopResponse9 = value;
				// This is the field-2 path for title, reached when num is 2. It follows the same
				// rules as description: null is ignored and the last occurrence wins.
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					openPromotionShopResponse9.title = text2;
				}
			}
		}
		if (value == null)
		{
			OpenPromotionShopResponse openPromotionShopResponse10 = new OpenPromotionShopResponse();
			ProtoReader.NoteObject(openPromotionShopResponse10, reader);
			value = openPromotionShopResponse10;
		}
		return value;
	}

	/// <summary>
	/// Carries a single optional nested Message as field 1. A null msg produces no bytes apart from
	/// any stored extension data.
	/// </summary>
	private static void Write(OperateMailDeleteResponse value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(OperateMailDeleteResponse))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OperateMailDeleteResponse), value.GetType());
		}
		Message msg = value.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			SubItemToken token = ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads field 1 by merging into the existing msg. All other numbers become extension data, and
	/// a fresh object is returned when nothing was read.
	/// </summary>
	private static OperateMailDeleteResponse Read(OperateMailDeleteResponse value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					OperateMailDeleteResponse operateMailDeleteResponse = new OperateMailDeleteResponse();
					ProtoReader.NoteObject(operateMailDeleteResponse, reader);
					value = operateMailDeleteResponse;
				}
				OperateMailDeleteResponse operateMailDeleteResponse2 = value;
				Message msg = value.msg;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				Message message = Read(msg, reader);
				ProtoReader.EndSubItem(token, reader);
				if (message != null)
				{
					operateMailDeleteResponse2.msg = message;
				}
			}
			else
			{
				if (value == null)
				{
					OperateMailDeleteResponse operateMailDeleteResponse3 = new OperateMailDeleteResponse();
					ProtoReader.NoteObject(operateMailDeleteResponse3, reader);
					value = operateMailDeleteResponse3;
				}
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			OperateMailDeleteResponse operateMailDeleteResponse4 = new OperateMailDeleteResponse();
			ProtoReader.NoteObject(operateMailDeleteResponse4, reader);
			value = operateMailDeleteResponse4;
		}
		return value;
	}

	/// <summary>
	/// Writes emailContent as field 1 and msg as field 2, each as a length-prefixed block and each
	/// skipped when null. The token is reused because the first block is closed before the second
	/// opens.
	/// </summary>
	private static void Write(OperateMailOpenResponse value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(OperateMailOpenResponse))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OperateMailOpenResponse), value.GetType());
		}
		EmailContent emailContent = value.emailContent;
		SubItemToken token;
		if (emailContent != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			token = ProtoWriter.StartSubItem(emailContent, writer);
			Write(emailContent, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Message msg = value.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		ProtoWriter.AppendExtensionData(value, writer);
	}

	/// <summary>
	/// Reads the two nested fields in any order. Each passes the current child to the matching Read
	/// so repeated blocks merge, and assigns the result only when it is non-null.
	/// </summary>
	private static OperateMailOpenResponse Read(OperateMailOpenResponse value, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num == 1)
			{
				if (value == null)
				{
					OperateMailOpenResponse operateMailOpenResponse = new OperateMailOpenResponse();
					ProtoReader.NoteObject(operateMailOpenResponse, reader);
					value = operateMailOpenResponse;
				}
				OperateMailOpenResponse operateMailOpenResponse2 = value;
				EmailContent emailContent = value.emailContent;
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// The nested Read for EmailContent is bounded by the sub-item, so its loop ends at
				// the block's length.
				EmailContent emailContent2 = Read(emailContent, reader);
				ProtoReader.EndSubItem(token, reader);
				if (emailContent2 != null)
				{
					operateMailOpenResponse2.emailContent = emailContent2;
				}
			}
			else if (num == 2)
			{
				if (value == null)
				{
					OperateMailOpenResponse operateMailOpenResponse3 = new OperateMailOpenResponse();
					ProtoReader.NoteObject(operateMailOpenResponse3, reader);
					value = operateMailOpenResponse3;
				}
				OperateMailOpenResponse operateMailOpenResponse4 = value;
				Message msg = value.msg;
				SubItemToken token2 = ProtoReader.StartSubItem(reader);
				Message message = Read(msg, reader);
				ProtoReader.EndSubItem(token2, reader);
				if (message != null)
				{
					operateMailOpenResponse4.msg = message;
				}
			}
			else
			{
				if (value == null)
				{
					OperateMailOpenResponse operateMailOpenResponse5 = new OperateMailOpenResponse();
					ProtoReader.NoteObject(operateMailOpenResponse5, reader);
					value = operateMailOpenResponse5;
				}
				reader.AppendExtensionData(value);
			}
		}
		if (value == null)
		{
			OperateMailOpenResponse operateMailOpenResponse6 = new OperateMailOpenResponse();
			ProtoReader.NoteObject(operateMailOpenResponse6, reader);
			value = operateMailOpenResponse6;
		}
		return value;
	}

	/// <summary>
	/// Writes four optional nested messages as fields 1 to 4, in order: emailContent, msg, player
	/// and bag. The layout matches the open-mail response for fields 1 and 2, with player and bag
	/// added as fields 3 and 4.
	/// </summary>
	private static void Write(OperateMailReceiveRewardResponse value, ProtoWriter writer)
	{
		if (value.GetType() != typeof(OperateMailReceiveRewardResponse))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OperateMailReceiveRewardResponse), value.GetType());
		}
		EmailContent emailContent = value.emailContent;
		SubItemToken token;
		if (emailContent != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			token = ProtoWriter.StartSubItem(emailContent, writer);
			Write(emailContent, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Message msg = value.msg;
		if (msg != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			token = ProtoWriter.StartSubItem(msg, writer);
			Write(msg, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		Player player = value.player;
		if (player != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
			// The Player block uses the same Write as field 2 of OneCarnivalResult, so both
			// messages encode a player identically.
			token = ProtoWriter.StartSubItem(player, writer);
			Write(player, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		HallRspForOpenBag bag = value.bag;
		if (bag != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
			token = ProtoWriter.StartSubItem(bag, writer);
			Write(bag, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// Stored unknown fields are appended after field 4, keeping them when the message is
		// written back out.
		ProtoWriter.AppendExtensionData(value, writer);
	}
}
