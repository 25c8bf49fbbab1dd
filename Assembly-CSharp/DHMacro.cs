/// <summary>
/// Gathers the game's shared settings into one static class. It holds enums for facing, profession,
/// equipment slots and telegram types, plus combat and timing numbers, object tag names and
/// resource paths for prefabs and atlases. It also holds string names under the DELEGATE_NAME_ and
/// DLG_NAME_ prefixes. Almost every value is const, which the compiler copies into each place that
/// reads it, so a change here reaches only code rebuilt against it. The few static fields are
/// ordinary mutable state that any code can overwrite at run time: the test flag, the two byte
/// arrays, the data path, the screen DPI and the difficulty colours.
/// </summary>
public static class DHMacro {
      
	/// <summary>
	/// E_RIGHT is 0, so it is the value of default(Direction) and of any Direction field that is
	/// never assigned.
	/// </summary>
	public enum Direction 
	{
		E_RIGHT = 0,
		E_LEFT = 1
	};
	/// <summary>
	/// Values start at 11, so default(PID) is 0, which matches no named member. A raw uint cast to
	/// PID is not checked against the range 11 to 13.
	/// </summary>
	public enum PID : uint {warrior = 11,assassin = 12,wizard = 13}; // 职业类型
	/// <summary>
	/// Because this is a static field and not a const, code can switch it at run time and every
	/// reader sees the new value.
	/// </summary>
	public static bool isTestSomething	= false;
	/// <summary>
	/// Both arrays hold eight bytes and are public and static. Any code can replace either array or
	/// change its elements in place, and every reader then sees the change.
	/// </summary>
	public static byte[] Key = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	public static byte[] IV = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
	/// <summary>
	/// Starts as string.Empty rather than null, so joining it with another string gives just that
	/// other part until the real path is assigned.
	/// </summary>
	public static string dataPath = string.Empty;
	/// <summary>
	/// A float default of 240 that stays in effect until some code assigns another value.
	/// </summary>
	public static float screenDpi = 240;

	/// <summary>
	/// As a loop bound or array size, this allows indices 0, 1 and 2.
	/// </summary>
	public const int CST_MAX_CHARACTER_NUM = 3;
	
	public const float GLOBAL_GRAVITY = 20.0f;
	/// <summary>
	/// Worked out at compile time from GLOBAL_GRAVITY: 1.0f / 20.0f gives 0.05f. Multiplying by it
	/// therefore equals dividing by gravity, and it follows any change to GLOBAL_GRAVITY without
	/// further edits.
	/// </summary>
	public const float GLOBAL_GRAVITY_RECIP = 1.0f/GLOBAL_GRAVITY;
	/// <summary>
	/// Worked example: 0.3 here is three times the 0.1 of NORMAL_HIT_HEIGHT_IN_AIR, and both are
	/// floats in the same units as any height they are compared with.
	/// </summary>
	public const float MIN_AIR_HIT_HEIGHT = 0.3f;
	public const float NORMAL_HIT_HEIGHT_IN_AIR = 0.1f;
	public const float CHARACTER_GROUNDED_TO_STANDUP_TIME = 0f;
	public const float CHARACTER_DEAD_PREPARE_TIME = 0.2f;
	public const float SKILLWINDOW_ITEM_LONGPRESS_TIME = 0.17f;
	public const float PKMODE_HP_ANI_DURATION = 1.0f;// hp 减少的动画时间
	
