/*
 * Converts a set of guild-related messages to and from the protobuf wire format, as part of a
 * partial TypeModel subclass that routes each message type to its own Write or Read overload. Each
 * Write checks the exact runtime type, emits the fields in ascending field-number order, and skips
 * zero, null and empty values. Each Read loops over field headers, creates the target object on
 * first need, and keeps unknown fields as extension data that a later Write sends back out. Nested
 * messages and list entries are handled by calling the matching overload inside a
 * StartSubItem/EndSubItem pair, which frames each one as a length-delimited block.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using TypeModel = ProtoBuf.Meta.TypeModel;

    public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
    {
        #region Cmd.GuildAddMemberRsp
        /// <summary>
        /// Fills a GuildAddMemberRsp from the reader, or builds a new one when obj is null. Fields
        /// 1 and 2 each hold a nested message. Any other field number is kept as extension data.
        /// The return value is never null, even when the input holds no fields at all.
        /// </summary>
        private static Cmd.GuildAddMemberRsp Read(Cmd.GuildAddMemberRsp obj, ProtoReader reader)
        {
            int field;
            // ReadFieldHeader returns 0 at the end of the current message or sub-item window,
            // which ends the loop. Fields may arrive in any order, and a field may appear more
            // than once.
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                // One token is declared per loop pass and shared by the nested-message cases. Each
                // case assigns it before use, so no value carries over between fields.
                SubItemToken token;
                switch (field)
                {
                    case 1:
                    {
                        // The object is created only when a field actually arrives, so a
                        // caller-supplied instance is filled in place rather than replaced.
                        if(obj == null)
                        {
                            obj = new Cmd.GuildAddMemberRsp();
                            // Registers the new instance with the reader right after construction,
                            // which protobuf-net uses for its object tracking during this read.
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildAddMemberRsp target = obj;
                        // The current msg is handed to the nested Read. In the pattern shown in
                        // this file, a non-null argument is filled in place, so a second field 1
                        // in the stream adds to the same Message instead of starting a fresh one.
                        Cmd.Message oldMsg = obj.msg;
                        token = default(SubItemToken);
                        // StartSubItem reads the length prefix and limits the reader to that many
                        // bytes, so the nested Read stops at the end of this sub-message and not
                        // at the end of the whole stream.
                        token = ProtoReader.StartSubItem(reader);
                        Cmd.Message newMsg = Read(oldMsg, reader);
                        // EndSubItem must pair with the StartSubItem above; it restores the outer
                        // read window so the loop continues with the next field of
                        // GuildAddMemberRsp.
                        ProtoReader.EndSubItem(token, reader);
                        // A null result leaves the existing msg untouched instead of clearing it.
                        if (newMsg != null)
                        {
                            target.msg = newMsg;
                        }
                    }
                    break;
                    case 2:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildAddMemberRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildAddMemberRsp target = obj;
                        // Field 2 follows the same merge pattern as field 1: the existing
                        // guildDetail is passed in and only a non-null result replaces it.
                        Cmd.GuildDetail oldDetail = obj.guildDetail;
                        token = default(SubItemToken);
                        token = ProtoReader.StartSubItem(reader);
                        Cmd.GuildDetail newDetail = Read(oldDetail, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (newDetail != null)
                        {
                            target.guildDetail = newDetail;
                        }
                    }
                    break;
                    // Unknown field numbers are not dropped. They are copied into the object's
                    // extension store so that ProtoWriter.AppendExtensionData can write them back
                    // unchanged.
                    default:
                    {
                        if (obj == null)
                        {
                            obj = new Cmd.GuildAddMemberRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        reader.AppendExtensionData(obj);
                    }
                    break;
                }
            }
            // Reached when the stream had no fields and no object was supplied. An empty message
            // still produces a default instance, so callers never get null back.
            if (obj == null)
            {
                obj = new Cmd.GuildAddMemberRsp();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }
        #endregion
        #region Cmd.GuildApplyGetListRsp
        /// <summary>
        /// Writes a GuildApplyGetListRsp as field 1 (a nested Message) followed by one field-2
        /// entry per applicant, and then any stored extension data.
        /// </summary>
        private static void Write(Cmd.GuildApplyGetListRsp obj, ProtoWriter writer)
        {
            // Compares the exact runtime type, not assignability. An instance of a derived class
            // throws instead of being written with only the base fields.
            Type type = ((object)obj).GetType();
            if (type != typeof(Cmd.GuildApplyGetListRsp))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildApplyGetListRsp), type);
            }
            Cmd.Message msg = obj.msg;
            // A null msg writes nothing at all, so a reader sees field 1 as absent and leaves its
            // own msg as it was.
            if (msg != null)
            {
                // Field 1 with the length-delimited wire type gives the single header byte (1 <<
                // 3) | 2 = 10.
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                SubItemToken token;
                // StartSubItem reserves room for a length prefix, and EndSubItem fills in the byte
                // count once the nested Write has finished.
                token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            List<Cmd.ApplyMemberRsp> applyList = obj.applyList;
            // Both a null list and an empty list write nothing. A reader cannot tell the two
            // apart.
            if (applyList != null)
            {
                List<Cmd.ApplyMemberRsp>.Enumerator items = applyList.GetEnumerator();
                // Repeated messages are not packed: each element gets its own header and length
                // prefix. Three applicants therefore produce three separate field-2 blocks.
                while (items.MoveNext())
                {
                    // The header byte is (2 << 3) | 2 = 18 and is written again before every
                    // element.
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.ApplyMemberRsp item = items.Current;
                    token = ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            // Extension data collected by Read is appended after the known fields, so unknown
            // fields survive a read/write round trip.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        /// <summary>
        /// Reads a GuildApplyGetListRsp: field 1 merges into msg, and runs of field 2 are each read
        /// into a new ApplyMemberRsp. Unknown fields go to extension data, and an empty input still
        /// yields a new instance.
        /// </summary>
        private static Cmd.GuildApplyGetListRsp Read(Cmd.GuildApplyGetListRsp obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (field)
                {
                    case 1:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildApplyGetListRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildApplyGetListRsp target = obj;
                        Cmd.Message oldMsg = obj.msg;
                        token = default(SubItemToken);
                        token = ProtoReader.StartSubItem(reader);
                        Cmd.Message newMsg = Read(oldMsg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (newMsg != null)
                        {
                            target.msg = newMsg;
                        }
                    }
                    break;
                    case 2:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildApplyGetListRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Starts from the object's existing applyList when there is one, so
                        // entries are added after any already present. Otherwise a new list is
                        // used.
                        List<Cmd.ApplyMemberRsp> list = obj.applyList;
                        if (list == null)
                        {
                            list = new List<Cmd.ApplyMemberRsp>();
                        }
                        // Saves the current field number so the do/while loop below can keep
                        // consuming entries only while the next header repeats it.
                        int fieldNumber = reader.FieldNumber;
                        // The first entry's header has already been read by the outer loop, so the
                        // body runs once before TryReadFieldHeader is checked.
                        do
                        {
                            List<Cmd.ApplyMemberRsp> target = list;
                            token = default(SubItemToken);
                            token = ProtoReader.StartSubItem(reader);
                            // Passing null makes each element a fresh ApplyMemberRsp. Entries are
                            // never merged into one another.
                            Cmd.ApplyMemberRsp item = Read((Cmd.ApplyMemberRsp)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                    default:
                    {
                        if (obj == null)
                        {
                            obj = new Cmd.GuildApplyGetListRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        reader.AppendExtensionData(obj);
                    }
                    break;
                }
            }
            if (obj == null)
            {
                obj = new Cmd.GuildApplyGetListRsp();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }
        #endregion
        #region Cmd.GuildBaseInfoRsp
        /// <summary>
        /// Writes a GuildBaseInfoRsp's fourteen fields in order 1 to 14, with three repeated
        /// message lists, and then any extension data. Zero numbers, empty strings and null lists
        /// are left out entirely.
        /// </summary>
        private static void Write(Cmd.GuildBaseInfoRsp obj, ProtoWriter writer)
        {
            // Only an exact GuildBaseInfoRsp is accepted. ThrowUnexpectedSubtype fires for any
            // derived type.
            Type type = ((object)obj).GetType();
            if (type != typeof(Cmd.GuildBaseInfoRsp))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBaseInfoRsp), type);
            }
            Cmd.Message msg = obj.msg;
            if (msg != null)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                SubItemToken token;
                token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            int guildId = obj.guildId;
            // Zero is the protobuf default and is skipped. For guildId 300 the bytes are the
            // header 0x10 ((2 << 3) | 0) followed by the varint 0xAC 0x02.
            if (guildId != 0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                // WriteInt32 uses plain varint encoding, so a negative id such as -1 takes ten
                // bytes on the wire rather than one.
                ProtoWriter.WriteInt32(guildId, writer);
            }
            string guildName = obj.guildName;
            // Both null and "" are skipped, so a reader cannot tell them apart. Either way its
            // guildName keeps whatever value it had.
            if (guildName != null && guildName != "")
            {
                // Field 3 length-delimited gives header 26. The name "ab" is written as 1A 02 61
                // 62.
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(guildName, writer);
            }
            int guildLevel = obj.guildLevel;
            if (guildLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(guildLevel, writer);
            }
            long curExp = obj.curExp;
            // The 64-bit counters use WriteInt64 and are skipped only when exactly 0L. Values
            // above int range therefore keep full precision.
            if (curExp != 0L)
            {
                ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(curExp, writer);
            }
            long upgradeExp = obj.upgradeExp;
            if (upgradeExp != 0L)
            {
                ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(upgradeExp, writer);
            }
            int curNum = obj.curNum;
            // curNum and limitNum are written independently; no relation between them is checked
            // here.
            if (curNum != 0)
            {
                ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(curNum, writer);
            }
            int limitNum = obj.limitNum;
            if (limitNum != 0)
            {
                ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(limitNum, writer);
            }
            long fund = obj.fund;
            if (fund != 0L)
            {
                ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(fund, writer);
            }
            string notice = obj.notice;
            // notice follows the same null-or-empty rule as guildName and goes out as field 10
            // with header byte 82.
            if (notice != null && notice != "")
            {
                ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(notice, writer);
            }
            List<Cmd.GuildPermissionRsp> permissionList = obj.permissionList;
            // Each permission becomes its own field-11 block with header byte 90. A null list
            // writes nothing.
            if (permissionList != null)
            {
                List<Cmd.GuildPermissionRsp>.Enumerator permissions = permissionList.GetEnumerator();
                while (permissions.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.GuildPermissionRsp permission = permissions.Current;
                    token = ProtoWriter.StartSubItem(permission, writer);
                    Write(permission, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            List<Cmd.GuildMemberRsp> memberList = obj.memberList;
            if (memberList != null)
            {
                List<Cmd.GuildMemberRsp>.Enumerator members = memberList.GetEnumerator();
                while (members.MoveNext())
                {
                    // Members go out as field 12, header byte (12 << 3) | 2 = 98, once per list
                    // entry.
                    ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.GuildMemberRsp member = members.Current;
                    token = ProtoWriter.StartSubItem(member, writer);
                    Write(member, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            List<Cmd.ApplyMemberRsp> applyList = obj.applyList;
            if (applyList != null)
            {
                List<Cmd.ApplyMemberRsp>.Enumerator applicants = applyList.GetEnumerator();
                while (applicants.MoveNext())
                {
                    // Applicants use field 13, header byte 106, matching the field 13 case in the
                    // Read below.
                    ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.ApplyMemberRsp applicant = applicants.Current;
                    token = ProtoWriter.StartSubItem(applicant, writer);
                    Write(applicant, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            int punishTime = obj.punishTime;
            // punishTime is a varint on field 14, header byte 112. Every field number here is
            // below 16, so each header fits in one byte.
            if (punishTime != 0)
            {
                ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(punishTime, writer);
            }
            // Extension data always goes last, after field 14, whatever field numbers it carries.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        /// <summary>
        /// Reads a GuildBaseInfoRsp. Scalars are overwritten by each occurrence, msg is merged, and
        /// each repeated field adds new elements. Unknown fields are stored as extension data, and
        /// the method always returns an instance.
        /// </summary>
        private static Cmd.GuildBaseInfoRsp Read(Cmd.GuildBaseInfoRsp obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (field)
                {
                    case 1:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildBaseInfoRsp target = obj;
                        Cmd.Message oldMsg = obj.msg;
                        token = default(SubItemToken);
                        token = ProtoReader.StartSubItem(reader);
                        // The existing msg is handed in so a repeated field 1 keeps building on
                        // the same Message object.
                        Cmd.Message newMsg = Read(oldMsg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (newMsg != null)
                        {
                            target.msg = newMsg;
                        }
                    }
                    break;
                    case 2:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Scalar fields are simply overwritten, so if field 2 appears twice the
                        // last value wins.
                        obj.guildId = reader.ReadInt32();
                    }
                    break;
                    case 3:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildBaseInfoRsp target = obj;
                        // The string is assigned only when ReadString returns non-null; otherwise
                        // the previous guildName stays.
                        string guildName = reader.ReadString();
                        if (guildName != null)
                        {
                            target.guildName = guildName;
                        }
                    }
                    break;
                    case 4:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.guildLevel = reader.ReadInt32();
                    }
                    break;
                    case 5:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // curExp is read with ReadInt64 to match the WriteInt64 used for field 5.
                        obj.curExp = reader.ReadInt64();
                    }
                    break;
                    case 6:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.upgradeExp = reader.ReadInt64();
                    }
                    break;
                    case 7:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.curNum = reader.ReadInt32();
                    }
                    break;
                    case 8:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.limitNum = reader.ReadInt32();
                    }
                    break;
                    case 9:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.fund = reader.ReadInt64();
                    }
                    break;
                    case 10:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildBaseInfoRsp target = obj;
                        string notice = reader.ReadString();
                        if (notice != null)
                        {
                            target.notice = notice;
                        }
                    }
                    break;
                    case 11:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Uses the existing permissionList when present; otherwise the elements go
                        // into a new list.
                        List<Cmd.GuildPermissionRsp> list = obj.permissionList;
                        if (list == null)
                        {
                            list = new List<Cmd.GuildPermissionRsp>();
                        }
                        // Consecutive field-11 entries are read in one pass of the do/while loop.
                        // A later, non-adjacent run comes back through this case again.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<Cmd.GuildPermissionRsp> target = list;
                            token = default(SubItemToken);
                            token = ProtoReader.StartSubItem(reader);
                            Cmd.GuildPermissionRsp item = Read((Cmd.GuildPermissionRsp)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                    case 12:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Member entries follow the same run-reading pattern on field 12, each
                        // read into a new GuildMemberRsp because null is passed below.
                        List<Cmd.GuildMemberRsp> list = obj.memberList;
                        if (list == null)
                        {
                            list = new List<Cmd.GuildMemberRsp>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<Cmd.GuildMemberRsp> target = list;
                            token = default(SubItemToken);
                            token = ProtoReader.StartSubItem(reader);
                            Cmd.GuildMemberRsp item = Read((Cmd.GuildMemberRsp)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                    case 13:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Applicants on field 13 are read the same way as the applyList in
                        // GuildApplyGetListRsp.
                        List<Cmd.ApplyMemberRsp> list = obj.applyList;
                        if (list == null)
                        {
                            list = new List<Cmd.ApplyMemberRsp>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<Cmd.ApplyMemberRsp> target = list;
                            token = default(SubItemToken);
                            token = ProtoReader.StartSubItem(reader);
                            Cmd.ApplyMemberRsp item = Read((Cmd.ApplyMemberRsp)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                    case 14:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // punishTime overwrites any earlier value; a missing field 14 leaves it at
                        // whatever obj already held.
                        obj.punishTime = reader.ReadInt32();
                    }
                    break;
                    default:
                    {
                        if (obj == null)
                        {
                            obj = new Cmd.GuildBaseInfoRsp();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Any field number outside 1 to 14 is kept in the extension store rather
                        // than discarded.
                        reader.AppendExtensionData(obj);
                    }
                    break;
                }
            }
            // No field at all still returns a new, registered instance, never null.
            if (obj == null)
            {
                obj = new Cmd.GuildBaseInfoRsp();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }
        #endregion
        #region Cmd.GuildBossInfoReq
        /// <summary>
        /// Writes a GuildBossInfoReq, whose only known field is an int32 written as field 1,
        /// followed by any extension data.
        /// </summary>
        private static void Write(Cmd.GuildBossInfoReq obj, ProtoWriter writer)
        {
            Type type = ((object)obj).GetType();
            if (type != typeof(Cmd.GuildBossInfoReq))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBossInfoReq), type);
            }
            int bossType = obj.type;
            // A type value of 0 is not written. With no extension data, the whole message then
            // encodes to zero bytes.
            if (bossType != 0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                // Header byte 8 ((1 << 3) | 0), then the varint. For example, type 3 gives 08 03.
                ProtoWriter.WriteInt32(bossType, writer);
            }
            // Unknown fields kept by Read are re-emitted here, after field 1.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        /// <summary>
        /// Reads a GuildBossInfoReq. There are no nested messages here, so no SubItemToken is
        /// needed. Zero-length input yields a new instance whose type keeps its default.
        /// </summary>
        private static Cmd.GuildBossInfoReq Read(Cmd.GuildBossInfoReq obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                switch (field)
                {
                    case 1:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoReq();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // The last field-1 value in the stream wins.
                        obj.type = reader.ReadInt32();
                    }
                    break;
                    default:
                    {
                        if (obj == null)
                        {
                            obj = new Cmd.GuildBossInfoReq();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Any field other than 1 is kept as extension data.
                        reader.AppendExtensionData(obj);
                    }
                    break;
                }
            }
            if (obj == null)
            {
                obj = new Cmd.GuildBossInfoReq();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }
        #endregion
        #region Cmd.GuildBossInfoRes
        /// <summary>
        /// Writes a GuildBossInfoRes: the nested msg, one field-2 block per GuildBossPanel, then
        /// level, two 64-bit amounts, permission, and extension data.
        /// </summary>
        private static void Write(Cmd.GuildBossInfoRes obj, ProtoWriter writer)
        {
            Type type = ((object)obj).GetType();
            if (type != typeof(Cmd.GuildBossInfoRes))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBossInfoRes), type);
            }
            Cmd.Message msg = obj.msg;
            if (msg != null)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                SubItemToken token;
                token = ProtoWriter.StartSubItem(msg, writer);
                Write(msg, writer);
                ProtoWriter.EndSubItem(token, writer);
            }
            // Each boss panel is written through the GuildBossPanel overload at the end of this
            // file, one length-delimited block per entry.
            List<Cmd.GuildBossPanel> bossList = obj.bossList;
            if (bossList != null)
            {
                List<Cmd.GuildBossPanel>.Enumerator bosses = bossList.GetEnumerator();
                while (bosses.MoveNext())
                {
                    // Header byte 18 is repeated before each panel. An empty or null bossList
                    // writes nothing.
                    ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.GuildBossPanel boss = bosses.Current;
                    token = ProtoWriter.StartSubItem(boss, writer);
                    Write(boss, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            int guildLevel = obj.guildLevel;
            if (guildLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(guildLevel, writer);
            }
            long guildFund = obj.guildFund;
            // guildFund and upgradeFund are separate 64-bit fields (4 and 5). Neither is derived
            // from the other here.
            if (guildFund != 0L)
            {
                ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(guildFund, writer);
            }
            long upgradeFund = obj.upgradeFund;
            if (upgradeFund != 0L)
            {
                ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt64(upgradeFund, writer);
            }
            int permission = obj.permission;
            // permission is skipped when 0, so a reader sees the same value as an absent field.
            if (permission != 0)
            {
                ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(permission, writer);
            }
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        /// <summary>
        /// Reads a GuildBossInfoRes: msg is merged, runs of field 2 become new GuildBossPanel
        /// entries, and fields 3 to 6 overwrite scalars. Unknown fields go to extension data.
        /// </summary>
        private static Cmd.GuildBossInfoRes Read(Cmd.GuildBossInfoRes obj, ProtoReader reader)
        {
            int field;
            while ((field = reader.ReadFieldHeader()) > 0)
            {
                SubItemToken token;
                switch (field)
                {
                    case 1:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        Cmd.GuildBossInfoRes target = obj;
                        Cmd.Message oldMsg = obj.msg;
                        token = default(SubItemToken);
                        token = ProtoReader.StartSubItem(reader);
                        Cmd.Message newMsg = Read(oldMsg, reader);
                        ProtoReader.EndSubItem(token, reader);
                        if (newMsg != null)
                        {
                            target.msg = newMsg;
                        }
                    }
                    break;
                    case 2:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Adds to the existing bossList when one is present; otherwise the entries
                        // go into a new list.
                        List<Cmd.GuildBossPanel> list = obj.bossList;
                        if (list == null)
                        {
                            list = new List<Cmd.GuildBossPanel>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            List<Cmd.GuildBossPanel> target = list;
                            token = default(SubItemToken);
                            token = ProtoReader.StartSubItem(reader);
                            // Each panel is read into a fresh instance because null is passed.
                            // StartSubItem and EndSubItem bound it to its own length prefix.
                            Cmd.GuildBossPanel item = Read((Cmd.GuildBossPanel)null, reader);
                            ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        }
                        while (reader.TryReadFieldHeader(fieldNumber));
                    }
                    break;
                    case 3:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.guildLevel = reader.ReadInt32();
                    }
                    break;
                    case 4:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // guildFund is read as a 64-bit varint, matching the WriteInt64 for field
                        // 4.
                        obj.guildFund = reader.ReadInt64();
                    }
                    break;
                    case 5:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.upgradeFund = reader.ReadInt64();
                    }
                    break;
                    case 6:
                    {
                        if(obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        obj.permission = reader.ReadInt32();
                    }
                    break;
                    default:
                    {
                        if (obj == null)
                        {
                            obj = new Cmd.GuildBossInfoRes();
                            ProtoReader.NoteObject(obj, reader);
                        }
                        // Extension data keeps fields outside 1 to 6 so that Write can send them
                        // back out.
                        reader.AppendExtensionData(obj);
                    }
                    break;
                }
            }
            // An empty stream still yields a GuildBossInfoRes instance rather than null.
            if (obj == null)
            {
                obj = new Cmd.GuildBossInfoRes();
                ProtoReader.NoteObject(obj, reader);
            }
            return obj;
        }
        #endregion
        #region Cmd.GuildBossPanel
        /// <summary>
        /// Writes one GuildBossPanel: eight scalar fields, three repeated nested-message lists
        /// (fields 9 to 11), a final int32 on field 12, and then extension data.
        /// </summary>
        private static void Write(Cmd.GuildBossPanel obj, ProtoWriter writer)
        {
            Type type = ((object)obj).GetType();
            if (type != typeof(Cmd.GuildBossPanel))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.GuildBossPanel), type);
            }
            int status = obj.status;
            // status 0 is omitted, so on the reading side it is indistinguishable from an absent
            // field.
            if (status != 0)
            {
                ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(status, writer);
            }
            int needGuildLevel = obj.needGuildLevel;
            if (needGuildLevel != 0)
            {
                ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(needGuildLevel, writer);
            }
            int instanceId = obj.instanceId;
            if (instanceId != 0)
            {
                ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(instanceId, writer);
            }
            string bossName = obj.bossName;
            // bossName is skipped when null or empty, like the other strings in this file, and is
            // otherwise field 4 with header byte 34.
            if (bossName != null && bossName != "")
            {
                ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                ProtoWriter.WriteString(bossName, writer);
            }
            int bossRes = obj.bossRes;
            // bossRes, matId, enter and blood are each plain int32 varints on fields 5 to 8, with
            // headers 40, 48, 56 and 64.
            if (bossRes != 0)
            {
                ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(bossRes, writer);
            }
            int matId = obj.matId;
            if (matId != 0)
            {
                ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(matId, writer);
            }
            int enter = obj.enter;
            if (enter != 0)
            {
                ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(enter, writer);
            }
            int blood = obj.blood;
            if (blood != 0)
            {
                ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(blood, writer);
            }
            List<Cmd.GuildBossReward> rewards = obj.rewards;
            // Each reward becomes a field-9 block with header byte (9 << 3) | 2 = 74, written
            // through the GuildBossReward overload.
            if (rewards != null)
            {
                List<Cmd.GuildBossReward>.Enumerator rewardItems = rewards.GetEnumerator();
                while (rewardItems.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.GuildBossReward reward = rewardItems.Current;
                    token = ProtoWriter.StartSubItem(reward, writer);
                    Write(reward, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            List<Cmd.BagItem> rewardsJoin = obj.rewards_join;
            // rewards_join holds BagItem entries on field 10 (header 82). It is a separate list
            // from rewards, and each has its own field number.
            if (rewardsJoin != null)
            {
                List<Cmd.BagItem>.Enumerator joinItems = rewardsJoin.GetEnumerator();
                while (joinItems.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.BagItem bagItem = joinItems.Current;
                    token = ProtoWriter.StartSubItem(bagItem, writer);
                    Write(bagItem, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            List<Cmd.BossHurtInfo> hurtList = obj.hurtList;
            // Hurt entries go out as field 11 (header 90), one length-delimited BossHurtInfo per
            // element, in list order.
            if (hurtList != null)
            {
                List<Cmd.BossHurtInfo>.Enumerator hurts = hurtList.GetEnumerator();
                while (hurts.MoveNext())
                {
                    ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                    SubItemToken token;
                    Cmd.BossHurtInfo hurt = hurts.Current;
                    token = ProtoWriter.StartSubItem(hurt, writer);
                    Write(hurt, writer);
                    ProtoWriter.EndSubItem(token, writer);
                }
            }
            int resetMoney = obj.resetMoney;
            // resetMoney is a varint on field 12, header (12 << 3) | 0 = 96. It differs from the
            // 98 that a length-delimited field 12 would use.
            if (resetMoney != 0)
            {
                ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
                ProtoWriter.WriteInt32(resetMoney, writer);
            }
            // Extension data always follows field 12, so unknown fields kept from an earlier read
            // are preserved on output.
            ProtoWriter.AppendExtensionData(obj, writer);
        }
        #endregion
    }
