/*
 * Precompiled protobuf-net serialization code for a group of hero-battle message types, written as
 * one part of the CmdSerializer type model. Each Write overload first rejects subclasses of its
 * exact type. It then emits the fields in ascending field-number order, skipping null references,
 * zero numbers and empty strings, and appends any captured unknown fields last. Nested messages go
 * out length-delimited through StartSubItem/EndSubItem and a recursive call to the matching Write
 * overload. Each Read overload loops over field headers until ReadFieldHeader returns zero or
 * less, creating the target object lazily and merging nested messages into any existing child.
 * Unknown field numbers are kept as extension data so a later Write can emit them again.
 */
#pragma warning disable 1591, 0612, 3021
    using pb = global::ProtoBuf;
    using pbm = global::ProtoBuf.Meta;
    
    
    public sealed partial class CmdSerializer : pb::Meta.TypeModel
    {
        
        /// <summary>
        /// Serializes a HeroBattleGetRewardRsp as up to three length-delimited nested messages: msg
        /// as field 1, player as field 2 and bag as field 3. instanceRef must not be null, because
        /// GetType on a null reference throws NullReferenceException before any byte is written.
        /// </summary>
        private static void Write(Cmd.HeroBattleGetRewardRsp instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleGetRewardRsp instance = instanceRef;
            // Exact-type check: a derived type may carry members this hand-laid field list knows
            // nothing about, so ThrowUnexpectedSubtype stops with an error instead of silently
            // writing a partial message.
            if ((instance.GetType() != typeof(Cmd.HeroBattleGetRewardRsp)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleGetRewardRsp), instance.GetType());
            }
            // A null child means the field is absent, so no header or bytes are produced. When the
            // stream is read back, msg keeps whatever value the target object already had.
            Cmd.Message value = instance.msg;
            if ((value != null))
            {
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, dest);
                // StartSubItem opens a length-delimited block and returns a token. The token must
                // be handed to the matching EndSubItem, after the nested Write, so the writer can
                // fill in the block's length; mismatched or skipped EndSubItem calls corrupt the
                // framing of every later field.
                pb::SubItemToken token = pb::ProtoWriter.StartSubItem(value, dest);
                // Overload resolution on the static type Cmd.Message picks that type's Write
                // method in this serializer, so nesting depth is limited only by the call stack.
                Write(value, dest);
                pb::ProtoWriter.EndSubItem(token, dest);
            }
            Cmd.Player value1 = instance.player;
            if ((value1 != null))
            {
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.String, dest);
                pb::SubItemToken token1 = pb::ProtoWriter.StartSubItem(value1, dest);
                Write(value1, dest);
                pb::ProtoWriter.EndSubItem(token1, dest);
            }
            Cmd.HallRspForOpenBag value2 = instance.bag;
            if ((value2 != null))
            {
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.String, dest);
                pb::SubItemToken token2 = pb::ProtoWriter.StartSubItem(value2, dest);
                Write(value2, dest);
                pb::ProtoWriter.EndSubItem(token2, dest);
            }
            // Unknown fields captured by an earlier Read are written after the known ones, so data
            // from field numbers this model does not handle survives a read-then-write round trip.
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
        
        /// <summary>
        /// Deserializes into instance when the caller passes one, which merges the stream into that
        /// object; with null, an object is created on the first field or at the end. The return
        /// value is the object actually filled, and callers must use it rather than the argument.
        /// </summary>
        private static Cmd.HeroBattleGetRewardRsp Read(Cmd.HeroBattleGetRewardRsp instance, pb::ProtoReader source)
        {
            int num;
            // ReadFieldHeader yields the next field number, and a value of zero or less ends the
            // loop at the end of the stream or of the enclosing sub-item. For example, the bytes
            // 0x0A 0x00 give field 1 (wire type 2) with an empty nested message, and then the loop
            // ends.
            while (((num = source.ReadFieldHeader()) > 0))
            {
                pb::SubItemToken token;
                switch (num)
                {
                    case 1:
                        // Lazy creation keeps an object from being built until data proves one is
                        // needed. NoteObject registers the new object with the reader, right after
                        // construction and before any child is read.
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleGetRewardRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleGetRewardRsp instance_2 = instance;
                        // The existing msg is passed into Read, so a second occurrence of field 1
                        // in the stream merges into the same Message object instead of replacing
                        // it, following protobuf merge rules for embedded messages.
                        Cmd.Message sub = instance.msg;
                        token = pb::ProtoReader.StartSubItem(source);
                        Cmd.Message object_2 = Read(sub, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        // Assignment happens only for a non-null result. The nested Read methods
                        // shown here create and return an object even for an empty sub-item, so an
                        // empty field 1 still leaves a non-null msg.
                        if ((object_2 != null))
                        {
                            instance_2.msg = object_2;
                        }
                        continue;
                    case 2:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleGetRewardRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleGetRewardRsp instance_3 = instance;
                        Cmd.Player sub_1 = instance.player;
                        token = pb::ProtoReader.StartSubItem(source);
                        Cmd.Player object_3 = Read(sub_1, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_3 != null))
                        {
                            instance_3.player = object_3;
                        }
                        continue;
                    case 3:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleGetRewardRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleGetRewardRsp instance_4 = instance;
                        Cmd.HallRspForOpenBag sub_2 = instance.bag;
                        token = pb::ProtoReader.StartSubItem(source);
                        Cmd.HallRspForOpenBag object_4 = Read(sub_2, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_4 != null))
                        {
                            instance_4.bag = object_4;
                        }
                        continue;
                    // Any field number other than 1 to 3 goes to the extension store.
                    // AppendExtensionData consumes the field's payload, so the next
                    // ReadFieldHeader starts at the following field header rather than inside
                    // skipped data.
                    default:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleGetRewardRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        source.AppendExtensionData(instance);
                        continue;
                }
            }
            // An empty stream or sub-item with no fields still produces a fresh object with
            // default values, so this method does not return null.
            if ((instance == null))
            {
                instance = new Cmd.HeroBattleGetRewardRsp();
                pb::ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Serializes a HeroBattleLable as eleven possible fields: int32 varints for level,
        /// remainTime, activity_id, min_level and max_level; strings for startTime and detail;
        /// nested CharacterShow messages for the three Cs slots; and a nested HeroBattleReward. Any
        /// field holding its default value produces no bytes at all.
        /// </summary>
        private static void Write(Cmd.HeroBattleLable instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleLable instance = instanceRef;
            if ((instance.GetType() != typeof(Cmd.HeroBattleLable)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleLable), instance.GetType());
            }
            int num = instance.level;
            // Zero is treated as "not set" and skipped. For example, level 0 writes nothing, while
            // level 5 writes the header byte 0x08, meaning field 1 with varint wire type, followed
            // by 0x05. Negative values are still written, and as protobuf int32 varints they take
            // ten bytes each.
            if ((num != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num, dest);
            }
            Cmd.CharacterShow value = instance.firstCs;
            if ((value != null))
            {
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.String, dest);
                pb::SubItemToken token = pb::ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                pb::ProtoWriter.EndSubItem(token, dest);
            }
            Cmd.CharacterShow value1 = instance.secondCs;
            if ((value1 != null))
            {
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.String, dest);
                pb::SubItemToken token1 = pb::ProtoWriter.StartSubItem(value1, dest);
                Write(value1, dest);
                pb::ProtoWriter.EndSubItem(token1, dest);
            }
            Cmd.CharacterShow value2 = instance.thirdCs;
            if ((value2 != null))
            {
                pb::ProtoWriter.WriteFieldHeader(4, pb::WireType.String, dest);
                pb::SubItemToken token2 = pb::ProtoWriter.StartSubItem(value2, dest);
                Write(value2, dest);
                pb::ProtoWriter.EndSubItem(token2, dest);
            }
            // Null and "" are both skipped, so a reader cannot tell them apart; after a round
            // trip, startTime holds whatever the receiving object already had, for example its
            // constructor default.
            string value3 = instance.startTime;
            if (((value3 != null) 
                        && (value3 != "")))
            {
                pb::ProtoWriter.WriteFieldHeader(5, pb::WireType.String, dest);
                pb::ProtoWriter.WriteString(value3, dest);
            }
            int num1 = instance.remainTime;
            if ((num1 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(6, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num1, dest);
            }
            string value4 = instance.detail;
            if (((value4 != null) 
                        && (value4 != "")))
            {
                pb::ProtoWriter.WriteFieldHeader(7, pb::WireType.String, dest);
                pb::ProtoWriter.WriteString(value4, dest);
            }
            // The reward is written through the HeroBattleReward overload further down this file,
            // nested one level inside this message's own length-delimited block.
            Cmd.HeroBattleReward value5 = instance.reward;
            if ((value5 != null))
            {
                pb::ProtoWriter.WriteFieldHeader(8, pb::WireType.String, dest);
                pb::SubItemToken token3 = pb::ProtoWriter.StartSubItem(value5, dest);
                Write(value5, dest);
                pb::ProtoWriter.EndSubItem(token3, dest);
            }
            // Fields 9 to 11 follow the same zero-skipping rule as level; an activity_id of 0 is
            // indistinguishable on the wire from an absent one.
            int num2 = instance.activity_id;
            if ((num2 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(9, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num2, dest);
            }
            int num3 = instance.min_level;
            if ((num3 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(10, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num3, dest);
            }
            int num4 = instance.max_level;
            if ((num4 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(11, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num4, dest);
            }
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
        
        /// <summary>
        /// Deserializes a HeroBattleLable, merging into instance when one is given. Fields may
        /// arrive in any order and any number of times; the switch handles each number
        /// independently.
        /// </summary>
        private static Cmd.HeroBattleLable Read(Cmd.HeroBattleLable instance, pb::ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                pb::SubItemToken token;
                switch (num)
                {
                    case 1:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        // Scalar fields are simply overwritten, so if field 1 appears twice the
                        // last value wins. This differs from the nested cases below, which merge.
                        instance.level = source.ReadInt32();
                        continue;
                    case 2:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleLable instance_2 = instance;
                        Cmd.CharacterShow sub = instance.firstCs;
                        token = pb::ProtoReader.StartSubItem(source);
                        // The current firstCs is handed to the CharacterShow reader, so repeated
                        // field-2 blocks accumulate into one object.
                        Cmd.CharacterShow object_2 = Read(sub, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_2 != null))
                        {
                            instance_2.firstCs = object_2;
                        }
                        continue;
                    case 3:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleLable instance_3 = instance;
                        Cmd.CharacterShow sub_1 = instance.secondCs;
                        token = pb::ProtoReader.StartSubItem(source);
                        Cmd.CharacterShow object_3 = Read(sub_1, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_3 != null))
                        {
                            instance_3.secondCs = object_3;
                        }
                        continue;
                    case 4:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleLable instance_4 = instance;
                        Cmd.CharacterShow sub_2 = instance.thirdCs;
                        token = pb::ProtoReader.StartSubItem(source);
                        Cmd.CharacterShow object_4 = Read(sub_2, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_4 != null))
                        {
                            instance_4.thirdCs = object_4;
                        }
                        continue;
                    case 5:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleLable instance_5 = instance;
                        // ReadString returns the decoded UTF-8 text of the length-delimited
                        // payload. The null check only guards the assignment, so a non-null
                        // existing value is never replaced with null.
                        string object_5 = source.ReadString();
                        if ((object_5 != null))
                        {
                            instance_5.startTime = object_5;
                        }
                        continue;
                    case 6:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        // remainTime is read as a signed 32-bit varint, matching WriteInt32 on the
                        // writer side.
                        instance.remainTime = source.ReadInt32();
                        continue;
                    case 7:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleLable instance_7 = instance;
                        string object_7 = source.ReadString();
                        if ((object_7 != null))
                        {
                            instance_7.detail = object_7;
                        }
                        continue;
                    case 8:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleLable instance_8 = instance;
                        Cmd.HeroBattleReward sub_4 = instance.reward;
                        token = pb::ProtoReader.StartSubItem(source);
                        // A reward already present on the target is merged with the incoming
                        // field-8 data, not discarded.
                        Cmd.HeroBattleReward object_8 = Read(sub_4, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_8 != null))
                        {
                            instance_8.reward = object_8;
                        }
                        continue;
                    case 9:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        instance.activity_id = source.ReadInt32();
                        continue;
                    case 10:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        instance.min_level = source.ReadInt32();
                        continue;
                    case 11:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        instance.max_level = source.ReadInt32();
                        continue;
                    default:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleLable();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        // Extension data is collected in arrival order; writing it back appends
                        // those fields after the known ones, whatever their original position.
                        source.AppendExtensionData(instance);
                        continue;
                }
            }
            if ((instance == null))
            {
                instance = new Cmd.HeroBattleLable();
                pb::ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Serializes a HeroBattleQuitRsp, whose only known member is msg as field 1; all else on
        /// the wire comes from extension data.
        /// </summary>
        private static void Write(Cmd.HeroBattleQuitRsp instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleQuitRsp instance = instanceRef;
            if ((instance.GetType() != typeof(Cmd.HeroBattleQuitRsp)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleQuitRsp), instance.GetType());
            }
            Cmd.Message value = instance.msg;
            if ((value != null))
            {
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, dest);
                pb::SubItemToken token = pb::ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                pb::ProtoWriter.EndSubItem(token, dest);
            }
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
        
        private static Cmd.HeroBattleQuitRsp Read(Cmd.HeroBattleQuitRsp instance, pb::ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                pb::SubItemToken token;
                // With a single known field, an if replaces the switch. Every other field number
                // falls through to the extension-data path below.
                if ((num == 1))
                {
                    if ((instance == null))
                    {
                        instance = new Cmd.HeroBattleQuitRsp();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    Cmd.HeroBattleQuitRsp instance_2 = instance;
                    // The existing msg is passed in so repeated field-1 blocks merge into one
                    // Message object.
                    Cmd.Message sub = instance.msg;
                    token = pb::ProtoReader.StartSubItem(source);
                    Cmd.Message object_2 = Read(sub, source);
                    pb::ProtoReader.EndSubItem(token, source);
                    if ((object_2 != null))
                    {
                        instance_2.msg = object_2;
                    }
                    continue;
                }
                if ((instance == null))
                {
                    instance = new Cmd.HeroBattleQuitRsp();
                    pb::ProtoReader.NoteObject(instance, source);
                }
                // No continue is needed here because this is the last statement of the loop body;
                // control returns to ReadFieldHeader.
                source.AppendExtensionData(instance);
            }
            if ((instance == null))
            {
                instance = new Cmd.HeroBattleQuitRsp();
                pb::ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// HeroBattleReady has no known fields here, so the output consists solely of previously
        /// captured extension data, or of nothing when there is none.
        /// </summary>
        private static void Write(Cmd.HeroBattleReady instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleReady instance = instanceRef;
            if ((instance.GetType() != typeof(Cmd.HeroBattleReady)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleReady), instance.GetType());
            }
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
        
        private static Cmd.HeroBattleReady Read(Cmd.HeroBattleReady instance, pb::ProtoReader source)
        {
            int num;
            // Every incoming field number is unknown to this model, so each one is stored as
            // extension data. An object is created on the first field or at the end, so the result
            // is non-null.
            while (((num = source.ReadFieldHeader()) > 0))
            {
                if ((instance == null))
                {
                    instance = new Cmd.HeroBattleReady();
                    pb::ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if ((instance == null))
            {
                instance = new Cmd.HeroBattleReady();
                pb::ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Serializes a HeroBattleReqCompetitor holding one 64-bit value, cid, as field 1.
        /// </summary>
        private static void Write(Cmd.HeroBattleReqCompetitor instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleReqCompetitor instance = instanceRef;
            if ((instance.GetType() != typeof(Cmd.HeroBattleReqCompetitor)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleReqCompetitor), instance.GetType());
            }
            // A cid of 0 is skipped; for example, cid 300 writes header 0x08 and then the varint
            // bytes 0xAC 0x02.
            long num = instance.cid;
            if ((num != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt64(num, dest);
            }
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
        
        private static Cmd.HeroBattleReqCompetitor Read(Cmd.HeroBattleReqCompetitor instance, pb::ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                if ((num == 1))
                {
                    if ((instance == null))
                    {
                        instance = new Cmd.HeroBattleReqCompetitor();
                        pb::ProtoReader.NoteObject(instance, source);
                    }
                    // ReadInt64 decodes the varint back into a long; the last field-1 value in the
                    // stream wins.
                    instance.cid = source.ReadInt64();
                    continue;
                }
                if ((instance == null))
                {
                    instance = new Cmd.HeroBattleReqCompetitor();
                    pb::ProtoReader.NoteObject(instance, source);
                }
                source.AppendExtensionData(instance);
            }
            if ((instance == null))
            {
                instance = new Cmd.HeroBattleReqCompetitor();
                pb::ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Serializes a HeroBattleReqCompetitorRsp: a nested msg as field 1, cid as a 64-bit varint
        /// in field 2 and position as a 32-bit varint in field 3. Zero numbers and a null msg are
        /// omitted.
        /// </summary>
        private static void Write(Cmd.HeroBattleReqCompetitorRsp instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleReqCompetitorRsp instance = instanceRef;
            if ((instance.GetType() != typeof(Cmd.HeroBattleReqCompetitorRsp)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleReqCompetitorRsp), instance.GetType());
            }
            Cmd.Message value = instance.msg;
            if ((value != null))
            {
                pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, dest);
                pb::SubItemToken token = pb::ProtoWriter.StartSubItem(value, dest);
                Write(value, dest);
                pb::ProtoWriter.EndSubItem(token, dest);
            }
            long num = instance.cid;
            if ((num != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt64(num, dest);
            }
            int num1 = instance.position;
            if ((num1 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num1, dest);
            }
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
        
        /// <summary>
        /// Deserializes a HeroBattleReqCompetitorRsp using the same merge rules: msg merges into
        /// any existing Message, while cid and position are overwritten by the last occurrence.
        /// </summary>
        private static Cmd.HeroBattleReqCompetitorRsp Read(Cmd.HeroBattleReqCompetitorRsp instance, pb::ProtoReader source)
        {
            int num;
            while (((num = source.ReadFieldHeader()) > 0))
            {
                pb::SubItemToken token;
                switch (num)
                {
                    case 1:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleReqCompetitorRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        Cmd.HeroBattleReqCompetitorRsp instance_2 = instance;
                        Cmd.Message sub = instance.msg;
                        token = pb::ProtoReader.StartSubItem(source);
                        Cmd.Message object_2 = Read(sub, source);
                        pb::ProtoReader.EndSubItem(token, source);
                        if ((object_2 != null))
                        {
                            instance_2.msg = object_2;
                        }
                        continue;
                    case 2:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleReqCompetitorRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        // Field 2 must be read as int64 to match WriteInt64; reading it with
                        // ReadInt32 would fail or truncate for values outside the int range.
                        instance.cid = source.ReadInt64();
                        continue;
                    case 3:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleReqCompetitorRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        instance.position = source.ReadInt32();
                        continue;
                    default:
                        if ((instance == null))
                        {
                            instance = new Cmd.HeroBattleReqCompetitorRsp();
                            pb::ProtoReader.NoteObject(instance, source);
                        }
                        // Field numbers other than 1 to 3 are kept as extension data.
                        source.AppendExtensionData(instance);
                        continue;
                }
            }
            if ((instance == null))
            {
                instance = new Cmd.HeroBattleReqCompetitorRsp();
                pb::ProtoReader.NoteObject(instance, source);
            }
            return instance;
        }
        
        /// <summary>
        /// Serializes a HeroBattleReward. Four lists of RankItem go out as repeated embedded
        /// messages: rankPlayers as field 1, currentRewards as field 9, weekRewards as field 10 and
        /// weekPlayers as field 11. The remaining members are int32 fields 2 to 5, a float in field
        /// 6, a single RankItem myRank in field 7 and a detail string in field 8.
        /// </summary>
        private static void Write(Cmd.HeroBattleReward instanceRef, pb::ProtoWriter dest)
        {
            Cmd.HeroBattleReward instance = instanceRef;
            if ((instance.GetType() != typeof(Cmd.HeroBattleReward)))
            {
                pbm.TypeModel.ThrowUnexpectedSubtype(typeof(Cmd.HeroBattleReward), instance.GetType());
            }
            // A null list and an empty list both produce no bytes, so a reader cannot tell them
            // apart.
            System.Collections.Generic.List<Cmd.HeroBattleReward.RankItem> value = instance.rankPlayers;
            if ((value != null))
            {
                // Repeated messages are not packed: each element gets its own field-1 header and
                // length prefix. A list of three items therefore produces three consecutive
                // field-1 records, in list order, and that order is what a reader sees.
                foreach (Cmd.HeroBattleReward.RankItem item in value)
                {
                    pb::ProtoWriter.WriteFieldHeader(1, pb::WireType.String, dest);
                    pb::SubItemToken token = pb::ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    pb::ProtoWriter.EndSubItem(token, dest);
                }
            }
            // weekBilling, weekPoint, maxBilling and maxPoint all follow the skip-on-zero varint
            // rule used for the other int fields in this file.
            int num = instance.weekBilling;
            if ((num != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(2, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num, dest);
            }
            int num1 = instance.weekPoint;
            if ((num1 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(3, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num1, dest);
            }
            int num2 = instance.maxBilling;
            if ((num2 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(4, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num2, dest);
            }
            int num3 = instance.maxPoint;
            if ((num3 != 0))
            {
                pb::ProtoWriter.WriteFieldHeader(5, pb::WireType.Variant, dest);
                pb::ProtoWriter.WriteInt32(num3, dest);
            }
            // Comparison with 0f also treats -0f as zero, so it is skipped. NaN compares unequal
            // to 0f and is therefore written. Fixed32 means the float occupies exactly four bytes
            // after the header 0x35 (field 6, wire type 5).
            float num4 = instance.winPercent;
            if ((num4 != 0f))
            {
                pb::ProtoWriter.WriteFieldHeader(6, pb::WireType.Fixed32, dest);
                pb::ProtoWriter.WriteSingle(num4, dest);
            }
            // myRank uses the same RankItem writer as the lists, but as a single optional embedded
            // message under field 7.
            Cmd.HeroBattleReward.RankItem value_2 = instance.myRank;
            if ((value_2 != null))
            {
                pb::ProtoWriter.WriteFieldHeader(7, pb::WireType.String, dest);
                pb::SubItemToken token = pb::ProtoWriter.StartSubItem(value_2, dest);
                Write(value_2, dest);
                pb::ProtoWriter.EndSubItem(token, dest);
            }
            // detail is skipped when null or empty, as with the string fields of HeroBattleLable.
            string value_3 = instance.detail;
            if (((value_3 != null) 
                        && (value_3 != "")))
            {
                pb::ProtoWriter.WriteFieldHeader(8, pb::WireType.String, dest);
                pb::ProtoWriter.WriteString(value_3, dest);
            }
            // currentRewards, weekRewards and weekPlayers share the RankItem type with
            // rankPlayers; only the field number (9, 10 or 11) tells a reader which list an
            // element belongs to.
            System.Collections.Generic.List<Cmd.HeroBattleReward.RankItem> value_4 = instance.currentRewards;
            if ((value_4 != null))
            {
                foreach (Cmd.HeroBattleReward.RankItem item in value_4)
                {
                    pb::ProtoWriter.WriteFieldHeader(9, pb::WireType.String, dest);
                    pb::SubItemToken token1 = pb::ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    pb::ProtoWriter.EndSubItem(token1, dest);
                }
            }
            System.Collections.Generic.List<Cmd.HeroBattleReward.RankItem> value_5 = instance.weekRewards;
            if ((value_5 != null))
            {
                // Each element is framed separately with its own token, so the tokens from
                // different loops never overlap; each StartSubItem is closed before the next one
                // opens.
                foreach (Cmd.HeroBattleReward.RankItem item in value_5)
                {
                    pb::ProtoWriter.WriteFieldHeader(10, pb::WireType.String, dest);
                    pb::SubItemToken token2 = pb::ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    pb::ProtoWriter.EndSubItem(token2, dest);
                }
            }
            System.Collections.Generic.List<Cmd.HeroBattleReward.RankItem> value_6 = instance.weekPlayers;
            if ((value_6 != null))
            {
                foreach (Cmd.HeroBattleReward.RankItem item in value_6)
                {
                    pb::ProtoWriter.WriteFieldHeader(11, pb::WireType.String, dest);
                    pb::SubItemToken token3 = pb::ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    pb::ProtoWriter.EndSubItem(token3, dest);
                }
            }
            // Captured unknown fields go out last, after field 11, as in the other Write methods
            // in this file.
            pb::ProtoWriter.AppendExtensionData(instance, dest);
        }
    }
#pragma warning restore 1591, 0612, 3021