	/// <summary>
	/// Three entries, so valid indices are 0 to 2 and any other index throws
	/// IndexOutOfRangeException. The array is static but not readonly, so both the reference and
	/// its elements can be changed at run time.
	/// </summary>
	public static string[] DIFFICULTY_SHOW_COLOR = new string[]{"[fce7ba]", "[fff200]", "[00a650]"};
											
	
	/// <summary>
	/// Tag strings are compared as exact strings, so any code matching these against object tags
	/// must use the same spelling and case. Examples are "enemy" in lower case and
	/// "breakableObject" in camel case.
	/// </summary>
	public const string CST_ENEMY_TAG_NAME			= "enemy";
	public const string CST_BREAKBOX_TAG_NAME		= "breakableObject";
	public const string CST_PLAYER_TAG_NAME			= "player";
	/////* 公共装备 */////
	public enum DHEquipmentPartId
	{
		/// <summary>
		/// Values are explicit and sparse: 1 to 8, then 20 to 24, then 4100 and above. They work as
		/// identifiers, not as array indices. An int outside these values still casts to this enum
		/// without any error.
		/// </summary>
		eWeapon		= 1,	// 武器
		eHead		= 2,	// 头
		eBody		= 3,	// 身体
		eArm		= 4,	// 手臂
		eLeg		= 5,	// 腿
		eWing		= 6,	// 背部
		eAmulet		= 7,	// 项链
		eRing		= 8,	// 戒指
		//9-19已废除
		eFollower	= 20,	// 宠物
		eRune1		= 21,	// 符文
		eRune2		= 22,	// 符文
		eRune3		= 23,	// 符文
		eRune4		= 24,	// 符文
		/// <summary>
		/// From here the numbers jump into the 4000s, keeping items apart from the slot numbers 1
		/// to 24. eIdentifyScroll and eFightTiket are 4200 and 4202, so 4201 has no name.
		/// </summary>
		ePotion		= 4100,	// 药水
		eIdentifyScroll	= 4200,	// 鉴定卷轴
		eFightTiket		= 4202,
		ePetsEgg		= 4500,	// 宠物蛋
		/// <summary>
		/// eMax is the largest value plus one (ePetsEgg 4500 + 1), not a count of members. There
		/// are 17 named members before it, and an array sized by eMax would hold 4501 elements.
		/// </summary>
		eMax = 4501,
	}
	
	public enum TelegramType
	{
		/// <summary>
		/// Values are implicit: E_NONE 0, E_PLAYER_COLLIDE_HEN 1, E_HEN_WALK 2, E_MAX 3. So E_MAX
		/// equals the number of members before it and can bound a loop. A new member keeps that
		/// true only if it is inserted before E_MAX.
		/// </summary>
		E_NONE,
		E_PLAYER_COLLIDE_HEN,
		E_HEN_WALK,
		E_MAX,
	}
	
	public const float DISTANCE_TOUCH_PLAYER = 2.56f;	// 角色之间碰撞距离
	// 摆摊
	public const int MAX_STALL_SEARCH_LV = 10;//最大摆摊等级
	public const int MAX_VIP_LEVEL = 10; // 玩家vip等级
	
	/// <summary>
	/// Resource paths are slash-separated names matched character for character, including spaces
	/// such as in "BagBg Atlas" and spellings such as "Buttom". A moved or renamed asset needs its
	/// string here changed to match.
	/// </summary>
	public const string RESOURCE_PATH_LOADING2		= "Prefabs/CommonUI/LoadingWindow2";
	/**
	 * 数据引用的常量
	 */
	public const string RESOURCE_PATH_BAG_BG_ATLA	= "Atlas/bag/BagBg Atlas";	
	public const string RESOURCE_PATH_BAG_EQUIPMENT_ATLA	= "Atlas/bag/Equipment Atlas";
	public const string RESOURCE_PATH_BAG_GEM_ATLA	= "Atlas/bag/Gem Atlas";		
	public const string RESOURCE_PATH_BAG_PETEGG_ATLA		= "Atlas/bag/PetAndEgg Atlas";
	public const string RESOURCE_PATH_BAG_ACTFESTIVAL_ATLA	= "Atlas/bag/ActivityAndFestival Atlas";		
	public const string RESOURCE_PATH_HALL_WARNING_PANEL	= "Prefabs/CommonUI/HallWarningPanel";
	public const string RESOURCE_PATH_UNION_QUERY_WINDOW	= "Prefabs/CommonUI/HalfQueryWindow_2Button";
	public const string RESOURCE_PATH_STALL_ITEM_SLOT		= "Prefabs/StallItemSlot";
	public const string RESOURCE_PATH_DIALOG_PANEL	= "Prefabs/CommonUI/DialogPanel";
	
