/*
 * Reads a WorldBossRewardPackage from a protobuf stream, writes and reads a WorldBossTimeup, and
 * maps types to integer keys for the ProtoBuf TypeModel this class extends. Each Read loops over
 * field headers until the reader reports the end of the current message. It dispatches on the
 * field number and creates the target object only when it is first needed. Nested messages are
 * read through other Read overloads of this class, bracketed by StartSubItem/EndSubItem. Unknown
 * fields are kept as extension data on the object instead of being discarded.
 */
#pragma warning disable 1591, 0612

    public sealed partial class CmdSerializer : ProtoBuf.Meta.TypeModel
    {
        #region Read/Write Methods

        #region Cmd.WorldBossRewardPackage
        /// <summary>
        /// Merges fields into the given instance, or into a new one if it is null. Field numbers
        /// map to members: 1 rankBegin, 2 rankEnd, 3 rewards, 4 player, 5 damage, 6 damagePercent,
        /// 7 playerShow.
        /// </summary>
        private static Cmd.WorldBossRewardPackage Read(Cmd.WorldBossRewardPackage instance, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader yields 0 once the current message or sub-item is exhausted, which
            // ends the loop.
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    default:
                        // Each case repeats this lazy creation, so the object exists before its
                        // first field is set. NoteObject registers the new object with the reader
                        // as soon as it is built.
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Field numbers this code does not know are appended to the instance's
                        // extension data rather than skipped.
                        source.AppendExtensionData(instance);
                        break;
                    case 1:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        instance.rankBegin = source.ReadInt32();
                        break;
                    case 2:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        instance.rankEnd = source.ReadInt32();
                        break;
                    case 3:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Field 3 is a repeated sub-message; rewards holds the existing list if
                        // one is already set.
                        var __value = instance.rewards;
                        if(__value == null)
                        {
                            __value = new System.Collections.Generic.List<global::Cmd.BagItem>();
                        }
                        int num2;
                        ProtoBuf.SubItemToken token;
                        // Captures the current field number (3) so the loop below keeps reading
                        // while that same field repeats.
                        num2 = source.FieldNumber;
                        // Each BagItem is length-delimited: StartSubItem limits the reader to that
                        // item and EndSubItem restores the outer limit. TryReadFieldHeader
                        // consumes the next header only if it is field 3 again; otherwise it
                        // leaves the header for the outer while loop.
                        do {
                            token = ProtoBuf.ProtoReader.StartSubItem(source);
                            // Passing null makes the BagItem overload build a fresh object for
                            // every element.
                            global::Cmd.BagItem item = Read((global::Cmd.BagItem)null, source);
                            ProtoBuf.ProtoReader.EndSubItem(token, source);
                            __value.Add(item);
                        } while(source.TryReadFieldHeader(num2));
                        break;
                    case 4:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        global::Cmd.WorldBossRewardPackage __field4 = instance;
                        global::Cmd.Player __value4 = instance.player;
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // The current player is passed in, so a second occurrence of field 4
                        // merges into the existing object instead of replacing it.
                        global::Cmd.Player __read4 = Read(__value4, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        // The field is assigned only when the nested read returns an object, so
                        // the old value is never overwritten with null.
                        if(__read4 != null)
                        {
                            __field4.player = __read4;
                        }
                        break;
                    case 5:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        instance.damage = source.ReadInt64();
                        break;
                    case 6:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // damagePercent is read as a 64-bit integer like damage, not as a
                        // floating-point value.
                        instance.damagePercent = source.ReadInt64();
                        break;
                    case 7:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        global::Cmd.WorldBossRewardPackage __field7 = instance;
                        global::Cmd.CharacterShow __value7 = instance.playerShow;
                        token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // Same merge pattern as field 4, using the CharacterShow overload.
                        global::Cmd.CharacterShow __read7 = Read(__value7, source);
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                        if(__read7 != null)
                        {
                            __field7.playerShow = __read7;
                        }
                        break;
                }
            // A message with no fields at all still yields a new empty object, so this method
            // never returns null.
            if(instance == null)
            {
                global::Cmd.WorldBossRewardPackage __newInstance = new Cmd.WorldBossRewardPackage();
                ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                instance = __newInstance;
            }
            return instance;
        }
        #endregion
        #region Cmd.WorldBossTimeup
        /// <summary>
        /// Serializes only the exact WorldBossTimeup type; any subtype makes ThrowUnexpectedSubtype
        /// throw before anything is written.
        /// </summary>
        private static void Write(Cmd.WorldBossTimeup instance, ProtoBuf.ProtoWriter dest)
        {
            System.Type type = instance.GetType();
            if(type != typeof(global::Cmd.WorldBossTimeup))
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Cmd.WorldBossTimeup), type);
            // Both fields are written unconditionally, even when zero. For example, timeup = 0
            // emits key byte 8 ((1 << 3) | varint wire type 0) followed by a single 0 byte.
            int num = instance.timeup;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            int num2 = instance.activityId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
            // Extension data goes after fields 1 and 2, so unknown fields that Read collected are
            // emitted again.
            ProtoBuf.ProtoWriter.AppendExtensionData(instance, dest);
        }
        /// <summary>
        /// Same lazy-create, field-dispatch pattern as the WorldBossRewardPackage reader, with
        /// field 1 timeup and field 2 activityId. A later occurrence of a field overwrites an
        /// earlier one.
        /// </summary>
        private static Cmd.WorldBossTimeup Read(Cmd.WorldBossTimeup instance, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
                switch (num)
                {
                    default:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossTimeup __newInstance = new Cmd.WorldBossTimeup();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        source.AppendExtensionData(instance);
                        break;
                    case 1:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossTimeup __newInstance = new Cmd.WorldBossTimeup();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        instance.timeup = source.ReadInt32();
                        break;
                    case 2:
                        if(instance == null)
                        {
                            global::Cmd.WorldBossTimeup __newInstance = new Cmd.WorldBossTimeup();
                            ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        instance.activityId = source.ReadInt32();
                        break;
                }
            // An empty input still produces an instance, so callers never receive null.
            if(instance == null)
            {
                global::Cmd.WorldBossTimeup __newInstance = new Cmd.WorldBossTimeup();
                ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
                instance = __newInstance;
            }
            return instance;
        }
        #endregion

        #endregion

        #region Other Methods
        /// <summary>
        /// The key is the type's position in knownTypes; Array.IndexOf returns -1 when the type is
        /// not in the array.
        /// </summary>
        protected override int GetKeyImpl(System.Type type)
        {
            return System.Array.IndexOf(knownTypes, type);
        }
        #endregion
    }

#pragma warning restore 1591, 0612
