/*
 * Runs the hall (town) scene and, in part, the battle scene. It caches UI atlases in static
 * fields, sends the scene-entered request on Start, and turns "Network" broadcasts into UI actions
 * through NetWorkMsgProc. Awake registers the live instance for the static Enter*Req wrappers, and
 * OnEnable/OnDisable add and remove the message listeners. Every message except the init-scene one
 * is dropped until that message sets m_isLaunchFinish; handling it also starts the repeating
 * position timer. The m_staBagInWitchWindow setter is shared state that other panels write to say
 * which window is open, and it switches cameras and the joystick to match.
 */
using System.Collections;
using System.Collections.Generic;
using DHScripts;
using UnityEngine;
using Cmd;

public class HallWindowMain : MonoBehaviour
{
	public static Vector3 		m_staHallPlayerAppearPosition = new Vector3(0.0f, 0.0f, 0.0f);
	/// <summary>
	/// Static atlases shared across hall instances; init loads each one only while it is still
	/// null, so a reload of the scene reuses them.
	/// </summary>
	public static UIAtlas		m_staBagBgAtlas 	= null;
	public static UIAtlas		m_staGemAtlas 		= null;
	public static UIAtlas		m_staActFestivalAtlas = null;

	//用于装备Atlas的缓存
	public static Dictionary<int, UIAtlas> m_staEquipmentAtlas = new Dictionary<int, UIAtlas>();

	//用于宠物的Atlas的缓存
	public static Dictionary<int, UIAtlas> m_staPetAndEggAtlas = new Dictionary<int, UIAtlas>();

	/// <summary>
	/// The live hall instance, set in Awake and cleared in OnDestroy; the static Enter*Req wrappers
	/// do nothing while it is null.
	/// </summary>
	public static HallWindowMain mStaHallWindowSelf = null;
	