	public const string RESOURCE_PATH_TUTORIAL_NewMission	= "Prefabs/Character/NewMissionTip";
	public const string RESOURCE_PATH_TUTORIAL_BreakPanel	= "Prefabs/ui/tutorials/Panel_BreakConfim";
	public const string RESOURCE_PATH_TUTORIAL_BreakPanel_Btn	= "Prefabs/ui/tutorials/Button_Break";
	public const string RESOURCE_PATH_TUTORIAL_NewFoldBtn	= "Prefabs/ui/tutorials/Panel_NewFoldBtn";
	public const string RESOURCE_PATH_TUTORIAL_TIP_TOP	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Top";
	public const string RESOURCE_PATH_TUTORIAL_TIP_BOTTOM	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom";
	public const string RESOURCE_PATH_TUTORIAL_TIP_LEFT	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Left";
	public const string RESOURCE_PATH_TUTORIAL_TIP_RIGHT	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Right";
	public const string RESOURCE_PATH_TUTORIAL_TIP_TOP_CLICK	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Top_Click";
	public const string RESOURCE_PATH_TUTORIAL_TIP_BOTTOM_CLICK	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Buttom_Click";
	public const string RESOURCE_PATH_TUTORIAL_TIP_LEFT_CLICK	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Left_Click";
	public const string RESOURCE_PATH_TUTORIAL_TIP_RIGHT_CLICK	= "Prefabs/ui/tutorials/Panel_Tutorial_Point_Right_Click";
	public const string RESOURCE_PATH_TUTORIAL_BACKTOWN	= "Prefabs/ui/tutorials/TutorialMaskPanel_BackTown";
	public const string RESOURCE_PATH_TUTORIAL_FULL_BLACK_DIALOG	= "Prefabs/ui/tutorials/TutorialMaskPanel_SpecBlackDialog";/// 全体设黑 暂时用在副本对话
	public const string RESOURCE_PATH_TUTORIAL_01		= "Prefabs/ui/tutorials/TutorialMaskPanel01";
	public const string RESOURCE_PATH_TUTORIAL_02		= "Prefabs/ui/tutorials/TutorialMaskPanel02";
	public const string RESOURCE_PATH_TUTORIAL_03		= "Prefabs/ui/tutorials/TutorialMaskPanel03";
	public const string RESOURCE_PATH_TUTORIAL_04		= "Prefabs/ui/tutorials/TutorialMaskPanel04";
	public const string RESOURCE_PATH_TUTORIAL_05		= "Prefabs/ui/tutorials/TutorialMaskPanel05";
	public const string RESOURCE_PATH_TUTORIAL_06		= "Prefabs/ui/tutorials/TutorialMaskPanel06";
	public const string RESOURCE_PATH_TUTORIAL_07		= "Prefabs/ui/tutorials/TutorialMaskPanel07";
	public const string RESOURCE_PATH_TUTORIAL_08		= "Prefabs/ui/tutorials/TutorialMaskPanel08";
	
	public const string RESOURCE_PATH_TUTORIAL_SOCIAL_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_SocialOpen";
	public const string RESOURCE_PATH_TUTORIAL_STALL_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_StallOpen";
	public const string RESOURCE_PATH_TUTORIAL_PK_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_PkOpen";
	public const string RESOURCE_PATH_TUTORIAL_INLAY_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_InlayOpen";
	public const string RESOURCE_PATH_TUTORIAL_GUIDE_PORTAL = "Prefabs/ui/tutorials/TutorialMaskPanel_GuidePosition";
	public const string RESOURCE_PATH_TUTORIAL_GUIDE_BACK_TOWN = "Prefabs/ui/tutorials/TutorialMaskPanel_GuideAndBackTown";
	public const string RESOURCE_PATH_TUTORIAL_GUIDE_MISSION= "Prefabs/ui/tutorials/TutorialMaskPanel_GuideMission";
	public const string RESOURCE_PATH_TUTORIAL_CAN_MOVE_TIP = "Prefabs/ui/tutorials/TutorialMaskPanel_TellCanMove";
	public const string RESOURCE_PATH_TUTORIAL_Recycle_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_RecycleOpen";
	public const string RESOURCE_PATH_TUTORIAL_Inherit_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_InheritOpen";
	public const string RESOURCE_PATH_TUTORIAL_Refining_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_RefiningOpen";
	public const string RESOURCE_PATH_TUTORIAL_CleanAttr_OPEN = "Prefabs/ui/tutorials/TutorialMaskPanel_CleanAttrOpen";
	public const string RESOURCE_PATH_TUTORIAL_FINGER_SKILL_EFFECT = "Prefabs/ui/tutorials/Panel_Finger_Skill_Setup";
	
