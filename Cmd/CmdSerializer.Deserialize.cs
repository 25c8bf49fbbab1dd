public sealed partial class CmdSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Turns a numeric type key into the matching Cmd message and reads its fields from the
    /// protobuf stream. Each case casts the incoming object to one concrete message type and hands
    /// it to that type's Read overload, so the key alone picks both the cast and the reader. A
    /// non-null value of a different type makes the cast throw InvalidCastException before any
    /// bytes are read. A key with no case reads nothing and returns null.
    /// </summary>
    protected override object Deserialize(int key, object value, global::ProtoBuf.ProtoReader source)
    {
        // Keys run without gaps from 0 to 575. They follow the type names in alphabetical order,
        // ignoring case: babelResultInfo (32) sits between Award (31) and BagItem (33). Adding or
        // removing a type anywhere but the end therefore renumbers every later key. Any code that
        // turns a type into a key must stay in step with this table, or messages will be read as
        // the wrong type.
        switch(key)
        {
            // Key 0 is the first name in the alphabetical order, not a reserved or sentinel value.
            case 0: return Read((global::Cmd.ActivityExchangeInfo) value, source);
            // The cast fixes the static type of the argument, and C# uses that type to choose
            // which Read overload runs. A case with the right key but a different cast would
            // compile and call a different reader, so the key, the cast and the type name must
            // agree on every line. For a class type, a null value passes any such cast.
            case 1: return Read((global::Cmd.AddActionPointFromItem) value, source);
            case 2: return Read((global::Cmd.AddActionPointFromItemRsp) value, source);
            case 3: return Read((global::Cmd.AddActionPointRecoverRsp) value, source);
            // AddActionPointRecoverRsp (3) and AddActionPointRsp (4) match through
            // "AddActionPointR" and then differ at 'e' against 's'. Because 'e' is lower, the
            // Recover reply takes 3 and the plain reply takes 4, even though the plain name is
            // shorter.
            case 4: return Read((global::Cmd.AddActionPointRsp) value, source);
            // AddFriendShip (5) comes after every AddAction name because, after "Add", 'f' sorts
            // above 'a'. AddHelpCountRsp (7) and AddPkLimit (8) follow by the same rule, with 'f'
            // below 'h' and 'h' below 'p'. AddFriendShipRsp (6) follows its request at once
            // because a name that another name starts with sorts first.
            case 5: return Read((global::Cmd.AddFriendShip) value, source);
            case 6: return Read((global::Cmd.AddFriendShipRsp) value, source);
            case 7: return Read((global::Cmd.AddHelpCountRsp) value, source);
            case 8: return Read((global::Cmd.AddPkLimit) value, source);
            // AppCodeContent (9) comes before ApplyJoinCombat (10) because, after "App", 'c' is
            // lower than 'l'. ArenaInfo (12) then comes before the Artifact names because 'e' is
            // lower than 't' after "Ar".
            case 9: return Read((global::Cmd.AppCodeContent) value, source);
            case 10: return Read((global::Cmd.ApplyJoinCombat) value, source);
            case 11: return Read((global::Cmd.ApplyMemberRsp) value, source);
            case 12: return Read((global::Cmd.ArenaInfo) value, source);
            // The three Artifact types sort by the word after "Artifact": BringUp, Response, then
            // Unit, which gives keys 13, 14 and 15.
            case 13: return Read((global::Cmd.ArtifactBringUp) value, source);
            case 14: return Read((global::Cmd.ArtifactResponse) value, source);
            case 15: return Read((global::Cmd.ArtifactUnit) value, source);
            case 16: return Read((global::Cmd.AttackMoZun) value, source);
            // AttackMoZunSuccess (17) follows AttackMoZun (16) because a prefix sorts first. Every
            // Attention name comes after both because "Attac" sorts below "Atten", with 'a' lower
            // than 'e'.
            case 17: return Read((global::Cmd.AttackMoZunSuccess) value, source);
            case 18: return Read((global::Cmd.AttentionAddBlack) value, source);
            case 19: return Read((global::Cmd.AttentionAddFriend) value, source);
            // The three AttentionAddFriend types take 19, 20 and 21. The bare name comes first as
            // the prefix of the other two, and ByName comes before Group because 'b' is lower than
            // 'g'. AttentionAddBlack (18) sits ahead of them because 'b' is lower than 'f'.
            case 20: return Read((global::Cmd.AttentionAddFriendByName) value, source);
            case 21: return Read((global::Cmd.AttentionAddFriendGroup) value, source);
            case 22: return Read((global::Cmd.AttentionDeleteBlack) value, source);
            case 23: return Read((global::Cmd.AttentionDeleteFriend) value, source);
            // AttentionGetlist (24) has a lowercase 'l' inside it, which makes no difference when
            // case is ignored. It sorts before AttentionMessageByAddFriend (25) on 'g' against 'm'
            // after "Attention".
            case 24: return Read((global::Cmd.AttentionGetlist) value, source);
            case 25: return Read((global::Cmd.AttentionMessageByAddFriend) value, source);
            // The five AttentionRspFor types (26 to 30) keep the same relative order as their
            // request names: AddBlack, AddFriend, DeleteBlack, DeleteFriend, then Getlist. A new
            // reply added in this run moves every later key, Award (31) included.
            case 26: return Read((global::Cmd.AttentionRspForAddBlack) value, source);
            case 27: return Read((global::Cmd.AttentionRspForAddFriend) value, source);
            case 28: return Read((global::Cmd.AttentionRspForDeleteBlack) value, source);
            case 29: return Read((global::Cmd.AttentionRspForDeleteFriend) value, source);
            // A nested type has a key of its own, placed right after its containing type. Here
            // DropItem (41) follows BattleCharacterDead (40), so each can be read on its own.
            case 30: return Read((global::Cmd.AttentionRspForGetlist) value, source);
            // Award (31) is the last type starting with A, because "Aw" sorts above every "At"
            // name. The next key goes to the lowercase babelResultInfo.
            case 31: return Read((global::Cmd.Award) value, source);
            // Keys 42 and 43 both deal with character data, but they are separate types. Reading
            // with the wrong key of the pair fails at the cast.
            case 32: return Read((global::Cmd.babelResultInfo) value, source);
            // BagItem (33) follows babelResultInfo (32) because, after "ba", 'b' is lower than
            // 'g'. It comes ahead of BattlCombatResult (34) because 'g' is lower than 't'.
            case 33: return Read((global::Cmd.BagItem) value, source);
            // BattlCombatResult (34) and BattlRefreshTowerHp (117) keep their spelling, so they
            // sort by it and not beside the other Battle types.
            case 34: return Read((global::Cmd.BattlCombatResult) value, source);
            // BattleBeHittedByClient (35) is the first type that starts with "Battle". Its sixth
            // letter 'e' sorts after the 'c' of BattlCombatResult (34), and the 'r' of
            // BattlRefreshTowerHp (117) sorts after every "Battle" name. The whole Battle run
            // therefore sits between those two keys.
            case 35: return Read((global::Cmd.BattleBeHittedByClient) value, source);
            case 36: return Read((global::Cmd.BattleBeHittedByServer) value, source);
            case 37: return Read((global::Cmd.BattleBroadcastMsg) value, source);
            case 38: return Read((global::Cmd.BattleBroadcastUsePotion) value, source);
            // BattleChangeRoom (39) comes just before BattleCharacterDead (40) because "Chan"
            // sorts below "Char", with 'n' lower than 'r'.
            case 39: return Read((global::Cmd.BattleChangeRoom) value, source);
            case 40: return Read((global::Cmd.BattleCharacterDead) value, source);
            case 41: return Read((global::Cmd.BattleCharacterDead.DropItem) value, source);
            case 42: return Read((global::Cmd.BattleCharacterPosition) value, source);
            case 43: return Read((global::Cmd.BattleCharacterState) value, source);
            case 44: return Read((global::Cmd.BattleClientSkillHitted) value, source);
            // Four names starting with "BattleC" come in a row: Close (45) after Client (44) since
            // 'i' is lower than 'o', then Combat (46), Confirm (47) since 'm' is lower than 'n',
            // and CountDown (48) since 'n' is lower than 'u'.
            case 45: return Read((global::Cmd.BattleCloseInvite) value, source);
            case 46: return Read((global::Cmd.BattleCombatNpcEnterTower) value, source);
            case 47: return Read((global::Cmd.BattleConfirmTryToJoin) value, source);
            case 48: return Read((global::Cmd.BattleCountDown) value, source);
            case 49: return Read((global::Cmd.BattleEnterSpaceDoor) value, source);
            case 50: return Read((global::Cmd.BattleGetPartyInfo) value, source);
            case 51: return Read((global::Cmd.BattleGetSenceInfo) value, source);
            case 52: return Read((global::Cmd.BattleInitPlayerSelfPos) value, source);
            // BattleInitPlayerSelfPos (52) and BattleInitRebornInfo (53) come before
            // BattleInviteInfo (54) because "Ini" sorts below "Inv". BattleItemPickUp (56) follows
            // the Invite pair because "In" sorts below "It".
            case 53: return Read((global::Cmd.BattleInitRebornInfo) value, source);
            case 54: return Read((global::Cmd.BattleInviteInfo) value, source);
            case 55: return Read((global::Cmd.BattleInviteToJoin) value, source);
            case 56: return Read((global::Cmd.BattleItemPickUp) value, source);
            case 57: return Read((global::Cmd.BattleJoinAgree) value, source);
            case 58: return Read((global::Cmd.BattleJoinTeam) value, source);
            // BattleKick (59) is a prefix of BattleKickAsk (60) and BattleKickNotice (61), so it
            // takes the lowest of the three keys. BattleLaunchKick (62) and BattleReplyKick (78)
            // are placed by their own first words, far from this group.
            case 59: return Read((global::Cmd.BattleKick) value, source);
            case 60: return Read((global::Cmd.BattleKickAsk) value, source);
            case 61: return Read((global::Cmd.BattleKickNotice) value, source);
            case 62: return Read((global::Cmd.BattleLaunchKick) value, source);
            case 63: return Read((global::Cmd.BattleLeaveTeam) value, source);
            case 64: return Read((global::Cmd.BattleMove) value, source);
            case 65: return Read((global::Cmd.BattleMoveBySkill) value, source);
            // With case ignored, the nine letters of BattleNPC match the start of
            // BattleNpcResInit. The shorter name therefore takes 66 and the longer one takes 67.
            case 66: return Read((global::Cmd.BattleNPC) value, source);
            case 67: return Read((global::Cmd.BattleNpcResInit) value, source);
            // BattleNPCResInfo (68) is nested in BattleNpcResInit (67), so its key depends on
            // where the outer name sorts.
            case 68: return Read((global::Cmd.BattleNpcResInit.BattleNPCResInfo) value, source);
            case 69: return Read((global::Cmd.BattlePcInit) value, source);
            // BattlePcInitInfo (70) comes right after BattlePcInit (69), so inserting a type
            // before it moves both keys.
            case 70: return Read((global::Cmd.BattlePcInit.BattlePcInitInfo) value, source);
            case 71: return Read((global::Cmd.BattlePcLvUp) value, source);
            // BattlePlayerBeHitted (72) follows BattlePcLvUp (71) on 'c' against 'l'.
            // BattlePlayerReady (73) follows it on 'b' against 'r', and BattlePrepareToBattle (74)
            // follows because "Pl" sorts below "Pr".
            case 72: return Read((global::Cmd.BattlePlayerBeHitted) value, source);
            case 73: return Read((global::Cmd.BattlePlayerReady) value, source);
            case 74: return Read((global::Cmd.BattlePrepareToBattle) value, source);
            // Keys 75 to 81 form a chain of small differences: Reborn before Refresh ('b' under
            // 'f'), Refresh before Reply ('f' under 'p'), Reply before Req ('p' under 'q'), Req
            // before Result ('q' under 's'), and Result before every Rsp name ('e' under 's').
            case 75: return Read((global::Cmd.BattleReborn) value, source);
            case 76: return Read((global::Cmd.BattleRefreshDevice) value, source);
            // Device (77) is nested in BattleRefreshDevice (76) and follows it directly.
            case 77: return Read((global::Cmd.BattleRefreshDevice.Device) value, source);
            case 78: return Read((global::Cmd.BattleReplyKick) value, source);
            case 79: return Read((global::Cmd.BattleReqRewardsInSence) value, source);
            case 80: return Read((global::Cmd.BattleResultNotify) value, source);
            // BattleRspConfirmTryToJoin (81) comes before every BattleRspFor name because 'c' is
            // lower than 'f'. BattleRspTryToJoin (95) comes after all of them because 'f' is lower
            // than 't', so the fourteen BattleRspFor types fill keys 82 to 94.
            case 81: return Read((global::Cmd.BattleRspConfirmTryToJoin) value, source);
            case 82: return Read((global::Cmd.BattleRspForClientSkill) value, source);
            case 83: return Read((global::Cmd.BattleRspForEnterNextLevel) value, source);
            case 84: return Read((global::Cmd.BattleRspForGetPartyInfo) value, source);
            case 85: return Read((global::Cmd.BattleRspForInviteInfo) value, source);
            case 86: return Read((global::Cmd.BattleRspForInviteToJoin) value, source);
            case 87: return Read((global::Cmd.BattleRspForItemPickUp) value, source);
            case 88: return Read((global::Cmd.BattleRspForKick) value, source);
            case 89: return Read((global::Cmd.BattleRspForLaunchKick) value, source);
            case 90: return Read((global::Cmd.BattleRspForPrepareToBattle) value, source);
            case 91: return Read((global::Cmd.BattleRspForReborn) value, source);
            case 92: return Read((global::Cmd.BattleRspForReqRewards) value, source);
            case 93: return Read((global::Cmd.BattleRspForTeamBattleStart) value, source);
            case 94: return Read((global::Cmd.BattleRspForUsePotion) value, source);
            case 95: return Read((global::Cmd.BattleRspTryToJoin) value, source);
            // BattleRunFarSkill (96) comes after the Rsp names because "Rs" sorts below "Ru". It
            // also comes before BattleRunSkill (97) on 'f' against 's', and BattleRunSkillByOther
            // (98) follows as a longer name that starts with BattleRunSkill.
            case 96: return Read((global::Cmd.BattleRunFarSkill) value, source);
            case 97: return Read((global::Cmd.BattleRunSkill) value, source);
            case 98: return Read((global::Cmd.BattleRunSkillByOther) value, source);
            case 99: return Read((global::Cmd.BattleSenceInfo) value, source);
            // The two nested types of BattleSenceInfo, CopyDesription (100) and GateInfo (101),
            // sort among themselves by nested name, after their parent (99).
            case 100: return Read((global::Cmd.BattleSenceInfo.CopyDesription) value, source);
            case 101: return Read((global::Cmd.BattleSenceInfo.GateInfo) value, source);
            // BattleServerSkillHitted (102) follows the nested types of BattleSenceInfo, because
            // "Sen" sorts below "Ser" with 'n' lower than 'r'.
            case 102: return Read((global::Cmd.BattleServerSkillHitted) value, source);
            case 103: return Read((global::Cmd.BattleShowNPC) value, source);
            case 104: return Read((global::Cmd.BattleShowPC) value, source);
            // BattleShowPCInfo (105) follows BattleShowPC (104), placed by the outer name.
            case 105: return Read((global::Cmd.BattleShowPC.BattleShowPCInfo) value, source);
            // BattleSingleModeInit (106) follows the BattleShowPC types because "Sh" sorts below
            // "Si". BattleSkill (107) comes next on 'i' against 'k', and its longer forms Init
            // (108) and States (109) follow it.
            case 106: return Read((global::Cmd.BattleSingleModeInit) value, source);
            case 107: return Read((global::Cmd.BattleSkill) value, source);
            case 108: return Read((global::Cmd.BattleSkillInit) value, source);
            case 109: return Read((global::Cmd.BattleSkillStates) value, source);
            case 110: return Read((global::Cmd.BattleTeamBattleStart) value, source);
            case 111: return Read((global::Cmd.BattleTryToJoin) value, source);
            case 112: return Read((global::Cmd.BattleUsePotion) value, source);
            // BattleWaitingList (113) comes before BattleWorldRatingInfo (114) because 'a' is
            // lower than 'o'. These are the last two names that start with "Battle".
            case 113: return Read((global::Cmd.BattleWaitingList) value, source);
            case 114: return Read((global::Cmd.BattleWorldRatingInfo) value, source);
            // LordInfo (115) and SenceInfo (116) are nested in BattleWorldRatingInfo (114).
            // BattlRefreshTowerHp (117) comes after them because of its spelling.
            case 115: return Read((global::Cmd.BattleWorldRatingInfo.LordInfo) value, source);
            case 116: return Read((global::Cmd.BattleWorldRatingInfo.SenceInfo) value, source);
            case 117: return Read((global::Cmd.BattlRefreshTowerHp) value, source);
            // BeHitInfo (118) is the first B name after the misspelled Battl types, because "Ba"
            // sorts below "Be". BossHurtInfo (119) and BuffState (120) follow because 'e' is lower
            // than 'o' and 'o' is lower than 'u'.
            case 118: return Read((global::Cmd.BeHitInfo) value, source);
            case 119: return Read((global::Cmd.BossHurtInfo) value, source);
            case 120: return Read((global::Cmd.BuffState) value, source);
            case 121: return Read((global::Cmd.Bulletin) value, source);
            // Bulletin (121) comes before BulletInfo (122) because the comparison ignores case.
            case 122: return Read((global::Cmd.BulletInfo) value, source);
            case 123: return Read((global::Cmd.BulletVector3) value, source);
            // BuyHookTime (124) comes after the Bullet names because "Bul" sorts below "Buy".
            // BuyPromotionRequest (125) and BuyPromotionResponse (126) follow on 'h' against 'p'.
            case 124: return Read((global::Cmd.BuyHookTime) value, source);
            case 125: return Read((global::Cmd.BuyPromotionRequest) value, source);
            case 126: return Read((global::Cmd.BuyPromotionResponse) value, source);
            // CancelMoZunAttackSuccess (127) and CancleChangeToMoZun (128) share "Canc" and then
            // differ at 'e' against 'l'. The spelling of each name alone decides which one takes
            // the lower key.
            case 127: return Read((global::Cmd.CancelMoZunAttackSuccess) value, source);
            case 128: return Read((global::Cmd.CancleChangeToMoZun) value, source);
            case 129: return Read((global::Cmd.CarnivalItemInfo) value, source);
            case 130: return Read((global::Cmd.CarnivalShowData) value, source);
            case 131: return Read((global::Cmd.ChallengeBabel) value, source);
            case 132: return Read((global::Cmd.ChangeCharNameRequest) value, source);
            case 133: return Read((global::Cmd.ChangeCharNameResponse) value, source);
            case 134: return Read((global::Cmd.ChangeGuildNameRequest) value, source);
            case 135: return Read((global::Cmd.ChangeGuildNameResponse) value, source);
            case 136: return Read((global::Cmd.ChangeToMoZun) value, source);
            case 137: return Read((global::Cmd.ChangeToMoZunSuccess) value, source);
            // This pair shows that the order ignores case. Lowercased, "characters..." and
            // "charattention" differ at 'c' against 't', so CharacterShow takes 138. A plain
            // character-code order would compare 'a' (97) with 'A' (65) and put CharAttention
            // first, which would swap keys 138 and 139.
            case 138: return Read((global::Cmd.CharacterShow) value, source);
            case 139: return Read((global::Cmd.CharAttention) value, source);
            // ChatReceive (140) follows CharAttention (139) because "Char" sorts below "Chat". The
            // seven Chat types then sort by the word after "Chat": Receive, RspForViewItem, Send,
            // SendRsp, Status, SystemMsg, ViewItem.
            case 140: return Read((global::Cmd.ChatReceive) value, source);
            case 141: return Read((global::Cmd.ChatRspForViewItem) value, source);
            case 142: return Read((global::Cmd.ChatSend) value, source);
            case 143: return Read((global::Cmd.ChatSendRsp) value, source);
            case 144: return Read((global::Cmd.ChatStatus) value, source);
            case 145: return Read((global::Cmd.ChatSystemMsg) value, source);
            case 146: return Read((global::Cmd.ChatViewItem) value, source);
            case 147: return Read((global::Cmd.ClearLockNotice) value, source);
            // CombatActivity (148), CombatAttr (149) and CombatPowerResponse (150) sort by the
            // letters after "Combat". CommentInfo (151) follows on 'b' against 'm', and
            // ConfirmHelpOther (152) follows on 'm' against 'n'.
            case 148: return Read((global::Cmd.CombatActivity) value, source);
            case 149: return Read((global::Cmd.CombatAttr) value, source);
            case 150: return Read((global::Cmd.CombatPowerResponse) value, source);
            case 151: return Read((global::Cmd.CommentInfo) value, source);
            case 152: return Read((global::Cmd.ConfirmHelpOther) value, source);
            // DifficultyAction (153) is the first D name. DifficultyInfo (154) takes the next key
            // on 'a' against 'i'. HallDifficultyListInit (243) is a separate type whose key is
            // fixed by its Hall prefix.
            case 153: return Read((global::Cmd.DifficultyAction) value, source);
            case 154: return Read((global::Cmd.DifficultyInfo) value, source);
            case 155: return Read((global::Cmd.DonateInfoRsp) value, source);
            case 156: return Read((global::Cmd.DonateRecordMsg) value, source);
            case 157: return Read((global::Cmd.EmailContent) value, source);
            case 158: return Read((global::Cmd.EmailInfo) value, source);
            case 159: return Read((global::Cmd.EquipmentShow) value, source);
            case 160: return Read((global::Cmd.ExchangeHonorTreasureBox) value, source);
            // fastfireResult (161) and fireResultInfo (165) start with lowercase letters. With
            // case ignored, they sit among the F names.
            case 161: return Read((global::Cmd.fastfireResult) value, source);
            // FestivalInfo (162) follows fastfireResult (161) on 'a' against 'e'. When the first
            // letter is compared, the lowercase 'f' of fastfireResult is treated the same as the
            // 'F' of the names around it.
            case 162: return Read((global::Cmd.FestivalInfo) value, source);
            case 163: return Read((global::Cmd.FinishMission) value, source);
            case 164: return Read((global::Cmd.FinishTalk) value, source);
            // fireResultInfo (165) sits between FinishTalk (164) and FunctionInfo (166). "Fin"
            // sorts below "Fir" on 'n' against 'r', and 'i' is lower than 'u'.
            case 165: return Read((global::Cmd.fireResultInfo) value, source);
            case 166: return Read((global::Cmd.FunctionInfo) value, source);
            case 167: return Read((global::Cmd.FunctionStatus) value, source);
            // GetActionPointPriceRsp (168) is the first G name. The Get types run to
            // GetUnreadMailCountResponse (178), and after "Get" they sort by their next word.
            case 168: return Read((global::Cmd.GetActionPointPriceRsp) value, source);
            case 169: return Read((global::Cmd.GetCombatAward) value, source);
            case 170: return Read((global::Cmd.GetCombatAwardRsp) value, source);
            case 171: return Read((global::Cmd.GetCurrentLiveness) value, source);
            case 172: return Read((global::Cmd.GetFestivalInfo) value, source);
            case 173: return Read((global::Cmd.GetFolliInfo) value, source);
            case 174: return Read((global::Cmd.GetFolliReward) value, source);
            case 175: return Read((global::Cmd.GetHonorTreasureBoxList) value, source);
            case 176: return Read((global::Cmd.GetLivenessInfo) value, source);
            case 177: return Read((global::Cmd.GetLivenessReward) value, source);
            case 178: return Read((global::Cmd.GetUnreadMailCountResponse) value, source);
            // The Gl types (179 to 189) come after every Get name because 'e' is lower than 'l'.
            // Inside the group, GlLoginFailed, GlLoginReq and GlLoginSuccess follow 'f', 'r' and
            // 's'.
            case 179: return Read((global::Cmd.GlCreateCharacter) value, source);
            case 180: return Read((global::Cmd.GlDeleteCharacter) value, source);
            case 181: return Read((global::Cmd.GlEnterGame) value, source);
            case 182: return Read((global::Cmd.GlExitCharacter) value, source);
            case 183: return Read((global::Cmd.GlGetRandName) value, source);
            case 184: return Read((global::Cmd.GlLoginFailed) value, source);
            case 185: return Read((global::Cmd.GlLoginReq) value, source);
            case 186: return Read((global::Cmd.GlLoginSuccess) value, source);
            case 187: return Read((global::Cmd.GlRspForDeleteCharacter) value, source);
            case 188: return Read((global::Cmd.GlRspForFirstEnterScene) value, source);
            case 189: return Read((global::Cmd.GlRspForGetRandName) value, source);
            // GuildAddMember (190) begins the Guild run, which goes up to GuildStoreResultRes
            // (237), because "Gl" sorts below "Gu". The 48 keys in that run move together whenever
            // a type is added to or removed from an earlier part of the table.
            case 190: return Read((global::Cmd.GuildAddMember) value, source);
            case 191: return Read((global::Cmd.GuildAddMemberAgree) value, source);
            case 192: return Read((global::Cmd.GuildAddMemberAgreeNotice) value, source);
            case 193: return Read((global::Cmd.GuildAddMemberAgreeRsp) value, source);
            case 194: return Read((global::Cmd.GuildAddMemberByName) value, source);
            case 195: return Read((global::Cmd.GuildAddMemberRsp) value, source);
            case 196: return Read((global::Cmd.GuildApplyGetListRsp) value, source);
            case 197: return Read((global::Cmd.GuildBaseInfoRsp) value, source);
            case 198: return Read((global::Cmd.GuildBossInfoReq) value, source);
            case 199: return Read((global::Cmd.GuildBossInfoRes) value, source);
            // Each GuildBoss request comes before its reply because "Req" sorts below "Res" on 'q'
            // against 's'. GuildBossPanel (200) sits between the InfoRes and ResetReq pairs, and
            // GuildBossReward (203) follows ResetRes because "Rese" sorts below "Rew".
            case 200: return Read((global::Cmd.GuildBossPanel) value, source);
            case 201: return Read((global::Cmd.GuildBossResetReq) value, source);
            case 202: return Read((global::Cmd.GuildBossResetRes) value, source);
            case 203: return Read((global::Cmd.GuildBossReward) value, source);
            case 204: return Read((global::Cmd.GuildBuff) value, source);
            case 205: return Read((global::Cmd.GuildCreate) value, source);
            case 206: return Read((global::Cmd.GuildCreateRsp) value, source);
            case 207: return Read((global::Cmd.GuildDetail) value, source);
            case 208: return Read((global::Cmd.GuildDismissRsp) value, source);
            case 209: return Read((global::Cmd.GuildDonateReq) value, source);
            case 210: return Read((global::Cmd.GuildDonateRes) value, source);
            // GuildGuitRsp (211) comes before GuildInfo (212) because "Guildg" sorts below
            // "Guildi". GuildInviteReq (213) follows on 'f' against 'v' after "GuildIn".
            case 211: return Read((global::Cmd.GuildGuitRsp) value, source);
            case 212: return Read((global::Cmd.GuildInfo) value, source);
            case 213: return Read((global::Cmd.GuildInviteReq) value, source);
            case 214: return Read((global::Cmd.GuildKick) value, source);
            case 215: return Read((global::Cmd.GuildKickRsp) value, source);
            case 216: return Read((global::Cmd.GuildListRsp) value, source);
            case 217: return Read((global::Cmd.GuildManageReq) value, source);
            case 218: return Read((global::Cmd.GuildManageRes) value, source);
            case 219: return Read((global::Cmd.GuildMemberGetList) value, source);
            case 220: return Read((global::Cmd.GuildMemberGetListRsp) value, source);
            case 221: return Read((global::Cmd.GuildMemberReturn) value, source);
            case 222: return Read((global::Cmd.GuildMemberRsp) value, source);
            case 223: return Read((global::Cmd.GuildMsgRsp) value, source);
            case 224: return Read((global::Cmd.GuildNotice) value, source);
            case 225: return Read((global::Cmd.GuildNoticeReq) value, source);
            case 226: return Read((global::Cmd.GuildNoticeRes) value, source);
            case 227: return Read((global::Cmd.GuildPermissionRsp) value, source);
            case 228: return Read((global::Cmd.GuildSearchReq) value, source);
            case 229: return Read((global::Cmd.GuildSearchRsp) value, source);
            case 230: return Read((global::Cmd.GuildSkill) value, source);
            // GuildSkill (230) is a prefix of the next three names, so it comes first.
            // GuildSkillInfo (231) follows, then Req (232) and Rsp (233), ordered by 'e' against
            // 's'.
            case 231: return Read((global::Cmd.GuildSkillInfo) value, source);
            case 232: return Read((global::Cmd.GuildSkillReq) value, source);
            case 233: return Read((global::Cmd.GuildSkillRsp) value, source);
            case 234: return Read((global::Cmd.GuildStoreBuildInfo) value, source);
            case 235: return Read((global::Cmd.GuildStoreReq) value, source);
            case 236: return Read((global::Cmd.GuildStoreRes) value, source);
            case 237: return Read((global::Cmd.GuildStoreResultRes) value, source);
            // HallAcceptMission (238) begins the largest run in the table, 99 types from 238 to
            // 336. A type added among them moves the keys of every later Hall, Hero and other
            // type.
            case 238: return Read((global::Cmd.HallAcceptMission) value, source);
            case 239: return Read((global::Cmd.HallBuy) value, source);
            case 240: return Read((global::Cmd.HallBuyBack) value, source);
            case 241: return Read((global::Cmd.HallCheckEq) value, source);
            case 242: return Read((global::Cmd.HallCleanAttrItem) value, source);
            case 243: return Read((global::Cmd.HallDifficultyListInit) value, source);
            case 244: return Read((global::Cmd.HallDressEq) value, source);
            case 245: return Read((global::Cmd.HallExchangeReward) value, source);
            case 246: return Read((global::Cmd.HallExpandStorageBag) value, source);
            case 247: return Read((global::Cmd.HallGetBuyBackList) value, source);
            case 248: return Read((global::Cmd.HallGetFirstRechargeRewardInfo) value, source);
            case 249: return Read((global::Cmd.HallGetGrowUpRewardInfo) value, source);
            case 250: return Read((global::Cmd.HallGetNormalRewardInfo) value, source);
            case 251: return Read((global::Cmd.HallGetRechargeRewardInfo) value, source);
            case 252: return Read((global::Cmd.HallHandMission) value, source);
            case 253: return Read((global::Cmd.HallHatchPetsEgg) value, source);
            case 254: return Read((global::Cmd.HallImproveItem) value, source);
            case 255: return Read((global::Cmd.HallInheritItem) value, source);
            case 256: return Read((global::Cmd.HallInitPNPC) value, source);
            case 257: return Read((global::Cmd.HallInlayEq) value, source);
            case 258: return Read((global::Cmd.HallItemIsNew) value, source);
            case 259: return Read((global::Cmd.HallOpenStorage) value, source);
            case 260: return Read((global::Cmd.HallOpenTreasureBox) value, source);
            case 261: return Read((global::Cmd.HallPcMissionList) value, source);
            // The HallPre types (262 to 269) come after HallPcMissionList (261) because "Pc" sorts
            // below "Pr". A Pre request and the plain request with the same action, such as
            // HallPreCleanAttrItem (262) and HallCleanAttrItem (242), are separate types with
            // their own keys.
            case 262: return Read((global::Cmd.HallPreCleanAttrItem) value, source);
            case 263: return Read((global::Cmd.HallPreImproveItem) value, source);
            case 264: return Read((global::Cmd.HallPreInheritItem) value, source);
            case 265: return Read((global::Cmd.HallPreInlayEq) value, source);
            case 266: return Read((global::Cmd.HallPreRefiningItem) value, source);
            case 267: return Read((global::Cmd.HallPreSalvageItem) value, source);
            case 268: return Read((global::Cmd.HallPreSynthesisEq) value, source);
            case 269: return Read((global::Cmd.HallPreSynthesisGem) value, source);
            case 270: return Read((global::Cmd.HallRecvFirstRechargeReward) value, source);
            case 271: return Read((global::Cmd.HallRecvGrowUpReward) value, source);
            case 272: return Read((global::Cmd.HallRecvNormalReward) value, source);
            case 273: return Read((global::Cmd.HallRecvRechargeReward) value, source);
            case 274: return Read((global::Cmd.HallRefiningItem) value, source);
            // The HallRspFor replies fill keys 275 to 318 and keep the order of the words after
            // "For". HallRspForRecvDisposableReward (304) comes before
            // HallRspForRecvFirstRechargeReward (305) because 'd' is lower than 'f'.
            case 275: return Read((global::Cmd.HallRspForAcceptMission) value, source);
            case 276: return Read((global::Cmd.HallRspForBuy) value, source);
            case 277: return Read((global::Cmd.HallRspForBuyBack) value, source);
            case 278: return Read((global::Cmd.HallRspForCheckEq) value, source);
            case 279: return Read((global::Cmd.HallRspForCleanAttrItem) value, source);
            case 280: return Read((global::Cmd.HallRspForDressEq) value, source);
            case 281: return Read((global::Cmd.HallRspForExpandStorageBag) value, source);
            case 282: return Read((global::Cmd.HallRspForGetBuyBackList) value, source);
            case 283: return Read((global::Cmd.HallRspForGetFirstRechargeRewardInfo) value, source);
            case 284: return Read((global::Cmd.HallRspForGetGrowUpRewardInfo) value, source);
            case 285: return Read((global::Cmd.HallRspForGetNormalRewardInfo) value, source);
            case 286: return Read((global::Cmd.HallRspForGetRechargeRewardInfo) value, source);
            case 287: return Read((global::Cmd.HallRspForGetStorageBagExpandPrice) value, source);
            // StorageBagPrice (288) is nested in HallRspForGetStorageBagExpandPrice (287) and
            // keeps the key right after it.
            case 288: return Read((global::Cmd.HallRspForGetStorageBagExpandPrice.StorageBagPrice) value, source);
            case 289: return Read((global::Cmd.HallRspForHandMission) value, source);
            case 290: return Read((global::Cmd.HallRspForHatchPetsEgg) value, source);
            case 291: return Read((global::Cmd.HallRspForImproveItem) value, source);
            case 292: return Read((global::Cmd.HallRspForInheritItem) value, source);
            case 293: return Read((global::Cmd.HallRspForInlayEq) value, source);
            case 294: return Read((global::Cmd.HallRspForOpenBag) value, source);
            case 295: return Read((global::Cmd.HallRspForOpenStorage) value, source);
            case 296: return Read((global::Cmd.HallRspForOpenTreasureBox) value, source);
            case 297: return Read((global::Cmd.HallRspForPreCleanAttrItem) value, source);
            case 298: return Read((global::Cmd.HallRspForPreImproveItem) value, source);
            case 299: return Read((global::Cmd.HallRspForPreInheritItem) value, source);
            case 300: return Read((global::Cmd.HallRspForPreInlayEq) value, source);
            case 301: return Read((global::Cmd.HallRspForPreSalvageItem) value, source);
            case 302: return Read((global::Cmd.HallRspForPreSynthesisEq) value, source);
            case 303: return Read((global::Cmd.HallRspForPreSynthesisGem) value, source);
            case 304: return Read((global::Cmd.HallRspForRecvDisposableReward) value, source);
            case 305: return Read((global::Cmd.HallRspForRecvFirstRechargeReward) value, source);
            case 306: return Read((global::Cmd.HallRspForRecvRechargeReward) value, source);
            case 307: return Read((global::Cmd.HallRspForRecvReward) value, source);
            case 308: return Read((global::Cmd.HallRspForSalvageItem) value, source);
            case 309: return Read((global::Cmd.HallRspForSaveCleanAttr) value, source);
            case 310: return Read((global::Cmd.HallRspForSellItem) value, source);
            case 311: return Read((global::Cmd.HallRspForSkillLevelUp) value, source);
            case 312: return Read((global::Cmd.HallRspForSkillList) value, source);
            case 313: return Read((global::Cmd.HallRspForSkillSetKey) value, source);
            case 314: return Read((global::Cmd.HallRspForSortStorageBag) value, source);
            case 315: return Read((global::Cmd.HallRspForStorageBagSwapItem) value, source);
            case 316: return Read((global::Cmd.HallRspForSynthesisEq) value, source);
            case 317: return Read((global::Cmd.HallRspForSynthesisGem) value, source);
            case 318: return Read((global::Cmd.HallRspForWithdrawGem) value, source);
            // HallRspPreRefiningItem (319) and HallRspRefiningItem (320) do not use "For". They
            // sort after every HallRspFor name because 'f' is lower than 'p' and 'r'.
            case 319: return Read((global::Cmd.HallRspPreRefiningItem) value, source);
            case 320: return Read((global::Cmd.HallRspRefiningItem) value, source);
            // HallSalvageItem (321) comes after the last HallRsp name because "Hallr" sorts below
            // "Halls". HallSaveCleanAttr (322) follows on 'l' against 'v'.
            case 321: return Read((global::Cmd.HallSalvageItem) value, source);
            case 322: return Read((global::Cmd.HallSaveCleanAttr) value, source);
            case 323: return Read((global::Cmd.HallSellItem) value, source);
            // HallSellMultiItem (324) follows HallSellItem (323) on 'i' against 'm'. The nested
            // PNPC.SellItem (402) is a different class with its own overload.
            case 324: return Read((global::Cmd.HallSellMultiItem) value, source);
            case 325: return Read((global::Cmd.HallSkillLevelUp) value, source);
            case 326: return Read((global::Cmd.HallSkillList) value, source);
            case 327: return Read((global::Cmd.HallSkillSetKey) value, source);
            case 328: return Read((global::Cmd.HallSortStorageBag) value, source);
            case 329: return Read((global::Cmd.HallStorageBagSwapItem) value, source);
            case 330: return Read((global::Cmd.HallSynthesisEq) value, source);
            case 331: return Read((global::Cmd.HallSynthesisGem) value, source);
            case 332: return Read((global::Cmd.HallUpdateOthers) value, source);
            case 333: return Read((global::Cmd.HallUpdateSelf) value, source);
            case 334: return Read((global::Cmd.HallUseItemReq) value, source);
            case 335: return Read((global::Cmd.HallUseItemRsp) value, source);
            case 336: return Read((global::Cmd.HallWithdrawGem) value, source);
            // HeroBatthleQuit (337) sorts before HeroBattleBillingInfo (338) because the ninth
            // letters are 'h' and 'l'. A new type that sorts between HallWithdrawGem (336) and
            // this name would take 337 and raise each of the 239 keys from 337 to 575 by one.
            case 337: return Read((global::Cmd.HeroBatthleQuit) value, source);
            case 338: return Read((global::Cmd.HeroBattleBillingInfo) value, source);
            // HeroBattleBillingInfoLable (339) follows HeroBattleBillingInfo (338) because the
            // shorter name is a prefix of it. HeroBattleBillingReq (340) and HeroBattleBillingRes
            // (341) follow on 'i', 'q' and 's'.
            case 339: return Read((global::Cmd.HeroBattleBillingInfoLable) value, source);
            case 340: return Read((global::Cmd.HeroBattleBillingReq) value, source);
            case 341: return Read((global::Cmd.HeroBattleBillingRes) value, source);
            case 342: return Read((global::Cmd.HeroBattleCountDown) value, source);
            case 343: return Read((global::Cmd.HeroBattleGameOver) value, source);
            case 344: return Read((global::Cmd.HeroBattleGetReward) value, source);
            case 345: return Read((global::Cmd.HeroBattleGetRewardRsp) value, source);
            case 346: return Read((global::Cmd.HeroBattleLable) value, source);
            // HeroBattleQuitRsp (347) is ten keys away from HeroBatthleQuit (337). The two names
            // split at the ninth letter, so the other HeroBattle names sort between them.
            case 347: return Read((global::Cmd.HeroBattleQuitRsp) value, source);
            case 348: return Read((global::Cmd.HeroBattleReady) value, source);
            case 349: return Read((global::Cmd.HeroBattleReqCompetitor) value, source);
            case 350: return Read((global::Cmd.HeroBattleReqCompetitorRsp) value, source);
            case 351: return Read((global::Cmd.HeroBattleReward) value, source);
            // RankItem (352) is nested in HeroBattleReward (351). HeroBattleRspJoin (353) follows
            // only after it.
            case 352: return Read((global::Cmd.HeroBattleReward.RankItem) value, source);
            case 353: return Read((global::Cmd.HeroBattleRspJoin) value, source);
            case 354: return Read((global::Cmd.HeroBattleSendJoin) value, source);
            case 355: return Read((global::Cmd.HeroBattleStart) value, source);
            case 356: return Read((global::Cmd.HeroBattleStatusResponse) value, source);
            // HonorStoreResponse (357) follows the last HeroBattle name because "He" sorts below
            // "Ho". HookTimeItem (358) follows on 'n' against 'o'.
            case 357: return Read((global::Cmd.HonorStoreResponse) value, source);
            case 358: return Read((global::Cmd.HookTimeItem) value, source);
            case 359: return Read((global::Cmd.InInstanceNotice) value, source);
            case 360: return Read((global::Cmd.InviterName) value, source);
            // Item (361) is a prefix of ItemData (362) and ItemInfo (363), so it takes the lowest
            // of the three keys. The other two follow on 'd' against 'i'.
            case 361: return Read((global::Cmd.Item) value, source);
            case 362: return Read((global::Cmd.ItemData) value, source);
            case 363: return Read((global::Cmd.ItemInfo) value, source);
            case 364: return Read((global::Cmd.LastWaveNotice) value, source);
            case 365: return Read((global::Cmd.LivenessInfo) value, source);
            // LiveRewardInfo (366) comes after LivenessInfo (365) because "Liven" sorts below
            // "Liver" on 'n' against 'r'.
            case 366: return Read((global::Cmd.LiveRewardInfo) value, source);
            case 367: return Read((global::Cmd.MapInfo) value, source);
            case 368: return Read((global::Cmd.Message) value, source);
            case 369: return Read((global::Cmd.Mission) value, source);
            case 370: return Read((global::Cmd.MissionDesc) value, source);
            case 371: return Read((global::Cmd.MissionInfo) value, source);
            // MissionStep (372) and TaskGuide (373) are nested in MissionInfo (371) and stay in
            // order after it.
            case 372: return Read((global::Cmd.MissionInfo.MissionStep) value, source);
            case 373: return Read((global::Cmd.MissionInfo.TaskGuide) value, source);
            // MoZunUnit (374) follows MissionInfo.TaskGuide (373) because "Mi" sorts below "Mo".
            // Other names containing "MoZun", such as AttackMoZun (16), PlayerMoZuns (398) and
            // UnlockMoZun (558), are placed by their first letters, not grouped here.
            case 374: return Read((global::Cmd.MoZunUnit) value, source);
            case 375: return Read((global::Cmd.NoticeCarnival) value, source);
            case 376: return Read((global::Cmd.NoticeRecord) value, source);
            // NotifyPkResult (377) follows NoticeRecord (376) because "Notic" sorts below "Notif"
            // on 'c' against 'f'.
            case 377: return Read((global::Cmd.NotifyPkResult) value, source);
            case 378: return Read((global::Cmd.OneCarnivalResult) value, source);
            case 379: return Read((global::Cmd.OpenPromotionShopRequest) value, source);
            case 380: return Read((global::Cmd.OpenPromotionShopResponse) value, source);
            case 381: return Read((global::Cmd.OperateMailDeleteResponse) value, source);
            case 382: return Read((global::Cmd.OperateMailOpenResponse) value, source);
            case 383: return Read((global::Cmd.OperateMailReceiveRewardResponse) value, source);
            case 384: return Read((global::Cmd.OperateMailRequest) value, source);
            // OperateRes (385) and OperateState (386) come after all four OperateMail names,
            // because after "Operate" 'm' is lower than 'r', and 'r' is lower than 's'.
            case 385: return Read((global::Cmd.OperateRes) value, source);
            case 386: return Read((global::Cmd.OperateState) value, source);
            case 387: return Read((global::Cmd.PcPosition) value, source);
            // PhoneInfo (388) sits between PcPosition (387) and PkArenaInfo (389), because 'c' is
            // lower than 'h' and 'h' is lower than 'k' after "P".
            case 388: return Read((global::Cmd.PhoneInfo) value, source);
            case 389: return Read((global::Cmd.PkArenaInfo) value, source);
            case 390: return Read((global::Cmd.PkArenaInfoList) value, source);
            case 391: return Read((global::Cmd.PkArenaLog) value, source);
            case 392: return Read((global::Cmd.PkArenaTop) value, source);
            case 393: return Read((global::Cmd.PkExChangeInfo) value, source);
            case 394: return Read((global::Cmd.PkResult) value, source);
            // Player (395) is a prefix of the next five names, so it takes the lowest key.
            // PlayerMails (397) comes before PlayerMoZuns (398) on 'a' against 'o'.
            case 395: return Read((global::Cmd.Player) value, source);
            case 396: return Read((global::Cmd.PlayerArtifact) value, source);
            case 397: return Read((global::Cmd.PlayerMails) value, source);
            case 398: return Read((global::Cmd.PlayerMoZuns) value, source);
            case 399: return Read((global::Cmd.PlayerPKResult) value, source);
            case 400: return Read((global::Cmd.PlayerPKResultRsp) value, source);
            // The lowercased form "pnpc" sorts after "playerpkresultrsp" ('l' under 'n') and
            // before "popupbulletin" ('n' under 'o'). A plain character-code order would compare
            // uppercase 'N' (78) with lowercase 'l' (108) and put PNPC before every Player name.
            case 401: return Read((global::Cmd.PNPC) value, source);
            // SellItem (402) is nested in PNPC (401), not the Hall type with a similar name. The
            // cast keeps the two apart.
            case 402: return Read((global::Cmd.PNPC.SellItem) value, source);
            case 403: return Read((global::Cmd.PopupBulletin) value, source);
            // Portal (404) comes before Position (405) because "Por" sorts below "Pos". Price
            // (406) follows because 'o' is lower than 'r'.
            case 404: return Read((global::Cmd.Portal) value, source);
            case 405: return Read((global::Cmd.Position) value, source);
            case 406: return Read((global::Cmd.Price) value, source);
            case 407: return Read((global::Cmd.RadioChangeToMoZun) value, source);
            // ReceiveDayRechargeRewardRsp (408) comes before the ReceiveRechargeActivityReward
            // pair because "Received" sorts below "Receiver". The Req and Rsp of that pair then
            // take 409 and 410.
            case 408: return Read((global::Cmd.ReceiveDayRechargeRewardRsp) value, source);
            case 409: return Read((global::Cmd.ReceiveRechargeActivityRewardReq) value, source);
            case 410: return Read((global::Cmd.ReceiveRechargeActivityRewardRsp) value, source);
            case 411: return Read((global::Cmd.RechargeAcitivityData) value, source);
            // Info (412) is nested in RechargeAcitivityData (411). The misspelled outer name
            // decides where it sorts.
            case 412: return Read((global::Cmd.RechargeAcitivityData.Info) value, source);
            case 413: return Read((global::Cmd.RefreshCarnivalResult) value, source);
            // The Request types take 414 to 417 and the Response types take 418 to 421 because
            // "Req" sorts below "Res". Each Request and its Response are therefore exactly four
            // keys apart.
            case 414: return Read((global::Cmd.RequestInviteCode) value, source);
            case 415: return Read((global::Cmd.RequestInviteShareList) value, source);
            case 416: return Read((global::Cmd.RequestShareCode) value, source);
            case 417: return Read((global::Cmd.RequestShareReward) value, source);
            case 418: return Read((global::Cmd.ResponseInviteCode) value, source);
            case 419: return Read((global::Cmd.ResponseInviteShareList) value, source);
            case 420: return Read((global::Cmd.ResponseShareCode) value, source);
            case 421: return Read((global::Cmd.ResponseShareReward) value, source);
            // RewardCounter (422) comes before RewardInfo (423) on 'c' against 'i'. RewardInfo's
            // nested RewardItem takes 424.
            case 422: return Read((global::Cmd.RewardCounter) value, source);
            case 423: return Read((global::Cmd.RewardInfo) value, source);
            // RewardItem (424) follows RewardInfo (423).
            case 424: return Read((global::Cmd.RewardInfo.RewardItem) value, source);
            // RspActivityInfo (425) begins the Rsp run, which goes to 462, because "Rew" sorts
            // below "Rsp". RspAddPkLimit (427) and AddPkLimit (8) are separate types, 419 keys
            // apart.
            case 425: return Read((global::Cmd.RspActivityInfo) value, source);
            // ActivityInfo (426) is nested in RspActivityInfo (425). Other types with ActivityInfo
            // in their names have separate keys.
            case 426: return Read((global::Cmd.RspActivityInfo.ActivityInfo) value, source);
            case 427: return Read((global::Cmd.RspAddPkLimit) value, source);
            case 428: return Read((global::Cmd.RspApplyJoinCombat) value, source);
            case 429: return Read((global::Cmd.RspCombatActivity) value, source);
            case 430: return Read((global::Cmd.RspExchangeHonorTreasureBox) value, source);
            case 431: return Read((global::Cmd.RspExchangeInfo) value, source);
            case 432: return Read((global::Cmd.RspFestivalInfo) value, source);
            case 433: return Read((global::Cmd.RspFollisInfo) value, source);
            // FolliInfo (434) is nested in RspFollisInfo (433).
            case 434: return Read((global::Cmd.RspFollisInfo.FolliInfo) value, source);
            case 435: return Read((global::Cmd.RspGetCurrentLiveness) value, source);
            // CurrentLiveCount (436) and CurrentRewardState (437) are both nested in
            // RspGetCurrentLiveness (435).
            case 436: return Read((global::Cmd.RspGetCurrentLiveness.CurrentLiveCount) value, source);
            case 437: return Read((global::Cmd.RspGetCurrentLiveness.CurrentRewardState) value, source);
            case 438: return Read((global::Cmd.RspGetFestivalInfo) value, source);
            case 439: return Read((global::Cmd.RspGetFolliInfo) value, source);
            case 440: return Read((global::Cmd.RspGetFolliReward) value, source);
            case 441: return Read((global::Cmd.RspGetHonorTreasureBoxList) value, source);
            case 442: return Read((global::Cmd.RspGetLivenessInfo) value, source);
            case 443: return Read((global::Cmd.RspGetLivenessReward) value, source);
            case 444: return Read((global::Cmd.RspHeroBattleInfo) value, source);
            case 445: return Read((global::Cmd.RspMineIncomeInfo) value, source);
            case 446: return Read((global::Cmd.RspMineInfo) value, source);
            case 447: return Read((global::Cmd.RspPkArenaInfo) value, source);
            case 448: return Read((global::Cmd.RspPkArenaInfoList) value, source);
            case 449: return Read((global::Cmd.RspPkArenaLog) value, source);
            // ArenaLog (450) is nested in RspPkArenaLog (449).
            case 450: return Read((global::Cmd.RspPkArenaLog.ArenaLog) value, source);
            case 451: return Read((global::Cmd.RspPkArenaTop) value, source);
            case 452: return Read((global::Cmd.RspPkResult) value, source);
            // RspTopAcList (453) comes before RspTopAttackList (454) because "TopAc" sorts below
            // "TopAt" on 'c' against 't'. TopAcList (537) and TopAttackList (538) are separate
            // types that keep the same relative order.
            case 453: return Read((global::Cmd.RspTopAcList) value, source);
            case 454: return Read((global::Cmd.RspTopAttackList) value, source);
            case 455: return Read((global::Cmd.RspTopGuildList) value, source);
            case 456: return Read((global::Cmd.RspTopLevelList) value, source);
            // RspTowerBuyReset (457) follows the RspTop names because "Top" sorts below "Tow".
            // RspTowerOfBabelInfo (458) and RspTowerResetLayer (459) follow on 'b', 'o' and 'r'.
            case 457: return Read((global::Cmd.RspTowerBuyReset) value, source);
            case 458: return Read((global::Cmd.RspTowerOfBabelInfo) value, source);
            case 459: return Read((global::Cmd.RspTowerResetLayer) value, source);
            case 460: return Read((global::Cmd.RspTryPk) value, source);
            case 461: return Read((global::Cmd.RspTurnoverCardInfo) value, source);
            case 462: return Read((global::Cmd.RspUpdateHookTime) value, source);
            case 463: return Read((global::Cmd.SenceRewardsInfo) value, source);
            case 464: return Read((global::Cmd.ShareReward) value, source);
            // Skill (465) is a prefix of SkillInfo (466) and SkillState (467), so it takes the
            // lowest key. The other two follow on 'i' against 's'.
            case 465: return Read((global::Cmd.Skill) value, source);
            case 466: return Read((global::Cmd.SkillInfo) value, source);
            case 467: return Read((global::Cmd.SkillState) value, source);
            // StallBuyItem (468) begins the Stall run, which goes to StallSwap (488).
            // StallBuyItemNoticeSeller (469) follows it as the longer name with the same start.
            case 468: return Read((global::Cmd.StallBuyItem) value, source);
            case 469: return Read((global::Cmd.StallBuyItemNoticeSeller) value, source);
            case 470: return Read((global::Cmd.StallClearItem) value, source);
            case 471: return Read((global::Cmd.StallIsUpdate) value, source);
            case 472: return Read((global::Cmd.StallList) value, source);
            case 473: return Read((global::Cmd.StallModifyItem) value, source);
            case 474: return Read((global::Cmd.StallModifyStallName) value, source);
            case 475: return Read((global::Cmd.StallRefresh) value, source);
            case 476: return Read((global::Cmd.StallRspForBuyItem) value, source);
            case 477: return Read((global::Cmd.StallRspForClearItem) value, source);
            case 478: return Read((global::Cmd.StallRspForList) value, source);
            // Stall (479) is nested in StallRspForList (478) and comes before
            // StallRspForModifyItem (480).
            case 479: return Read((global::Cmd.StallRspForList.Stall) value, source);
            case 480: return Read((global::Cmd.StallRspForModifyItem) value, source);
            case 481: return Read((global::Cmd.StallRspForModifyStallName) value, source);
            case 482: return Read((global::Cmd.StallRspForRefresh) value, source);
            case 483: return Read((global::Cmd.StallRspForSellList) value, source);
            case 484: return Read((global::Cmd.StallRspForSellRecord) value, source);
            case 485: return Read((global::Cmd.StallRspForSwap) value, source);
            // StallSellList (486) and StallSellRecord (487) follow every StallRsp name because
            // "Stallr" sorts below "Stalls". StallSwap (488) follows on 'e' against 'w'.
            case 486: return Read((global::Cmd.StallSellList) value, source);
            case 487: return Read((global::Cmd.StallSellRecord) value, source);
            case 488: return Read((global::Cmd.StallSwap) value, source);
            // StartHook (489) follows StallSwap (488) because "Stal" sorts below "Star". StopHook
            // (490) follows because "Sta" sorts below "Sto".
            case 489: return Read((global::Cmd.StartHook) value, source);
            case 490: return Read((global::Cmd.StopHook) value, source);
            case 491: return Read((global::Cmd.SystemBulletin) value, source);
            case 492: return Read((global::Cmd.SystemConsumePrice) value, source);
            case 493: return Read((global::Cmd.SystemDisplayPortals) value, source);
            // SystemEnteredScene (494) comes before SystemEnterPortal (495) because, after
            // "SystemEnter", 'e' is lower than 'p'.
            case 494: return Read((global::Cmd.SystemEnteredScene) value, source);
            case 495: return Read((global::Cmd.SystemEnterPortal) value, source);
            case 496: return Read((global::Cmd.SystemGetFeedbackList) value, source);
            case 497: return Read((global::Cmd.SystemGetPcInfo) value, source);
            case 498: return Read((global::Cmd.SystemGetQQGroups) value, source);
            case 499: return Read((global::Cmd.SystemInitScene) value, source);
            case 500: return Read((global::Cmd.SystemRechargeInfo) value, source);
            // Recharge (501) and Vip (502) are nested in SystemRechargeInfo (500) and sort by
            // nested name.
            case 501: return Read((global::Cmd.SystemRechargeInfo.Recharge) value, source);
            case 502: return Read((global::Cmd.SystemRechargeInfo.Vip) value, source);
            case 503: return Read((global::Cmd.SystemRechargeResult) value, source);
            case 504: return Read((global::Cmd.SystemRspForConsumePrice) value, source);
            // SystemRechargeResult (503) comes before the SystemRspFor types (504 to 509) because
            // "Systemre" sorts below "Systemrs".
            case 505: return Read((global::Cmd.SystemRspForGetFeedbackList) value, source);
            case 506: return Read((global::Cmd.SystemRspForGetPcInfo) value, source);
            case 507: return Read((global::Cmd.SystemRspForGetQQGroups) value, source);
            case 508: return Read((global::Cmd.SystemRspForSendFeedback) value, source);
            case 509: return Read((global::Cmd.SystemRspForServerHeartBeat) value, source);
            case 510: return Read((global::Cmd.SystemSendFeedback) value, source);
            // SystemServerHeartBeat (511) follows SystemSendFeedback (510) because "Sen" sorts
            // below "Ser". SystemServerShutDown (512) follows on 'h' against 's'.
            case 511: return Read((global::Cmd.SystemServerHeartBeat) value, source);
            case 512: return Read((global::Cmd.SystemServerShutDown) value, source);
            case 513: return Read((global::Cmd.Talk) value, source);
            // Animation (514) is nested in Talk (513).
            case 514: return Read((global::Cmd.Talk.Animation) value, source);
            case 515: return Read((global::Cmd.TaskNPC) value, source);
            // TaskNPCStep (516) is nested in TaskNPC (515).
            case 516: return Read((global::Cmd.TaskNPC.TaskNPCStep) value, source);
            // TaskPosition (517) comes after the TaskNPC types because "TaskN" sorts below
            // "TaskP". The nested TaskNPCStep (516) therefore sits between them.
            case 517: return Read((global::Cmd.TaskPosition) value, source);
            case 518: return Read((global::Cmd.TenCarnivalResult) value, source);
            // TerritoryBattleReq (519) begins the Territory run, which goes to 536. Each Req comes
            // before its Resp because 'q' is lower than 's', so each request takes the odd key of
            // its pair here.
            case 519: return Read((global::Cmd.TerritoryBattleReq) value, source);
            case 520: return Read((global::Cmd.TerritoryBattleResp) value, source);
            case 521: return Read((global::Cmd.TerritoryIsGiveUpOwnReq) value, source);
            case 522: return Read((global::Cmd.TerritoryIsGiveUpOwnResp) value, source);
            case 523: return Read((global::Cmd.TerritoryMsg) value, source);
            case 524: return Read((global::Cmd.TerritoryReceiveReq) value, source);
            case 525: return Read((global::Cmd.TerritoryReceiveResp) value, source);
            case 526: return Read((global::Cmd.TerritoryRobBattleResultReq) value, source);
            case 527: return Read((global::Cmd.TerritoryRobBattleResultResp) value, source);
            case 528: return Read((global::Cmd.TerritoryRobReq) value, source);
            case 529: return Read((global::Cmd.TerritoryRobResp) value, source);
            case 530: return Read((global::Cmd.TerritoryRule) value, source);
            // TerritorySeachResp (531) keeps its spelling, so it sorts before TerritorySearchReq
            // (532) and does not pair with it.
            case 531: return Read((global::Cmd.TerritorySeachResp) value, source);
            case 532: return Read((global::Cmd.TerritorySearchReq) value, source);
            case 533: return Read((global::Cmd.TerritoryViewReq) value, source);
            case 534: return Read((global::Cmd.TerritoryViewResp) value, source);
            case 535: return Read((global::Cmd.TerritoryViewSelfReq) value, source);
            case 536: return Read((global::Cmd.TerritoryViewSelfResp) value, source);
            case 537: return Read((global::Cmd.TopAcList) value, source);
            case 538: return Read((global::Cmd.TopAttackList) value, source);
            case 539: return Read((global::Cmd.TopLevelList) value, source);
            case 540: return Read((global::Cmd.TowerRewardInfo) value, source);
            // TradeConfirm (541) begins the Trade run, which goes to 555. Names that differ only
            // by an added Notice, such as TradeExecuted (542) and TradeExecutedNotice (543), take
            // adjacent keys because the shorter name is a prefix of the longer.
            case 541: return Read((global::Cmd.TradeConfirm) value, source);
            case 542: return Read((global::Cmd.TradeExecuted) value, source);
            case 543: return Read((global::Cmd.TradeExecutedNotice) value, source);
            case 544: return Read((global::Cmd.TradeExit) value, source);
            case 545: return Read((global::Cmd.TradeGoodsNotice) value, source);
            case 546: return Read((global::Cmd.TradeLaunch) value, source);
            case 547: return Read((global::Cmd.TradeLaunchNotice) value, source);
            case 548: return Read((global::Cmd.TradeLock) value, source);
            case 549: return Read((global::Cmd.TradeLockNotice) value, source);
            case 550: return Read((global::Cmd.TradeModifyGoods) value, source);
            case 551: return Read((global::Cmd.TradeResult) value, source);
            // TradeRspForExecuted (552) follows TradeResult (551) because "Trader" plus 'e' sorts
            // below "Trader" plus 's'.
            case 552: return Read((global::Cmd.TradeRspForExecuted) value, source);
            case 553: return Read((global::Cmd.TradeRspForLaunch) value, source);
            case 554: return Read((global::Cmd.TradeRspForLock) value, source);
            case 555: return Read((global::Cmd.TradeRspForModifyGoods) value, source);
            // TryPk (556) follows the Trade names because "Tra" sorts below "Try". Removing it
            // would move UnLockLevel to 556 and lower each of the 19 keys from 557 to 575 by one.
            case 556: return Read((global::Cmd.TryPk) value, source);
            // UnLockLevel (557) comes before UnlockMoZun (558) on 'l' against 'm' after "unlock".
            // Their different capitals make no difference.
            case 557: return Read((global::Cmd.UnLockLevel) value, source);
            case 558: return Read((global::Cmd.UnlockMoZun) value, source);
            case 559: return Read((global::Cmd.UpdateHookTime) value, source);
            case 560: return Read((global::Cmd.UpgradeGuildSkillReq) value, source);
            case 561: return Read((global::Cmd.UpgradeGuildSkillRes) value, source);
            // UpLevelMoZun (562) follows UpgradeGuildSkillRes (561) because "upg" sorts below
            // "upl". A plain character-code order would put 'L' (76) ahead of 'g' (103) and place
            // UpLevelMoZun before the Upgrade pair.
            case 562: return Read((global::Cmd.UpLevelMoZun) value, source);
            case 563: return Read((global::Cmd.UseSandglassPotionReq) value, source);
            case 564: return Read((global::Cmd.UseSandglassPotionRsp) value, source);
            // VersionFunctionRes (565) is the only name starting with V. It sits between
            // UseSandglassPotionRsp (564) and the first WorldBoss name.
            case 565: return Read((global::Cmd.VersionFunctionRes) value, source);
            case 566: return Read((global::Cmd.WorldBossBattleInfo) value, source);
            case 567: return Read((global::Cmd.WorldBossBroadcast) value, source);
            case 568: return Read((global::Cmd.WorldBossClientReq) value, source);
            case 569: return Read((global::Cmd.WorldBossDead) value, source);
            case 570: return Read((global::Cmd.WorldBossGlobalInfo) value, source);
            // WorldBossPanel (571) is a prefix of WorldBossPanelData (572), so it takes the lower
            // key. WorldBossPlayer (573) follows because "Pa" sorts below "Pl".
            case 571: return Read((global::Cmd.WorldBossPanel) value, source);
            case 572: return Read((global::Cmd.WorldBossPanelData) value, source);
            case 573: return Read((global::Cmd.WorldBossPlayer) value, source);
            case 574: return Read((global::Cmd.WorldBossRewardPackage) value, source);
            // WorldBossTimeup (575) is the highest key. A new type whose name sorts after it can
            // take 576 without moving any existing key.
            case 575: return Read((global::Cmd.WorldBossTimeup) value, source);
            // Any key outside 0 to 575, negative ones included, returns null without reading from
            // the source or checking the value.
            default: return null;
        }
    }
}
