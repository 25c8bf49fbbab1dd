/*
 * Binds several message types to the protocol buffer wire format through protobuf-net, with one
 * static Write and one static Read overload per type, and nested messages handled by the overloads
 * for their own types (BagItem, Player, HallRspForOpenBag, Message). Each Write rejects
 * subclasses, writes only fields that differ from their default, each under a fixed field number
 * and wire type, and ends by copying any retained unknown fields. Each Read loops over field
 * headers, creates the target on first need and registers it with the reader, and merges known
 * fields into it. Fields it does not recognize go into extension data, so they can be written out
 * again. Read returns a non-null instance even when the input holds no fields.
 */
using System;
using Cmd;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;

public sealed partial class CmdSerializer : TypeModel
{
	private readonly Type[] knownTypes;

	/// <summary>
	/// Writes exchangeId as field 1 and the two BagItem lists as repeated fields 2 and 3, each
	/// element a length-delimited sub-message.
	/// </summary>
	private static void Write(ActivityExchangeInfo a, ProtoWriter b)
	{
		// Only the exact type is accepted, since only its own fields are written; a derived
		// instance makes ThrowUnexpectedSubtype throw instead of silently dropping the subclass's
		// data.
		if ((object)((object)a).GetType() != (object)typeof(ActivityExchangeInfo))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ActivityExchangeInfo), ((object)a).GetType());
		}
		int num = a.exchangeId;
		// Zero is the wire default, so it is omitted and a reader keeps its own default; for
		// example, 0 writes nothing, while 7 writes a field 1 varint header followed by 7.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		// A null list and an empty list both write nothing, so the two cannot be told apart on the
		// wire.
		if (a.needItems != null)
		{
			List<BagItem> list = a.needItems;
			foreach (BagItem item in list)
			{
				// Repeated elements are not packed: every element gets its own field 2 header, so
				// a list of three items writes three headers.
				ProtoWriter.WriteFieldHeader(2, WireType.String, b);
				// StartSubItem and EndSubItem bracket the nested message so its length prefix can
				// be written; every token must be closed, innermost first.
				SubItemToken val = ProtoWriter.StartSubItem((object)item, b);
				Write((BagItem)item, b);
				ProtoWriter.EndSubItem(val, b);
			}
		}
		if (a.targetItems != null)
		{
			List<BagItem> list2 = a.targetItems;
			foreach (BagItem item2 in list2)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, b);
				SubItemToken val2 = ProtoWriter.StartSubItem((object)item2, b);
				Write((BagItem)item2, b);
				ProtoWriter.EndSubItem(val2, b);
			}
		}
		// Writes back unknown fields that a previous Read kept on this object, so a
		// read-then-write round trip does not lose them.
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Merges the stream into a when it is non-null, otherwise builds a new instance; the same
	/// pattern holds for every Read overload here.
	/// </summary>
	private static ActivityExchangeInfo Read(ActivityExchangeInfo a, ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						// The instance is created lazily, at the first field, and NoteObject
						// registers it with the reader before any nested reads run.
						if (a == null)
						{
							ActivityExchangeInfo activityExchangeInfo = new ActivityExchangeInfo();
							ProtoReader.NoteObject((object)activityExchangeInfo, b);
							a = activityExchangeInfo;
						}
						// If field 1 occurs more than once, each ReadInt32 overwrites the last, so
						// the final value wins.
						a.exchangeId = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							ActivityExchangeInfo activityExchangeInfo2 = new ActivityExchangeInfo();
							ProtoReader.NoteObject((object)activityExchangeInfo2, b);
							a = activityExchangeInfo2;
						}
						List<BagItem> list = a.needItems;
						if (list == null)
						{
							list = new List<BagItem>();
						}
						// The field number is remembered so that TryReadFieldHeader consumes the
						// next header only when it repeats the same field; any other header is
						// left for the outer loop.
						int fieldNumber = b.FieldNumber;
						do
						{
							List<BagItem> list2 = list;
							SubItemToken token = ProtoReader.StartSubItem(b);
							// Passing null makes each element deserialize into a fresh BagItem,
							// rather than merge into an existing one.
							BagItem item = Read((BagItem)null, b);
							ProtoReader.EndSubItem(token, b);
							list2.Add(item);
						}
						while (b.TryReadFieldHeader(fieldNumber));
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							ActivityExchangeInfo activityExchangeInfo3 = new ActivityExchangeInfo();
							ProtoReader.NoteObject((object)activityExchangeInfo3, b);
							a = activityExchangeInfo3;
						}
						List<BagItem> list3 = a.targetItems;
						if (list3 == null)
						{
							list3 = new List<BagItem>();
						}
						// Same batching as field 2: consecutive field 3 headers are drained in one
						// pass, and a later non-adjacent field 3 re-enters this case.
						int fieldNumber2 = b.FieldNumber;
						do
						{
							List<BagItem> list4 = list3;
							SubItemToken token2 = ProtoReader.StartSubItem(b);
							BagItem item2 = Read((BagItem)null, b);
							ProtoReader.EndSubItem(token2, b);
							list4.Add(item2);
						}
						while (b.TryReadFieldHeader(fieldNumber2));
						continue;
					}
			}
			// A field number matched by no case reaches here without a continue and is kept as
			// extension data rather than discarded.
			if (a == null)
			{
				ActivityExchangeInfo activityExchangeInfo4 = new ActivityExchangeInfo();
				ProtoReader.NoteObject((object)activityExchangeInfo4, b);
				a = activityExchangeInfo4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		// With no fields in the input, an instance is still created and registered, so callers
		// never get null back.
		if (a == null)
		{
			ActivityExchangeInfo activityExchangeInfo5 = new ActivityExchangeInfo();
			ProtoReader.NoteObject((object)activityExchangeInfo5, b);
			a = activityExchangeInfo5;
		}
		return a;
	}

	private static void Write(AddActionPointFromItem a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddActionPointFromItem))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddActionPointFromItem), ((object)a).GetType());
		}
		// serId is a long and goes out as a field 1 varint via WriteInt64; zero is omitted as with
		// the int fields.
		long num = a.serId;
		if (num != 0L)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt64(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddActionPointFromItem Read(AddActionPointFromItem a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			// With only one known field, an if/else stands in for the switch: every number other
			// than 1 goes to extension data.
			if (num != 1)
			{
				if (a == null)
				{
					AddActionPointFromItem addActionPointFromItem = new AddActionPointFromItem();
					ProtoReader.NoteObject((object)addActionPointFromItem, b);
					a = addActionPointFromItem;
				}
				b.AppendExtensionData((IExtensible)(object)a);
			}
			else
			{
				if (a == null)
				{
					AddActionPointFromItem addActionPointFromItem2 = new AddActionPointFromItem();
					ProtoReader.NoteObject((object)addActionPointFromItem2, b);
					a = addActionPointFromItem2;
				}
				// A repeated field 1 overwrites serId; the last value read is kept.
				a.serId = b.ReadInt64();
			}
		}
		if (a == null)
		{
			AddActionPointFromItem addActionPointFromItem3 = new AddActionPointFromItem();
			ProtoReader.NoteObject((object)addActionPointFromItem3, b);
			a = addActionPointFromItem3;
		}
		return a;
	}

	private static void Write(AddActionPointFromItemRsp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddActionPointFromItemRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddActionPointFromItemRsp), ((object)a).GetType());
		}
		// Writes player, bag and msg as nested messages numbered 1 to 3; each null reference is
		// skipped entirely, with no header.
		Player obj = a.player;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Player)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		HallRspForOpenBag obj2 = a.bag;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((HallRspForOpenBag)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		Message obj3 = a.msg;
		if (obj3 != null)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.String, b);
			SubItemToken val3 = ProtoWriter.StartSubItem((object)obj3, b);
			Write((Message)obj3, b);
			ProtoWriter.EndSubItem(val3, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddActionPointFromItemRsp Read(AddActionPointFromItemRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AddActionPointFromItemRsp addActionPointFromItemRsp = new AddActionPointFromItemRsp();
							ProtoReader.NoteObject((object)addActionPointFromItemRsp, b);
							a = addActionPointFromItemRsp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						// The current a.player is passed in so the incoming data merges into an
						// existing Player instead of replacing it.
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token, b);
						// Assigns only a non-null result, so an existing reference is never
						// cleared by this step.
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AddActionPointFromItemRsp addActionPointFromItemRsp2 = new AddActionPointFromItemRsp();
							ProtoReader.NoteObject((object)addActionPointFromItemRsp2, b);
							a = addActionPointFromItemRsp2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						// Same merge rule for the bag: the existing HallRspForOpenBag receives the
						// nested fields.
						HallRspForOpenBag val = Read(a.bag, b);
						ProtoReader.EndSubItem(token2, b);
						if (val != null)
						{
							a.bag = val;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							AddActionPointFromItemRsp addActionPointFromItemRsp3 = new AddActionPointFromItemRsp();
							ProtoReader.NoteObject((object)addActionPointFromItemRsp3, b);
							a = addActionPointFromItemRsp3;
						}
						SubItemToken token3 = ProtoReader.StartSubItem(b);
						// Same merge rule for msg, read from field 3 in this type.
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token3, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				AddActionPointFromItemRsp addActionPointFromItemRsp4 = new AddActionPointFromItemRsp();
				ProtoReader.NoteObject((object)addActionPointFromItemRsp4, b);
				a = addActionPointFromItemRsp4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AddActionPointFromItemRsp addActionPointFromItemRsp5 = new AddActionPointFromItemRsp();
			ProtoReader.NoteObject((object)addActionPointFromItemRsp5, b);
			a = addActionPointFromItemRsp5;
		}
		return a;
	}

	private static void Write(AddActionPointRecoverRsp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddActionPointRecoverRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddActionPointRecoverRsp), ((object)a).GetType());
		}
		// Field numbers are set per type: here msg is field 2 and lastActionpointRecoverTime field
		// 3, unlike AddActionPointFromItemRsp.
		Player obj = a.player;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Player)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		Message obj2 = a.msg;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Message)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		// lastActionpointRecoverTime is written as a field 3 varint only when nonzero.
		int num = a.lastActionpointRecoverTime;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddActionPointRecoverRsp Read(AddActionPointRecoverRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AddActionPointRecoverRsp addActionPointRecoverRsp = new AddActionPointRecoverRsp();
							ProtoReader.NoteObject((object)addActionPointRecoverRsp, b);
							a = addActionPointRecoverRsp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AddActionPointRecoverRsp addActionPointRecoverRsp2 = new AddActionPointRecoverRsp();
							ProtoReader.NoteObject((object)addActionPointRecoverRsp2, b);
							a = addActionPointRecoverRsp2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token2, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							AddActionPointRecoverRsp addActionPointRecoverRsp3 = new AddActionPointRecoverRsp();
							ProtoReader.NoteObject((object)addActionPointRecoverRsp3, b);
							a = addActionPointRecoverRsp3;
						}
						// Read as a 32-bit int to match WriteInt32 on the write side.
						a.lastActionpointRecoverTime = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AddActionPointRecoverRsp addActionPointRecoverRsp4 = new AddActionPointRecoverRsp();
				ProtoReader.NoteObject((object)addActionPointRecoverRsp4, b);
				a = addActionPointRecoverRsp4;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AddActionPointRecoverRsp addActionPointRecoverRsp5 = new AddActionPointRecoverRsp();
			ProtoReader.NoteObject((object)addActionPointRecoverRsp5, b);
			a = addActionPointRecoverRsp5;
		}
		return a;
	}

	private static void Write(AddActionPointRsp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddActionPointRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddActionPointRsp), ((object)a).GetType());
		}
		// Writes player as field 1 and msg as field 2; there is no bag field in this type.
		Player obj = a.player;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Player)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		Message obj2 = a.msg;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Message)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	/// <summary>
	/// Reads fields 1 and 2 as nested Player and Message, merging each into any existing value.
	/// </summary>
	private static AddActionPointRsp Read(AddActionPointRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AddActionPointRsp addActionPointRsp = new AddActionPointRsp();
							ProtoReader.NoteObject((object)addActionPointRsp, b);
							a = addActionPointRsp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AddActionPointRsp addActionPointRsp2 = new AddActionPointRsp();
							ProtoReader.NoteObject((object)addActionPointRsp2, b);
							a = addActionPointRsp2;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token2, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
			}
			if (a == null)
			{
				AddActionPointRsp addActionPointRsp3 = new AddActionPointRsp();
				ProtoReader.NoteObject((object)addActionPointRsp3, b);
				a = addActionPointRsp3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AddActionPointRsp addActionPointRsp4 = new AddActionPointRsp();
			ProtoReader.NoteObject((object)addActionPointRsp4, b);
			a = addActionPointRsp4;
		}
		return a;
	}

	private static void Write(AddFriendShip a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddFriendShip))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddFriendShip), ((object)a).GetType());
		}
		// tyoe is the only declared field, written as a field 1 varint when nonzero.
		int num = a.tyoe;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddFriendShip Read(AddFriendShip a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (a == null)
				{
					AddFriendShip addFriendShip = new AddFriendShip();
					ProtoReader.NoteObject((object)addFriendShip, b);
					a = addFriendShip;
				}
				b.AppendExtensionData((IExtensible)(object)a);
			}
			else
			{
				if (a == null)
				{
					AddFriendShip addFriendShip2 = new AddFriendShip();
					ProtoReader.NoteObject((object)addFriendShip2, b);
					a = addFriendShip2;
				}
				// Stores the int from field 1 into tyoe; a later repeat overwrites it.
				a.tyoe = b.ReadInt32();
			}
		}
		if (a == null)
		{
			AddFriendShip addFriendShip3 = new AddFriendShip();
			ProtoReader.NoteObject((object)addFriendShip3, b);
			a = addFriendShip3;
		}
		return a;
	}

	private static void Write(AddFriendShipRsp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddFriendShipRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddFriendShipRsp), ((object)a).GetType());
		}
		// friendShip is field 1 as a varint and player is field 2 as a sub-message.
		int num = a.friendShip;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		Player obj = a.player;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Player)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddFriendShipRsp Read(AddFriendShipRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AddFriendShipRsp addFriendShipRsp = new AddFriendShipRsp();
							ProtoReader.NoteObject((object)addFriendShipRsp, b);
							a = addFriendShipRsp;
						}
						a.friendShip = b.ReadInt32();
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AddFriendShipRsp addFriendShipRsp2 = new AddFriendShipRsp();
							ProtoReader.NoteObject((object)addFriendShipRsp2, b);
							a = addFriendShipRsp2;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
			}
			if (a == null)
			{
				AddFriendShipRsp addFriendShipRsp3 = new AddFriendShipRsp();
				ProtoReader.NoteObject((object)addFriendShipRsp3, b);
				a = addFriendShipRsp3;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AddFriendShipRsp addFriendShipRsp4 = new AddFriendShipRsp();
			ProtoReader.NoteObject((object)addFriendShipRsp4, b);
			a = addFriendShipRsp4;
		}
		return a;
	}

	private static void Write(AddHelpCountRsp a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddHelpCountRsp))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddHelpCountRsp), ((object)a).GetType());
		}
		// In this type msg is field 1 and player field 4, with helpCount and helpCountMax as
		// varint fields 2 and 3; the reader matches fields by number, not by position.
		Message obj = a.msg;
		if (obj != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			SubItemToken val = ProtoWriter.StartSubItem((object)obj, b);
			Write((Message)obj, b);
			ProtoWriter.EndSubItem(val, b);
		}
		int num = a.helpCount;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		int num2 = a.helpCountMax;
		if (num2 != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, b);
			ProtoWriter.WriteInt32(num2, b);
		}
		Player obj2 = a.player;
		if (obj2 != null)
		{
			ProtoWriter.WriteFieldHeader(4, WireType.String, b);
			SubItemToken val2 = ProtoWriter.StartSubItem((object)obj2, b);
			Write((Player)obj2, b);
			ProtoWriter.EndSubItem(val2, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddHelpCountRsp Read(AddHelpCountRsp a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AddHelpCountRsp addHelpCountRsp = new AddHelpCountRsp();
							ProtoReader.NoteObject((object)addHelpCountRsp, b);
							a = addHelpCountRsp;
						}
						SubItemToken token = ProtoReader.StartSubItem(b);
						Message message = Read(a.msg, b);
						ProtoReader.EndSubItem(token, b);
						if (message != null)
						{
							a.msg = message;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AddHelpCountRsp addHelpCountRsp2 = new AddHelpCountRsp();
							ProtoReader.NoteObject((object)addHelpCountRsp2, b);
							a = addHelpCountRsp2;
						}
						// helpCount and helpCountMax are read independently; nothing here checks
						// one against the other.
						a.helpCount = b.ReadInt32();
						continue;
					}
				case 3:
					{
						if (a == null)
						{
							AddHelpCountRsp addHelpCountRsp3 = new AddHelpCountRsp();
							ProtoReader.NoteObject((object)addHelpCountRsp3, b);
							a = addHelpCountRsp3;
						}
						a.helpCountMax = b.ReadInt32();
						continue;
					}
				case 4:
					{
						if (a == null)
						{
							AddHelpCountRsp addHelpCountRsp4 = new AddHelpCountRsp();
							ProtoReader.NoteObject((object)addHelpCountRsp4, b);
							a = addHelpCountRsp4;
						}
						SubItemToken token2 = ProtoReader.StartSubItem(b);
						Player player = Read(a.player, b);
						ProtoReader.EndSubItem(token2, b);
						if (player != null)
						{
							a.player = player;
						}
						continue;
					}
			}
			if (a == null)
			{
				AddHelpCountRsp addHelpCountRsp5 = new AddHelpCountRsp();
				ProtoReader.NoteObject((object)addHelpCountRsp5, b);
				a = addHelpCountRsp5;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AddHelpCountRsp addHelpCountRsp6 = new AddHelpCountRsp();
			ProtoReader.NoteObject((object)addHelpCountRsp6, b);
			a = addHelpCountRsp6;
		}
		return a;
	}

	/// <summary>
	/// With no declared fields, the only output is the retained extension data, which may be empty.
	/// </summary>
	private static void Write(AddPkLimit a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AddPkLimit))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AddPkLimit), ((object)a).GetType());
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AddPkLimit Read(AddPkLimit a, ProtoReader b)
	{
		int num;
		// Every field present goes to extension data, because none is known to this type.
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (a == null)
			{
				AddPkLimit addPkLimit = new AddPkLimit();
				ProtoReader.NoteObject((object)addPkLimit, b);
				a = addPkLimit;
			}
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AddPkLimit addPkLimit2 = new AddPkLimit();
			ProtoReader.NoteObject((object)addPkLimit2, b);
			a = addPkLimit2;
		}
		return a;
	}

	private static void Write(AppCodeContent a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(AppCodeContent))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(AppCodeContent), ((object)a).GetType());
		}
		string text = a.gcmRegisterID;
		// Both null and the empty string are omitted, so either one reads back as the reader's
		// default for gcmRegisterID.
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, b);
			// WriteString writes the string as length-delimited bytes under field 1.
			ProtoWriter.WriteString(text, b);
		}
		int num = a.type;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}

	private static AppCodeContent Read(AppCodeContent a, ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
				case 1:
					{
						if (a == null)
						{
							AppCodeContent appCodeContent = new AppCodeContent();
							ProtoReader.NoteObject((object)appCodeContent, b);
							a = appCodeContent;
						}
						AppCodeContent appCodeContent2 = (AppCodeContent)(object)a;
						string text = b.ReadString();
						// A null result from ReadString leaves any existing gcmRegisterID
						// unchanged.
						if (text != null)
						{
							appCodeContent2.gcmRegisterID = text;
						}
						continue;
					}
				case 2:
					{
						if (a == null)
						{
							AppCodeContent appCodeContent3 = new AppCodeContent();
							ProtoReader.NoteObject((object)appCodeContent3, b);
							a = appCodeContent3;
						}
						// type is read as a 32-bit int from field 2.
						a.type = b.ReadInt32();
						continue;
					}
			}
			if (a == null)
			{
				AppCodeContent appCodeContent4 = new AppCodeContent();
				ProtoReader.NoteObject((object)appCodeContent4, b);
				a = appCodeContent4;
			}
			// Unknown fields of AppCodeContent are preserved here for a later Write.
			b.AppendExtensionData((IExtensible)(object)a);
		}
		if (a == null)
		{
			AppCodeContent appCodeContent5 = new AppCodeContent();
			ProtoReader.NoteObject((object)appCodeContent5, b);
			a = appCodeContent5;
		}
		return a;
	}

	private static void Write(ApplyJoinCombat a, ProtoWriter b)
	{
		if ((object)((object)a).GetType() != (object)typeof(ApplyJoinCombat))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ApplyJoinCombat), ((object)a).GetType());
		}
		// activityId is field 1 as a varint, omitted when zero, followed by any retained extension
		// data.
		int num = a.activityId;
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
			ProtoWriter.WriteInt32(num, b);
		}
		ProtoWriter.AppendExtensionData((IExtensible)(object)a, b);
	}
}