	/// <summary>
	/// Holds the value m_staBagInWitchWindow had before its latest assignment; OnEnable resets it
	/// to HALL directly, which skips the setter's side effects.
	/// </summary>
	public static E_BagWindow 	m_staBagPreInWitchWindow = E_BagWindow.HALL;
	private static E_BagWindow windowType = HallWindowMain.E_BagWindow.HALL;
	/// <summary>
	/// Every assignment first saves the old value, then updates the battle panel's function buttons
	/// (active only for HALL or E_BAG_BATTLE) before any early return. In town, any value other
	/// than HALL disables the hall camera, refreshes the joystick and stops joystick movement and
	/// task navigation; HALL turns the camera back on and broadcasts ControlParticle. In battle,
	/// HALL, E_BAG_BATTLE and E_BAG_NONE keep the battle camera on, and every other value disables
	/// it.
	/// </summary>
	public static E_BagWindow 	m_staBagInWitchWindow {
		get {
			return windowType;
		}
		set {
			m_staBagPreInWitchWindow = windowType;
			windowType = value;
			if (DHBattleMainPanel.instance != null) {
				DHBattleMainPanel.instance.m_funcBtnActive = (windowType == E_BagWindow.HALL || windowType == E_BagWindow.E_BAG_BATTLE);
			}
			//都不是得话，设置camera=false
			if (DHMain.currentSceneType == DHSceneType.eTown)
			{
				// The window type is already stored at this point, so returning here only skips
				// the camera and joystick switching.
				if (mStaHallWindowSelf == null || hallMainCamera == null)
					return ;
				if(windowType != E_BagWindow.HALL)
				{
					hallMainCamera.enabled = false;
					if (DHMain.m_joyStick != null)
					{
						DHMain.m_joyStick.Refresh(false);
					}
					DHMain.playerFunction.StopMoveByJoystick();
					DHMain.playerFunction.IsTaskNavi = false;
				}
				else
				{
					if (windowType == E_BagWindow.HALL || windowType == E_BagWindow.E_BAG_NONE)
					{
						hallMainCamera.enabled = true;
						// 开启粒子系统
						Messenger.Broadcast("ControlParticle");
					}
				}
			}
			else if (DHMain.currentSceneType == DHSceneType.eBattle)
			{
				if (BattleWindowMain.battleMainCamera == null)
					return ; //返回主城不会再开启the cam
				if(windowType != E_BagWindow.HALL && windowType != E_BagWindow.E_BAG_BATTLE && windowType != E_BagWindow.E_BAG_NONE)
				{
					BattleWindowMain.battleMainCamera.enabled = false;
					if (DHMain.m_joyStick != null)
					{
						DHMain.m_joyStick.Refresh(false);
					}
					DHMain.playerFunction.StopMoveByJoystick();
					DHMain.playerFunction.IsTaskNavi = false;
				}
				else
				{
					if (windowType == E_BagWindow.HALL || windowType == E_BagWindow.E_BAG_NONE || windowType == E_BagWindow.E_BAG_BATTLE)
					{
						BattleWindowMain.battleMainCamera.enabled = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// True between OnEnable and OnDisable of the hall instance.
	/// </summary>
	public static bool IsActive()
	{
		return mIsActive;
	}
	
	public GameObject m_battleButton;
	
	public GameObject m_mainUIPanel;

	public DHScene m_scene;

	public bool m_isInitDone;

	/// <summary>
	/// Gate for NetWorkMsgProc; it stays false until the first init-scene message is fully handled.
	/// </summary>
	private bool m_isLaunchFinish;

	private GameObject m_playerHpBar;

	[HideInInspector]
	private static Camera m_hallMainCamera = null;
	
	/// <summary>
	/// This class only ever sets this to true, from the first storage response; after that
	/// EnterStorageWindowReqInternal opens the storage window without sending a request.
	/// </summary>
	public static bool 	m_bCanOpenStorageNow = false; //基地仓库是否可已打开
	
	public static bool	m_bCanOpenSkillWindowNow = false;
	
	/// <summary>
	/// The values that m_staBagInWitchWindow records; the setter treats HALL as the plain hall
	/// view, with its camera enabled.
	/// </summary>
	public enum E_BagWindow
	{
		E_BAG_NONE,
		E_BAG_STORAGE,
		E_BAG_CHARACTER,
		E_BAG_STORE,
		E_BAG_BATTLE,
		E_BAG_IMPROVEMENT,
		E_BAG_SYNTHESIS,
		E_BAG_SKILL,
		E_BAG_TRADE,
		E_BAG_SOCIAL,
		HALL,
		E_BAG_INLAY,
		E_BAG_STALL,
		E_BAG_CHAT,
		E_WORLD_MAP,
		E_JJC,
		E_Activity,
		E_REWARD,
		E_OtherDetail,
		E_RECHARGE,
		E_RANK,
		E_SYSTEM_SETTING,
		E_BAG_SALVAGE,
		E_BAG_INHERIT,
		E_Follis,
		E_LIVENESS,
		E_REFINING,
		E_CLEAN_ATTR,
		E_WORLDBOSS,
		E_HERO_BATTLE,
		E_EXCHANGE,
		E_RECHARGE_ACTIVITY,
		E_PET,
		E_EQUIPMENT,
		E_JJC_HONOR_SHOP,
		E_TOWER,
		E_GUILD,
		E_LORDLAND,
		E_SHEN_QI,
		E_MO_ZUN,
		E_BAG_MAX,
	}


	
	// --脚本函数-----------------------------------------------
	private ArrayList m_characterList = new ArrayList();
	
	/// <summary>
	/// Backing flag for IsActive.
	/// </summary>
	private static bool mIsActive = false;

	/// <summary>
	/// Called from Start. It loads the shared atlases and icon caches, listens for LeaveScene,
	/// clears the team list and picks up the UI root's panel references. It then disables UI touch.
	/// </summary>
	void init()
	{
		DHMain.send2008 = false;
		if (HallWindowMain.m_staBagBgAtlas == null)
			HallWindowMain.m_staBagBgAtlas 
				= Resources.Load("Atlas/bag/BagBg Atlas", typeof(UIAtlas)) as UIAtlas;
		initEquipmentIconAtlas();

		if (HallWindowMain.m_staGemAtlas == null)
			HallWindowMain.m_staGemAtlas 
				= Resources.Load("Atlas/bag/Gem Atlas", typeof(UIAtlas)) as UIAtlas;

		if (HallWindowMain.m_staActFestivalAtlas == null)
			HallWindowMain.m_staActFestivalAtlas
				= Resources.Load("Atlas/bag/ActivityAndFestival Atlas", typeof(UIAtlas)) as UIAtlas;

		Messenger.AddListener("LeaveScene", EnterInstanceMapWindow);
		TeamWindowMain.TeamerListClear();
		// Reuses the shared HallUserController if one exists; otherwise it adds one to this
		// GameObject, so NetWorkMsgProc always has a controller.
		userController = HallUserController.sharedInstance();
		if (userController == null)
		{
			userController = gameObject.AddComponent<HallUserController>();
		}
		if (DHUIRootSingleton.instance != null)
		{
			m_mainUIPanel = DHUIRootSingleton.instance.m_mainUIPanel;
			m_playerHpBar = DHUIRootSingleton.instance.m_playerHpBar;
		}
		DHUIRootSingleton.uiTouchEnable(false);
	}

	/// <summary>
	/// Probes numbered icon bundles starting at 1. For each index that is not cached, it tries the
	/// path under DHMacro.dataPath, falls back to Application.dataPath when that file does not
	/// exist, and takes the UIAtlas from the bundle's main asset. Each loop stops at the first
	/// index that yields no atlas.
	/// </summary>
	public static void initEquipmentIconAtlas()
	{
		int EquipmentId = 1;
		UIAtlas atlas = null;
		while (true){
			atlas = null;
			if (!m_staEquipmentAtlas.ContainsKey(EquipmentId)) {
				string path = DHMacro.dataPath + "/Icons/EquipAtlas" + EquipmentId + ".assetbundle";
				if (!System.IO.File.Exists(path))
				{
					path = Application.dataPath+"/Icons/EquipAtlas" + EquipmentId + ".assetbundle";
				}
				AssetBundle ab = AssetBundle.CreateFromFile(path);
				GameObject o = null;
				if( ab != null ){
					o =ab.mainAsset as GameObject;
				}
				if (o != null)
				{
					atlas = o.GetComponent<UIAtlas>();					
				}
				if (atlas != null) {
					m_staEquipmentAtlas.Add(EquipmentId , atlas);
				}
			} else {
				atlas = m_staEquipmentAtlas[EquipmentId];
			}
			// The counter is incremented before the null check, so after the break it is one past
			// the failed index.
			EquipmentId++;
			if (atlas == null) {
				break;
			}
		}

		// 宠物的ICON也使用装备的方式来加载
		atlas = null;
		// The pet loop continues from the counter the equipment loop left. For example, if
		// EquipAtlas1 to EquipAtlas3 load and index 4 fails, EquipmentId is 5 here, so probing
		// starts at PetAtlas5.
		while (true){
			atlas = null;
			if (!m_staPetAndEggAtlas.ContainsKey(EquipmentId)) {
				string path = DHMacro.dataPath + "/Icons/PetAtlas" + EquipmentId + ".assetbundle";
				if (!System.IO.File.Exists(path))
				{
					path = Application.dataPath+"/Icons/PetAtlas" + EquipmentId + ".assetbundle";
				}
				AssetBundle ab = AssetBundle.CreateFromFile(path);
				GameObject o = null;
				if( ab != null ){
					o =ab.mainAsset as GameObject;
				}
				if (o != null)
				{
					atlas = o.GetComponent<UIAtlas>();					
				}
				if (atlas != null) {
					m_staPetAndEggAtlas.Add(EquipmentId, atlas);
				}
			} else {
				atlas = m_staPetAndEggAtlas[EquipmentId];
			}
			EquipmentId++;
			if (atlas == null) {
				break;
			}
		}
	}

	/// <summary>
	/// Maps a suit id to a bundle index. Ids up to 8 use bundle 1, and higher ids use blocks of 7
	/// from 2 upward, with integer division: 9 and 15 give 2, and 16 gives 3. A loaded atlas is
	/// cached; a failed load returns null without caching, so the next call tries the file again.
	/// </summary>
	public static UIAtlas getEquipmentIconAtlas(int suitId)
	{
		int EquipmentId = 1;
		if (suitId > 8) {
			EquipmentId = (suitId - 9) / 7 + 2;
		}
		if (m_staEquipmentAtlas.ContainsKey(EquipmentId)) {
			return m_staEquipmentAtlas[EquipmentId];
		}
		UIAtlas atlas = null;
		string path = DHMacro.dataPath + "/Icons/EquipAtlas" + EquipmentId + ".assetbundle";
		if (!System.IO.File.Exists(path))
		{
			path = Application.dataPath+"/Icons/EquipAtlas" + EquipmentId + ".assetbundle";
		}
		AssetBundle ab = AssetBundle.CreateFromFile(path);
		GameObject o = null;
		if( ab != null ){
			o =ab.mainAsset as GameObject;
		}
		if (o != null)
		{
			atlas = o.GetComponent<UIAtlas>();					
		}
		if (atlas != null) {
			m_staEquipmentAtlas.Add(EquipmentId , atlas);
			return atlas;
		} else {
			return null;
		}
	}
	/// <summary>
	/// Uses the last three digits of the icon id and groups them in blocks of 50. 2051 gives 51,
	/// then 50/50+1 = 2; 2050 gives 1. For 2000, (0-1)/50 truncates to 0 in C#, so the result is
	/// also 1. It caches and retries the same way as getEquipmentIconAtlas.
	/// </summary>
	public static UIAtlas getPetIconAtlas(int iconId)
	{
		int EquipmentId = iconId % 1000;
		EquipmentId = (EquipmentId - 1) / 50 + 1;
		if (m_staPetAndEggAtlas.ContainsKey(EquipmentId)) {
			return m_staPetAndEggAtlas[EquipmentId];
		}
		UIAtlas atlas = null;
		string path = DHMacro.dataPath + "/Icons/PetAtlas" + EquipmentId + ".assetbundle";
		if (!System.IO.File.Exists(path))
		{
			path = Application.dataPath+"/Icons/PetAtlas" + EquipmentId + ".assetbundle";
		}
		AssetBundle ab = AssetBundle.CreateFromFile(path);
		GameObject o = null;
		if( ab != null ){
			o =ab.mainAsset as GameObject;
		}
		if (o != null)
		{
			atlas = o.GetComponent<UIAtlas>();					
		}
		if (atlas != null) {
			m_staPetAndEggAtlas.Add(EquipmentId , atlas);
			return atlas;
		} else {
			return null;
		}
	}

	/// <summary>
	/// cancel by user from storage window
	/// </summary>
	private bool openStorageCancelByUser;
	/// <summary>
	/// Passed as the cancel callback of the storage waiting window; the flag makes NetWorkMsgProc
	/// ignore the storage response that arrives later.
	/// </summary>
	private void CancelStorageWindowReq()
	{
		openStorageCancelByUser = true;
	}

	/// <summary>
	/// cancel by user from skill window
	/// </summary>
	private bool openSkillCancelByUser;
	/// <summary>
	/// Cancel callback of the skill waiting window; it makes NetWorkMsgProc skip the later
	/// skill-list response.
	/// </summary>
	private void CancelSkillWindowReq()
	{
		openSkillCancelByUser = true;
	}
	
	/// <summary>
	/// Runs before Start. It clears the finished-loading flag, registers this instance, builds the
	/// world map parser once per process and unloads enemy asset bundles.
	/// </summary>
	void Awake()
	{
		DHAppManager.m_isFinishLoading = false;
		mStaHallWindowSelf = this;
		if (InstanceMapWindowMain.mStaInstanceXmlParser == null)
		{
			InstanceMapWindowMain.mStaInstanceXmlParser
				= new DHInstanceXmlParser("WorldMapInfo/WorldMap");
		}
		DHCharacterFactory.UnloadEnemyAssetBundle();
	}
	
	/// <summary>
	/// Reward info from the auto-show reward response; read later by ShowLoginRewardQueryWindow and
	/// ShowRewardWindow.
	/// </summary>
	private Cmd.HallRspForGetNormalRewardInfo m_RewardInfo;
	/// <summary>
	/// Set during init-scene when no bulletin window was opened. The reward response only shows the
	/// login reward query immediately when this is set; otherwise the query waits for the
	/// ShowLoginRewardQueryWindow broadcast.
	/// </summary>
	private bool m_DontHaveBulletin = false;
	
	// Use this for initialization
	void Start()
	{
		// Must run before the request below and the later message handling, because it creates
		// userController and the panel references.
		init();
		
		// 打开地图界面后，发送必要的打开场景请求
		Cmd.SystemEnteredScene req = new SystemEnteredScene();
		req.d_lv = 1;    // D-level enter battle map, equals "1".
		// The server uses this id and the scene type cast to int to identify the scene the client
		// reports as entered.
		req.id = DHMain.m_currentSceneInfo.sceneId;
		req.mode = 1;    // enter battle alone, equals "1"
		req.type = (int)DHMain.currentSceneType;
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_SYSTEM_ENTERED_SCENE, req);
		
		// 战斗中迫切需要播放的提示：强化提升30、宠物出战15
		DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.HALL);

		DHBattleMainPanel.UnactiveNpcChatBtn();
		
		// The kick flag is consumed here, so the popup appears only once.
		if(DHMain.isKickByOthers)
		{
			DHMain.isKickByOthers = false;
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(""));
		}
		BattleWindowMain.mTeamersCidList.Clear();

		DHLivenessWindow.ClickHelpOtherButton = false;

		// A pending return to battle keeps the hook loop running; the init-scene handler then
		// resumes it through delayBackToBattle.
		if (!DHHookLoop.m_needBackToBattle && DHHookLoop.IsStarted) {
			DHHookLoop.StopHookLoop();
		}
		DHMagicSystem.ResetMozunPlayer();
	}
	
	/// <summary>
	/// Each listener added here is removed in OnDisable, so disabling and re-enabling the object
	/// does not register a handler twice.
	/// </summary>
	void OnEnable() 
	{
		Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);

		Messenger.AddListener("ShowLoginRewardQueryWindow", ShowLoginRewardQueryWindow);
		Messenger.AddListener("DLG_NAME_AUTO_SHOW_FIRSTPAY_WINDOW", ShowFirstPayOrSalesPrompt);


		mIsActive = true;

		m_staBagPreInWitchWindow = E_BagWindow.HALL;

		if(DHCharPanel.Self != null)
		{
			DHCharPanel.Self.ResetPVPStateProtected();
		}
	}


	
	void OnDisable() 
	{
		Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);

		Messenger.RemoveListener("ShowLoginRewardQueryWindow", ShowLoginRewardQueryWindow);
		Messenger.RemoveListener("DLG_NAME_AUTO_SHOW_FIRSTPAY_WINDOW", ShowFirstPayOrSalesPrompt);

		mIsActive = false;
		
	}

