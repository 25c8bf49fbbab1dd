/*
 * Writes and reads Cmd.StallModifyStallName, whose single known field is stallName, sent as
 * protobuf field 1 (length-delimited string). Read fills the passed instance or creates one, and
 * unknown fields are preserved as extension data.
 */
using System;
using ProtoBuf;
using ProtoBuf.Meta;
using Cmd;

public sealed partial class CmdSerializer : TypeModel
{
	private static void Write(global::Cmd.StallModifyStallName instance, ProtoWriter dest)
	{
		if (instance.GetType() != typeof(global::Cmd.StallModifyStallName))
		{
			global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.StallModifyStallName), instance.GetType());
		}
		string text = instance.stallName;
		// Both null and the empty string are omitted. A reader therefore cannot tell them apart
		// and gets whatever stallName the instance already held.
		if (text != null && text != "")
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			// WriteString writes the length prefix and then the string's UTF-8 bytes.
			ProtoWriter.WriteString(text, dest);
		}
		ProtoWriter.AppendExtensionData(instance, dest);
	}

	private static global::Cmd.StallModifyStallName Read(global::Cmd.StallModifyStallName instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					global::Cmd.StallModifyStallName stallModifyStallName;
					instance = (stallModifyStallName = new global::Cmd.StallModifyStallName());
					ProtoReader.NoteObject(stallModifyStallName, source);
				}
				source.AppendExtensionData(instance);
			}
			else
			{
				if (instance == null)
				{
					global::Cmd.StallModifyStallName stallModifyStallName2;
					instance = (stallModifyStallName2 = new global::Cmd.StallModifyStallName());
					ProtoReader.NoteObject(stallModifyStallName2, source);
				}
				global::Cmd.StallModifyStallName stallModifyStallName3 = instance;
				string text = source.ReadString();
				// A null string read from the stream does not overwrite the current stallName.
				if (text != null)
				{
					stallModifyStallName3.stallName = text;
				}
			}
		}
		// An empty stream still results in a new, registered instance.
		if (instance == null)
		{
			global::Cmd.StallModifyStallName stallModifyStallName4;
			instance = (stallModifyStallName4 = new global::Cmd.StallModifyStallName());
			ProtoReader.NoteObject(stallModifyStallName4, source);
		}
		return instance;
	}
}