	public const string RESOURCE_PATH_TUTORIAL_PLAYER_CHANGED_70 = "Prefabs/ui/tutorials/TutorialMaskPanel_Player70";
	public const string RESOURCE_PATH_TUTORIAL_PLAYER_CHANGED_1 = "Prefabs/ui/tutorials/TutorialMaskPanel_Player1";

	public const string RESOURCE_PATH_PK_GAME_START			= "Prefabs/ui/other/PKStartClock";
	public const string RESOURCE_PATH_PK_WIN				= "Prefabs/PKResultEffect/win";
	public const string RESOURCE_PATH_PK_LOSE				= "Prefabs/PKResultEffect/lose";
	public const string RESOURCE_PATH_PVP_MODEL 	= "Prefabs/HeroBattle/Template_Charactershow";
	public const string RESOURCE_PATH_INVITE_FRIEND_LOADING = "Prefabs/ui/other/Anim";
	public const string RESOURCE_PATH_FRIEND_INTERACTION_PANEL = "Prefabs/ui/other/BattleFriendInteractionPanel";
	
	// 新手引导结束
	
	
	
	public const string RESOURCE_PATH_COUNT_DOWN = "Prefabs/CommonUI/CommonCountDown"; // 倒计时控件
	public const string RESOURCE_PATH_NEW_MISSION_EFFECT_0 = "Prefabs/MissionEffect/NewMissionEffect_0"; // 新任务接取特效
	public const string RESOURCE_PATH_NEW_MISSION_EFFECT_1 = "Prefabs/MissionEffect/NewMissionEffect_1"; // 新任务介绍
		
	public const int MAX_FRIENDS_COUNT = 300;
	public const float TIME_TO_SOCIAL_REFRESH_CACHED_INFO = 10.0f; // 好友刷新间隔
	/// <summary>
	/// Written as the int literal 15 but stored as the float 15f by implicit conversion, the same
	/// type as the float interval on the line above.
	/// </summary>
	public const float MAX_TIME_OF_TRADE_REQUEST = 15; // 最大请求发出时间
	public const int MAX_CHAT_DATA_COUNT = 150;
	public const int MAX_CHAR_OF_UNION_NAME	= 15;	// 创建公会最大限度
	#region DelegateName
	/// <关闭所有界面....>
	public const string DELEGATE_NAME_CLOSE_ALL_WINDOW = "DELEGATE_NAME_CLOSE_ALL_WINDOW";
	
	/// <社交 ....>
	public const string DELEGATE_NAME_SOCIAL_DATA_REFRESH 	= "DelegateSocialDatasRefreshed";
	/// <summary>
	/// Several values differ from their constant names; this one is "DelegateShowOtherCharacter".
	/// Searching the code for the value finds only literal uses of it, not uses through the
	/// constant.
	/// </summary>
	public const string DELEGATE_NAME_SOCIAL_SHOW_OTHER_CHAR = "DelegateShowOtherCharacter";
	public const string DELEGATE_NAME_SOCIAL_OPEN_OTHER_CHAR_SUCCESS = "DelegateOpenOtherCharacterSuccess";
	public const string DELEGATE_NAME_SOCIAL_CLOSE_OTHER_CHAR_FINISHED = "DelegateCloseOtherCharacterFinished";
	
	
	public const string DELEGATE_NAME_SOCIAL_CLOSE_OTHER_CHAR = "DelegateCloseShowOtherCharacter";
	public const string DELEGATE_NAME_SOCIAL_ADD_FRIEND_RSP		= "DelegateAddFriendRSP";
	public const string DELEGATE_NAME_SOCIAL_DELETE_FRIEND_RSP = "DelegateDeleteFriendRSP";
	public const string DELEGATE_NAME_SOCIAL_NEW_FRIEND		  = "DelegateNewFriendAdded";
	public const string DELEGATE_NAME_SOCIAL_GET_PC_INFO	  = "DelegateExectueGetPCInfoFromServer";
	
