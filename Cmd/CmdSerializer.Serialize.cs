/*
 * Writes one message object to a protobuf-net ProtoWriter by turning an integer type key into a
 * cast to one concrete message type and a call to that type's Write overload. CmdSerializer
 * derives from TypeModel, whose serialization entry points resolve a key for the value's type and
 * then call this override with it, so the key and the runtime type of value have to agree. The
 * keys run without gaps from 0 to 575. They follow the type names in alphabetical order that
 * ignores letter case, and each nested type sits right after its containing type. A key outside
 * that range writes nothing and raises no error.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using Cmd;
public sealed partial class CmdSerializer : TypeModel
{
    /// <summary>
    /// key decides both the cast and which Write overload runs. dest is passed through as is, so
    /// where the writer stands afterwards is whatever that one Write call leaves. Because value
    /// arrives as object, the cast is the only check that it fits the key: a non-null value of an
    /// unrelated type throws InvalidCastException before any field reaches dest.
    /// </summary>
    protected override void Serialize(int key, object value, ProtoWriter dest)
	{
		// Each case casts, writes and returns, so one call writes at most one object and no case
		// runs into the next. The keys are positions in the sorted list of type names. Adding a
		// type whose name sorts before WorldBossTimeup therefore shifts every later key by one,
		// and this switch and whatever assigns keys to types must move together. Otherwise a value
		// would be cast to its neighbour's type and fail.
		switch(key)
		{
			// Key 0 is the first name in the ordering, ActivityExchangeInfo, and the rest count up
			// from here one type at a time.
			case 0:
				// The overload is chosen at compile time from the cast, not from value's runtime
				// type. An instance of a class derived from ActivityExchangeInfo, sent under this
				// key, is still written by the ActivityExchangeInfo overload.
				Write((ActivityExchangeInfo)value, dest);
				return;
			// A request and its response are separate types with separate keys. Here they land
			// next to each other, at 1 and 2, because AddActionPointFromItem is a prefix of
			// AddActionPointFromItemRsp and a prefix sorts first.
			case 1:
				Write((AddActionPointFromItem)value, dest);
				return;
			case 2:
				Write((AddActionPointFromItemRsp)value, dest);
				return;
			// Key 3 goes to AddActionPointRecoverRsp and 4 to AddActionPointRsp: after the shared
			// AddActionPoint, the letters Re come before Rs. Alphabetical order, not request and
			// response pairing, sets these numbers.
			case 3:
				Write((AddActionPointRecoverRsp)value, dest);
				return;
			case 4:
				Write((AddActionPointRsp)value, dest);
				return;
			// AddFriendShip and AddFriendShipRsp take 5 and 6 by the same prefix rule; the key,
			// not the object, picks which of the two overloads runs.
			case 5:
				Write((AddFriendShip)value, dest);
				return;
			case 6:
				Write((AddFriendShipRsp)value, dest);
				return;
			case 7:
				Write((AddHelpCountRsp)value, dest);
				return;
			// AddPkLimit is key 8, while its response RspAddPkLimit is far away at 427, because
			// every name that begins with Rsp sorts among the R names.
			case 8:
				Write((AddPkLimit)value, dest);
				return;
			case 9:
				Write((AppCodeContent)value, dest);
				return;
			// ApplyJoinCombat is 10 and RspApplyJoinCombat is 428, another request and response
			// split by the Rsp prefix.
			case 10:
				Write((ApplyJoinCombat)value, dest);
				return;
			case 11:
				Write((ApplyMemberRsp)value, dest);
				return;
			case 12:
				Write((ArenaInfo)value, dest);
				return;
			case 13:
				Write((ArtifactBringUp)value, dest);
				return;
			case 14:
				Write((ArtifactResponse)value, dest);
				return;
			case 15:
				Write((ArtifactUnit)value, dest);
				return;
			case 16:
				Write((AttackMoZun)value, dest);
				return;
			case 17:
				Write((AttackMoZunSuccess)value, dest);
				return;
			// Keys 18 to 30 cover the Attention names. The responses are named AttentionRspFor...,
			// and RspFor sorts after the AddBlack, Delete, Getlist and MessageByAddFriend names.
			// So AttentionAddBlack is 18 while AttentionRspForAddBlack is 26, eight keys later.
			case 18:
				Write((AttentionAddBlack)value, dest);
				return;
			case 19:
				Write((AttentionAddFriend)value, dest);
				return;
			case 20:
				Write((AttentionAddFriendByName)value, dest);
				return;
			case 21:
				Write((AttentionAddFriendGroup)value, dest);
				return;
			case 22:
				Write((AttentionDeleteBlack)value, dest);
				return;
			case 23:
				Write((AttentionDeleteFriend)value, dest);
				return;
			case 24:
				Write((AttentionGetlist)value, dest);
				return;
			case 25:
				Write((AttentionMessageByAddFriend)value, dest);
				return;
			case 26:
				Write((AttentionRspForAddBlack)value, dest);
				return;
			case 27:
				Write((AttentionRspForAddFriend)value, dest);
				return;
			case 28:
				Write((AttentionRspForDeleteBlack)value, dest);
				return;
			case 29:
				Write((AttentionRspForDeleteFriend)value, dest);
				return;
			case 30:
				Write((AttentionRspForGetlist)value, dest);
				return;
			case 31:
				Write((Award)value, dest);
				return;
			// babelResultInfo begins with a small letter yet takes key 32 between Award at 31 and
			// BagItem at 33, because bab sorts before bag once case is ignored. An ordering by
			// character code would have placed it after every capitalised name and renumbered
			// everything in between.
			case 32:
				Write((babelResultInfo)value, dest);
				return;
			case 33:
				Write((BagItem)value, dest);
				return;
			// BattlCombatResult takes 34, ahead of every Battle name, since battlc sorts before
			// battle. BattlRefreshTowerHp instead lands after all of them at 117, since r sorts
			// after e.
			case 34:
				Write((BattlCombatResult)value, dest);
				return;
			case 35:
				Write((BattleBeHittedByClient)value, dest);
				return;
			case 36:
				Write((BattleBeHittedByServer)value, dest);
				return;
			case 37:
				Write((BattleBroadcastMsg)value, dest);
				return;
			case 38:
				Write((BattleBroadcastUsePotion)value, dest);
				return;
			case 39:
				Write((BattleChangeRoom)value, dest);
				return;
			case 40:
				Write((BattleCharacterDead)value, dest);
				return;
			// Key 41 is the nested type DropItem of BattleCharacterDead. It is placed right after
			// its container at 40 and ahead of BattleCharacterPosition at 42. The cast names the
			// nested type, so a different Write overload runs than for key 40.
			case 41:
				Write((BattleCharacterDead.DropItem)value, dest);
				return;
			case 42:
				Write((BattleCharacterPosition)value, dest);
				return;
			case 43:
				Write((BattleCharacterState)value, dest);
				return;
			case 44:
				Write((BattleClientSkillHitted)value, dest);
				return;
			case 45:
				Write((BattleCloseInvite)value, dest);
				return;
			case 46:
				Write((BattleCombatNpcEnterTower)value, dest);
				return;
			case 47:
				Write((BattleConfirmTryToJoin)value, dest);
				return;
			// Names that share an ending but not a start sort far apart: BattleCountDown is 48
			// while HeroBattleCountDown is 342.
			case 48:
				Write((BattleCountDown)value, dest);
				return;
			case 49:
				Write((BattleEnterSpaceDoor)value, dest);
				return;
			case 50:
				Write((BattleGetPartyInfo)value, dest);
				return;
			case 51:
				Write((BattleGetSenceInfo)value, dest);
				return;
			case 52:
				Write((BattleInitPlayerSelfPos)value, dest);
				return;
			case 53:
				Write((BattleInitRebornInfo)value, dest);
				return;
			case 54:
				Write((BattleInviteInfo)value, dest);
				return;
			case 55:
				Write((BattleInviteToJoin)value, dest);
				return;
			case 56:
				Write((BattleItemPickUp)value, dest);
				return;
			case 57:
				Write((BattleJoinAgree)value, dest);
				return;
			case 58:
				Write((BattleJoinTeam)value, dest);
				return;
			case 59:
				Write((BattleKick)value, dest);
				return;
			case 60:
				Write((BattleKickAsk)value, dest);
				return;
			case 61:
				Write((BattleKickNotice)value, dest);
				return;
			case 62:
				Write((BattleLaunchKick)value, dest);
				return;
			case 63:
				Write((BattleLeaveTeam)value, dest);
				return;
			case 64:
				Write((BattleMove)value, dest);
				return;
			case 65:
				Write((BattleMoveBySkill)value, dest);
				return;
			case 66:
				Write((BattleNPC)value, dest);
				return;
			case 67:
				Write((BattleNpcResInit)value, dest);
				return;
			// Key 68 is BattleNpcResInit.BattleNPCResInfo. On its own name it would sort before
			// its container, since battlenpcresinf precedes battlenpcresini (f before i). It still
			// takes 68, right after BattleNpcResInit at 67, because nested types are placed by
			// their container.
			case 68:
				Write((BattleNpcResInit.BattleNPCResInfo)value, dest);
				return;
			case 69:
				Write((BattlePcInit)value, dest);
				return;
			case 70:
				Write((BattlePcInit.BattlePcInitInfo)value, dest);
				return;
			case 71:
				Write((BattlePcLvUp)value, dest);
				return;
			case 72:
				Write((BattlePlayerBeHitted)value, dest);
				return;
			case 73:
				Write((BattlePlayerReady)value, dest);
				return;
			case 74:
				Write((BattlePrepareToBattle)value, dest);
				return;
			case 75:
				Write((BattleReborn)value, dest);
				return;
			case 76:
				Write((BattleRefreshDevice)value, dest);
				return;
			// Device alone would sort among the D names, between ConfirmHelpOther at 152 and
			// DifficultyAction at 153. As BattleRefreshDevice.Device it takes 77, straight after
			// its container at 76.
			case 77:
				Write((BattleRefreshDevice.Device)value, dest);
				return;
			case 78:
				Write((BattleReplyKick)value, dest);
				return;
			case 79:
				Write((BattleReqRewardsInSence)value, dest);
				return;
			case 80:
				Write((BattleResultNotify)value, dest);
				return;
			// BattleRspConfirmTryToJoin at 81 comes before the BattleRspFor names at 82 to 94
			// because C sorts before F. BattleRspTryToJoin closes that run at 95 because T follows
			// F.
			case 81:
				Write((BattleRspConfirmTryToJoin)value, dest);
				return;
			case 82:
				Write((BattleRspForClientSkill)value, dest);
				return;
			case 83:
				Write((BattleRspForEnterNextLevel)value, dest);
				return;
			case 84:
				Write((BattleRspForGetPartyInfo)value, dest);
				return;
			case 85:
				Write((BattleRspForInviteInfo)value, dest);
				return;
			case 86:
				Write((BattleRspForInviteToJoin)value, dest);
				return;
			case 87:
				Write((BattleRspForItemPickUp)value, dest);
				return;
			case 88:
				Write((BattleRspForKick)value, dest);
				return;
			case 89:
				Write((BattleRspForLaunchKick)value, dest);
				return;
			case 90:
				Write((BattleRspForPrepareToBattle)value, dest);
				return;
			case 91:
				Write((BattleRspForReborn)value, dest);
				return;
			case 92:
				Write((BattleRspForReqRewards)value, dest);
				return;
			case 93:
				Write((BattleRspForTeamBattleStart)value, dest);
				return;
			case 94:
				Write((BattleRspForUsePotion)value, dest);
				return;
			case 95:
				Write((BattleRspTryToJoin)value, dest);
				return;
			case 96:
				Write((BattleRunFarSkill)value, dest);
				return;
			case 97:
				Write((BattleRunSkill)value, dest);
				return;
			case 98:
				Write((BattleRunSkillByOther)value, dest);
				return;
			case 99:
				Write((BattleSenceInfo)value, dest);
				return;
			// BattleSenceInfo owns two nested types, CopyDesription at 100 and GateInfo at 101.
			// They keep alphabetical order among themselves before the list returns to
			// BattleServerSkillHitted at 102.
			case 100:
				Write((BattleSenceInfo.CopyDesription)value, dest);
				return;
			case 101:
				Write((BattleSenceInfo.GateInfo)value, dest);
				return;
			case 102:
				Write((BattleServerSkillHitted)value, dest);
				return;
			case 103:
				Write((BattleShowNPC)value, dest);
				return;
			case 104:
				Write((BattleShowPC)value, dest);
				return;
			case 105:
				Write((BattleShowPC.BattleShowPCInfo)value, dest);
				return;
			case 106:
				Write((BattleSingleModeInit)value, dest);
				return;
			case 107:
				Write((BattleSkill)value, dest);
				return;
			case 108:
				Write((BattleSkillInit)value, dest);
				return;
			case 109:
				Write((BattleSkillStates)value, dest);
				return;
			case 110:
				Write((BattleTeamBattleStart)value, dest);
				return;
			case 111:
				Write((BattleTryToJoin)value, dest);
				return;
			case 112:
				Write((BattleUsePotion)value, dest);
				return;
			case 113:
				Write((BattleWaitingList)value, dest);
				return;
			case 114:
				Write((BattleWorldRatingInfo)value, dest);
				return;
			case 115:
				Write((BattleWorldRatingInfo.LordInfo)value, dest);
				return;
			case 116:
				Write((BattleWorldRatingInfo.SenceInfo)value, dest);
				return;
			// BattlRefreshTowerHp follows the last nested entry, BattleWorldRatingInfo.SenceInfo
			// at 116. Comparing battle with battlr, e comes first, so every Battle name and nested
			// type ends before this key.
			case 117:
				Write((BattlRefreshTowerHp)value, dest);
				return;
			case 118:
				Write((BeHitInfo)value, dest);
				return;
			case 119:
				Write((BossHurtInfo)value, dest);
				return;
			case 120:
				Write((BuffState)value, dest);
				return;
			case 121:
				Write((Bulletin)value, dest);
				return;
			case 122:
				Write((BulletInfo)value, dest);
				return;
			case 123:
				Write((BulletVector3)value, dest);
				return;
			case 124:
				Write((BuyHookTime)value, dest);
				return;
			// BuyPromotionRequest and BuyPromotionResponse take 125 and 126; Request precedes
			// Response because q comes before s.
			case 125:
				Write((BuyPromotionRequest)value, dest);
				return;
			case 126:
				Write((BuyPromotionResponse)value, dest);
				return;
			// CancelMoZunAttackSuccess is 127 and CancleChangeToMoZun is 128, decided by the fifth
			// letters, e before l.
			case 127:
				Write((CancelMoZunAttackSuccess)value, dest);
				return;
			case 128:
				Write((CancleChangeToMoZun)value, dest);
				return;
			case 129:
				Write((CarnivalItemInfo)value, dest);
				return;
			case 130:
				Write((CarnivalShowData)value, dest);
				return;
			case 131:
				Write((ChallengeBabel)value, dest);
				return;
			case 132:
				Write((ChangeCharNameRequest)value, dest);
				return;
			case 133:
				Write((ChangeCharNameResponse)value, dest);
				return;
			case 134:
				Write((ChangeGuildNameRequest)value, dest);
				return;
			case 135:
				Write((ChangeGuildNameResponse)value, dest);
				return;
			case 136:
				Write((ChangeToMoZun)value, dest);
				return;
			case 137:
				Write((ChangeToMoZunSuccess)value, dest);
				return;
			// CharacterShow at 138 comes before CharAttention at 139 because, after char, the next
			// letters are a and t. ChatReceive follows at 140 since r precedes t.
			case 138:
				Write((CharacterShow)value, dest);
				return;
			case 139:
				Write((CharAttention)value, dest);
				return;
			case 140:
				Write((ChatReceive)value, dest);
				return;
			case 141:
				Write((ChatRspForViewItem)value, dest);
				return;
			case 142:
				Write((ChatSend)value, dest);
				return;
			case 143:
				Write((ChatSendRsp)value, dest);
				return;
			case 144:
				Write((ChatStatus)value, dest);
				return;
			case 145:
				Write((ChatSystemMsg)value, dest);
				return;
			case 146:
				Write((ChatViewItem)value, dest);
				return;
			case 147:
				Write((ClearLockNotice)value, dest);
				return;
			case 148:
				Write((CombatActivity)value, dest);
				return;
			case 149:
				Write((CombatAttr)value, dest);
				return;
			case 150:
				Write((CombatPowerResponse)value, dest);
				return;
			case 151:
				Write((CommentInfo)value, dest);
				return;
			case 152:
				Write((ConfirmHelpOther)value, dest);
				return;
			case 153:
				Write((DifficultyAction)value, dest);
				return;
			case 154:
				Write((DifficultyInfo)value, dest);
				return;
			case 155:
				Write((DonateInfoRsp)value, dest);
				return;
			case 156:
				Write((DonateRecordMsg)value, dest);
				return;
			case 157:
				Write((EmailContent)value, dest);
				return;
			case 158:
				Write((EmailInfo)value, dest);
				return;
			case 159:
				Write((EquipmentShow)value, dest);
				return;
			case 160:
				Write((ExchangeHonorTreasureBox)value, dest);
				return;
			// fastfireResult sits at 161, between ExchangeHonorTreasureBox and FestivalInfo,
			// because fa precedes fe. fireResultInfo lands at 165, after FinishTalk, because fir
			// follows fin. Neither moves past the capitalised names.
			case 161:
				Write((fastfireResult)value, dest);
				return;
			case 162:
				Write((FestivalInfo)value, dest);
				return;
			case 163:
				Write((FinishMission)value, dest);
				return;
			case 164:
				Write((FinishTalk)value, dest);
				return;
			case 165:
				Write((fireResultInfo)value, dest);
				return;
			case 166:
				Write((FunctionInfo)value, dest);
				return;
			case 167:
				Write((FunctionStatus)value, dest);
				return;
			case 168:
				Write((GetActionPointPriceRsp)value, dest);
				return;
			case 169:
				Write((GetCombatAward)value, dest);
				return;
			case 170:
				Write((GetCombatAwardRsp)value, dest);
				return;
			case 171:
				Write((GetCurrentLiveness)value, dest);
				return;
			case 172:
				Write((GetFestivalInfo)value, dest);
				return;
			case 173:
				Write((GetFolliInfo)value, dest);
				return;
			case 174:
				Write((GetFolliReward)value, dest);
				return;
			case 175:
				Write((GetHonorTreasureBoxList)value, dest);
				return;
			case 176:
				Write((GetLivenessInfo)value, dest);
				return;
			case 177:
				Write((GetLivenessReward)value, dest);
				return;
			case 178:
				Write((GetUnreadMailCountResponse)value, dest);
				return;
			// The Gl names fill 179 to 189, with their GlRspFor responses last. GlDeleteCharacter
			// is 180 and GlRspForDeleteCharacter is 187.
			case 179:
				Write((GlCreateCharacter)value, dest);
				return;
			case 180:
				Write((GlDeleteCharacter)value, dest);
				return;
			case 181:
				Write((GlEnterGame)value, dest);
				return;
			case 182:
				Write((GlExitCharacter)value, dest);
				return;
			case 183:
				Write((GlGetRandName)value, dest);
				return;
			case 184:
				Write((GlLoginFailed)value, dest);
				return;
			case 185:
				Write((GlLoginReq)value, dest);
				return;
			case 186:
				Write((GlLoginSuccess)value, dest);
				return;
			case 187:
				Write((GlRspForDeleteCharacter)value, dest);
				return;
			case 188:
				Write((GlRspForFirstEnterScene)value, dest);
				return;
			case 189:
				Write((GlRspForGetRandName)value, dest);
				return;
			// Keys 190 to 237 are the Guild names. Their pairs use several endings, Req with Res,
			// Req with Rsp, or a bare name with Rsp, and Req always sorts before Res and Rsp.
			case 190:
				Write((GuildAddMember)value, dest);
				return;
			case 191:
				Write((GuildAddMemberAgree)value, dest);
				return;
			case 192:
				Write((GuildAddMemberAgreeNotice)value, dest);
				return;
			case 193:
				Write((GuildAddMemberAgreeRsp)value, dest);
				return;
			case 194:
				Write((GuildAddMemberByName)value, dest);
				return;
			case 195:
				Write((GuildAddMemberRsp)value, dest);
				return;
			case 196:
				Write((GuildApplyGetListRsp)value, dest);
				return;
			case 197:
				Write((GuildBaseInfoRsp)value, dest);
				return;
			// GuildBossInfoReq and GuildBossInfoRes take 198 and 199 because q comes before s.
			case 198:
				Write((GuildBossInfoReq)value, dest);
				return;
			case 199:
				Write((GuildBossInfoRes)value, dest);
				return;
			case 200:
				Write((GuildBossPanel)value, dest);
				return;
			case 201:
				Write((GuildBossResetReq)value, dest);
				return;
			case 202:
				Write((GuildBossResetRes)value, dest);
				return;
			case 203:
				Write((GuildBossReward)value, dest);
				return;
			case 204:
				Write((GuildBuff)value, dest);
				return;
			case 205:
				Write((GuildCreate)value, dest);
				return;
			case 206:
				Write((GuildCreateRsp)value, dest);
				return;
			case 207:
				Write((GuildDetail)value, dest);
				return;
			case 208:
				Write((GuildDismissRsp)value, dest);
				return;
			case 209:
				Write((GuildDonateReq)value, dest);
				return;
			case 210:
				Write((GuildDonateRes)value, dest);
				return;
			case 211:
				Write((GuildGuitRsp)value, dest);
				return;
			case 212:
				Write((GuildInfo)value, dest);
				return;
			case 213:
				Write((GuildInviteReq)value, dest);
				return;
			case 214:
				Write((GuildKick)value, dest);
				return;
			case 215:
				Write((GuildKickRsp)value, dest);
				return;
			case 216:
				Write((GuildListRsp)value, dest);
				return;
			case 217:
				Write((GuildManageReq)value, dest);
				return;
			case 218:
				Write((GuildManageRes)value, dest);
				return;
			case 219:
				Write((GuildMemberGetList)value, dest);
				return;
			case 220:
				Write((GuildMemberGetListRsp)value, dest);
				return;
			case 221:
				Write((GuildMemberReturn)value, dest);
				return;
			case 222:
				Write((GuildMemberRsp)value, dest);
				return;
			case 223:
				Write((GuildMsgRsp)value, dest);
				return;
			case 224:
				Write((GuildNotice)value, dest);
				return;
			case 225:
				Write((GuildNoticeReq)value, dest);
				return;
			case 226:
				Write((GuildNoticeRes)value, dest);
				return;
			case 227:
				Write((GuildPermissionRsp)value, dest);
				return;
			case 228:
				Write((GuildSearchReq)value, dest);
				return;
			case 229:
				Write((GuildSearchRsp)value, dest);
				return;
			case 230:
				Write((GuildSkill)value, dest);
				return;
			case 231:
				Write((GuildSkillInfo)value, dest);
				return;
			case 232:
				Write((GuildSkillReq)value, dest);
				return;
			case 233:
				Write((GuildSkillRsp)value, dest);
				return;
			case 234:
				Write((GuildStoreBuildInfo)value, dest);
				return;
			case 235:
				Write((GuildStoreReq)value, dest);
				return;
			case 236:
				Write((GuildStoreRes)value, dest);
				return;
			case 237:
				Write((GuildStoreResultRes)value, dest);
				return;
			// Hall names run from 238 to 336. The HallRspFor responses gather between
			// HallRefiningItem at 274 and HallSalvageItem at 321. So HallAcceptMission is 238
			// while HallRspForAcceptMission is 275.
			case 238:
				Write((HallAcceptMission)value, dest);
				return;
			case 239:
				Write((HallBuy)value, dest);
				return;
			case 240:
				Write((HallBuyBack)value, dest);
				return;
			case 241:
				Write((HallCheckEq)value, dest);
				return;
			case 242:
				Write((HallCleanAttrItem)value, dest);
				return;
			case 243:
				Write((HallDifficultyListInit)value, dest);
				return;
			case 244:
				Write((HallDressEq)value, dest);
				return;
			case 245:
				Write((HallExchangeReward)value, dest);
				return;
			case 246:
				Write((HallExpandStorageBag)value, dest);
				return;
			case 247:
				Write((HallGetBuyBackList)value, dest);
				return;
			case 248:
				Write((HallGetFirstRechargeRewardInfo)value, dest);
				return;
			case 249:
				Write((HallGetGrowUpRewardInfo)value, dest);
				return;
			case 250:
				Write((HallGetNormalRewardInfo)value, dest);
				return;
			case 251:
				Write((HallGetRechargeRewardInfo)value, dest);
				return;
			case 252:
				Write((HallHandMission)value, dest);
				return;
			case 253:
				Write((HallHatchPetsEgg)value, dest);
				return;
			case 254:
				Write((HallImproveItem)value, dest);
				return;
			case 255:
				Write((HallInheritItem)value, dest);
				return;
			case 256:
				Write((HallInitPNPC)value, dest);
				return;
			case 257:
				Write((HallInlayEq)value, dest);
				return;
			case 258:
				Write((HallItemIsNew)value, dest);
				return;
			case 259:
				Write((HallOpenStorage)value, dest);
				return;
			case 260:
				Write((HallOpenTreasureBox)value, dest);
				return;
			case 261:
				Write((HallPcMissionList)value, dest);
				return;
			case 262:
				Write((HallPreCleanAttrItem)value, dest);
				return;
			case 263:
				Write((HallPreImproveItem)value, dest);
				return;
			case 264:
				Write((HallPreInheritItem)value, dest);
				return;
			case 265:
				Write((HallPreInlayEq)value, dest);
				return;
			case 266:
				Write((HallPreRefiningItem)value, dest);
				return;
			case 267:
				Write((HallPreSalvageItem)value, dest);
				return;
			case 268:
				Write((HallPreSynthesisEq)value, dest);
				return;
			case 269:
				Write((HallPreSynthesisGem)value, dest);
				return;
			case 270:
				Write((HallRecvFirstRechargeReward)value, dest);
				return;
			case 271:
				Write((HallRecvGrowUpReward)value, dest);
				return;
			case 272:
				Write((HallRecvNormalReward)value, dest);
				return;
			case 273:
				Write((HallRecvRechargeReward)value, dest);
				return;
			case 274:
				Write((HallRefiningItem)value, dest);
				return;
			case 275:
				Write((HallRspForAcceptMission)value, dest);
				return;
			case 276:
				Write((HallRspForBuy)value, dest);
				return;
			case 277:
				Write((HallRspForBuyBack)value, dest);
				return;
			case 278:
				Write((HallRspForCheckEq)value, dest);
				return;
			case 279:
				Write((HallRspForCleanAttrItem)value, dest);
				return;
			case 280:
				Write((HallRspForDressEq)value, dest);
				return;
			case 281:
				Write((HallRspForExpandStorageBag)value, dest);
				return;
			case 282:
				Write((HallRspForGetBuyBackList)value, dest);
				return;
			case 283:
				Write((HallRspForGetFirstRechargeRewardInfo)value, dest);
				return;
			case 284:
				Write((HallRspForGetGrowUpRewardInfo)value, dest);
				return;
			case 285:
				Write((HallRspForGetNormalRewardInfo)value, dest);
				return;
			case 286:
				Write((HallRspForGetRechargeRewardInfo)value, dest);
				return;
			case 287:
				Write((HallRspForGetStorageBagExpandPrice)value, dest);
				return;
			// A nested type in the middle of the list, here StorageBagPrice at 288 under
			// HallRspForGetStorageBagExpandPrice at 287, pushes every later key up by one just as
			// a top-level type would.
			case 288:
				Write((HallRspForGetStorageBagExpandPrice.StorageBagPrice)value, dest);
				return;
			case 289:
				Write((HallRspForHandMission)value, dest);
				return;
			case 290:
				Write((HallRspForHatchPetsEgg)value, dest);
				return;
			case 291:
				Write((HallRspForImproveItem)value, dest);
				return;
			case 292:
				Write((HallRspForInheritItem)value, dest);
				return;
			case 293:
				Write((HallRspForInlayEq)value, dest);
				return;
			case 294:
				Write((HallRspForOpenBag)value, dest);
				return;
			case 295:
				Write((HallRspForOpenStorage)value, dest);
				return;
			case 296:
				Write((HallRspForOpenTreasureBox)value, dest);
				return;
			case 297:
				Write((HallRspForPreCleanAttrItem)value, dest);
				return;
			case 298:
				Write((HallRspForPreImproveItem)value, dest);
				return;
			case 299:
				Write((HallRspForPreInheritItem)value, dest);
				return;
			case 300:
				Write((HallRspForPreInlayEq)value, dest);
				return;
			case 301:
				Write((HallRspForPreSalvageItem)value, dest);
				return;
			case 302:
				Write((HallRspForPreSynthesisEq)value, dest);
				return;
			case 303:
				Write((HallRspForPreSynthesisGem)value, dest);
				return;
			case 304:
				Write((HallRspForRecvDisposableReward)value, dest);
				return;
			case 305:
				Write((HallRspForRecvFirstRechargeReward)value, dest);
				return;
			case 306:
				Write((HallRspForRecvRechargeReward)value, dest);
				return;
			case 307:
				Write((HallRspForRecvReward)value, dest);
				return;
			case 308:
				Write((HallRspForSalvageItem)value, dest);
				return;
			case 309:
				Write((HallRspForSaveCleanAttr)value, dest);
				return;
			case 310:
				Write((HallRspForSellItem)value, dest);
				return;
			case 311:
				Write((HallRspForSkillLevelUp)value, dest);
				return;
			case 312:
				Write((HallRspForSkillList)value, dest);
				return;
			case 313:
				Write((HallRspForSkillSetKey)value, dest);
				return;
			case 314:
				Write((HallRspForSortStorageBag)value, dest);
				return;
			case 315:
				Write((HallRspForStorageBagSwapItem)value, dest);
				return;
			case 316:
				Write((HallRspForSynthesisEq)value, dest);
				return;
			case 317:
				Write((HallRspForSynthesisGem)value, dest);
				return;
			case 318:
				Write((HallRspForWithdrawGem)value, dest);
				return;
			// HallRspPreRefiningItem and HallRspRefiningItem have no For. Since p and r follow f,
			// they take 319 and 320, after HallRspForWithdrawGem at 318, far from
			// HallPreRefiningItem at 266 and HallRefiningItem at 274.
			case 319:
				Write((HallRspPreRefiningItem)value, dest);
				return;
			case 320:
				Write((HallRspRefiningItem)value, dest);
				return;
			case 321:
				Write((HallSalvageItem)value, dest);
				return;
			case 322:
				Write((HallSaveCleanAttr)value, dest);
				return;
			case 323:
				Write((HallSellItem)value, dest);
				return;
			case 324:
				Write((HallSellMultiItem)value, dest);
				return;
			case 325:
				Write((HallSkillLevelUp)value, dest);
				return;
			case 326:
				Write((HallSkillList)value, dest);
				return;
			case 327:
				Write((HallSkillSetKey)value, dest);
				return;
			case 328:
				Write((HallSortStorageBag)value, dest);
				return;
			case 329:
				Write((HallStorageBagSwapItem)value, dest);
				return;
			case 330:
				Write((HallSynthesisEq)value, dest);
				return;
			case 331:
				Write((HallSynthesisGem)value, dest);
				return;
			case 332:
				Write((HallUpdateOthers)value, dest);
				return;
			case 333:
				Write((HallUpdateSelf)value, dest);
				return;
			case 334:
				Write((HallUseItemReq)value, dest);
				return;
			case 335:
				Write((HallUseItemRsp)value, dest);
				return;
			case 336:
				Write((HallWithdrawGem)value, dest);
				return;
			// HeroBatthleQuit opens the HeroBattle names at 337 because batth sorts before battl.
			// HeroBattleQuitRsp sits ten keys later at 347.
			case 337:
				Write((HeroBatthleQuit)value, dest);
				return;
			case 338:
				Write((HeroBattleBillingInfo)value, dest);
				return;
			case 339:
				Write((HeroBattleBillingInfoLable)value, dest);
				return;
			case 340:
				Write((HeroBattleBillingReq)value, dest);
				return;
			case 341:
				Write((HeroBattleBillingRes)value, dest);
				return;
			case 342:
				Write((HeroBattleCountDown)value, dest);
				return;
			case 343:
				Write((HeroBattleGameOver)value, dest);
				return;
			case 344:
				Write((HeroBattleGetReward)value, dest);
				return;
			case 345:
				Write((HeroBattleGetRewardRsp)value, dest);
				return;
			case 346:
				Write((HeroBattleLable)value, dest);
				return;
			case 347:
				Write((HeroBattleQuitRsp)value, dest);
				return;
			case 348:
				Write((HeroBattleReady)value, dest);
				return;
			case 349:
				Write((HeroBattleReqCompetitor)value, dest);
				return;
			case 350:
				Write((HeroBattleReqCompetitorRsp)value, dest);
				return;
			case 351:
				Write((HeroBattleReward)value, dest);
				return;
			// HeroBattleReward.RankItem at 352 comes between its container at 351 and
			// HeroBattleRspJoin at 353.
			case 352:
				Write((HeroBattleReward.RankItem)value, dest);
				return;
			case 353:
				Write((HeroBattleRspJoin)value, dest);
				return;
			case 354:
				Write((HeroBattleSendJoin)value, dest);
				return;
			case 355:
				Write((HeroBattleStart)value, dest);
				return;
			case 356:
				Write((HeroBattleStatusResponse)value, dest);
				return;
			case 357:
				Write((HonorStoreResponse)value, dest);
				return;
			case 358:
				Write((HookTimeItem)value, dest);
				return;
			case 359:
				Write((InInstanceNotice)value, dest);
				return;
			case 360:
				Write((InviterName)value, dest);
				return;
			// Item, ItemData and ItemInfo take 361, 362 and 363: the bare prefix first, then Data
			// before Info.
			case 361:
				Write((Item)value, dest);
				return;
			case 362:
				Write((ItemData)value, dest);
				return;
			case 363:
				Write((ItemInfo)value, dest);
				return;
			case 364:
				Write((LastWaveNotice)value, dest);
				return;
			case 365:
				Write((LivenessInfo)value, dest);
				return;
			case 366:
				Write((LiveRewardInfo)value, dest);
				return;
			case 367:
				Write((MapInfo)value, dest);
				return;
			case 368:
				Write((Message)value, dest);
				return;
			case 369:
				Write((Mission)value, dest);
				return;
			case 370:
				Write((MissionDesc)value, dest);
				return;
			case 371:
				Write((MissionInfo)value, dest);
				return;
			// MissionInfo has two nested types, MissionStep at 372 and TaskGuide at 373. They
			// follow Mission at 369, MissionDesc at 370 and MissionInfo at 371, and MoZunUnit
			// resumes at 374.
			case 372:
				Write((MissionInfo.MissionStep)value, dest);
				return;
			case 373:
				Write((MissionInfo.TaskGuide)value, dest);
				return;
			case 374:
				Write((MoZunUnit)value, dest);
				return;
			case 375:
				Write((NoticeCarnival)value, dest);
				return;
			case 376:
				Write((NoticeRecord)value, dest);
				return;
			case 377:
				Write((NotifyPkResult)value, dest);
				return;
			case 378:
				Write((OneCarnivalResult)value, dest);
				return;
			case 379:
				Write((OpenPromotionShopRequest)value, dest);
				return;
			case 380:
				Write((OpenPromotionShopResponse)value, dest);
				return;
			// OperateMailDeleteResponse, OperateMailOpenResponse and
			// OperateMailReceiveRewardResponse take 381 to 383, all before OperateMailRequest at
			// 384. Receive sorts before Request because c precedes q.
			case 381:
				Write((OperateMailDeleteResponse)value, dest);
				return;
			case 382:
				Write((OperateMailOpenResponse)value, dest);
				return;
			case 383:
				Write((OperateMailReceiveRewardResponse)value, dest);
				return;
			case 384:
				Write((OperateMailRequest)value, dest);
				return;
			case 385:
				Write((OperateRes)value, dest);
				return;
			case 386:
				Write((OperateState)value, dest);
				return;
			case 387:
				Write((PcPosition)value, dest);
				return;
			case 388:
				Write((PhoneInfo)value, dest);
				return;
			case 389:
				Write((PkArenaInfo)value, dest);
				return;
			case 390:
				Write((PkArenaInfoList)value, dest);
				return;
			case 391:
				Write((PkArenaLog)value, dest);
				return;
			case 392:
				Write((PkArenaTop)value, dest);
				return;
			case 393:
				Write((PkExChangeInfo)value, dest);
				return;
			case 394:
				Write((PkResult)value, dest);
				return;
			case 395:
				Write((Player)value, dest);
				return;
			case 396:
				Write((PlayerArtifact)value, dest);
				return;
			case 397:
				Write((PlayerMails)value, dest);
				return;
			case 398:
				Write((PlayerMoZuns)value, dest);
				return;
			case 399:
				Write((PlayerPKResult)value, dest);
				return;
			case 400:
				Write((PlayerPKResultRsp)value, dest);
				return;
			// PNPC at 401 comes after PlayerPKResultRsp at 400 because n follows l when case is
			// ignored. By character code the capital N would sort before small k and l, placing it
			// ahead of PkArenaInfo at 389.
			case 401:
				Write((PNPC)value, dest);
				return;
			// PNPC.SellItem takes 402 right after its container, and PopupBulletin follows at 403
			// since n precedes o.
			case 402:
				Write((PNPC.SellItem)value, dest);
				return;
			case 403:
				Write((PopupBulletin)value, dest);
				return;
			case 404:
				Write((Portal)value, dest);
				return;
			case 405:
				Write((Position)value, dest);
				return;
			case 406:
				Write((Price)value, dest);
				return;
			case 407:
				Write((RadioChangeToMoZun)value, dest);
				return;
			case 408:
				Write((ReceiveDayRechargeRewardRsp)value, dest);
				return;
			case 409:
				Write((ReceiveRechargeActivityRewardReq)value, dest);
				return;
			case 410:
				Write((ReceiveRechargeActivityRewardRsp)value, dest);
				return;
			// RechargeAcitivityData and its nested Info take 411 and 412; the names are matched
			// exactly as declared, so they must be cast with this spelling.
			case 411:
				Write((RechargeAcitivityData)value, dest);
				return;
			case 412:
				Write((RechargeAcitivityData.Info)value, dest);
				return;
			case 413:
				Write((RefreshCarnivalResult)value, dest);
				return;
			case 414:
				Write((RequestInviteCode)value, dest);
				return;
			case 415:
				Write((RequestInviteShareList)value, dest);
				return;
			case 416:
				Write((RequestShareCode)value, dest);
				return;
			case 417:
				Write((RequestShareReward)value, dest);
				return;
			case 418:
				Write((ResponseInviteCode)value, dest);
				return;
			case 419:
				Write((ResponseInviteShareList)value, dest);
				return;
			case 420:
				Write((ResponseShareCode)value, dest);
				return;
			case 421:
				Write((ResponseShareReward)value, dest);
				return;
			case 422:
				Write((RewardCounter)value, dest);
				return;
			case 423:
				Write((RewardInfo)value, dest);
				return;
			case 424:
				Write((RewardInfo.RewardItem)value, dest);
				return;
			// Names starting with Rsp fill 425 to 462 and hold responses whose requests sit under
			// their own initials. For example TryPk is 556 and RspTryPk is 460, so here the
			// response has the lower key.
			case 425:
				Write((RspActivityInfo)value, dest);
				return;
			case 426:
				Write((RspActivityInfo.ActivityInfo)value, dest);
				return;
			case 427:
				Write((RspAddPkLimit)value, dest);
				return;
			case 428:
				Write((RspApplyJoinCombat)value, dest);
				return;
			case 429:
				Write((RspCombatActivity)value, dest);
				return;
			case 430:
				Write((RspExchangeHonorTreasureBox)value, dest);
				return;
			case 431:
				Write((RspExchangeInfo)value, dest);
				return;
			case 432:
				Write((RspFestivalInfo)value, dest);
				return;
			case 433:
				Write((RspFollisInfo)value, dest);
				return;
			case 434:
				Write((RspFollisInfo.FolliInfo)value, dest);
				return;
			case 435:
				Write((RspGetCurrentLiveness)value, dest);
				return;
			// RspGetCurrentLiveness carries two nested types, CurrentLiveCount at 436 and
			// CurrentRewardState at 437, ordered by Li before Re.
			case 436:
				Write((RspGetCurrentLiveness.CurrentLiveCount)value, dest);
				return;
			case 437:
				Write((RspGetCurrentLiveness.CurrentRewardState)value, dest);
				return;
			case 438:
				Write((RspGetFestivalInfo)value, dest);
				return;
			case 439:
				Write((RspGetFolliInfo)value, dest);
				return;
			case 440:
				Write((RspGetFolliReward)value, dest);
				return;
			case 441:
				Write((RspGetHonorTreasureBoxList)value, dest);
				return;
			case 442:
				Write((RspGetLivenessInfo)value, dest);
				return;
			case 443:
				Write((RspGetLivenessReward)value, dest);
				return;
			case 444:
				Write((RspHeroBattleInfo)value, dest);
				return;
			case 445:
				Write((RspMineIncomeInfo)value, dest);
				return;
			case 446:
				Write((RspMineInfo)value, dest);
				return;
			case 447:
				Write((RspPkArenaInfo)value, dest);
				return;
			case 448:
				Write((RspPkArenaInfoList)value, dest);
				return;
			case 449:
				Write((RspPkArenaLog)value, dest);
				return;
			// RspPkArenaLog.ArenaLog at 450 follows its container at 449 and precedes
			// RspPkArenaTop at 451.
			case 450:
				Write((RspPkArenaLog.ArenaLog)value, dest);
				return;
			case 451:
				Write((RspPkArenaTop)value, dest);
				return;
			case 452:
				Write((RspPkResult)value, dest);
				return;
			case 453:
				Write((RspTopAcList)value, dest);
				return;
			case 454:
				Write((RspTopAttackList)value, dest);
				return;
			case 455:
				Write((RspTopGuildList)value, dest);
				return;
			case 456:
				Write((RspTopLevelList)value, dest);
				return;
			case 457:
				Write((RspTowerBuyReset)value, dest);
				return;
			case 458:
				Write((RspTowerOfBabelInfo)value, dest);
				return;
			case 459:
				Write((RspTowerResetLayer)value, dest);
				return;
			case 460:
				Write((RspTryPk)value, dest);
				return;
			case 461:
				Write((RspTurnoverCardInfo)value, dest);
				return;
			case 462:
				Write((RspUpdateHookTime)value, dest);
				return;
			case 463:
				Write((SenceRewardsInfo)value, dest);
				return;
			case 464:
				Write((ShareReward)value, dest);
				return;
			case 465:
				Write((Skill)value, dest);
				return;
			case 466:
				Write((SkillInfo)value, dest);
				return;
			case 467:
				Write((SkillState)value, dest);
				return;
			case 468:
				Write((StallBuyItem)value, dest);
				return;
			case 469:
				Write((StallBuyItemNoticeSeller)value, dest);
				return;
			case 470:
				Write((StallClearItem)value, dest);
				return;
			case 471:
				Write((StallIsUpdate)value, dest);
				return;
			case 472:
				Write((StallList)value, dest);
				return;
			case 473:
				Write((StallModifyItem)value, dest);
				return;
			case 474:
				Write((StallModifyStallName)value, dest);
				return;
			case 475:
				Write((StallRefresh)value, dest);
				return;
			case 476:
				Write((StallRspForBuyItem)value, dest);
				return;
			case 477:
				Write((StallRspForClearItem)value, dest);
				return;
			case 478:
				Write((StallRspForList)value, dest);
				return;
			// StallRspForList.Stall at 479 sits after StallRspForList at 478. It pushes
			// StallRspForModifyItem to 480 rather than 479.
			case 479:
				Write((StallRspForList.Stall)value, dest);
				return;
			case 480:
				Write((StallRspForModifyItem)value, dest);
				return;
			case 481:
				Write((StallRspForModifyStallName)value, dest);
				return;
			case 482:
				Write((StallRspForRefresh)value, dest);
				return;
			case 483:
				Write((StallRspForSellList)value, dest);
				return;
			case 484:
				Write((StallRspForSellRecord)value, dest);
				return;
			case 485:
				Write((StallRspForSwap)value, dest);
				return;
			case 486:
				Write((StallSellList)value, dest);
				return;
			case 487:
				Write((StallSellRecord)value, dest);
				return;
			case 488:
				Write((StallSwap)value, dest);
				return;
			case 489:
				Write((StartHook)value, dest);
				return;
			case 490:
				Write((StopHook)value, dest);
				return;
			case 491:
				Write((SystemBulletin)value, dest);
				return;
			case 492:
				Write((SystemConsumePrice)value, dest);
				return;
			case 493:
				Write((SystemDisplayPortals)value, dest);
				return;
			case 494:
				Write((SystemEnteredScene)value, dest);
				return;
			case 495:
				Write((SystemEnterPortal)value, dest);
				return;
			case 496:
				Write((SystemGetFeedbackList)value, dest);
				return;
			case 497:
				Write((SystemGetPcInfo)value, dest);
				return;
			case 498:
				Write((SystemGetQQGroups)value, dest);
				return;
			case 499:
				Write((SystemInitScene)value, dest);
				return;
			case 500:
				Write((SystemRechargeInfo)value, dest);
				return;
			// SystemRechargeInfo.Recharge and SystemRechargeInfo.Vip take 501 and 502, after their
			// container at 500 and before SystemRechargeResult at 503.
			case 501:
				Write((SystemRechargeInfo.Recharge)value, dest);
				return;
			case 502:
				Write((SystemRechargeInfo.Vip)value, dest);
				return;
			case 503:
				Write((SystemRechargeResult)value, dest);
				return;
			case 504:
				Write((SystemRspForConsumePrice)value, dest);
				return;
			case 505:
				Write((SystemRspForGetFeedbackList)value, dest);
				return;
			case 506:
				Write((SystemRspForGetPcInfo)value, dest);
				return;
			case 507:
				Write((SystemRspForGetQQGroups)value, dest);
				return;
			case 508:
				Write((SystemRspForSendFeedback)value, dest);
				return;
			case 509:
				Write((SystemRspForServerHeartBeat)value, dest);
				return;
			case 510:
				Write((SystemSendFeedback)value, dest);
				return;
			case 511:
				Write((SystemServerHeartBeat)value, dest);
				return;
			case 512:
				Write((SystemServerShutDown)value, dest);
				return;
			case 513:
				Write((Talk)value, dest);
				return;
			// Talk.Animation at 514 follows Talk at 513, and TaskNPC.TaskNPCStep at 516 follows
			// TaskNPC at 515.
			case 514:
				Write((Talk.Animation)value, dest);
				return;
			case 515:
				Write((TaskNPC)value, dest);
				return;
			case 516:
				Write((TaskNPC.TaskNPCStep)value, dest);
				return;
			case 517:
				Write((TaskPosition)value, dest);
				return;
			case 518:
				Write((TenCarnivalResult)value, dest);
				return;
			case 519:
				Write((TerritoryBattleReq)value, dest);
				return;
			case 520:
				Write((TerritoryBattleResp)value, dest);
				return;
			case 521:
				Write((TerritoryIsGiveUpOwnReq)value, dest);
				return;
			case 522:
				Write((TerritoryIsGiveUpOwnResp)value, dest);
				return;
			case 523:
				Write((TerritoryMsg)value, dest);
				return;
			case 524:
				Write((TerritoryReceiveReq)value, dest);
				return;
			case 525:
				Write((TerritoryReceiveResp)value, dest);
				return;
			case 526:
				Write((TerritoryRobBattleResultReq)value, dest);
				return;
			case 527:
				Write((TerritoryRobBattleResultResp)value, dest);
				return;
			case 528:
				Write((TerritoryRobReq)value, dest);
				return;
			case 529:
				Write((TerritoryRobResp)value, dest);
				return;
			case 530:
				Write((TerritoryRule)value, dest);
				return;
			// TerritorySeachResp takes 531, one key below TerritorySearchReq at 532, because seac
			// sorts before sear.
			case 531:
				Write((TerritorySeachResp)value, dest);
				return;
			case 532:
				Write((TerritorySearchReq)value, dest);
				return;
			case 533:
				Write((TerritoryViewReq)value, dest);
				return;
			case 534:
				Write((TerritoryViewResp)value, dest);
				return;
			case 535:
				Write((TerritoryViewSelfReq)value, dest);
				return;
			case 536:
				Write((TerritoryViewSelfResp)value, dest);
				return;
			case 537:
				Write((TopAcList)value, dest);
				return;
			case 538:
				Write((TopAttackList)value, dest);
				return;
			case 539:
				Write((TopLevelList)value, dest);
				return;
			case 540:
				Write((TowerRewardInfo)value, dest);
				return;
			case 541:
				Write((TradeConfirm)value, dest);
				return;
			case 542:
				Write((TradeExecuted)value, dest);
				return;
			case 543:
				Write((TradeExecutedNotice)value, dest);
				return;
			case 544:
				Write((TradeExit)value, dest);
				return;
			case 545:
				Write((TradeGoodsNotice)value, dest);
				return;
			case 546:
				Write((TradeLaunch)value, dest);
				return;
			case 547:
				Write((TradeLaunchNotice)value, dest);
				return;
			case 548:
				Write((TradeLock)value, dest);
				return;
			case 549:
				Write((TradeLockNotice)value, dest);
				return;
			case 550:
				Write((TradeModifyGoods)value, dest);
				return;
			case 551:
				Write((TradeResult)value, dest);
				return;
			case 552:
				Write((TradeRspForExecuted)value, dest);
				return;
			case 553:
				Write((TradeRspForLaunch)value, dest);
				return;
			case 554:
				Write((TradeRspForLock)value, dest);
				return;
			case 555:
				Write((TradeRspForModifyGoods)value, dest);
				return;
			case 556:
				Write((TryPk)value, dest);
				return;
			case 557:
				Write((UnLockLevel)value, dest);
				return;
			case 558:
				Write((UnlockMoZun)value, dest);
				return;
			case 559:
				Write((UpdateHookTime)value, dest);
				return;
			// UpgradeGuildSkillReq and UpgradeGuildSkillRes take 560 and 561, before UpLevelMoZun
			// at 562, because g precedes l. By character code the capital L would come first.
			case 560:
				Write((UpgradeGuildSkillReq)value, dest);
				return;
			case 561:
				Write((UpgradeGuildSkillRes)value, dest);
				return;
			case 562:
				Write((UpLevelMoZun)value, dest);
				return;
			case 563:
				Write((UseSandglassPotionReq)value, dest);
				return;
			case 564:
				Write((UseSandglassPotionRsp)value, dest);
				return;
			case 565:
				Write((VersionFunctionRes)value, dest);
				return;
			// The WorldBoss names fill the last ten keys, 566 to 575.
			case 566:
				Write((WorldBossBattleInfo)value, dest);
				return;
			case 567:
				Write((WorldBossBroadcast)value, dest);
				return;
			case 568:
				Write((WorldBossClientReq)value, dest);
				return;
			case 569:
				Write((WorldBossDead)value, dest);
				return;
			case 570:
				Write((WorldBossGlobalInfo)value, dest);
				return;
			case 571:
				Write((WorldBossPanel)value, dest);
				return;
			case 572:
				Write((WorldBossPanelData)value, dest);
				return;
			case 573:
				Write((WorldBossPlayer)value, dest);
				return;
			case 574:
				Write((WorldBossRewardPackage)value, dest);
				return;
			// WorldBossTimeup at 575 is the highest key; a type added after it in the ordering
			// would take 576 and need a new case here.
			case 575:
				Write((WorldBossTimeup)value, dest);
				return;
			// Keys outside 0 to 575, negative ones included, end here. Nothing is written and
			// nothing is thrown, so from this method alone an unknown key looks the same as an
			// object that wrote no fields.
			default:
				return;
		}
	}
}
