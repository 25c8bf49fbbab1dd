public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
{
  /// <summary>
  /// Decodes one HallRspForDressEq message from the reader's current position. It merges into obj
  /// when the caller passes an existing instance, and otherwise creates one the first time any
  /// field, known or unknown, arrives. Field numbers 1 to 5 map to msg, part_id, bag_index, bag and
  /// player, and any other number is kept as extension data. The result is never null: a message
  /// with no fields still yields a fresh, noted instance.
  /// </summary>
  private static Cmd.HallRspForDressEq Read(Cmd.HallRspForDressEq obj, ProtoBuf.ProtoReader source)
  {
    int field;
    // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
    // loop. Fields may arrive in any order because each one is dispatched by its number, not its
    // position.
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field)
      {
        case 1:
        // The same create-and-note block comes before every case so that obj exists before its
        // first member is touched. NoteObject registers the new instance with the reader so that
        // protobuf-net's reference tracking can resolve it.
        if (obj == null)
        {
          Cmd.HallRspForDressEq dressEq = new Cmd.HallRspForDressEq();
          ProtoBuf.ProtoReader.NoteObject((object) dressEq, source);
          obj = dressEq;
        }
        Cmd.HallRspForDressEq hallRspForDressEq1 = obj;
        // The current msg is passed to the nested Read, so a second occurrence of field 1 merges
        // into the existing Message instead of replacing it, as protobuf merge rules require for
        // embedded messages.
        Cmd.Message msg1 = obj.msg;
        // StartSubItem reads the length prefix and limits the reader to that many bytes, so the
        // nested Read stops at the end of the embedded message. EndSubItem must follow to restore
        // the outer limit; otherwise the outer loop would read past, or stop short of, the next
        // header.
        ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
        Cmd.Message obj1 = CmdSerializer.Read(msg1, source);
        ProtoBuf.ProtoReader.EndSubItem(token1, source);
        // msg is reassigned only when the nested read produced an object, so a null result leaves
        // the value that was already there.
        if (obj1 != null)
        {
          hallRspForDressEq1.msg = obj1;
          break;
        }
        break;
        case 2:
        if (obj == null)
        {
          Cmd.HallRspForDressEq dressEq = new Cmd.HallRspForDressEq();
          ProtoBuf.ProtoReader.NoteObject((object) dressEq, source);
          obj = dressEq;
        }
        // A repeated scalar field overwrites the earlier value: if field 2 arrives twice, first 5
        // and then 9, part_id ends as 9.
        obj.part_id = source.ReadInt32();
        break;
        case 3:
        if (obj == null)
        {
          Cmd.HallRspForDressEq dressEq = new Cmd.HallRspForDressEq();
          ProtoBuf.ProtoReader.NoteObject((object) dressEq, source);
          obj = dressEq;
        }
        obj.bag_index = source.ReadInt32();
        break;
        case 4:
        if (obj == null)
        {
          Cmd.HallRspForDressEq obj4 = new Cmd.HallRspForDressEq();
          ProtoBuf.ProtoReader.NoteObject((object) obj4, source);
          obj = obj4;
        }
        Cmd.HallRspForDressEq hallRspForDressEq2 = obj;
        // As with msg, the existing bag is passed in, so repeated field 4 occurrences merge into
        // one HallRspForOpenBag.
        Cmd.HallRspForOpenBag bag = obj.bag;
        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
        Cmd.HallRspForOpenBag obj2 = CmdSerializer.Read(bag, source);
        ProtoBuf.ProtoReader.EndSubItem(token2, source);
        if (obj2 != null)
        {
          hallRspForDressEq2.bag = obj2;
          break;
        }
        break;
        case 5:
        if (obj == null)
        {
          Cmd.HallRspForDressEq obj5 = new Cmd.HallRspForDressEq();
          ProtoBuf.ProtoReader.NoteObject((object) obj5, source);
          obj = obj5;
        }
        Cmd.HallRspForDressEq hallRspForDressEq3 = obj;
        Cmd.Player player1 = obj.player;
        ProtoBuf.SubItemToken token3 = ProtoBuf.ProtoReader.StartSubItem(source);
        Cmd.Player obj3 = CmdSerializer.Read(player1, source);
        ProtoBuf.ProtoReader.EndSubItem(token3, source);
        if (obj3 != null)
        {
          hallRspForDressEq3.player = obj3;
          break;
        }
        break;
        // Unknown field numbers are stored through AppendExtensionData rather than skipped. The
        // matching Write can then emit them again, so fields from a newer sender survive a
        // read-write round trip.
        default:
        if (obj == null)
        {
          Cmd.HallRspForDressEq obj4 = new Cmd.HallRspForDressEq();
          ProtoBuf.ProtoReader.NoteObject((object) obj4, source);
          obj = obj4;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
        break;
      }
    // This is reached when the message had no fields at all, for example a zero-length sub-item,
    // so callers receive an empty instance instead of null.
    if (obj == null)
    {
      Cmd.HallRspForDressEq obj6 = new Cmd.HallRspForDressEq();
      ProtoBuf.ProtoReader.NoteObject((object) obj6, source);
      obj = obj6;
    }
    return obj;
  }

  /// <summary>
  /// Encodes HallRspForExpandStorageBag as field 1 (msg) and field 2 (player), each as a
  /// length-delimited embedded message, then appends any preserved unknown fields.
  /// </summary>
  private static void Write(Cmd.HallRspForExpandStorageBag obj, ProtoBuf.ProtoWriter dest)
  {
    // The exact-type check rejects subclasses. This writer knows only the two fields declared here
    // and would drop anything a derived type adds.
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForExpandStorageBag))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForExpandStorageBag), ((object) obj).GetType());
    Cmd.Message msg = obj.msg;
    // A null member produces no bytes at all, so a reader sees the field as absent and leaves its
    // own value untouched.
    if (msg != null)
    {
      // WireType.String is the protobuf length-delimited wire type, used for embedded messages as
      // well as text.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      // StartSubItem reserves room for the length prefix, and EndSubItem fills it in once the
      // nested Write has finished, so the two calls must stay paired around the nested Write.
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) msg, dest);
      CmdSerializer.Write(msg, dest);
      ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    Cmd.Player player = obj.player;
    if (player != null)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) player, dest);
      CmdSerializer.Write(player, dest);
      ProtoBuf.ProtoWriter.EndSubItem(token, dest);
    }
    // Extension data is written last, after the known fields, so unknown fields are re-emitted
    // with their original numbers in the order they were captured.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Mirrors the Write above: field 1 merges into msg, field 2 into player, and other numbers go to
  /// extension data. It returns a non-null instance even for an empty message.
  /// </summary>
  private static Cmd.HallRspForExpandStorageBag Read(Cmd.HallRspForExpandStorageBag obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field)
      {
        case 1:
        if (obj == null)
        {
          Cmd.HallRspForExpandStorageBag storageBag = new Cmd.HallRspForExpandStorageBag();
          ProtoBuf.ProtoReader.NoteObject((object) storageBag, source);
          obj = storageBag;
        }
        Cmd.HallRspForExpandStorageBag storageBag1 = obj;
        Cmd.Message msg = obj.msg;
        ProtoBuf.SubItemToken token1 = ProtoBuf.ProtoReader.StartSubItem(source);
        // Passing obj.msg means a caller-supplied object keeps its existing Message and merges
        // into it rather than losing it.
        Cmd.Message obj1 = CmdSerializer.Read(msg, source);
        ProtoBuf.ProtoReader.EndSubItem(token1, source);
        if (obj1 != null)
        {
          storageBag1.msg = obj1;
          break;
        }
        break;
        case 2:
        if (obj == null)
        {
          Cmd.HallRspForExpandStorageBag obj2 = new Cmd.HallRspForExpandStorageBag();
          ProtoBuf.ProtoReader.NoteObject((object) obj2, source);
          obj = obj2;
        }
        Cmd.HallRspForExpandStorageBag storageBag2 = obj;
        Cmd.Player player = obj.player;
        ProtoBuf.SubItemToken token2 = ProtoBuf.ProtoReader.StartSubItem(source);
        Cmd.Player obj3 = CmdSerializer.Read(player, source);
        ProtoBuf.ProtoReader.EndSubItem(token2, source);
        if (obj3 != null)
        {
          storageBag2.player = obj3;
          break;
        }
        break;
        default:
        if (obj == null)
        {
          Cmd.HallRspForExpandStorageBag obj4 = new Cmd.HallRspForExpandStorageBag();
          ProtoBuf.ProtoReader.NoteObject((object) obj4, source);
          obj = obj4;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
        break;
      }
    if (obj == null)
    {
      Cmd.HallRspForExpandStorageBag obj5 = new Cmd.HallRspForExpandStorageBag();
      ProtoBuf.ProtoReader.NoteObject((object) obj5, source);
      obj = obj5;
    }
    return obj;
  }

  /// <summary>
  /// Writes each element of itemArr as its own field 1 entry, which is the non-packed repeated
  /// encoding. A null list and an empty list both produce nothing except the extension data.
  /// </summary>
  private static void Write(Cmd.HallRspForGetBuyBackList obj, ProtoBuf.ProtoWriter dest)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetBuyBackList))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetBuyBackList), ((object) obj).GetType());
    System.Collections.Generic.List<Cmd.BagItem> itemArr = obj.itemArr;
    if (itemArr != null)
    {
      // Each BagItem gets a separate header and length prefix, so three items produce three
      // consecutive field 1 entries.
      System.Collections.Generic.List<Cmd.BagItem>.Enumerator enumerator = itemArr.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Cmd.BagItem current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, dest);
        CmdSerializer.Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Reads HallRspForGetBuyBackList, where field 1 is the repeated BagItem entry written by the
  /// method above and every other number is preserved as extension data.
  /// </summary>
  private static Cmd.HallRspForGetBuyBackList Read(Cmd.HallRspForGetBuyBackList obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      // Only one known field exists, so a plain if takes the place of the switch used by types
      // with several fields.
      if (field == 1)
      {
        if (obj == null)
        {
          Cmd.HallRspForGetBuyBackList obj1 = new Cmd.HallRspForGetBuyBackList();
          ProtoBuf.ProtoReader.NoteObject((object) obj1, source);
          obj = obj1;
        }
        // The loop uses obj.itemArr when that list is already set, and otherwise a new local list.
        System.Collections.Generic.List<Cmd.BagItem> itemArr = obj.itemArr;
        if (itemArr == null)
          itemArr = new System.Collections.Generic.List<Cmd.BagItem>();
        // FieldNumber still holds the number of the header just read. It is captured so the loop
        // below can recognise further entries of the same field.
        int fieldNumber = source.FieldNumber;
        // The do-while consumes a whole run of adjacent field 1 entries in one pass.
        // TryReadFieldHeader advances only when the next header carries the same number; otherwise
        // it leaves the reader in place for the outer loop's ReadFieldHeader.
        do
        {
          System.Collections.Generic.List<Cmd.BagItem> bagItemList = itemArr;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          // Each element is read into a fresh BagItem because null is passed in. Unlike singular
          // sub-messages, repeated entries therefore become separate elements instead of being
          // merged.
          Cmd.BagItem obj1 = CmdSerializer.Read((Cmd.BagItem) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          bagItemList.Add(obj1);
        }
        while (source.TryReadFieldHeader(fieldNumber));
      }
      else
      {
        // The new instance must exist before AppendExtensionData can attach the unknown field to
        // it.
        if (obj == null)
        {
          Cmd.HallRspForGetBuyBackList obj1 = new Cmd.HallRspForGetBuyBackList();
          ProtoBuf.ProtoReader.NoteObject((object) obj1, source);
          obj = obj1;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
      }
    }
    if (obj == null)
    {
      Cmd.HallRspForGetBuyBackList obj2 = new Cmd.HallRspForGetBuyBackList();
      ProtoBuf.ProtoReader.NoteObject((object) obj2, source);
      obj = obj2;
    }
    return obj;
  }

  /// <summary>
  /// Encodes title as field 1, des as field 2, and each itemArr element as a field 3 embedded
  /// message.
  /// </summary>
  private static void Write(Cmd.HallRspForGetFirstRechargeRewardInfo obj, ProtoBuf.ProtoWriter dest)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetFirstRechargeRewardInfo))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetFirstRechargeRewardInfo), ((object) obj).GetType());
    string title = obj.title;
    // Null and empty strings are both omitted, so a reader cannot tell them apart; the field
    // simply keeps whatever value the reading instance already has.
    if (title != null && title != "")
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
      // WriteString emits the UTF-8 byte length followed by the bytes.
      ProtoBuf.ProtoWriter.WriteString(title, dest);
    }
    string des = obj.des;
    if (des != null && des != "")
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
      ProtoBuf.ProtoWriter.WriteString(des, dest);
    }
    System.Collections.Generic.List<Cmd.BagItem> itemArr = obj.itemArr;
    if (itemArr != null)
    {
      System.Collections.Generic.List<Cmd.BagItem>.Enumerator enumerator = itemArr.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Cmd.BagItem current = enumerator.Current;
        // Items use field 3 here, so the reader's case 3 loop is the one that gathers them.
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, dest);
        CmdSerializer.Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    // Unknown fields captured by an earlier Read are emitted after all the known fields.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Reads the structure written above. Strings in fields 1 and 2 replace earlier values, field 3
  /// is a repeated BagItem run, and other numbers become extension data.
  /// </summary>
  private static Cmd.HallRspForGetFirstRechargeRewardInfo Read(Cmd.HallRspForGetFirstRechargeRewardInfo obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field)
      {
        case 1:
        if (obj == null)
        {
          Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo = new Cmd.HallRspForGetFirstRechargeRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rechargeRewardInfo, source);
          obj = rechargeRewardInfo;
        }
        Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo1 = obj;
        string str1 = source.ReadString();
        // The title is assigned only for a non-null string, so a null from the reader keeps the
        // previous title.
        if (str1 != null)
        {
          rechargeRewardInfo1.title = str1;
          break;
        }
        break;
        case 2:
        if (obj == null)
        {
          Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo = new Cmd.HallRspForGetFirstRechargeRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rechargeRewardInfo, source);
          obj = rechargeRewardInfo;
        }
        Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo2 = obj;
        string str2 = source.ReadString();
        if (str2 != null)
        {
          rechargeRewardInfo2.des = str2;
          break;
        }
        break;
        case 3:
        if (obj == null)
        {
          Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo = new Cmd.HallRspForGetFirstRechargeRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rechargeRewardInfo, source);
          obj = rechargeRewardInfo;
        }
        System.Collections.Generic.List<Cmd.BagItem> itemArr = obj.itemArr;
        if (itemArr == null)
          itemArr = new System.Collections.Generic.List<Cmd.BagItem>();
        // Captures 3 so that TryReadFieldHeader consumes consecutive item entries. A field 3 entry
        // that appears later, after some other field, starts a new pass through this case.
        int fieldNumber = source.FieldNumber;
        do
        {
          System.Collections.Generic.List<Cmd.BagItem> bagItemList = itemArr;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          Cmd.BagItem obj1 = CmdSerializer.Read((Cmd.BagItem) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          bagItemList.Add(obj1);
        }
        while (source.TryReadFieldHeader(fieldNumber));
        break;
        // Handles every number other than 1, 2 and 3, including numbers that a newer schema may
        // have added.
        default:
        if (obj == null)
        {
          Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo = new Cmd.HallRspForGetFirstRechargeRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rechargeRewardInfo, source);
          obj = rechargeRewardInfo;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
        break;
      }
    if (obj == null)
    {
      Cmd.HallRspForGetFirstRechargeRewardInfo rechargeRewardInfo = new Cmd.HallRspForGetFirstRechargeRewardInfo();
      ProtoBuf.ProtoReader.NoteObject((object) rechargeRewardInfo, source);
      obj = rechargeRewardInfo;
    }
    return obj;
  }

  /// <summary>
  /// Writes every RewardInfo in infoArr as a field 1 embedded message, followed by the extension
  /// data. The normal and recharge reward-info writers below use the same layout, so bytes from one
  /// decode with another's Read.
  /// </summary>
  private static void Write(Cmd.HallRspForGetGrowUpRewardInfo obj, ProtoBuf.ProtoWriter dest)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetGrowUpRewardInfo))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetGrowUpRewardInfo), ((object) obj).GetType());
    // A null infoArr writes nothing for field 1, which a reader treats the same as an empty list.
    System.Collections.Generic.List<Cmd.RewardInfo> infoArr = obj.infoArr;
    if (infoArr != null)
    {
      System.Collections.Generic.List<Cmd.RewardInfo>.Enumerator enumerator = infoArr.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Cmd.RewardInfo current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, dest);
        CmdSerializer.Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Reads the repeated RewardInfo field 1 with the same run-consuming loop as the buy-back list,
  /// creating each element from scratch.
  /// </summary>
  private static Cmd.HallRspForGetGrowUpRewardInfo Read(Cmd.HallRspForGetGrowUpRewardInfo obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      if (field == 1)
      {
        if (obj == null)
        {
          Cmd.HallRspForGetGrowUpRewardInfo rewardInfo = new Cmd.HallRspForGetGrowUpRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
          obj = rewardInfo;
        }
        System.Collections.Generic.List<Cmd.RewardInfo> infoArr = obj.infoArr;
        if (infoArr == null)
          infoArr = new System.Collections.Generic.List<Cmd.RewardInfo>();
        // Example: entries 1, 1, 1, 5, 1 give one three-element run; field 5 then goes to
        // extension data, and the final 1 starts a second pass through this branch.
        int fieldNumber = source.FieldNumber;
        do
        {
          System.Collections.Generic.List<Cmd.RewardInfo> rewardInfoList = infoArr;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          Cmd.RewardInfo obj1 = CmdSerializer.Read((Cmd.RewardInfo) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          rewardInfoList.Add(obj1);
        }
        while (source.TryReadFieldHeader(fieldNumber));
      }
      else
      {
        if (obj == null)
        {
          Cmd.HallRspForGetGrowUpRewardInfo rewardInfo = new Cmd.HallRspForGetGrowUpRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
          obj = rewardInfo;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
      }
    }
    if (obj == null)
    {
      Cmd.HallRspForGetGrowUpRewardInfo rewardInfo = new Cmd.HallRspForGetGrowUpRewardInfo();
      ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
      obj = rewardInfo;
    }
    return obj;
  }

  /// <summary>
  /// Uses the same layout as the grow-up writer: each RewardInfo is a separate field 1 sub-message,
  /// and unknown fields follow.
  /// </summary>
  private static void Write(Cmd.HallRspForGetNormalRewardInfo obj, ProtoBuf.ProtoWriter dest)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetNormalRewardInfo))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetNormalRewardInfo), ((object) obj).GetType());
    System.Collections.Generic.List<Cmd.RewardInfo> infoArr = obj.infoArr;
    if (infoArr != null)
    {
      System.Collections.Generic.List<Cmd.RewardInfo>.Enumerator enumerator = infoArr.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Cmd.RewardInfo current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, dest);
        CmdSerializer.Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Decodes runs of field 1 into RewardInfo elements and keeps every other field as extension
  /// data.
  /// </summary>
  private static Cmd.HallRspForGetNormalRewardInfo Read(Cmd.HallRspForGetNormalRewardInfo obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      if (field == 1)
      {
        if (obj == null)
        {
          Cmd.HallRspForGetNormalRewardInfo rewardInfo = new Cmd.HallRspForGetNormalRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
          obj = rewardInfo;
        }
        System.Collections.Generic.List<Cmd.RewardInfo> infoArr = obj.infoArr;
        if (infoArr == null)
          infoArr = new System.Collections.Generic.List<Cmd.RewardInfo>();
        int fieldNumber = source.FieldNumber;
        do
        {
          System.Collections.Generic.List<Cmd.RewardInfo> rewardInfoList = infoArr;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          // Passing null makes the nested Read create a new RewardInfo for each entry.
          Cmd.RewardInfo obj1 = CmdSerializer.Read((Cmd.RewardInfo) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          rewardInfoList.Add(obj1);
        }
        while (source.TryReadFieldHeader(fieldNumber));
      }
      else
      {
        if (obj == null)
        {
          Cmd.HallRspForGetNormalRewardInfo rewardInfo = new Cmd.HallRspForGetNormalRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
          obj = rewardInfo;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
      }
    }
    if (obj == null)
    {
      Cmd.HallRspForGetNormalRewardInfo rewardInfo = new Cmd.HallRspForGetNormalRewardInfo();
      ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
      obj = rewardInfo;
    }
    return obj;
  }

  /// <summary>
  /// Writes infoArr as repeated field 1 embedded messages, the same shape as the two reward-info
  /// writers above.
  /// </summary>
  private static void Write(Cmd.HallRspForGetRechargeRewardInfo obj, ProtoBuf.ProtoWriter dest)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetRechargeRewardInfo))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetRechargeRewardInfo), ((object) obj).GetType());
    System.Collections.Generic.List<Cmd.RewardInfo> infoArr = obj.infoArr;
    if (infoArr != null)
    {
      System.Collections.Generic.List<Cmd.RewardInfo>.Enumerator enumerator = infoArr.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Cmd.RewardInfo current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, dest);
        CmdSerializer.Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Reads repeated RewardInfo entries from field 1, stores all other fields as extension data, and
  /// returns a fresh instance for an empty message.
  /// </summary>
  private static Cmd.HallRspForGetRechargeRewardInfo Read(Cmd.HallRspForGetRechargeRewardInfo obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      if (field == 1)
      {
        if (obj == null)
        {
          Cmd.HallRspForGetRechargeRewardInfo rewardInfo = new Cmd.HallRspForGetRechargeRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
          obj = rewardInfo;
        }
        System.Collections.Generic.List<Cmd.RewardInfo> infoArr = obj.infoArr;
        if (infoArr == null)
          infoArr = new System.Collections.Generic.List<Cmd.RewardInfo>();
        int fieldNumber = source.FieldNumber;
        do
        {
          System.Collections.Generic.List<Cmd.RewardInfo> rewardInfoList = infoArr;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          Cmd.RewardInfo obj1 = CmdSerializer.Read((Cmd.RewardInfo) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          rewardInfoList.Add(obj1);
        }
        while (source.TryReadFieldHeader(fieldNumber));
      }
      else
      {
        if (obj == null)
        {
          Cmd.HallRspForGetRechargeRewardInfo rewardInfo = new Cmd.HallRspForGetRechargeRewardInfo();
          ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
          obj = rewardInfo;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
      }
    }
    if (obj == null)
    {
      Cmd.HallRspForGetRechargeRewardInfo rewardInfo = new Cmd.HallRspForGetRechargeRewardInfo();
      ProtoBuf.ProtoReader.NoteObject((object) rewardInfo, source);
      obj = rewardInfo;
    }
    return obj;
  }

  /// <summary>
  /// Emits each StorageBagPrice in pageArr as a field 1 embedded message, encoded by the
  /// StorageBagPrice Write further down, then the preserved unknown fields.
  /// </summary>
  private static void Write(Cmd.HallRspForGetStorageBagExpandPrice obj, ProtoBuf.ProtoWriter dest)
  {
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetStorageBagExpandPrice))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetStorageBagExpandPrice), ((object) obj).GetType());
    System.Collections.Generic.List<Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice> pageArr = obj.pageArr;
    if (pageArr != null)
    {
      System.Collections.Generic.List<Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice>.Enumerator enumerator = pageArr.GetEnumerator();
      while (enumerator.MoveNext())
      {
        Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice current = enumerator.Current;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
        ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object) current, dest);
        // Overload resolution on the element type selects the nested StorageBagPrice writer.
        CmdSerializer.Write(current, dest);
        ProtoBuf.ProtoWriter.EndSubItem(token, dest);
      }
    }
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Reads repeated field 1 entries and decodes each one through the StorageBagPrice Read below.
  /// </summary>
  private static Cmd.HallRspForGetStorageBagExpandPrice Read(Cmd.HallRspForGetStorageBagExpandPrice obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
    {
      if (field == 1)
      {
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice expandPrice = new Cmd.HallRspForGetStorageBagExpandPrice();
          ProtoBuf.ProtoReader.NoteObject((object) expandPrice, source);
          obj = expandPrice;
        }
        System.Collections.Generic.List<Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice> pageArr = obj.pageArr;
        if (pageArr == null)
          pageArr = new System.Collections.Generic.List<Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice>();
        // Consecutive price entries are consumed by a single do-while pass.
        int fieldNumber = source.FieldNumber;
        do
        {
          System.Collections.Generic.List<Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice> storageBagPriceList = pageArr;
          ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
          // Inside the sub-item limit the nested Read sees only that entry's bytes, so its own
          // header loop ends at the entry boundary.
          Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice obj1 = CmdSerializer.Read((Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice) null, source);
          ProtoBuf.ProtoReader.EndSubItem(token, source);
          storageBagPriceList.Add(obj1);
        }
        while (source.TryReadFieldHeader(fieldNumber));
      }
      else
      {
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice expandPrice = new Cmd.HallRspForGetStorageBagExpandPrice();
          ProtoBuf.ProtoReader.NoteObject((object) expandPrice, source);
          obj = expandPrice;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
      }
    }
    if (obj == null)
    {
      Cmd.HallRspForGetStorageBagExpandPrice expandPrice = new Cmd.HallRspForGetStorageBagExpandPrice();
      ProtoBuf.ProtoReader.NoteObject((object) expandPrice, source);
      obj = expandPrice;
    }
    return obj;
  }

  /// <summary>
  /// Encodes the four integer members target, page, price and priceType as varint fields 1 to 4,
  /// skipping any that are zero.
  /// </summary>
  private static void Write(Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice obj, ProtoBuf.ProtoWriter dest)
  {
    // Only exactly StorageBagPrice is accepted; a subclass throws before any bytes are written.
    if ((object) ((object) obj).GetType() != (object) typeof (Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice))
      ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof (Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice), ((object) obj).GetType());
    int target = obj.target;
    // Zero is treated as the default and left out. An instance with target 0, page 2, price 100
    // and priceType 0 produces only fields 2 and 3.
    if (target != 0)
    {
      // Variant is the varint wire type. WriteInt32 sign-extends negative values, so -1 takes ten
      // bytes while small positive values take one.
      ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(target, dest);
    }
    int page = obj.page;
    if (page != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(page, dest);
    }
    int price = obj.price;
    if (price != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(price, dest);
    }
    int priceType = obj.priceType;
    if (priceType != 0)
    {
      ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
      ProtoBuf.ProtoWriter.WriteInt32(priceType, dest);
    }
    // Unknown fields picked up by the Read below are written after the four known ones.
    ProtoBuf.ProtoWriter.AppendExtensionData((ProtoBuf.IExtensible) obj, dest);
  }

  /// <summary>
  /// Decodes StorageBagPrice: fields 1 to 4 are varint int32 values assigned to target, page, price
  /// and priceType, a later duplicate overwrites the earlier value, and other fields go to
  /// extension data.
  /// </summary>
  private static Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice Read(Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice obj, ProtoBuf.ProtoReader source)
  {
    int field;
    while ((field = source.ReadFieldHeader()) > 0)
      switch (field)
      {
        case 1:
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice bagPrice = new Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice();
          ProtoBuf.ProtoReader.NoteObject((object) bagPrice, source);
          obj = bagPrice;
        }
        // ReadInt32 interprets the varint as a 32-bit signed value, matching WriteInt32 on the
        // write side.
        obj.target = source.ReadInt32();
        break;
        case 2:
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice bagPrice = new Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice();
          ProtoBuf.ProtoReader.NoteObject((object) bagPrice, source);
          obj = bagPrice;
        }
        obj.page = source.ReadInt32();
        break;
        case 3:
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice bagPrice = new Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice();
          ProtoBuf.ProtoReader.NoteObject((object) bagPrice, source);
          obj = bagPrice;
        }
        obj.price = source.ReadInt32();
        break;
        case 4:
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice bagPrice = new Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice();
          ProtoBuf.ProtoReader.NoteObject((object) bagPrice, source);
          obj = bagPrice;
        }
        obj.priceType = source.ReadInt32();
        break;
        // Unknown numbers are kept rather than dropped, so a re-encode preserves them.
        default:
        if (obj == null)
        {
          Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice bagPrice = new Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice();
          ProtoBuf.ProtoReader.NoteObject((object) bagPrice, source);
          obj = bagPrice;
        }
        source.AppendExtensionData((ProtoBuf.IExtensible) obj);
        break;
      }
    // A sub-item with no fields, as Write produces when all four values are zero and there is no
    // extension data, still yields a new instance here, and its members keep their constructed
    // values.
    if (obj == null)
    {
      Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice bagPrice = new Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice();
      ProtoBuf.ProtoReader.NoteObject((object) bagPrice, source);
      obj = bagPrice;
    }
    return obj;
  }
}