	/// <summary>
	/// Runs only once per auto-show flag, because the flag is cleared before sending. When
	/// m_firstPayStatus is not 2 it sends a raw command with a 0 payload; otherwise it requests
	/// promotion shop info with open_type 1. Both paths open the waiting window first.
	/// </summary>
	void ShowFirstPayOrSalesPrompt()
	{
		//////////////登录显示首冲促销界面
		if (DHAppManager.mStaAutoShowFirstPay)
		{
			DHAppManager.mStaAutoShowFirstPay = false;
			if (DHMain.m_firstPayStatus != 2)
			{
				DHUtils.OpenHalfWaitingWindow();
				DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5951, 0);
			}
			else
			{
				// 请求促销信息
				DHUtils.OpenHalfWaitingWindow();
				OpenPromotionShopRequest req = new OpenPromotionShopRequest();
				req.open_type = 1;
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_PROMOTIONSHOP_OPENPROMOTIONSHOP_REQUEST_10101, req);
			}
			
		}
	}
	
	/// <summary>
	/// Confirm callback of the login reward query; it opens the reward window with the stored
	/// m_RewardInfo.
	/// </summary>
	void ShowRewardWindow()
	{
		GameObject go = GameObject.Find("MainPanel");
		if(go != null)
		{
			DHBattleMainPanel battleUI = go.GetComponent<DHBattleMainPanel>();
			battleUI.EnterRewardWindow(m_RewardInfo);
		}
	}


	/// <summary>
	/// Shows the login reward query window.
	/// 登录领奖提示窗口，因为有滑动框，设置的大一些，这样才清晰。
	/// </summary>
	void ShowLoginRewardQueryWindow()
	{
        // Looks for the first entry with rewardType 1 and state 1. If one exists, it opens the
        // query with ShowRewardWindow as the confirm callback and ShowFirstPayOrSalesPrompt as the
        // third callback, then returns. Otherwise it goes straight to the first-pay prompt.
        if (m_RewardInfo != null && m_RewardInfo.infoArr != null)
        {
            int count = 0;
            int length = m_RewardInfo.infoArr.Count;
            bool bCanLogin = false;
            for (int i = 0; i < length; i++)
            {
                RewardInfo reInfo = m_RewardInfo.infoArr[i];
                if (reInfo.rewardType == 1)
                {
                    if (reInfo.state == 1)
                    {
                        bCanLogin = true;
                        break;
                    }
                }
            }
            if (bCanLogin)
            {
                DHUtils.OpenQueryCheckBoxWindow(
                    ShowRewardWindow,
                    null,
                    ShowFirstPayOrSalesPrompt,
                    Localization.GetValue("TIP"),
                    Localization.GetValue("ENTER_LOGIN_REWARD_TIP"),
                    false,
                    false,
                    true);

                return;
            }
        }
		ShowFirstPayOrSalesPrompt();
	}

	/// <summary>
	/// 保证第一次Get这个camera的时候没有null
	/// </summary>
	public static Camera hallMainCamera {
		// Caches Camera.main on first use. A destroyed cached camera compares equal to null in
		// Unity, so it is fetched again.
		get {
			if (m_hallMainCamera == null)
			{
				m_hallMainCamera = Camera.main;
			}
			return m_hallMainCamera;
		}
	}

	/// <summary>
	/// Stops the position timer before the instance disappears and clears the finished-loading flag
	/// so the next scene starts from false.
	/// </summary>
	private void OnDestroy()
	{
		mStaHallWindowSelf = null;
		DHMain.m_timerManager.StopTimer(SendPosToServer);
		// 这样可以避免一些残留问题，比如我们在杀死所有敌人或者移动终点的时候客户端不触发TaskWalk事件
		DHAppManager.m_isFinishLoading = false;
		if( DHMain.playerFunction != null )
            DHMain.playerFunction.quitScene();

	}

	/// <summary>
	/// Bound to the LeaveScene broadcast in init; it stops position updates before switching
	/// scenes.
	/// </summary>
	public void EnterInstanceMapWindow()
	{
		// 也可以不Stop，我们是Destroy的DHMain上的TimerManager
		DHMain.m_timerManager.StopTimer(SendPosToServer);
		DHMain.App.swtichToNextScene();
	}
	
	/// <summary>
	/// Setting the window type after showing the bag runs the setter, which disables the town
	/// camera and stops movement.
	/// </summary>
	public void EnterCharacterBagWindow()
	{
		if (m_mainUIPanel != null)
		{
			DHBattleMainPanel battleUI = m_mainUIPanel.GetComponent<DHBattleMainPanel>();
			if (battleUI != null)
			{
				battleUI.ShowCharacterBagWindow();
				m_staBagInWitchWindow = E_BagWindow.E_BAG_CHARACTER;
			}
		}
	}
	
	//进入仓库界面请求,必须等返回的请求
	public void EnterStorageWindowReqInternal()
	{
		// The first open needs a server round trip. The cancel flag is reset so that a cancel from
		// an earlier attempt does not suppress this response, and CancelStorageWindowReq is handed
		// to the waiting window as its cancel callback.
		if (!m_bCanOpenStorageNow)
		{
			// send request
			HallOpenStorage req = new HallOpenStorage();
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_OPEN_STORAGE, req);
			openStorageCancelByUser = false;

			// show waiting before backend responds
			DHUtils.OpenHalfWaitingWindow(null, CancelStorageWindowReq, 10);
		}
		else
		{
			// Once the server has allowed storage, the window opens directly and the window type
			// is recorded.
			GameObject go = GameObject.Find("MainPanel");
			if(go != null)
			{
				DHBattleMainPanel battleUI = go.GetComponent<DHBattleMainPanel>();
				battleUI.ShowStorageBagWindow();
				m_staBagInWitchWindow = E_BagWindow.E_BAG_STORAGE;
			}
		}
	}

	//进入仓库界面请求,必须等返回的请求
	public static void EnterStorageWindowReq()
	{
		// Static entry point for other panels; it does nothing if no hall instance exists.
		if (mStaHallWindowSelf != null)
			mStaHallWindowSelf.EnterStorageWindowReqInternal();
	}

	//进入领地界面请求
	public void EnterLordLandWindowReqInternal()
	{
		// The response arrives as E_LC_MSG_RSP_ENTER_UNIONLAND, where NetWorkMsgProc closes this
		// waiting window.
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_REQ_ENTER_UNIONLAND, 0);
		DHUtils.OpenHalfWaitingWindow(string.Empty);
	}
	
	//进入技能界面请求,必须等返回的请求
	public void EnterSkillWindowReqInternal()
	{
		// send request
		HallSkillList req = new HallSkillList();
		// The reply is handled in the E_LC_MSG_HALL_RSP_FOR_SKILL_LIST branch. The cancel flag is
		// cleared so that only a cancel made during this wait can suppress that reply.
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOR_SKILL_LIST, req);
		openSkillCancelByUser = false;
		
		// show waiting before backend responds
		DHUtils.OpenHalfWaitingWindow(null, CancelSkillWindowReq, 10);
	}
	
	//进入领地界面
	public static void EnterLordLandReq()
	{
		if (mStaHallWindowSelf != null)
			mStaHallWindowSelf.EnterLordLandWindowReqInternal();
	}

	//进入技能界面请求,必须等返回的请求
	public static void EnterSkillWindowReq()
	{
		if (mStaHallWindowSelf != null)
			mStaHallWindowSelf.EnterSkillWindowReqInternal();
	}

	// 用于客户端显示一些错误提示
	public void CreatePopupWindow(string text)
	{
		DHUtils.OpenPopupWindow(text);
	}
	
	//回购列表请求
	//必须等返回的请求
	public static void GetBuyBackListReq()
	{
		// Shows the waiting window before sending the buy-back list request.
		DHUtils.OpenHalfWaitingWindow();
		HallGetBuyBackList req = new HallGetBuyBackList();
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_HALL_REQ_FOR_BUY_BACK_LIST, req);
	}

	/// <summary>
	/// The last position sent to the server; it starts at the origin, so the first tick sends the
	/// position unless the player is within 0.05 of the origin.
	/// </summary>
	Vector3 lastPosition = new Vector3(0, 0, 0);
	/// <summary>
	/// Called repeatedly by the timer that the init-scene handler starts. Local x and z are sent as
	/// x and y, and only after a move of at least 0.05 on either axis. From (1,0,1), a move to
	/// (1.03,0,1.04) sends nothing, while (1.06,0,1) sends and becomes the new lastPosition.
	/// </summary>
	private void SendPosToServer()	//发送位置信息
	{
		BattleCharacterPosition req = new BattleCharacterPosition();
		req.cid = DHMain.playerFunction.cid;
		Position p = new Position();
		float subX = DHMain.playerFunction.T_transform.localPosition.x - lastPosition.x;
		float subY = DHMain.playerFunction.T_transform.localPosition.z - lastPosition.z;
		if( !( Mathf.Abs( subX ) < 0.05 && Mathf.Abs(subY) < 0.05 ) ){
			lastPosition= DHMain.playerFunction.T_transform.localPosition;
			p.x = DHMain.playerFunction.T_transform.localPosition.x;
			p.y = DHMain.playerFunction.T_transform.localPosition.z;
			req.pos = p;
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MESSAGE_TYPE_BATTLE_CHARACTER_POSITION, req);
		}
	}

	/// <summary>
	/// 做测试用的：给自己设置测试值过去
	/// 要在把自己夹进控制器中
	/// </summary>
	/// <param name="resId">Res identifier.</param>
	private void testOtherMozunPlayer(long cid, int resId)
    {
		// Derives the second resource id by adding 1000; for example, resId 5 becomes 1005.
		Debug.Log("testOtherMozunPlayer: cid=" + cid + ", resId=" + resId);
        int resId2 = resId + 1000;
		userController.changeMozunUser(cid, resId, resId2);
    }


	/// <summary>
	/// Set in init; receives every other-player update message.
	/// </summary>
	HallUserController	userController;
	UIFilledSprite hpSprite;

	/// <summary>
	/// Dispatches on msgType cast to E_CMD, and each branch deserializes the protobuf payload into
	/// a fresh message object.
	/// </summary>
	void NetWorkMsgProc(MsgNode node)
	{
		MsgNode.E_CMD	id = ((MsgNode.E_CMD)node.msgType);
		// Until the scene has been initialised, every message except the init-scene one is
		// discarded.
		if (id != MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE && !m_isLaunchFinish)
			return;
		
		if (MsgNode.E_CMD.E_LC_MESSAGE_TYPE_HALL_UPDATE_OTHER_PLAYER == id)
		{
			Cmd.HallUpdateOthers OtherPlayerInfo = new HallUpdateOthers();
			DHAppManager.ProtoBufDeserialize<Cmd.HallUpdateOthers>(OtherPlayerInfo, node.msg);
			userController.executeNewMsg(OtherPlayerInfo);
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_STORAGE)
		{
			// Only the first response that arrives without a cancel opens storage; after that the
			// flag is true and later responses are ignored here.
			if (m_bCanOpenStorageNow == false && !openStorageCancelByUser)
			{
				m_bCanOpenStorageNow = true;
				DHUtils.CloseHalfWaitingWindow();
				GameObject go = GameObject.Find("MainPanel");
				if(go != null)
				{
					DHBattleMainPanel battleUI = go.GetComponent<DHBattleMainPanel>();
					battleUI.ShowStorageBagWindow();
				}
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SKILL_LIST)
		{
			if (!openSkillCancelByUser)
			{
				HallRspForSkillList SkillList = new HallRspForSkillList();
				DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSkillList>(SkillList, node.msg);

				// CLIENT收到GS返回的验证时间，去掉等待界面
				DHUtils.CloseHalfWaitingWindow();
				if (DHBattleMainPanel.instance != null)
				{
					DHBattleMainPanel.instance.ShowSkillWindow(SkillList);
				}
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SKILL_EQUIP)
		{
		}
		else if (MsgNode.E_CMD.E_LC_MSG_SYSTEM_SHOW_PORTAL == id)
		{
			SystemDisplayPortals msg = new SystemDisplayPortals();
			DHAppManager.ProtoBufDeserialize<Cmd.SystemDisplayPortals>(msg, node.msg);
			// Each portal in the message becomes a portal object in the current scene.
			foreach(Cmd.Portal p in msg.portal_arr)
			{
				m_scene.createPortal(p);
			}
		}
		else if (MsgNode.E_CMD.E_LC_MSG_SYSTEM_INIT_SCENE == id)	//初始化场景
		{
			// The init-scene message is processed only once per hall instance.
			if (!m_isLaunchFinish)
			{
				if (DHTutorial01.cachedPlayer != null) {
					DHTutorial01.RevertPlayer();
				}
				if (DHMain.playerFunction)
				{
					DHMain.playerFunction.hp = DHMain.playerFunction.HpMax;
				}
				// Returning here leaves m_isLaunchFinish false, so other messages are still
				// dropped while the coroutine re-enters battle after its delay.
				if (DHHookLoop.m_needBackToBattle && DHHookLoop.IsStarted)
				{
					StartCoroutine(delayBackToBattle());
					return;
				}
				SystemInitScene sceneInfo = new SystemInitScene();
				DHAppManager.ProtoBufDeserialize<Cmd.SystemInitScene>(sceneInfo, node.msg);
				
				// Set before scene parsing, so messages arriving during the rest of this setup are
				// accepted.
				m_isLaunchFinish = true;

				m_scene.parseSceneInfo(sceneInfo);
				
				if (DHMain.playerFunction)
				{
					// The server's 2D position maps to world x and z, with the player placed at
					// height 0.1.
					DHMain.playerFunction.enterScene(new Vector3(sceneInfo.pos.x, 0.1f, sceneInfo.pos.y));
					
					DHMain.playerFunction.UpdatePlayerData(sceneInfo.player);
				}

				// Repeating timer at the server-given interval; OnDestroy and
				// EnterInstanceMapWindow stop it.
				DHMain.m_timerManager.StartTimer(SendPosToServer, (float)sceneInfo.positionInterval, true);

				// 这个地方，Start()中可能在Init之前运行，在GetBagData中添加了AutoBattle时因为PlayerPanel没有及时初始化会报错，所以我们加一个标志位
				DHAppManager.m_isFinishLoading = true;

				// ##处理主线任务寻路
				DHTaskManager.wannaExecuteMainTaskWhenInitScene();

				// 公告在InitScene里做的判断
				if (DHAppManager.mStaPopupBulletin != null && DHMain.playerFunction.GetLv() >= 5)
				{
					// A non-empty list opens the bulletin window. An empty list, a missing list or
					// a level below 5 sets m_DontHaveBulletin instead. The list is cleared after
					// use, so the bulletin is shown at most once per list received.
					if (DHAppManager.mStaPopupBulletin.Count > 0)
					{
						DHUtils.CreateBulletinWindow(DHAppManager.mStaPopupBulletin);
					}
					else
					{
						m_DontHaveBulletin = true;
					}
					DHAppManager.mStaPopupBulletin = null;
				}
				else {
					m_DontHaveBulletin = true;
				}
				
				// [新手引导] 发送请求的CMD地方未修改
				DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_LIVENESS_REQ_GET_INFO, new GetLivenessInfo());
				// Forwards the remaining PK time to whatever listens for the hero battle status.
				Messenger.Broadcast<int>("DLG_NAME_RECEIVED_HERO_BATTLE_STATUS", sceneInfo.pk_remain_time);
                
				// The login reward info is requested only while the auto-show flag is set; the
				// reply is handled in the 5830 branch below.
				if (DHAppManager.mStaAutoShowLoginReward)
				{
					HallGetNormalRewardInfo req = new HallGetNormalRewardInfo();
					DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_HALL_GET_NORMAL_REWARD_INFO_5820, req);
				}
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_NORMAL_REWARD_INFO_5830)
		{
			// When auto-show is on, the flag is consumed and the info stored, and the query is
			// shown now only if no bulletin was opened and the level is at least 5. Without
			// auto-show, the reply opens the reward window directly.
			DHUtils.CloseHalfWaitingWindow();
			HallRspForGetNormalRewardInfo rewardInfo = new HallRspForGetNormalRewardInfo();
			DHAppManager.ProtoBufDeserialize<Cmd.HallRspForGetNormalRewardInfo>(rewardInfo, node.msg);
			
			if (DHAppManager.mStaAutoShowLoginReward) // 自动登陆打开登陆领奖
			{
				DHAppManager.mStaAutoShowLoginReward = false;
				m_RewardInfo = rewardInfo;
				if (m_DontHaveBulletin && DHPlayer.GetLvEx() >= 5)
				{
					m_DontHaveBulletin = false;
                    ShowLoginRewardQueryWindow();
				}
			}
			else
			{
				GameObject go = GameObject.Find("MainPanel");
				if(go != null)
				{
					DHBattleMainPanel battleUI = go.GetComponent<DHBattleMainPanel>();
					battleUI.EnterRewardWindow(rewardInfo);
				}
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_RECHARGE_INFO_9510)
		{
			// [新手引导] Client收到系统充值信息
			if(m_staBagInWitchWindow == E_BagWindow.E_RECHARGE)
				return;
			//缺少错误码，可能是后台的bug导致，先只判断是否有充值数据，没有则不打开
			DHUtils.CloseHalfWaitingWindow();
			// If the recharge window is already open, the branch returns before closing the
			// waiting window or parsing. An empty VIP list shows an error dialog instead of a
			// window.
			SystemRechargeInfo rechargeInfo = new SystemRechargeInfo();
			DHAppManager.ProtoBufDeserialize<Cmd.SystemRechargeInfo>(rechargeInfo, node.msg);
			
			if (rechargeInfo.vipArr != null && rechargeInfo.vipArr.Count > 0)
			{
				GameObject go = GameObject.Find("MainPanel");
				if(go != null)
				{
					DHBattleMainPanel battleUI = go.GetComponent<DHBattleMainPanel>();
					if (battleUI != null)
					{
						if (DHBattleMainPanel.mStaIsEnterRechargeWindow)
						{
							battleUI.ShowRechargeWindow(rechargeInfo);
						}
						else
						{
							battleUI.ShowVipWindow(rechargeInfo);
						}
					}
				}
			}
			else
			{
				DHUtils.OpenCommonDialog("ERROR 2008");
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_LIVENESS_RSP_GET_INFO)
		{
			// CLIENT收到GS返回的主界面活跃度信息，并处理
			RspGetLivenessInfo rsp = new RspGetLivenessInfo();
			// The lists are stored before the available reward is recalculated, and the update
			// broadcast comes last, so listeners read the new totals.
			DHAppManager.ProtoBufDeserialize<Cmd.RspGetLivenessInfo>(rsp, node.msg);
			
			DHLivenessWindow.m_livenessList = rsp.livenessInfo;
			DHLivenessWindow.m_rewardList = rsp.liveReward;
			DHLivenessWindow.CaculateAvailableReward();
			
			Messenger.Broadcast("LivenessAmountUpdate");
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD_INFO)
		{
			DHUtils.CloseHalfWaitingWindow();
			DHUtils.DestroyFadeOutPopupWindow();
			// Closes the waiting window and fade popup before parsing; the info is applied only if
			// the first-pay window currently exists.
			HallRspForGetFirstRechargeRewardInfo msg = new HallRspForGetFirstRechargeRewardInfo();
			DHAppManager.ProtoBufDeserialize<Cmd.HallRspForGetFirstRechargeRewardInfo>(msg, node.msg);
			
			DHFirstPayWindow win = DHFirstPayWindow.Self;
			
			if (win != null)
				win.SetInfo(msg);
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_RSP_WORLDBOSS_START)
		{
			// A positive remaining time keeps the smaller of the two values: with 120 left and a
			// message of 60 it becomes 60, and with 30 left it stays 30. If the remaining time is
			// zero or less, it takes the message value.
			DHBattleHallUI battleHallUI = DHBattleHallUI.shared();
			WorldBossBroadcast msg = new WorldBossBroadcast();
			DHAppManager.ProtoBufDeserialize<Cmd.WorldBossBroadcast>(msg, node.msg);
			
			if (DHBattleHallUI.shared().RemainWorldBossTime > 0)
			{
				if (DHBattleHallUI.shared().RemainWorldBossTime > msg.startSecond)
				{
					DHBattleHallUI.shared().RemainWorldBossTime = msg.startSecond;
				}
			}
			else
			{
				DHBattleHallUI.shared().RemainWorldBossTime = msg.startSecond;
			}
			if(msg.startSecond < 0 && BattleWindowMain.Self != null)//小于0的时候说明开始的声音，强制排除小怪
			{
				BattleWindowMain.Self.KillAllEnemy(true);
			}
			if(msg.startSecond == 0)
			{
				battleHallUI.lblWorldBossTime.text = Localization.GetValue("WORLDBOSS_ACTIVITY_BUTTON_LABEL");
				battleHallUI.worldBossBtnFire.CreateFire();
				Messenger.Broadcast("WorldBossStart");
				// 小于0表示服务器在检查玩家是否能进入，为了防止最后一秒进入地图判断玩家是否可以进入世界boss了，所以在界面上给tip
				if (DHSocialPopupWindowCtr.instance != null && DHMain.currentSceneType == DHSceneType.eTown
				    && m_staBagInWitchWindow != E_BagWindow.E_WORLDBOSS
				    && !DHWorldBossData.Instance.tipEnterWorldboss
				    && DHMain.playerFunction.GetLv() >= 20)
				{
					// Setting the flag makes the start tip appear only once until something else
					// clears it.
					DHWorldBossData.Instance.tipEnterWorldboss = true;
					DHSocialPopupWindowCtr.instance.delegateWorldBossBeginNotify(string.Format(Localization.GetValue("WORLDBOSS_ACTIVITY_START_TIP_ENTER")));
				}
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_REQ_WORLDBOSS_HAS_REWARD)
		{
			// Shows the world boss timer label, sets the time left from the message and updates
			// the reward count on the boss button.
			Cmd.WorldBossGlobalInfo msg = new Cmd.WorldBossGlobalInfo();
			DHBattleHallUI battleHallUI = DHBattleHallUI.shared();
			DHAppManager.ProtoBufDeserialize<Cmd.WorldBossGlobalInfo>(msg, node.msg);
			
			battleHallUI.lblWorldBossTime.gameObject.SetActive(true);
			battleHallUI.RemainWorldBossTime = msg.left;
			battleHallUI.bossBtn.GetComponent<WorldBossButton>().SetCount(msg.rewardNumber);
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_HALL_TOWEROFBABEL_OPEN_RSP_10201)
		{
			DHUtils.CloseHalfWaitingWindow();
			DHUtils.DestroyFadeOutPopupWindow();
			RspTowerOfBabelInfo msg = new RspTowerOfBabelInfo();
			DHAppManager.ProtoBufDeserialize<Cmd.RspTowerOfBabelInfo>(msg, node.msg);
			
			// A null msg field means success and opens the tower window; otherwise its text is
			// shown as a fade-out popup.
			if (msg.msg == null) {
				if(DHBattleMainPanel.instance != null) {
					DHBattleMainPanel.instance.ShowTowerOfBabel(msg);
				}
			}
			else {
				DHUtils.CreateFadeOutPopupWindow((msg.msg.msg));
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_GET_CARNIVAL_INFO_RSP_13101)
		{
			Cmd.CarnivalShowData data = new Cmd.CarnivalShowData();
			DHAppManager.ProtoBufDeserialize<Cmd.CarnivalShowData>(data, node.msg);
			
			DHUtils.CloseHalfWaitingWindow();
			// The same pattern: a null msg opens the carnival window, and otherwise the text goes
			// into a common dialog.
			if (data.msg == null) {
				DHUtils.CreateCarnivalWindow(data);
			}
			else {
				DHUtils.OpenCommonDialog(data.msg.msg);
			}
		}
		else if (id == MsgNode.E_CMD.E_LC_MSG_RSP_ENTER_UNIONLAND)
		{
			DHUtils.CloseHalfWaitingWindow();
			Cmd.TerritoryBattleResp msg = new Cmd.TerritoryBattleResp();
			DHAppManager.ProtoBufDeserialize<Cmd.TerritoryBattleResp>(msg, node.msg);
			// On success the lord land window opens; otherwise the message text is shown as a
			// popup.
			if(msg.msg == null)
            {
                DHBattleMainPanel.instance.OpenLordLand(msg);
            }
            else
            {
                DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
            }
        }
	}

	/// <summary>
	/// Waits 2 seconds, then builds a type-2 portal aimed at the hook loop's minimum scene id using
	/// the stored room difficulty, target cid and key. The pending flag is cleared before entering,
	/// so a later init-scene message sets up the hall normally.
	/// </summary>
	IEnumerator delayBackToBattle()
	{
		yield return new WaitForSeconds(2);
		Cmd.Portal portal = new Cmd.Portal();
		portal.difficulty = DHMain.roomDefficulty;
		portal.type = 2;
		portal.target = DHHookLoop.HookSceneIdMin;
		portal.targetCid = DHMain.roomTargetCid;
		portal.key = DHMain.roomKey;
		DHHookLoop.m_needBackToBattle = false;
		DHPortal.enterVirtualPortal(portal);
	}
	
}
