/*
 * Drives the window for a repeated PvP battle mode. It requests mode info from the server, builds
 * one scrollable page per label it receives, and shows ranking and reward lists. Server replies
 * arrive through the public execute methods, which update cached state (curHeroBattleInfo,
 * curHeroBattleResult, curAwardList) and move the UI along. A round runs like this: OnPVPStartWait
 * asks for a competitor, executeGetCompetitor loads that player's info and sends ready,
 * executeBattleStart starts the clock, and executeBattleResult plays the result animation. After
 * that, either the next round is scheduled or a final result tip appears. Messenger events handle
 * closing the window, starting the wait, and popup handling, and scene loads close any leftover
 * panels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cmd;

public class DHHeroBattleWindowCtrl : MonoBehaviour {
	#region DataApi
	/// <summary>
	/// Seconds that fetched info stays fresh. Because preGetHeroBattleInfoTime starts at -100, the
	/// age is already past this window before any reply arrives.
	/// </summary>
	const float _DATA_VALID_TIME = 30.0f;
	float preGetHeroBattleInfoTime = -100.0f;
	public RspHeroBattleInfo curHeroBattleInfo=null;
	/// <summary>
	/// Result of the current round. Null means none has been taken yet, and executeBattleResult
	/// requires null before it accepts a new one.
	/// </summary>
	HeroBattleGameOver curHeroBattleResult=null;
	/// <summary>
	/// Items copied by OnWannaGetReward so that executeGetReward can display them once the server
	/// confirms the claim.
	/// </summary>
	List<BagItem> curAwardList = new List<BagItem>();
	/// <summary>
	/// True only when info exists and less than 30 seconds of real time have passed since it
	/// arrived. For example, info received at 50 s is valid at 79.9 s and invalid from 80 s.
	/// realtimeSinceStartup ignores time scale, so slowed game time does not stretch the window.
	/// </summary>
	public bool isHeroBattleInfoValid
	{
		get
		{
			if(null == curHeroBattleInfo)
				return false;
			if((Time.realtimeSinceStartup-preGetHeroBattleInfoTime) >= _DATA_VALID_TIME)
			{
				// data is not valid
				return false;
			}
			return true;
		}
	}
	/// <summary>
	/// Caches a non-null reply together with its arrival time, then rebuilds the pages from it. A
	/// null reply leaves the old data and timestamp untouched.
	/// </summary>
	public void executeHeroInfoData(RspHeroBattleInfo pInfo)
	{
		if(null != pInfo)
		{
			curHeroBattleInfo = pInfo;
			preGetHeroBattleInfoTime = Time.realtimeSinceStartup;
			RefreshHeroBattle();
		}
	}
	/// <summary>
	/// Code 870 switches to the battle scene and resets per-session state: no stored result, reopen
	/// this window on return to town, and the win streak back to zero. Any other code is shown in a
	/// fading popup, using the code as the localization key. A null msg does nothing.
	/// </summary>
	public void executeJoin(HeroBattleRspJoin pInfo)
	{
		if(null != pInfo)
		{
			if(null != pInfo.msg && pInfo.msg.code == 870)
			{
				IntoHeroBattleScene();
				curHeroBattleResult = null;
				NeedtoOpenJJCWhenInTown = true;
				currentWinRoundCounter = 0;
			}
			else if(null != pInfo.msg)
			{
				DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("" + pInfo.msg.code));
			}
		}
	}
	/// <summary>
	/// Any non-null quit reply hides the waiting panel and sends the battle window back to the
	/// hall, whatever the reply contains.
	/// </summary>
	public void executeQuit(HeroBattleQuitRsp pInfo)
	{
		if(null != pInfo)
		{
			OnDimissPVPWaitting();
			BattleWindowMain.Self.BackToHall();
		}
	}
	/// <summary>
	/// A cid of 0 is ignored, so the waiting panel stays up. A cid of -1 counts as a won round: the
	/// next-round panel shows, and that panel queues another competitor request. Any other cid
	/// starts loading that player and records the stand side.
	/// </summary>
	public void executeGetCompetitor(HeroBattleReqCompetitorRsp pInfo)
	{
		if(null != pInfo && pInfo.cid != 0)
		{
			OnDimissPVPWaitting();
			if(pInfo.cid != -1)
			{
				GetCompetitorInfomation(pInfo.cid);
				DHMain.pvpStandSide = pInfo.position;
			}
			else
			{
				isFirstRound = false;
				ShowWinToNextPanel();
			}
		}
	}
	/// <summary>
	/// Copies the time limit into the static timerLength only when a message exists. The waiting
	/// panel is hidden, the old result cleared and the clock prefab spawned even for a null
	/// message.
	/// </summary>
	public void executeBattleStart(HeroBattleStart pInfo)
	{
		if(null != pInfo)
		{
			timerLength = pInfo.timeLimit;
		}
		OnDimissPVPWaitting();
		curHeroBattleResult = null;
		Instantiate(Resources.Load("Prefabs/ui/other/PKStartClock"));
	}
	/// <summary>
	/// Dropped after a user quit. The null-result check lets only the first game-over of a round
	/// through. OnPVPStartWait and executeBattleStart clear the result again. The reply must also
	/// arrive while the battle scene is active.
	/// </summary>
	public void executeBattleResult(HeroBattleGameOver pInfo)
	{
		if(isCustomQuit)
			return;
		if(null != pInfo && DHMain.currentSceneType == DHSceneType.eBattle && null == curHeroBattleResult)
		{
			isFirstRound = false;
			OnDimissPVPWaitting();
			curHeroBattleResult = pInfo;
			StartCoroutine(ShowResultPanel());
			DHCharPanel.Self.StopPVPTimer();
		}
	}
	/// <summary>
	/// On code 267, shows the awards copied by OnWannaGetReward and then empties the list so they
	/// cannot show twice. It then updates bag and player data, disables the reward buttons and
	/// clears the rank page's reward text. Other codes show a localized popup.
	/// </summary>
	public void executeGetReward(HeroBattleGetRewardRsp pInfo)
	{
		if(null != pInfo)
		{
			if(pInfo.msg.code == 267)
			{
				if (curAwardList != null && curAwardList.Count > 0)
				{
					rewardReviewPanel.Show(curAwardList, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
					curAwardList.Clear();
				}
				DHMain.playerFunction.BagPlayerListUpdate(pInfo.bag, pInfo.player);
				SetBattleShowRewardButtonDisable();
				ClearCurrentRewardInfo();
			}
			else
			{
				DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("" + pInfo.msg.code));
			}
		}
	}
	/// <summary>
	/// The town popup appears only when the social popup exists, time remains, and this window is
	/// not the current bag window. The prompt is added in every case, including zero or negative
	/// times.
	/// </summary>
	public void executeBeginNotify(HeroBattleCountDown pInfo)
	{
		if(null != pInfo)
		{
			int time = pInfo.remainTime;
			if(null != DHSocialPopupWindowCtr.instance && time > 0 && DHMain.currentSceneType == DHSceneType.eTown
			   && HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_HERO_BATTLE)
			{
				DHSocialPopupWindowCtr.instance.delegateHeroBattleBeginNotify(string.Format(Localization.GetValue("HERO_BATTLE_BEGIN_NOTIFY"),time));
			}
			DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("HERO_BATTLE_BEGIN_NOTIFY_0"),time));
		}
	}
	/// <summary>
	/// Closes every window, then resets the global PvP and room values before switching scene, so
	/// the battle starts with no enemy (-1) and side 0. PKEnemyId is filled in later by
	/// WannaPVPWith.
	/// </summary>
	public void IntoHeroBattleScene()
	{
		Messenger.Broadcast(DHData.CloseAllWindow);
		DHMain.isPVP = true;
		DHMain.isPkMode = true;
		DHMain.PKEnemyId = -1;
		DHMain.pvpStandSide = 0;
		DHMain.roomMode = 1;
		DHMain.roomDefficulty = 0;
		DHMain.roomKey = "";
		DHMain.roomTargetCid = 0;
		DHMain.switchToBattle(960101, DHMain.m_prepareSceneInfo.mapId);
	}
	/// <summary>
	/// Uses cached player info when it exists. Otherwise it shows a waiting overlay, subscribes a
	/// listener and asks the server; the flow then continues in DelegateExectueGetPCInfoFromServer.
	/// </summary>
	void GetCompetitorInfomation(long pCid)
	{
		SystemRspForGetPcInfo pInfo = DHSocialDataController.instance.getCacheOthersInfoByCID(pCid);
		if(null == pInfo)
		{
			DHUtils.OpenHalfWaitingWindow(null);
			Messenger.AddListener<SystemRspForGetPcInfo>(DHData.DelegateExectueGetPCInfoFromServer,DelegateExectueGetPCInfoFromServer);
			SystemGetPcInfo send = new SystemGetPcInfo();
			send.cid = pCid;
			DHMain.App.SendNetworkMsg<SystemGetPcInfo>(MsgNode.E_CMD.SYSTEM_GET_PC_INFO,send);
		}
		else 
		{
			WannaPVPWith(pCid);
		}
	}
	/// <summary>
	/// Unsubscribes at once, so only one reply is handled per request. It caches the reply under
	/// its own cid and continues with that cid rather than the requested one.
	/// </summary>
	void DelegateExectueGetPCInfoFromServer(SystemRspForGetPcInfo pInfo)
	{
		DHUtils.CloseHalfWaitingWindow();
		Messenger.RemoveListener<SystemRspForGetPcInfo>(DHData.DelegateExectueGetPCInfoFromServer,DelegateExectueGetPCInfoFromServer);
		DHSocialDataController.instance.cacheOtherInfo(pInfo.characterShow.cid,pInfo);
		WannaPVPWith(pInfo.characterShow.cid);
	}
	/// <summary>
	/// Does nothing while the battle window is absent. Otherwise it records the enemy, lets the
	/// battle window set up the opponent, opens a waiting overlay and sends ready.
	/// </summary>
	void WannaPVPWith(long pCid)
	{
		if(null != BattleWindowMain.Self)
    	{
    		DHMain.PKEnemyId = pCid;
    		BattleWindowMain.Self.InitPVPCompetitor();
    		DHUtils.OpenHalfWaitingWindow(null);
    		Cmd.HeroBattleReady send = new Cmd.HeroBattleReady();
    		DHMain.App.SendNetworkMsg<Cmd.HeroBattleReady>(MsgNode.E_CMD.HERO_BATTLE_READY,send);
    	}
	}

	#endregion


	/// <summary>
	/// Assigned in Start and cleared in OnDestroy, so Self is null before this object's first frame
	/// and after it is destroyed.
	/// </summary>
	static DHHeroBattleWindowCtrl mSelf;
	public static DHHeroBattleWindowCtrl Self { get { return mSelf; } }
	
	// main window
	public GameObject m_rootPanel = null;
	public UILabel m_gameInfoLabel = null;
	public UILabel m_remainingTimeLabel = null;
	private TimerType timerType;
	/// <summary>
	/// Static, so the limit set by executeBattleStart is shared by all instances and persists
	/// across scene loads.
	/// </summary>
	public static int timerLength = 60;
	public static int currentPVPLevel = 1;
	public int remainTime = 0;
	private bool m_startCounter = false;
	
	private float mTimeCounterPre = 0;
	public GameObject panelWaitting = null;

	[HideInInspector]
	public bool isFirstRound = true;
	
	// result window
	public GameObject panelKO = null;
	public GameObject spriteOfResultK = null;
	public GameObject spriteOfResultO = null;
	public GameObject spriteOfResultLost = null;
	public GameObject panelResult = null;
	public GameObject winSpec = null;
	public GameObject winSpec2 = null;
	public GameObject winSpec2_btn_get_reward = null;
	public UILabel lb_winSpec2_get_reward = null;
	public GameObject loseSpec = null;
	public GameObject loseSpec_btn_get_reward = null;
	public UILabel lb_loseSpec_get_reward = null;
	public UILabel labelResContent = null;
	public UILabel labelResContentReward = null;
	public UILabel labelResCurrentPoint = null;
	public UISprite sp_ResCurrentPoint = null;
	public UILabel labelResTip = null;
	public GameObject rootRewardShowItems = null;
	public DHActMineItem[] mRewardShowItems = new DHActMineItem[5];
	public DHRewardedReviewPanel rewardReviewPanel = null;

	// reward window
	public GameObject panelReward = null;
	public UILabel labelCurrRewardContent = null;
	
	// winNext window
	public GameObject panelWinNext = null;
	public UILabel lb_win_next_content = null;
	public DHUINumber num_win_round_counter = null;
	public UISprite sp_win_world_chang = null;
	
	// JJC ranking list
	public GameObject mMainPage = null;
	public GameObject mRankPage = null;
	public GameObject mRankInfoPage = null;
	public UISprite mPageTitle = null;
	private bool mImmediateClosed = false;
	/// <summary>
	/// Consecutive round wins this session. ShowWinToNextPanel increments it; executeJoin and
	/// OnDestroy reset it to zero.
	/// </summary>
	public int currentWinRoundCounter = 0;

	private bool m_NeedtoOpenJJCWhenInTown = false;
	/// <summary>
	/// Set on a successful join. OnLevelWasLoaded consumes it on reaching town so the window can
	/// reopen once.
	/// </summary>
	public bool NeedtoOpenJJCWhenInTown { get{ return m_NeedtoOpenJJCWhenInTown; } set{ m_NeedtoOpenJJCWhenInTown = value; } }

	/// <summary>
	/// Starts hidden, so the window only appears through OnOpen.
	/// </summary>
	void Awake()
	{
		if(null != m_rootPanel)
			m_rootPanel.SetActive(false);
	}
	void Start()
	{
		mSelf = this;
	}
	void OnDestroy()
	{
		mSelf = null;
		currentWinRoundCounter = 0;
	}
	/// <summary>
	/// While true, executeBattleResult discards results. OnPVPStartWait sets it back to false.
	/// </summary>
	public bool isCustomQuit = false;
	/// <summary>
	/// Polls the page carousel only while the window is visible.
	/// </summary>
	void Update()
	{
		if(m_rootPanel.activeInHierarchy)
		{
			checkingScrollingIndex();
		}
	}
	/// <summary>
	/// Each subscription here is removed in OnDisable, so listeners stay paired with the enabled
	/// state.
	/// </summary>
	void OnEnable()
	{
		Messenger.AddListener(DHData.CloseAllWindow, OnCloseAll);
		Messenger.AddListener("DLG_NAME_PVP_START", OnPVPStartWait);
		Messenger.MarkAsPermanent("DLG_NAME_PVP_START");
		
		Messenger.AddListener<Transform>(DHData.DelegatePopUpWindow, DelegatePopUpWindow);
		Messenger.MarkAsPermanent(DHData.DelegatePopUpWindow);
	}
	void OnDisable()
	{
		Messenger.RemoveListener(DHData.CloseAllWindow, OnCloseAll);
		Messenger.RemoveListener("DLG_NAME_PVP_START", OnPVPStartWait);
		Messenger.RemoveListener<Transform>(DHData.DelegatePopUpWindow, DelegatePopUpWindow);
	}
	/// <summary>
	/// Reacts only when the popup transform is this window's root. Every rank item on every page
	/// then re-runs ResetUIRootFix.
	/// </summary>
	void DelegatePopUpWindow (Transform tran) 
	{
		if(tran == m_rootPanel.transform)
		{
			for(int i=0; i<mPages.size; i++)
			{
				for (int j = 0; j < mPages[i].mRankItems.Length; j++)
				{
					mPages[i].mRankItems[j].ResetUIRootFix();
				}
			}
		}
	}
	/// <summary>
	/// Prepares a fresh open: clears the labels, marks the next round as the first, and destroys
	/// the old pages.
	/// </summary>
	private void ResetAllInfo()
	{
		m_gameInfoLabel.text = "";
		m_remainingTimeLabel.text = "";
		isFirstRound = true;
		CleanAllPages();
	}
	/// <summary>
	/// Raises mImmediateClosed around OnClose so the sub-page branches fall through and the whole
	/// window closes in one call. Without it, only one page step back would happen.
	/// </summary>
	private void OnCloseAll()
	{
		mImmediateClosed = true;
		OnClose();
		mImmediateClosed = false;
	}
	/// <summary>
	/// Works like a back button. From the rank info page it returns to the rank page, and from the
	/// rank page to the main page. From the main page it closes the window, restores the hall bag
	/// state and clears the in-battle flag. Returns early when the root is missing or hidden.
	/// </summary>
	private void OnClose()
	{
		if(null == m_rootPanel || !m_rootPanel.activeSelf)
			return;
		if(mRankInfoPage.activeInHierarchy)
		{
			this.CloseDesc();
			mRankPage.SetActive(true);
			mPageTitle.spriteName = "title_rank";
			mPageTitle.MakePixelPerfect();
			if(mImmediateClosed)
			{
				//continue
			}
			else
				return;
		}
		else if(mRankPage.activeInHierarchy)
		{
			this.CloseRank();
			mMainPage.SetActive(true);
			mPageTitle.spriteName = GetMainTitle();
			mPageTitle.MakePixelPerfect();
			if(mImmediateClosed)
			{
				//continue
			}	
			else
				return;
		}


		// Reached only when the whole window closes, either from the main page or through
		// OnCloseAll.
		DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_HERO_BATTLE);

		Messenger.Broadcast(DHData.CloseReviewPanel);
		Messenger.Broadcast(DHData.HideTipControl);

		if(null != m_rootPanel)
		{
			if(m_rootPanel.activeSelf)
			{
				CleanAllPages();
				m_startCounter = false;
				m_rootPanel.SetActive(false);
			}
		}

		if(HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
			HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;

		DHMagicSystem.isInHeroBattle = false;
	}
	/// <summary>
	/// Opens only if the task manager allows it. Old pages are cleared before the root is shown.
	/// The info request goes out last, after the main page is active, because executeHeroInfoData
	/// rebuilds pages from the reply.
	/// </summary>
	public void OnOpen()
	{
		if(!DHTaskManager.checkIfOpenHeroBattle()) 
		{
			return;
		}

		ResetAllInfo();
		m_rootPanel.SetActive(true);
		HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_HERO_BATTLE;
		
		DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_HERO_BATTLE);

		OpenRootMainPage();
		RefreshInfoData();

		DHMagicSystem.isInHeroBattle = true;
	}


	/// <summary>
	/// Shows a waiting overlay, then asks the server for mode info with a payload of 0.
	/// </summary>
	void RefreshInfoData()
	{
		DHUtils.OpenHalfWaitingWindow();
		DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.HERO_BATTLE_INFO,0);
	}

	void OnCloseBagItemTip()
	{
		Messenger.Broadcast(DHData.HideTipControl);
	}


	/// <summary>
	/// Each of these three methods leaves exactly one of the main, rank and rank info pages active.
	/// </summary>
	void OpenRootMainPage()
	{
		mMainPage.SetActive(true);
		mRankPage.SetActive(false);
		mRankInfoPage.SetActive(false);
	}
	void OpenRootRankPage()
	{
		mMainPage.SetActive(false);
		mRankPage.SetActive(true);
		mRankInfoPage.SetActive(false);
	}
	void OpenRootRankInfoPage()
	{
		mMainPage.SetActive(false);
		mRankPage.SetActive(false);
		mRankInfoPage.SetActive(true);
	}

	void RefreshHeroBattle()
	{
		OpenMain();
	}

	/// <summary>
	/// Page objects are named by their index, so the centered object's name gives the page index.
	/// Names that are not numbers, or indexes past the flag count, are skipped. Work runs only when
	/// that page's flag is not yet checked, so the title and arrows update once per page change
	/// instead of every frame.
	/// </summary>
	void checkingScrollingIndex()
	{
		if(null == centerOnPage.centeredObject)
			return;
		int index = 0;
		if(int.TryParse(centerOnPage.centeredObject.name, out index)
		   && index < mPageIndexs.size)
		{
			if(!mPageIndexs[index].isChecked)
			{
				mPageIndexs[index].isChecked = true;
				mPageTitle.spriteName = GetMainTitle();
				mPageTitle.MakePixelPerfect();
				activeArrow(index);
			}
		}
	}
	/// <summary>
	/// Hides the arrow pointing past an end. With 3 pages, index 0 shows only right, index 2 only
	/// left, and index 1 both. With a single page, index 0 hides both arrows.
	/// </summary>
	void activeArrow(int index)
	{
		if(index == 0)
		{
			sp_left_arrow.SetActive(false);
			sp_right_arrow.SetActive(mPageIndexs.size > 1);
		}
		else if(index == (mPageIndexs.size-1))
		{
			sp_left_arrow.SetActive(mPageIndexs.size > 1);
			sp_right_arrow.SetActive(false);
		}
		else
		{
			sp_left_arrow.SetActive(true);
			sp_right_arrow.SetActive(true);
		}
	}

	void OnClickResultShowMsg()
	{}
	/// <summary>
	/// Needs a stored result; fills the reward text with the rank string for that result's rank.
	/// </summary>
	void ShowCurrentRewardWindow()
	{
		if(null == curHeroBattleResult)
			return;
		panelReward.SetActive(true);
		labelCurrRewardContent.text = string.Format(Localization.GetValue("HERO_BATTLE_RESULT_MSG_CONTENT"),GetRankPositionStr(curHeroBattleResult.rank));
	}
	void DimissCurrentRewardWindow()
	{
		panelReward.SetActive(false);
	}
	/// <summary>
	/// Rank 0 gives the not-listed text, ranks up to 3 the first format, and higher ranks the
	/// second. For example, rank 5 uses HERO_BATTLE_RANK_POSITION_2. Values below 0 also take the
	/// first format.
	/// </summary>
	string GetRankPositionStr(int billing)
	{
		if(billing == 0)
			return Localization.GetValue("RANK_NOT_AT_LIST_2");
		if(billing<=3)
			return string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_1"), billing);
		else
			return string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_2"), billing);
	}
	/// <summary>
	/// Like GetRankPositionStr, except every nonzero rank uses the first format.
	/// </summary>
	string GetRankPositionStrConst(int billing)
	{
		if(billing == 0)
			return Localization.GetValue("RANK_NOT_AT_LIST_2");
		return string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_1"), billing);
	}

	/// <summary>
	/// Starts waiting for an opponent. It shows the waiting panel, requests a competitor, forgets
	/// the last result so the next game-over is accepted, and clears the quit flag.
	/// </summary>
	void OnPVPStartWait()
	{
		panelWaitting.SetActive(true);
		SendToGetCompetitor();
		curHeroBattleResult = null;
		DHMain.playerFunction.lockCaremaAtRelativePosition();
        isCustomQuit = false;
        DHMagicSystem.ResetMozunPlayer();
	}
	/// <summary>
	/// Stops the pending auto-restart by name. That only cancels coroutines started by name, which
	/// is how ShowWinToNextPanel starts it.
	/// </summary>
	void OnDimissPVPWaitting()
	{
        
		StopCoroutine("DelayAutoIntoWaitting");
		DHUtils.CloseQueryWindow();
		panelWaitting.SetActive(false);
        DHMagicSystem.ShowMozunBattleButton();
	}
	void SendToGetCompetitor()
	{
		Cmd.HeroBattleReqCompetitor send = new Cmd.HeroBattleReqCompetitor();
		send.cid = DHMain.playerFunction.cid;
		DHMain.App.SendNetworkMsg<Cmd.HeroBattleReqCompetitor>(MsgNode.E_CMD.HERO_BATTLE_REQ_COMPETITOR,send);
	}

	/// <summary>
	/// Before any round has finished, quitting needs no confirmation. Later, a query window calls
	/// OnConfimQuitHeroBattle on this object by name once the player confirms.
	/// </summary>
	void OnQuitWaitting()
	{
		if(isFirstRound)
		{
			OnConfimQuitHeroBattle();
		}
		else
		{
			DHUtils.OpenQueryWindow(gameObject,"OnConfimQuitHeroBattle",
			                        Localization.GetValue("HERO_BATTLE_QUIT_TITLE"),
			                        Localization.GetValue("HERO_BATTLE_QUIT_TIP"),
			                        false);
		}
	}
	/// <summary>
	/// Closes any query window, sends quit for the player's cid, and shows a waiting overlay.
	/// </summary>
	void OnConfimQuitHeroBattle()
	{
		DHUtils.CloseQueryWindow();
		// send message to serv
		Cmd.HeroBatthleQuit send = new Cmd.HeroBatthleQuit();
		send.cid = DHMain.playerFunction.cid;
		DHMain.App.SendNetworkMsg<Cmd.HeroBatthleQuit>(MsgNode.E_CMD.HERO_BATTLE_QUIT,send);
		DHUtils.OpenHalfWaitingWindow();
	}
	
	/// <summary>
	/// Plays the result animation. A win (result 1) pops in two sprites 0.3 s apart; any other
	/// result pops the lost sprite. Each sprite shrinks from ten times its size over 0.15 s while
	/// fading in over 0.2 s. After 2 s, all sprites hide and the opponent is removed. Then either
	/// the next-round panel appears or the result tip shows, with win text only for ranks up to 3.
	/// </summary>
	IEnumerator ShowResultPanel()
	{
		if(null != curHeroBattleResult)
		{
			panelKO.gameObject.SetActive(true);
			if(curHeroBattleResult.result == 1)
			{
				spriteOfResultK.gameObject.SetActive(true);
				TweenAlpha.Begin(spriteOfResultK, 0.2f, 0, 1);
				TweenScale.Begin(spriteOfResultK, 0.15f, new Vector3(10,10,10), Vector3.one);
				yield return new WaitForSeconds(0.3f);

				spriteOfResultO.gameObject.SetActive(true);
				TweenAlpha.Begin(spriteOfResultO, 0.2f, 0, 1);
				TweenScale.Begin(spriteOfResultO, 0.15f, new Vector3(10,10,10), Vector3.one);
			}
			else
			{
				spriteOfResultLost.gameObject.SetActive(true);
				TweenAlpha.Begin(spriteOfResultLost, 0.2f, 0, 1);
				TweenScale.Begin(spriteOfResultLost, 0.15f, new Vector3(10,10,10), Vector3.one);
			}
			yield return new WaitForSeconds(2f);
			panelKO.gameObject.SetActive(false);
			spriteOfResultK.gameObject.SetActive(false);
			spriteOfResultO.gameObject.SetActive(false);
			spriteOfResultLost.gameObject.SetActive(false);
			// remove competitor
			if(null != BattleWindowMain.Self)
				BattleWindowMain.Self.RemovePVPCompetitor();
			// see if player could go to next round
			if (CheckIfCanGoNext())
            {
                ShowWinToNextPanel();
            }
            else
            {
                TipsController.controllerTips.ShowHeroBattleResultTip(curHeroBattleResult.reward, DimissResultPanel, Localization.GetValue("WORLDBOSS_ACTIVITY_TIP_TITLE"), curHeroBattleResult.rank <= 3 ? Localization.GetValue("HERO_BATTLE_RESULT_WIN_TIP") : string.Empty, curHeroBattleResult.rank);
            }
		}
	}

	/// <summary>
	/// Started by name so that StopCoroutine(string) can cancel it. After 4.5 s it hides the result
	/// panels and starts waiting for the next opponent automatically.
	/// </summary>
	IEnumerator DelayAutoIntoWaitting()
	{
		yield return new WaitForSeconds(4.5f);
		DimissResultPanel();
		OnPVPStartWait();
	}
	/// <summary>
	/// Greys out the button of whichever result variant is visible, and changes its label. Does
	/// nothing while the result panel is hidden.
	/// </summary>
	void SetBattleShowRewardButtonDisable()
	{
		if(panelResult.activeInHierarchy)
		{
			if(winSpec2.activeInHierarchy)
			{
				DHUtils.SetUIImageButtonUsable(winSpec2_btn_get_reward, false);
				lb_winSpec2_get_reward.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
			}
			else
			{
				DHUtils.SetUIImageButtonUsable(loseSpec_btn_get_reward, false);
				lb_loseSpec_get_reward.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
			}
		}
	}
	/// <summary>
	/// Picks the result text by rank. Rank 0 gives only the win prefix, ranks 1 to 3 the first
	/// format, and higher ranks the second format, prefixed with win text when the result is not 0.
	/// For example, rank 7 with result 1 gives the prefix plus the position text for 7.
	/// </summary>
	string GetResultContent()
	{
		if(null == curHeroBattleResult)
			return string.Empty;
		if(curHeroBattleResult.rank == 0)
		{
			return Localization.GetValue("HERO_BATTLE_RANK_WIN_PREFIX");
		}
		if(curHeroBattleResult.rank<=3)
		{
			return string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_1"), curHeroBattleResult.rank);
		}
		else
		{
			if(curHeroBattleResult.result != 0)
			{
				return Localization.GetValue("HERO_BATTLE_RANK_WIN_PREFIX") + string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_2"), curHeroBattleResult.rank);
			}
			else
			{
				return string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_2"), curHeroBattleResult.rank);
			}
		}
	}
	/// <summary>
	/// Empty for no result, a result of 0, or rank 0. Ranks up to 3 use the first reward tip and
	/// higher ranks the second.
	/// </summary>
	string GetResultContentReward()
	{
		if(null == curHeroBattleResult || curHeroBattleResult.result == 0)
		{
			return string.Empty;
		}
		else
		{
			if(curHeroBattleResult.rank == 0)
				return string.Empty;
			else if(curHeroBattleResult.rank <=3)
			{
				return string.Format(Localization.GetValue("HERO_BATTLE_RANK_REWARD_TIP_1"),curHeroBattleResult.rank);
			}
			else
			{
				return string.Format(Localization.GetValue("HERO_BATTLE_RANK_REWARD_TIP_2"),curHeroBattleResult.rank);
			}
		}
	}

	/// <summary>
	/// The run continues only after a win (result 1) with rank 0 or above 3. For example, a win at
	/// rank 4 continues, while a win at rank 3 or any loss ends the run.
	/// </summary>
	bool CheckIfCanGoNext()
	{
		if(null != curHeroBattleResult && curHeroBattleResult.result == 1 && (curHeroBattleResult.rank == 0 || curHeroBattleResult.rank>3))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Hides every result panel and sprite, including the next-round panel, so it can be called
	/// from any state.
	/// </summary>
	void DimissResultPanel()
	{
		panelResult.SetActive(false);
		panelKO.gameObject.SetActive(false);

		spriteOfResultK.gameObject.SetActive(false);
		spriteOfResultO.gameObject.SetActive(false);
		spriteOfResultLost.gameObject.SetActive(false);

		panelWinNext.SetActive(false);
	}

	/// <summary>
	/// When the run continues, skips the remaining delay and starts the next wait at once.
	/// Otherwise it sends quit and hides the panels.
	/// </summary>
	void OnQuitAfterResult()
	{
		if(CheckIfCanGoNext())
		{
			DimissResultPanel();
			StopCoroutine("DelayAutoIntoWaitting");
			OnPVPStartWait();
		}
		else
		{
			OnConfimQuitHeroBattle();
			DimissResultPanel();
		}
	}

	/// <summary>
	/// Increments before showing, so the first win displays 1. The number animation always starts.
	/// The auto-restart is scheduled only when player data exists, and any pending one is stopped
	/// first so only one runs.
	/// </summary>
	void ShowWinToNextPanel()
	{
		currentWinRoundCounter ++;
		panelWinNext.SetActive(true);
		lb_win_next_content.text = string.Format(Localization.GetValue("HERO_BATTLE_RANK_WIN_NEXT_CONTENT"),currentWinRoundCounter);

		StartCoroutine(IEShowJinjiEffect(currentWinRoundCounter));

		if(null == DHMain.playerFunction)
			return;
		StopCoroutine("DelayAutoIntoWaitting");
		StartCoroutine("DelayAutoIntoWaitting");
	}
	
	/// <summary>
	/// Unity calls this after a scene load. Panels from the previous scene are closed. On arriving
	/// in town after a join, the window reopens only when no result was recorded; the PvP flag is
	/// cleared in town in every case.
	/// </summary>
	void OnLevelWasLoaded (int level) 
	{
		DimissResultPanel();
		OnDimissPVPWaitting();
		if(DHMain.currentSceneType == DHSceneType.eTown)
		{
			if(NeedtoOpenJJCWhenInTown)
			{
				NeedtoOpenJJCWhenInTown = false;
				if(null == curHeroBattleResult) // no result
				{
					StartCoroutine(DelayOpenHeroBattle());
				}
			}
			DHMain.isPVP = false;
		}
	}
	/// <summary>
	/// Waits two frames so the town scene finishes setting up before OnOpen runs.
	/// </summary>
	IEnumerator DelayOpenHeroBattle()
	{
		yield return null;
		yield return null;
		OnOpen();
	}
	/// <summary>
	/// Counts the shown number from 0 up to round, which takes round+1 steps. It then shrinks the
	/// number from double size and slides it into place over 0.3 s. At 100 or more, the word sprite
	/// shifts right once the number has three digits.
	/// </summary>
	IEnumerator IEShowJinjiEffect(int round)
	{
		sp_win_world_chang.transform.localPosition = new Vector3(42.1f, -29.0f, 0);
		
		num_win_round_counter.transform.localScale = Vector3.one*2;
		num_win_round_counter.transform.localPosition = new Vector3(-70.0f, -30.0f, 0);
		int temp = 0;
		// Step delay is 0.15 s for up to 16 rounds; above that it is 2.5/round, so the count lasts
		// about 2.5 s. For example, round 50 gives 0.05 s per step.
		float interv = round <= 16 ? 0.15f : 2.5f/round;
		while(temp <= round)
		{
			num_win_round_counter.value = temp;
			temp++;
			yield return new WaitForSeconds(interv);
		}
		float moveTime = 0.3f;
		TweenScale.Begin(num_win_round_counter.gameObject, moveTime, Vector3.one);
		TweenPosition.Begin(num_win_round_counter.gameObject, moveTime, new Vector3(-09.4f, -20.0f, 0)).method = UITweener.Method.EaseInOut;
		yield return new WaitForSeconds(moveTime);
		if(round >= 100)
		{
			sp_win_world_chang.transform.localPosition = new Vector3(93.0f, -29.0f, 0);
		}
	}

	/// <summary>
	/// Lets the player skip the next-round panel: cancels the auto-restart and starts waiting
	/// immediately.
	/// </summary>
	void OnQuitWinToNextPanel()
	{
		DimissResultPanel();
		panelWinNext.SetActive(false);
		StopCoroutine("DelayAutoIntoWaitting");
		OnPVPStartWait();
	}


	/// <summary>
	/// Needs rank data from OpenRank or OnWannaGetRewardAt. Shows the description page with the
	/// current tab checked, its list filled, and the detail text.
	/// </summary>
	void OpenDesc()
	{
		if(null == mCurrentRankData)
			return;
		mMainPage.SetActive(false);
		mRankPage.SetActive(false);
		mRankInfoPage.SetActive(true);
		mPageTitle.spriteName = "title_reward_desc";
		mPageTitle.MakePixelPerfect();

		//set pages;
		CleanDescListInstance();
		cb_curr_desc.isChecked = true;
		
		OnCurrentDescListActivate(true);
		
		lb_desc_content.text = mCurrentRankData.detail;
	}
	void CloseDesc()
	{
		CleanDescListInstance();
		cb_curr_desc.isChecked = false;
		cb_week_desc.isChecked = false;
		mRankInfoPage.SetActive(false);
	}

	/// <summary>
	/// Checkbox callbacks. Only the side being activated refreshes, so switching tabs rebuilds the
	/// list once.
	/// </summary>
	void OnCurrentDescListActivate(bool isActive)
	{
		if(isActive && null != mCurrentRankData)
		{
			cur_tab_desc = RewardTab.curr;
			RefreshDescListItems(mCurrentRankData.currentRewards);
		}
	}
	void OnWeekDescListActivate(bool isActive)
	{
		if(isActive && null != mCurrentRankData)
		{
			cur_tab_desc = RewardTab.week;
			RefreshDescListItems(mCurrentRankData.weekRewards);
		}
	}
	/// <summary>
	/// Builds one row per item, passing each row its predecessor and flagging the last one. It then
	/// pads with empty rows until there are at least 4. For example, 2 items add empty rows named 2
	/// and 3.
	/// </summary>
	void RefreshDescListItems(List<Cmd.HeroBattleReward.RankItem> items)
	{
		CleanDescListInstance();
		for(int i=0;i<items.Count;i++)
		{
			GameObject gameObj = CreateDescListItem(items[i],i>0?items[i-1]:null,i==(items.Count-1)?true:false);
			gameObj.name = i + "";
		}
		for(int i = descListInstances.size; i<4;i++)
		{
			GameObject gameObj = CreateDescListItem(null);
			gameObj.name = i + "";
		}
		tableOfContentDesc.Reposition();
		
		StartCoroutine(IEDelayResetDescClipping());
	}
	/// <summary>
	/// Waits one frame so the table layout is applied before clipping is recomputed.
	/// </summary>
	IEnumerator IEDelayResetDescClipping()
	{
		yield return null;
		draggablePanelDesc.repositionClipping = true;
	}
	
	/// <summary>
	/// A null item produces an empty row with cid 0 and rank -1. Only rows carrying the list-item
	/// component are tracked, so only those are destroyed later.
	/// </summary>
	GameObject CreateDescListItem(Cmd.HeroBattleReward.RankItem it, Cmd.HeroBattleReward.RankItem pre = null, bool mlast = false)
	{
		GameObject indexInstance = (GameObject)Instantiate(templateRankListItem);
		indexInstance.transform.parent = tableOfContentDesc.transform;
		indexInstance.transform.localScale = Vector3.one;
		indexInstance.transform.localPosition = Vector3.zero;
		indexInstance.SetActive(true);
		
		DHHeroBattleListItem listItem =indexInstance.GetComponent<DHHeroBattleListItem>();
		if(null != listItem)
		{
			listItem.SetInfo(
				it != null ? it.cid : 0,
				it != null ? it.rank : -1,
				it != null ? it.name : string.Empty,
				it != null ? it.item : null,
				pre,false,true);
			descListInstances.Add(indexInstance);
		}
		return indexInstance;
	}
	/// <summary>
	/// Skips when there is no panel or no rows. It resets layout and scroll first, then destroys
	/// the rows immediately so they are gone before new rows are laid out in the same frame.
	/// </summary>
	void CleanDescListInstance()
	{
		if(null == draggablePanelDesc.panel || descListInstances.size <= 0)
			return;
		tableOfContentDesc.Reposition();
		draggablePanelDesc.ResetPosition();
		for(int i = 0;i < descListInstances.size;i++)
		{
			DestroyImmediate(descListInstances[i]);
		}
		descListInstances.Clear();
	}

	private enum RewardTab
	{
		curr = 0,
		week = 1,
	}

	private enum TimerType
	{
		waitting = 0,
		playing = 1,
		ending = 2,
	}

	public UICheckbox cb_curr_desc = null;
	public UICheckbox cb_week_desc = null;
	public UILabel lb_desc_content = null;
	private RewardTab cur_tab_desc = RewardTab.curr;
	public UIDraggablePanel draggablePanelDesc = null;
	public UITable tableOfContentDesc = null;
	BetterList<GameObject> descListInstances = new BetterList<GameObject>();

	#region page
	/// <summary>
	/// Rebuilds one page and one index flag per label; with no info, no pages are built. The first
	/// page is checked and centered, and the title is set from it. The view then jumps to the first
	/// page that fits the player, if any.
	/// </summary>
	void OpenMain()
	{
		mMainPage.SetActive(true);
		CleanAllPages();
		for(int i=0; null != curHeroBattleInfo && i<curHeroBattleInfo.labels.Count; i++)
		{
			DHHeroBattlePage page = InstancePage(curHeroBattleInfo.labels[i], i);
			page.SetInfo(curHeroBattleInfo.labels[i]);
			mPages.Add(page);
			mPageIndexs.Add(InstancePageFlag(i));
		}
		mGridOfPageIndex.Reposition();
		if(mPageIndexs.size > 0)
		{
			activeArrow(0);
			mPageIndexs[0].isChecked = true;
			centerOnPage.centeredObject = mPages[0].gameObject;
		}

		mPageTitle.spriteName = GetMainTitle();
		mPageTitle.MakePixelPerfect();

		// auto enter your lv
		for(int i=0; i<mPages.size; i++)
		{
			if(null != mPages[i] && mPages[i].CheckIfFitPlayer())
			{
				centerOnPage.centeredObject = mPages[i].gameObject;
				DHUtils.PanelRecenterConst(draggablePanelPages, mPages[i].gameObject.transform.position);
				break;
			}
		}
	}
	void CloseMain()
	{
		CleanAllPages();
		mMainPage.SetActive(false);
	}

	public BetterList<DHHeroBattlePage> mPages = new BetterList<DHHeroBattlePage>();
	public BetterList<UICheckbox> mPageIndexs = new BetterList<UICheckbox>();

	public UICenterOnChild centerOnPage = null; // auto center
	public UIDraggablePanel draggablePanelPages = null;
	public UIGrid mGridOfPageIndex = null;
	public GameObject templatePage = null;
	public GameObject templatePageFlag = null;

	public GameObject sp_left_arrow = null;
	public GameObject sp_right_arrow = null;

	/// <summary>
	/// Pages sit 1260 units apart along x and are named by index. checkingScrollingIndex and the
	/// arrow handlers parse that name back into an index.
	/// </summary>
	DHHeroBattlePage InstancePage(Cmd.HeroBattleLable pInfo, int pIndex)
	{
		GameObject indexInstance = (GameObject)Instantiate(templatePage);
		indexInstance.transform.parent = draggablePanelPages.transform;
		indexInstance.transform.localScale = Vector3.one;
		indexInstance.transform.localPosition = Vector3.zero;
		indexInstance.name = pIndex+"";
		indexInstance.transform.localPosition = new Vector3(pIndex*1260,0,0);
		indexInstance.SetActive(true);
		return indexInstance.GetComponent<DHHeroBattlePage>();
	}
	UICheckbox InstancePageFlag(int pIndex)
	{
		GameObject indexInstance = (GameObject)Instantiate(templatePageFlag);
		indexInstance.transform.parent = mGridOfPageIndex.transform;
		indexInstance.transform.localScale = Vector3.one;
		indexInstance.transform.localPosition = Vector3.zero;
		indexInstance.name = pIndex+"";
		indexInstance.SetActive(true);
		return indexInstance.GetComponent<UICheckbox>();
	}

	/// <summary>
	/// Returns without clearing when the draggable area has no panel. Otherwise it destroys pages
	/// and flags immediately and re-lays the flag grid.
	/// </summary>
	void CleanAllPages()
	{
		if(null == draggablePanelPages.panel){
			return;
		}
		draggablePanelPages.ResetPosition();
		for(int i=0; i<mPages.size; i++)
		{
			DestroyImmediate(mPages[i].gameObject);
		}
		mPages.Clear();
		
		draggablePanelPages.ResetPosition();
		for(int i=0; i<mPageIndexs.size; i++)
		{
			DestroyImmediate(mPageIndexs[i].gameObject);
		}
		mPageIndexs.Clear();
		mGridOfPageIndex.Reposition();
	}
	/// <summary>
	/// Uses the first checked flag that has a matching label. It stores that label's activity id
	/// for reward requests and returns the level title, for example title_hero_3 for level 3. With
	/// no match, the id falls back to 0 and the generic title is returned.
	/// </summary>
	string GetMainTitle()
	{
		for(int i=0; i<mPageIndexs.size; i++)
		{
			if(mPageIndexs[i].isChecked)
			{
				if(null != curHeroBattleInfo
				   && curHeroBattleInfo.labels != null
				   && i < curHeroBattleInfo.labels.Count
				   )
				{
					mCurrentPageId = curHeroBattleInfo.labels[i].activity_id;
					return "title_hero_" + curHeroBattleInfo.labels[i].level;
				}
			}
		}
		mCurrentPageId = 0;
		return "title_hero";
	}


	/// <summary>
	/// Moves one page left from the centered page's parsed index and recenters the view. At index 0
	/// nothing happens.
	/// </summary>
	void onClickLeftArrow()
	{
		int index = 0;
		if(int.TryParse(centerOnPage.centeredObject.name, out index)
		   && index > 0)
		{
			centerOnPage.centeredObject = mPages[index-1].gameObject;
			DHUtils.PanelRecenterConst(draggablePanelPages, mPages[index-1].gameObject.transform.position,8.0f);
		}
	}
	/// <summary>
	/// Moves one page right; nothing happens on the last page.
	/// </summary>
	void onClickRightArrow()
	{
		int index = 0;
		if(int.TryParse(centerOnPage.centeredObject.name, out index)
		   && index < (mPages.size-1))
		{
			centerOnPage.centeredObject = mPages[index+1].gameObject;
			DHUtils.PanelRecenterConst(draggablePanelPages, mPages[index+1].gameObject.transform.position,8.0f);
		}
	}
	#endregion


	#region rank
	/// <summary>
	/// Stores the rank data used by the tabs, the description page and reward requests, then fills
	/// the list and stat labels. A null argument leaves everything unchanged.
	/// </summary>
	public void OpenRank(HeroBattleReward pInfo)
	{
		if(null == pInfo)
			return;

		mCurrentRankData = pInfo;
		mMainPage.SetActive(false);
		mRankPage.SetActive(true);
		mPageTitle.spriteName = "title_rank";
		mPageTitle.MakePixelPerfect();
		
		//set pages;
		CleanListInstance();
		SetRankDragArea ();
		SetLeftSegLine ();
		cb_curr.isChecked = true;

		OnCurrentListActivate(true);

		m_weekPointLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_WEEK_POINT"),mCurrentRankData.weekPoint);
		m_weekRankLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_WEEK_RANK"), GetRankPositionStrConst(mCurrentRankData.weekBilling));
		m_maxPointLabel.text = string.Empty;
		m_maxRankLabel.text = string.Empty;

		string strWinPer = "0";
		// The rate is shown as a percentage cut to 5 characters. For example, 0.123456 becomes
		// 12.3456 and then 12.34. Zero or negative rates show 0.
		if(mCurrentRankData.winPercent > 0)
		{
			strWinPer = (mCurrentRankData.winPercent*100).ToString();
			if(strWinPer.Length>5)
				strWinPer = strWinPer.Substring(0,5);
		}
		m_winningProbabilityLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_CURRENT_WIN_RATE"),strWinPer);

		if(null != mCurrentRankData.myRank)
		{
			m_lastRewardLabel.text =DHUtils.ConverItemsToString( mCurrentRankData.myRank.item);
			m_lastBillingLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_CURRENT_RANK"), string.Format(Localization.GetValue("HERO_BATTLE_RANK_POSITION_1"), mCurrentRankData.myRank.rank));
		}
		else
		{
			m_lastRewardLabel.text = string.Empty;
			m_lastBillingLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_CURRENT_RANK"),Localization.GetValue("HERO_BATTLE_RANK_POS_NULL"));
		}
	}
	/// <summary>
	/// The UI root's minimum height picks the layout: 720 gets the taller clip area, and any other
	/// height the shorter one.
	/// </summary>
	void SetRankDragArea()
	{
		this.draggablePanelRank.gameObject.transform.localPosition = base.transform.root.GetComponent<UIRoot>().minimumHeight == 720 ? new Vector3(88.2f ,61.7f,0) : new Vector3(88.2f ,35f,0) ;
		this.draggablePanelRank.panel.clipRange = base.transform.root.GetComponent<UIRoot>().minimumHeight == 720 ? new Vector4(draggablePanelRank.panel.clipRange.x, draggablePanelRank.panel.clipRange.y, 770.8f ,338.2f) : new Vector4(draggablePanelRank.panel.clipRange.x, draggablePanelRank.panel.clipRange.y, 770.8f ,286.1f);
	}

	/// <summary>
	/// Uses the same 720 test to place and size the divider so it matches the rank area.
	/// </summary>
	void SetLeftSegLine()
	{
		this.leftSegLine.transform.localPosition = base.transform.root.GetComponent<UIRoot>().minimumHeight == 720 ? new Vector3(181.48f,304.2f,0) : new Vector3(181.48f,258.4f,0);
		this.leftSegLine.transform.localScale = base.transform.root.GetComponent<UIRoot>().minimumHeight == 720 ? new Vector3(410.4f,3f,0) : new Vector3(368.6f,3f,0);
	}
	
	void CloseRank()
	{
		CleanListInstance();
		mRankPage.SetActive(false);
	}
	
	/// <summary>
	/// Tab callbacks. Only activation rebuilds the list, from either the current players or the
	/// weekly players.
	/// </summary>
	void OnCurrentListActivate(bool isActive)
	{
		if(isActive && null != mCurrentRankData)
		{
			cur_tab = RewardTab.curr;
			RefreshRankListItems(mCurrentRankData.rankPlayers);
		}
	}
	void OnWeekListActivate(bool isActive)
	{
		if(isActive && null != mCurrentRankData)
		{
			cur_tab = RewardTab.week;
			RefreshRankListItems(mCurrentRankData.weekPlayers);
		}
	}
	/// <summary>
	/// Works like RefreshDescListItems, but pads to at least 6 rows and passes no predecessor.
	/// </summary>
	void RefreshRankListItems(List<Cmd.HeroBattleReward.RankItem> items)
	{
		CleanListInstance();
		for(int i=0;i<items.Count;i++)
		{
			GameObject gameObj = CreateListItem(items[i]);
			gameObj.name = i + "";
		}
		for(int i = rankListInstances.size; i<6;i++)
		{
			GameObject gameObj = CreateListItem(null);
			gameObj.name = i + "";
		}
		tableOfContentRank.Reposition();
		
		StartCoroutine(IEDelayResetClipping());
	}
	IEnumerator IEDelayResetClipping()
	{
		yield return null;
		draggablePanelRank.repositionClipping = true;
	}


	GameObject CreateListItem(Cmd.HeroBattleReward.RankItem it)
	{
		GameObject indexInstance = (GameObject)Instantiate(templateRankListItem);
		indexInstance.transform.parent = tableOfContentRank.transform;
		indexInstance.transform.localScale = Vector3.one;
		indexInstance.transform.localPosition = Vector3.zero;
		indexInstance.SetActive(true);

		DHHeroBattleListItem listItem =indexInstance.GetComponent<DHHeroBattleListItem>();
		if(null != listItem)
		{
			listItem.SetInfo(
				it != null ? it.cid : 0,
				it != null ? it.rank : -1,
				it != null ? it.name : string.Empty,
				it != null ? it.item : null);
			rankListInstances.Add(indexInstance);
		}
		return indexInstance;
	}
	/// <summary>
	/// Same guard and order as CleanDescListInstance, applied to the rank rows.
	/// </summary>
	void CleanListInstance()
	{
		if(null == draggablePanelRank.panel || rankListInstances.size <= 0)
			return;
		tableOfContentRank.Reposition();
		draggablePanelRank.ResetPosition();
		for(int i = 0;i < rankListInstances.size;i++)
		{
			DestroyImmediate(rankListInstances[i]);
		}
		rankListInstances.Clear();
	}

	public UICheckbox cb_curr = null;
	public UICheckbox cb_week = null;
	public UILabel m_weekPointLabel = null;
	public UILabel m_weekRankLabel = null;
	public UILabel m_maxPointLabel = null;
	public UILabel m_maxRankLabel = null;
	public UILabel m_winningProbabilityLabel = null;
	public UILabel m_lastBillingLabel = null;
	public UILabel m_lastRewardLabel = null;

	public UIImageButton m_getGiftBtn = null;
	public UILabel m_giftBtnLabel = null;
	public GameObject leftSegLine = null;

	private RewardTab cur_tab = RewardTab.curr;
	public UIDraggablePanel draggablePanelRank = null;
	public UITable tableOfContentRank = null;
	public GameObject templateRankListItem = null;
	BetterList<GameObject> rankListInstances = new BetterList<GameObject>();
	#endregion
	
	#region reward
	/// <summary>
	/// Activity id of the checked page, set by GetMainTitle and sent with reward requests.
	/// </summary>
	private int mCurrentPageId = 0;
	private HeroBattleReward mCurrentRankData = null;
	/// <summary>
	/// In town, when the player's own rank items are known, copies them into curAwardList so
	/// executeGetReward can show them after confirmation. The request is sent in every case, using
	/// the current page's activity id (0 when no page is checked).
	/// </summary>
	public void OnWannaGetReward()
	{
		DimissCurrentRewardWindow();

		if (DHMain.currentSceneType == DHSceneType.eTown && mCurrentRankData!=null && mCurrentRankData.myRank != null && mCurrentRankData.myRank.item != null)
		{
			curAwardList.Clear();
			curAwardList.AddRange(mCurrentRankData.myRank.item.ToArray());
		}

		DHUtils.OpenHalfWaitingWindow();
		HeroBattleGetReward send = new HeroBattleGetReward();
		send.activity_id = mCurrentPageId;
		DHMain.App.SendNetworkMsg<HeroBattleGetReward>(MsgNode.E_CMD.HERO_BATTLE_GET_REWARD,send);
	}
	/// <summary>
	/// Swaps in the given rank data before requesting, so the copied awards come from pData.
	/// </summary>
	public void OnWannaGetRewardAt(Cmd.HeroBattleReward pData)
	{
		mCurrentRankData = pData;
		OnWannaGetReward();
	}

	/// <summary>
	/// Changes the rank labels only while the rank page is visible.
	/// </summary>
	void ClearCurrentRewardInfo()
	{
		if(!mRankPage.activeInHierarchy)
			return;
		m_lastRewardLabel.text = string.Empty;
		m_lastBillingLabel.text = string.Format(Localization.GetValue("HERO_BATTLE_CURRENT_RANK"), Localization.GetValue("HERO_BATTLE_RANK_POS_NULL"));
	}
	#endregion
}