	public const string DELEGATE_NAME_SOCIAL_OPENED_TRADE_WINDOW	= "DelegateOpenedTradeWindow";
	public const string DELEGATE_NAME_SOCIAL_CLOSED_TRADE_WINDOW	= "DelegateClosedTradeWindow";
	
	
	/// <summary>
	/// The value says trade launch while the constant name says trade state. Two sides agree only
	/// on the string value, so that value is what must stay the same.
	/// </summary>
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_STATE		= "DelegateTradeLanuch";
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_NOTICE		= "DelegateTradeLanuchNotice";
	
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_MODIFY_MYSELF	= "DelegateTradeModifyMyselfRSP";
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_MODIFY_OTHER		= "DelegateTradeModifyOtherRSP";
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_LOCK				= "DelegateTradeRspForMyLock";
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_LOCK_OTHER		= "DelegateTradeRspForOtherLock";
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_CONFIM_ERROR		= "DelegateTradeRspForConfimError";
	public const string DELEGATE_NAME_SOCIAL_RSP_TRADE_CONFIM_RESULT	= "DelegateTradeRspForConfimResult";
	
	public const string DELEGATE_NAME_SOCIAL_RSP_ADD_BLOCK	= "DelegateRspOfAddBlock";
	public const string DELEGATE_NAME_SOCIAL_RSP_DELETE_BLOCK	= "DelegateRspOfDeleteBlock";
	
	public const string DELEGATE_NAME_SOCIAL_RSP_GET_GUILD_LIST		= "DelegateRSPGetGuildList";
	public const string DELEGATE_NAME_SOCIAL_RSP_GET_GUILD_Players  	= "DelegateRSPGetGuildPlayers";
	public const string DELEGATE_NAME_SOCIAL_RSP_SOMEONE_APPLY_GUILD    = "DelegateNewUnionApplierNotice";
	/// <summary>
	/// Unlike its neighbours, this value does not start with "Delegate". Anything matching by name
	/// has to use exactly this string.
	/// </summary>
	public const string DELEGATE_NAME_SOCIAL_RSP_GET_APPLIERS  			= "executeDataFromServerOfUnionAppliers";
	public const string DELEGATE_NAME_SOCIAL_RSP_GUILD_COMMON_MSG		= "DelegateRspCommonMsg";
	
	public const string DELEGATE_NAME_STALL_REFRESH_MARKET_UI			= "DelegateRspGetMarketListRefresh";
	public const string DELEGATE_NAME_STALL_REFRESH_STALL_DETAIL		= "DelegateRspGetStallDetailRefresh";
	
	public const string DELEGATE_NAME_SOCIAL_OPENED_STALL_WINDOW	= "DelegateOpenedStallWindow";
	public const string DELEGATE_NAME_SOCIAL_CLOSED_STALL_WINDOW	= "DelegateClosedStallWindow";
	/// <summary>
	/// This constant and the next two use their own name as their value, which keeps the name and
	/// the string in step when searching.
	/// </summary>
	public const string DELEGATE_NAME_SOCIAL_OPENED_CHAR_INFO_AVATAR = "DELEGATE_NAME_SOCIAL_OPENED_CHAR_INFO_AVATAR";
	public const string DELEGATE_NAME_SOCIAL_CLOSED_CHAR_INFO_AVATAR = "DELEGATE_NAME_SOCIAL_CLOSED_CHAR_INFO_AVATAR";
	public const string DELEGATE_NAME_ACTIVITY_REFRESH_AMOUNT = "DELEGATE_NAME_ACTIVITY_REFRESH_AMOUNT";
	
