/*
 * Converts Cmd.StallRspForList and its nested Stall entries to and from protobuf-net format. The
 * outer message has one repeated field, stallArr (field 1), in which each Stall is its own
 * length-delimited entry. A Stall carries characterShow (a nested Cmd.CharacterShow, field 1),
 * stallName (string, field 2) and itemCount (varint int32, field 3). The outer Write and Read call
 * the Stall overloads below for every element, so a change to Stall's fields is automatically
 * reflected in the list. Unknown fields at either level are kept as extension data.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallRspForList instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallRspForList))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallRspForList), instance.GetType());
		}
		List<global::Cmd.StallRspForList.Stall> stallArr = instance.stallArr;
		// A null list writes nothing for field 1, and an empty list also writes nothing.
		if (stallArr != null)
		{
			List<global::Cmd.StallRspForList.Stall> list = stallArr;
			foreach (global::Cmd.StallRspForList.Stall stall in list)
			{
				// The field header is repeated for each element, since messages are not packed.
				// Two stalls give two entries, each starting with tag 0x0A (field 1,
				// length-delimited) and its length.
				ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
				SubItemToken token = ProtoWriter.StartSubItem(stall, dest);
				CmdSerializer.Write(stall, dest);
				ProtoWriter.EndSubItem(token, dest);
			}
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallRspForList Read(global::Cmd.StallRspForList instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					global::Cmd.StallRspForList stallRspForList;
					instance = (stallRspForList = new global::Cmd.StallRspForList());
					ProtoReader.NoteObject(stallRspForList, source);
				}
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallRspForList stallRspForList2;
					instance = (stallRspForList2 = new global::Cmd.StallRspForList());
					ProtoReader.NoteObject(stallRspForList2, source);
				}
				// When the instance already has a list, the decoded stalls are added after its
				// current elements.
				List<global::Cmd.StallRspForList.Stall> list = instance.stallArr;
				if (list == null)
				{
					list = new List<global::Cmd.StallRspForList.Stall>();
				}
				// The current field number is saved so that the do-while below can keep consuming
				// consecutive entries of the same repeated field.
				int fieldNumber = source.FieldNumber;
				// The body runs at least once, because the header just read already announced one
				// element. TryReadFieldHeader then consumes the next header only if it has the
				// same number, and otherwise leaves it for the outer loop.
				do
				{
					List<global::Cmd.StallRspForList.Stall> list2 = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					// Null is passed as the target, so every element is decoded into a new Stall
					// rather than merged into an existing one.
					global::Cmd.StallRspForList.Stall stall = CmdSerializer.Read((global::Cmd.StallRspForList.Stall)null, source);
					ProtoReader.EndSubItem(token, source);
					list2.Add(stall);
				}
				while (source.TryReadFieldHeader(fieldNumber));
			}
		}
		// A message without entries returns a new instance, not null.
		if (instance == null)
		{
			global::Cmd.StallRspForList stallRspForList3;
			instance = (stallRspForList3 = new global::Cmd.StallRspForList());
			ProtoReader.NoteObject(stallRspForList3, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes one Stall body. The caller has already written the field header and opened the
	/// sub-item, and this method emits only the inner fields.
	/// </summary>
	private static void Write(global::Cmd.StallRspForList.Stall instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallRspForList.Stall))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallRspForList.Stall), instance.GetType());
		}
		global::Cmd.CharacterShow characterShow = instance.characterShow;
		if (characterShow != null)
		{
			// characterShow is framed as its own nested sub-message, inside the Stall's
			// sub-message.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(characterShow, dest);
			CmdSerializer.Write(characterShow, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
		string text = instance.stallName;
		// Null and empty names are both skipped, so either one reads back as the Stall's initial
		// stallName.
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			ProtoWriter.WriteString(text, dest);
		}
		int num = instance.itemCount;
		// An itemCount of 0 is omitted. A value of 12 is written as tag 0x18 (field 3, varint)
		// followed by 0x0C.
		if (num != 0)
		{
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallRspForList.Stall Read(global::Cmd.StallRspForList.Stall instance, ProtoReader source)
	{
		int num;
		// Fields are dispatched by number: 1 is characterShow, 2 is stallName, 3 is itemCount, and
		// the rest is extension data.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (instance == null)
						{
							global::Cmd.StallRspForList.Stall stall;
							instance = (stall = new global::Cmd.StallRspForList.Stall());
							ProtoReader.NoteObject(stall, source);
						}
						source.AppendExtensionData(instance);
					}
					else
					{
						if (instance == null)
						{
							global::Cmd.StallRspForList.Stall stall2;
							instance = (stall2 = new global::Cmd.StallRspForList.Stall());
							ProtoReader.NoteObject(stall2, source);
						}
						instance.itemCount = source.ReadInt32();
					}
				}
				else
				{
					if (instance == null)
					{
						global::Cmd.StallRspForList.Stall stall3;
						instance = (stall3 = new global::Cmd.StallRspForList.Stall());
						ProtoReader.NoteObject(stall3, source);
					}
					global::Cmd.StallRspForList.Stall stall4 = instance;
					string text = source.ReadString();
					// A null string from the reader does not overwrite stallName.
					if (text != null)
					{
						stall4.stallName = text;
					}
				}
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallRspForList.Stall stall5;
					instance = (stall5 = new global::Cmd.StallRspForList.Stall());
					ProtoReader.NoteObject(stall5, source);
				}
				global::Cmd.StallRspForList.Stall stall6 = instance;
				// The existing characterShow serves as the merge target, and the member is
				// replaced only when the nested Read returns an object.
				global::Cmd.CharacterShow characterShow = instance.characterShow;
				SubItemToken token = ProtoReader.StartSubItem(source);
				global::Cmd.CharacterShow characterShow2 = CmdSerializer.Read(characterShow, source);
				ProtoReader.EndSubItem(token, source);
				if (characterShow2 != null)
				{
					stall6.characterShow = characterShow2;
				}
			}
		}
		// An empty Stall sub-message still produces a new Stall, so the outer list never receives
		// null from this method.
		if (instance == null)
		{
			global::Cmd.StallRspForList.Stall stall7;
			instance = (stall7 = new global::Cmd.StallRspForList.Stall());
			ProtoReader.NoteObject(stall7, source);
		}
		return instance;
	}
}