	// Dialog
	public const string DELEGATE_NAME_UPDATE_TASK			= "DelegateUpadteTask";
	/// <summary>
	/// The neighbouring DELEGATE_NAME_UPDATE_TASK value is spelled "DelegateUpadteTask". String
	/// keys compare exactly, so that spelling is the one any match must use.
	/// </summary>
	public const string DELEGATE_NAME_UPDATE_TASK_DESC	= "DELEGATE_NAME_UPDATE_TASK_DESC";
	public const string DELEGATE_NAME_FINISH_TASK			= "DelegateFinishTask";
	public const string DELEGATE_NAME_DIALOG_FINISHED		= "DelegateDialogFinished";
		
	/// <触碰物体....>
	public const string DELEGATE_NAME_TOUCH_NPC 			= "DelegateTouchNpc";
	public const string DELEGATE_NAME_EXIT_TOUCH_NPC 	= "DelegateExitTouchNpc";
	public const string DELEGATE_NAME_TOUCH_OTHERPLAYER 		= "DelegateTouchOtherPlayer";
	public const string DELEGATE_NAME_EXIT_TOUCH_OTHERPLAYER 	= "DelegateExitTouchOtherPlayer";
	
		
	/// <聊天...>
	public const string DELEGATE_NAME_CHAT_RECEIVED		= "DelegateChatReceived";
	public const string DELEGATE_NAME_CHAT_SYSTEM_RECEIVED = "DelegateChatSystemReceived";	
	
	///< 技能快捷栏 ....>
	public const string DELEGATE_NAME_SKILL_BTN_CLICK		= "DELEGATE_NAME_SKILL_BTN_CLICK";

			
		// 活动
	public const string DELEGATE_NAME_INVITE_FRIEND = "DELEGATE_NAME_INVITE_FRIEND";

	public const string DELEGATE_NAME_CUSTOM_COOL_DOWN_AI = "DELEGATE_NAME_CUSTOM_COOL_DOWN_AI";
	public const string DELEGATE_NAME_CUSTOM_ACTIVE_AI = "DELEGATE_NAME_CUSTOM_ACTIVE_AI";

	/// <服务器返回消费结果...>
	public const string DELEGATE_NAME_CONSUME_PRICE_RESULT = "DELEGATE_NAME_CONSUME_PRICE_RESULT";
	public const string DELEGATE_NAME_INTO_PORTAL_SUCCESS = "DELEGATE_NAME_INTO_PORTAL_SUCCESS";
	
	public const string DELEGATE_NAME_PLAYER_UPDATE_BAG = "DELEGATE_NAME_PLAYER_UPDATE_BAG";
	
	public const string DELEGATE_NAME_PLAYER_DEAD = "DELEGATE_NAME_PLAYER_DEAD";
	public const string DELEGATE_NAME_PLAYER_LEVEL_UP = "DELEGATE_NAME_PLAYER_LEVEL_UP";
	
	public const string DELEGATE_NAME_POPUP_WINDOW = "DELEGATE_NAME_POPUP_WINDOW";
	public const string DELEGATE_NAME_SELECT_EQUIP = "DELEGATE_NAME_SELECT_EQUIP";
	public const string DELEGATE_NAME_PK_START =  "DELEGATE_NAME_PK_START";
	#endregion
	
	/// <summary>
	/// DLG_NAME_ constants work like the DELEGATE_NAME_ ones: plain strings compared by value. Most
	/// of the values are short camel-case words, and a few, like this one, repeat the constant name
	/// in upper case.
	/// </summary>
	public const string DLG_NAME_PVP_START = "DLG_NAME_PVP_START";
	public const string DLG_NAME_OPEN_STORE_WINDOW	= "OpenStoreWindow";
	public const string DLG_NAME_ACTIVE_INVITE_BTN	= "ActiveInviteBtn";
	public const string DLG_NAME_TOWER_DEFEND_COLLIDER_PROC	= "TowerOnTriggerEnter";
	public const string DLG_NAME_TOWER_DEFEND_UPDATE_HP	= "TowerUpdateUp";
	public const string DLG_NAME_STAGE_TIME_END = "StageCdEnd";
	public const string GUILD_CHELLENGE_BOSS_END = "GuildBossChallengeEnd";
	public const string DLG_NAME_OPEN_SYNTHESIS_RULE = "OpenSynthesisRule";
	public const string DLG_NAME_OPEN_HELP_DESC = "OpenHelpDescPanel";
	public const string DLG_NAME_ADD_PLAN_ITEM	= "AddPlanItem";
	public const string DLG_NAME_ADD_MAGIC_STONE_ITEM	= "AddMagicStoneItem";
	public const string DLG_NAME_UPDATE_TD_PROGRESS_BAR	= "UpdateTDProgressBar";
	public const string DLG_NAME_SHOW_RECHARGE_WINDOW	= "ShowRechargeWindow";
	public const string DLG_NAME_SHOW_REFINING_WINDOW= "ShowRefiningWindow";
	
	public const string DLG_NAME_SHOW_SKILL_WINDOW_REQ	= "ShowSkillWindow"; //发给服务器请求技能界面	
	
	public const string DLG_NAME_LOGIN_3RD_PARTY_SERVER = "Login3RDPartyServer";
	public const string DLG_NAME_UPDATE_RESOURCE_FINISHED = "UpdateResourceFinished";
	public const string DLG_NAME_LOGIN_OP_SERVER_FINISHED = "LoginOpServerFin";
	public const string DLG_NAME_CHECK_IF_UPDATE = "CheckIfUpdate"; // 是否要更新
	public const string DLG_NAME_BUY_NOTIFY				= "BuyNotify";
	/// <summary>
	/// This value is upper case and lacks the DLG_NAME_ prefix, unlike its camel-case neighbours.
	/// Both the code that sends it and the code that receives it must use this exact spelling.
	/// </summary>
	public const string DLG_NAME_CANCEL_ENTER_PORTAL				= "CANCEL_ENTER_PORTAL";
	public const string DLG_NAME_BIND_ACCOUNT_SUCC = "BindAccountSucc";
	public const string DLG_NAME_MODIFY_PASSWORD_SUCC ="ModifyPasswordSucc";
	public const string DLG_NAME_START_HOOK_LOOP = "StartHookLoop";
	public const string DLG_NAME_UPDATE_HOOK_LOOP_TIME = "UpdateHookLoopTime";
	public const string DLG_NAME_SHOW_IMPR_DIFF = "ShowImpredDiff";
	/// <summary>
	/// Here the value again repeats the constant name, as does DLG_NAME_AUTO_SHOW_FIRSTPAY_WINDOW
	/// below, so the string and the identifier can be searched as one.
	/// </summary>
	public const string DLG_NAME_RECEIVED_HERO_BATTLE_STATUS = "DLG_NAME_RECEIVED_HERO_BATTLE_STATUS";
	public const string DLG_NAME_CLOSE_FROM_CURRENCY	= "CloseFromCurrency";
	public const string DLG_NAME_SHOW_LOGIN_REWARD_QUERY_WINDOW = "ShowLoginRewardQueryWindow";
	public const string DLG_NAME_AUTO_SHOW_FIRSTPAY_WINDOW = "DLG_NAME_AUTO_SHOW_FIRSTPAY_WINDOW";
	
	//新手引导新加的委托
	public const string DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK = "DELEGATE_NAME_TASK_NPC_BEGIN_ATTACK";
	public const string DELEGATE_NAME_TASK_NPC_ATTACK_PLAYER_HP = "DELEGATE_NAME_TASK_NPC_ATTACK_PLAYER_HP";
	public const string DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP = "DELEGATE_NAME_TASK_BEGIN_NEW_MAIN_STEP";
	public const string DELEGATE_NAME_TASK_BOSS_DIALOG_END = "DELEGATE_NAME_TASK_BOSS_DIALOG_END";
	public const string DELEGATE_NAME_TASK_TALK_BEGIN = "DELEGATE_NAME_TASK_TALK_BEGIN";
	public const string DELEGATE_NAME_SYNTHESIS_EQ_RESULT = "DELEGATE_NAME_SYNTHESIS_EQ_RESULT";
	
	/// <summary>
	/// The last key in the class follows the same rule as the rest: two pieces of code connect
	/// through it only when they use the identical string,
	/// "DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT".
	/// </summary>
	public const string DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT = "DELEGATE_NAME_FOLLIS_UPDATE_NEW_AMOUNT";										 
} 
