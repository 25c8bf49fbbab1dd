/*
 * Runs the arena window, with four tabs (challenge list, honour ranking with treasure boxes,
 * battle history and honour shop) and the screen shown after a fight. Opening a tab first checks
 * its cached server response with an is…Valid property. A fresh cache is redrawn directly; a stale
 * one triggers a request, and the reply comes back through an executeData overload or a handler
 * that stores it, stamps the time and redraws only if that tab's panel is active. A challenge runs
 * ReadyPKWithCid → TryPk → HandleTryPK → WannaPkWithCid → WannaPkSuccess, which switches to
 * battle; the outcome arrives in executeData(RspPkResult) and is animated by ShowPKResultWindow.
 * The static Self instance lets other windows push data in, and WannaPkCid carries the chosen
 * opponent across these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Cmd;
using UnityEngine;

public class DHJJCWindowCtrl : MonoBehaviour
{
    /// <summary>
    /// The tab currently shown. OpenJJC, OpenHonour, OpenLog and OpenShop set curWindowType, and
    /// each checkbox handler compares against it so that the tab already on screen is not rebuilt.
    /// </summary>
    public enum WindowType
    {
        JJC = 0,
        HONOUR,
        HISTORY,
        SHOP
    };

	/// <summary>
	/// Cached server responses, one per tab. Each is paired with a pre…Time stamp and read through
	/// an is…Valid property, which decides between redrawing from the cache and asking the server
	/// again.
	/// </summary>
	public RspPkArenaInfo curPkInfo;							
	public RspPkArenaInfoList curPkInfoList;					
	public RspPkArenaTop curHonourInfo;							
	RspGetHonorTreasureBoxList curHonourTBoxList;				
    RspPkArenaLog curPkHistoryInfo;                             
    /// <summary>
    /// HandleTryPK sets this after a challenge attempt goes through. The next read of
    /// isPkLogInfoValid consumes it and reports the history as stale once, so the history tab
    /// fetches again.
    /// </summary>
    bool preHasNewHistory = false;
    HonorStoreResponse curHonorShopInfo;                        

    /// <summary>
    /// Timestamps in Time.realtimeSinceStartup seconds. A start value of -100 makes any elapsed
    /// time t give t + 100 &gt;= 30, so the data counts as stale. ShowPKResultWindow and
    /// OnLevelWasLoaded write -100 back to force a refetch.
    /// </summary>
    float preGetPkInfoTime = -100.0f;							
	const float _DATA_VALID_TIME = 30.0f;						
	/// <summary>
	/// The rank recorded with the last RspPkArenaInfo. isPkInfoValid compares it with
	/// curPkInfo.currentBilling, so when ShowPKResultWindow writes a new rank into curPkInfo, the
	/// cached info turns stale.
	/// </summary>
	int prePlayerBilling = -100;								
	float preGetPkInfoListTime = -100.0f;						
	float preGetHonourInfoTime = -100.0f;						
	/// <summary>
	/// The hv value at the moment the treasure box list arrived. Any later change of hv makes
	/// isHonourTBoxListValid false, so the boxes are fetched again.
	/// </summary>
	long preHonourValue = -100;									
	float preGetPkHistoryInfoTime = -100.0f;					
    float preGetHonorShopInfoTime = -100.0f;                    

    public Transform root;
    public Transform rootOfChar;
    WindowType curWindowType;
    public GameObject templateOfPkListItem;
    public GameObject templateOfPkRecordItem;
    public GameObject templateOfHonourExchange;
    public UILabel labelOfHonour;
    public UICheckbox cbOfJJC;
    public UICheckbox cbOfHonour;
    public UICheckbox cbOfLog;
    public UICheckbox mcbhonorshop;
    public DHBagWindowCharPanel charPanelCtrl;
    public UILabel labelOfExploit;
    public GameObject rootofshop;
    public DHBattleMainPanel ParentMainpanel;
    public DHJJCHonorShopPanel mshoppanel;
    /// <summary>
    /// Shop items of the current page set, rebuilt by HonorShopShow and emptied by CloseShop and by
    /// ShowShopContent before a new request.
    /// </summary>
    public List<BagItem> HonorList = new List<BagItem>();

    /// <summary>
    /// The cid of the opponent the player chose; 0 means none. OnOpen resets it, and
    /// executeData(RspAddPkLimit) and OnPKResultAgain send TryPk for it.
    /// </summary>
    long m_WannaPkCid;
    public long WannaPkCid
    {
        get { return m_WannaPkCid; }
        set { m_WannaPkCid = value; }
    }

    Cmd.RspPkResult m_RspPkResult;
    public Cmd.RspPkResult curRspPkResult
    {
        get { return m_RspPkResult; }
        set { m_RspPkResult = value; }
    }

    /// <summary>
    /// Arena info counts as fresh only while it is younger than _DATA_VALID_TIME and its rank still
    /// matches prePlayerBilling. Example: fetched at 100 s, a check at 125 s is valid, while a
    /// check at 130 s gives 30 &gt;= 30 and is stale.
    /// </summary>
    bool isPkInfoValid
    {
	    get
	    {
		    if (curPkInfo == null)
			    return false;
		    if ( (Time.realtimeSinceStartup - preGetPkInfoTime) >= _DATA_VALID_TIME )
			    return false;
		    if (prePlayerBilling != curPkInfo.currentBilling) 
			    return false;
		
		    return true;
	    }
    }

    bool isPkInfoListValid
    {
	    get
	    {
			if (curPkInfoList == null)
				return false;
			if ( (Time.realtimeSinceStartup - preGetPkInfoListTime) >= _DATA_VALID_TIME )
				return false;
			return true;
		}
    }

    public bool isHonourInfoValid
    {
	    get
	    {
			if (curHonourInfo == null)
				return false;
			// The ranking uses a 5-second window instead of _DATA_VALID_TIME, so reopening the
			// honour tab after 5 s requests PkArenaTop again.
			if ( (Time.realtimeSinceStartup - preGetHonourInfoTime) >= 5.0f )
				return false;
			return true;
		}
    }

    bool isHonourTBoxListValid
    {
	    get
	    {
			if (curHonourTBoxList == null)
				return false;
			// This check compares the hv stored with the box list against the live value. The age
			// test below reuses preGetHonourInfoTime, which executeData(RspPkArenaTop) writes; the
			// box list response stores only preHonourValue.
			if (preHonourValue != DHMain.playerFunction.hv)
				return false;
			if ( (Time.realtimeSinceStartup - preGetHonourInfoTime) >= _DATA_VALID_TIME )
				return false;
			return true;
		}
    }

    bool isPkLogInfoValid
    {
	    get
	    {
			if (curPkHistoryInfo == null)
				return false;
			if ( (Time.realtimeSinceStartup - preGetPkHistoryInfoTime) >= _DATA_VALID_TIME )
				return false;
			// Reading this property has a side effect. A pending preHasNewHistory is cleared and
			// reported as stale once, and the next read can be valid again.
			if (preHasNewHistory)
			{
				preHasNewHistory = false;
				return false;
			}
			return true;
		}
    }

    bool isHonorShopInfoValid
    {
        get
        {
            if (curHonorShopInfo == null)
                return false;
            if ((Time.realtimeSinceStartup - preGetHonorShopInfoTime) >= _DATA_VALID_TIME)
                return false;
            return true;
        }
    }

    /// <summary>
    /// Each executeData overload stores a response, stamps it and then redraws. The Refresh methods
    /// return early while their panel is hidden, so data that arrives for another tab is only
    /// cached until that tab opens.
    /// </summary>
    public void executeData(RspPkArenaInfo pInfo)
    {
		if (pInfo != null)
		{
			curPkInfo = pInfo;

			prePlayerBilling = pInfo.currentBilling;
		    preGetPkInfoTime = Time.realtimeSinceStartup;
		    RefreshJJC();
		}
    }

    public void executeData(RspPkArenaInfoList pInfo)
    {
		if (pInfo != null)
        {
	        curPkInfoList = pInfo;
        
		    preGetPkInfoListTime = Time.realtimeSinceStartup;
			
			// SortListByBillingOfArenaInfo puts the smallest characterBilling first before rows
			// are built.
			curPkInfoList.arenaInfo.Sort(SortListByBillingOfArenaInfo);
            RefreshJJCList();
        }
    }

    public void executeData(RspPkArenaTop pInfo)
    {
        if (pInfo != null)
        {
	        curHonourInfo = pInfo;
        
		    preGetHonourInfoTime = Time.realtimeSinceStartup;
			
			curHonourInfo.pkTopInfo.Sort(SortListByBillingOfArenaInfo);
            RefreshHonour();
            // The refreshed ranking is also pushed to DHRankWindow.Self, which is called without a
            // null check when this response arrives.
            DHRankWindow.Self.RefreshPK();
        }
    }

    public void executeData(RspGetHonorTreasureBoxList pInfo)
    {
        if (pInfo != null)
        {
	        curHonourTBoxList = pInfo;
	        preHonourValue = DHMain.playerFunction.hv;
	        
            RefreshHonourTBoxList();
        }
    }

    public void executeData(RspPkArenaLog pInfo)
    {
        if (pInfo != null)
        {
	        curPkHistoryInfo = pInfo;
	        
		    preGetPkHistoryInfoTime = Time.realtimeSinceStartup;
            RefreshLogList();
        }
    }

    public void executeData(RspPkResult pInfo)
    {
        if (pInfo != null)
        {
            if (DHCharPanel.Self != null)
            {
                // HpUpdate on DHCharPanel is switched off around UpdatePlayerData and back on
                // afterwards. Both switches are skipped when no DHCharPanel exists.
                DHCharPanel.Self.HpUpdate = false;
            }
            DHMain.playerFunction.UpdatePlayerData(pInfo.player);
            if (DHCharPanel.Self != null)
            {
                DHCharPanel.Self.HpUpdate = true;
            }

            if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
                curRspPkResult = pInfo;

                // When the rank changed, the competitor shown in battle takes the player's
                // previous rank. For example, lastBilling 12 and currentBilling 9 set RankPk to
                // 12.
                if (BattleWindowMain.PKCompetitor != null && (curRspPkResult.currentBilling != curRspPkResult.lastBilling))
                    BattleWindowMain.PKCompetitor.RankPk = curRspPkResult.lastBilling;

                // The result screen is started only in the battle scene. In other scenes only the
                // player data is updated.
                StartCoroutine(ShowPKResultWindow(pInfo));
            }
        }
    }

    public void executeData(RspAddPkLimit pInfo)
    {
        // curPkInfo must already be loaded, because the new counters and price are copied into it
        // without a null check.
        if (pInfo != null && pInfo.msg == null)
        {
            if(DHMain.playerFunction != null && pInfo.player != null)
                DHMain.playerFunction.UpdatePlayerData(pInfo.player);

            curPkInfo.challengeAccount = pInfo.challengeAccount;
            curPkInfo.challengeLimit = pInfo.challengeLimit;
            curPkInfo.price = pInfo.price;
            curPkInfo.priceType = pInfo.priceType;
            curPkInfo.addLimit = pInfo.addLimit;
            curPkInfo.resetNum = pInfo.resetNum;

            if (DHMain.currentSceneType == DHSceneType.eTown)
            {
                if (this.root.gameObject.activeSelf)
                {
                    // The challenge summary is redrawn only while its panel is visible; otherwise
                    // the copied values wait in curPkInfo.
                    if (this.panelOfPkList.gameObject.activeSelf)
                        RefreshJJC();

                    // A nonzero WannaPkCid means the purchase was made while heading for a fight,
                    // so the TryPk for that opponent is sent right away.
                    if (WannaPkCid != 0)
                    {
                        DHUtils.OpenHalfWaitingWindow(string.Empty);

                        TryPk req2 = new TryPk();
                        req2.cid = WannaPkCid;
                        DHMain.App.SendNetworkMsg<TryPk>(MsgNode.E_CMD.CMD_TRY_PK, req2);
                    }
                }
            }
            else if (DHMain.currentSceneType == DHSceneType.eBattle)
            {
                // In battle the purchase continues straight into another fight against WannaPkCid.
                OnPKResultAgain();
            }
        }
        else if (pInfo != null && pInfo.msg != null)
        {
            // The error text is looked up with the numeric code turned into a string key, e.g.
            // code 226 gives key "226".
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + pInfo.msg.code));
        }
    }

    // during normal operate
    public void GetHonorShopList(HonorStoreResponse info)
    {
        if (info != null)
        {
            // Shop data is stored and stamped like the other responses, so ShowShopContent then
            // finds it valid and fills the pages.
            curHonorShopInfo = info;

            preGetHonorShopInfoTime = Time.realtimeSinceStartup;
            ShowShopContent();
        }
    }

    // during pvp
    public void HandleTryPK(RspTryPk pInfo)
    {
        if(pInfo != null)
        {
            // Code 800 opens the buy-more-challenges prompt, and in town it also clears
            // NeedtoOpenJJCWhenInTown so the next level load does not reopen the window. Code 801
            // matches neither branch and leaves everything unchanged.
            if (pInfo.msg != null && pInfo.msg.code == 800)
            {
                OnAddTodayAmount();
                if (DHMain.currentSceneType == DHSceneType.eTown)
                {
                    NeedtoOpenJJCWhenInTown = false;
                }
                else if (DHMain.currentSceneType == DHSceneType.eBattle)
                { 
                    
                }
            }
            else if (pInfo.msg == null || pInfo.msg.code != 801)
            {
                // Any other outcome, including no message, updates the player data. In town the
                // flow continues with WannaPkWithCid for the stored opponent, returning early if
                // none is set. In battle the previous result is cleared and hidden before
                // BattleWindowMain restarts the fight.
                DHMain.playerFunction.UpdatePlayerData(pInfo.player);
                if(DHMain.currentSceneType == DHSceneType.eTown)
                {
                    if (WannaPkCid == 0)
                        return;

                    WannaPkWithCid(WannaPkCid);
                }
                else if(DHMain.currentSceneType == DHSceneType.eBattle)
                {
					PkResult = null;
					rootOfResult.gameObject.SetActive(false);
                    BattleWindowMain.Self.ReadyForPKStart(true);
                }

                // Set only on this path, so the history is refetched after each attempt that went
                // through but not after code 800 or 801.
                preHasNewHistory = true;
            }
        }
    }

    // during normal operate
    public void HandleExchangeBox(RspExchangeHonorTreasureBox pInfo)
    {
        if(pInfo != null)
        {
            // Only messages with one of the listed codes do anything; a response whose msg is null
            // leaves the box and bag unchanged. Codes 226 and 853 to 855 each show their localized
            // text and stop.
            if (pInfo.msg != null && pInfo.msg.code == 226) // 荣誉不足
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 226));
				return;
			}
		   	if (pInfo.msg != null && pInfo.msg.code == 853) // 索引无效
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("853"));
                return;
            }
            if (pInfo.msg != null && pInfo.msg.code == 854) // 等级不符
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("854"));
                return;
            }
			if (pInfo.msg != null && pInfo.msg.code == 855) // 已经兑换
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("855"));
                return;
            }
            if (pInfo.msg != null && pInfo.msg.code == 852)
            {
				// On code 852 the bag and player come from the response, and the box whose button
				// was pressed, kept in DHJJCPKItemCtrl.currentEXBox, is set to state -1.
				DHMain.playerFunction.BagPlayerListUpdate(pInfo.bag,pInfo.player);
				if (DHJJCPKItemCtrl.currentEXBox != null)
                {
                    DHJJCPKItemCtrl.currentEXBox.SetBoxState(-1);
                }
	        }
        }
    }

    public void SetEXBoxStateWith(int pHonour, int state)
    {
	    // Updates the first box whose costHonor equals pHonour and stops there. Later boxes with
	    // the same cost keep their state, and nothing happens before the list has arrived.
	    if (curHonourTBoxList != null)
	    {
	        for (int i = 0; i < curHonourTBoxList.list.Count; i++)
	        {
		        if (curHonourTBoxList.list[i].costHonor == pHonour)
		        {
			        curHonourTBoxList.list[i].state = state;
			        
			        return;
		        }
	        }
	    }
    }

    public static DHJJCWindowCtrl Self
    {
	    // The instance is set in Start and cleared in OnDestroy, so Self is null before Start runs
	    // and after the object is destroyed.
	    get { return self; }
    }

    static DHJJCWindowCtrl self;

    void Start()
    {
		self = this;

		// The templates are hidden so that only their clones appear; every list row is cloned from
		// one of them.
		this.templateOfPkListItem.SetActive(false);
		this.templateOfPkRecordItem.SetActive(false);

		// Arena info is requested at startup so that challenge counts are known before the window
		// first opens; the reply lands in executeData(RspPkArenaInfo).
		PkArenaInfo req = new PkArenaInfo();
		DHMain.App.SendNetworkMsg<PkArenaInfo>(MsgNode.E_CMD.CMD_PK_ARENA_INFO, req);
    }

    void OnDestroy()
    {
	    self = null;
    }
    
	void Update()
	{
		if (DHMain.playerFunction != null && this.root.gameObject.activeSelf)
		{
			// The honour and exploit labels are rewritten every frame while the window is open, so
			// they follow changes to hv and exploit made by any response.
			this.labelOfHonour.text = string.Format(Localization.GetValue("JJC_MY_RANK_CURRENT_HONOUR"), DHMain.playerFunction.hv);
			this.labelOfExploit.text = DHMain.playerFunction.exploit.ToString();
		}
	}

    void LateUpdate()
    {
		if (DHMain.playerFunction != null && this.root.gameObject.activeSelf)
		{
			GameObject playerChar = charPanelCtrl.GetAvatar();
			if (this.rootOfChar.gameObject.activeSelf && playerChar != null)
			{
				Transform tfChar = playerChar.transform;
				// The avatar is pinned at local y = -135 each frame in LateUpdate, and its x and z
				// are kept.
				tfChar.localPosition = new Vector3(tfChar.localPosition.x, -135.0f, tfChar.localPosition.z);

                // The avatar is hidden while any of these five window roots is active and is shown
                // again as soon as none is.
                if (DHSocialSelectionWindowController.instance.root.gameObject.activeSelf || DHChatWindowController.instance.root.gameObject.activeSelf ||
                    DHSocialTradeWindowCtr.shared().root.gameObject.activeSelf || DHStallWindowController.instance.root.gameObject.activeSelf ||
                    DHSocialWindowController.instance.rootOfWindow.gameObject.activeSelf)
                    playerChar.SetActive(false);
                else
                    playerChar.SetActive(true);
			}
		}
    }

    #region JJC Main Logic
	void OnEnable()
	{
		// While enabled, the window closes itself on the close-all broadcast; WannaPkSuccess sends
		// that same broadcast.
		Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
	}

	public void OnOpen()
    {
	    // Opening a window that is already open does nothing, so its tab state is not reset.
	    if (this.root.gameObject.activeSelf)
		    return;

        this.root.gameObject.SetActive(true);
        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_JJC);

        // With WannaPkCid cleared, a later purchase reply in town does not start a fight on its
        // own.
        WannaPkCid = 0;
        // The honour, challenge and shop tabs are closed before OpenJJC, so the window always
        // opens on the challenge tab with freshly built rows.
        CloseHonour();
        CloseJJC();
        CloseShop();
        OpenJJC();
    }

    public void OnClosed()
    {
	    if (this.root.gameObject.activeSelf == false)
		    return;

	    // Tabs are closed while root is still active, then root is hidden.
	    DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_JJC);
        CloseJJC();
        CloseHonour();
        CloseLog();
        CloseShop();
        this.root.gameObject.SetActive(false);
        // The challenge checkbox is ticked again so that the checkbox group matches the challenge
        // tab that the next OnOpen shows.
        this.cbOfJJC.isChecked = true;
        Messenger.Broadcast("HideTipControl");
        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
        {
            //界面关闭时如果不在二级界面中，更新上次二级界面为大厅
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
        }
    }
	
    // Button Status Change
	private void OnJJCActivate(bool isActived)
	{
		// Checkbox callbacks do nothing while the window is closed, so the checkbox reset in
		// OnClosed does not open a tab. Activation opens the tab only when it is not already
		// current, and deactivation closes it.
		if (this.root.gameObject.activeSelf == false)
			return;
	
		if (isActived)
		{
			if (curWindowType != WindowType.JJC)
			{
				OpenJJC();
			}
		}
		else
		{
			CloseJJC();
		}
	}

	private void OnHonourActivate(bool isActived)
	{
		if (this.root.gameObject.activeSelf == false)
			return;
	
        if (isActived)
        {
			if (curWindowType != WindowType.HONOUR)
			{
				OpenHonour();
			}
        }
        else
        {
            CloseHonour();
        }
    }

	private void OnHistoryActivate(bool isActived)
	{
		if (this.root.gameObject.activeSelf == false)
			return;
	
		if (isActived)
		{
			if (curWindowType != WindowType.HISTORY)
			{
				OpenLog();
			}
		}
		else
		{
			CloseLog();
		}
	}

    private void OnShopActivate(bool ischeck)
    {
        if (this.root.gameObject.activeSelf == false)
            return;

        if (ischeck)
        {
            if (curWindowType != WindowType.SHOP)
            {
                OpenShop();
            }
        }
        else
        {
            CloseShop();
        }
    }

	private void OnAddTodayAmount()
	{
		// With resetNum at 0 the branch depends on VipLv. A level of 10 or more shows a notice
		// only, and lower levels get a prompt whose button calls DHBagUtils.GotoRechargeWindow.
		if (curPkInfo.resetNum == 0)
		{
			if(DHMain.playerFunction.VipLv >= 10)
			{
				DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("JJC_TIP_BUY_VIP10_TIMES"));
			}
			else
			{
            	DHUtils.OpenQueryCheckBoxWindow(DHBagUtils.GotoRechargeWindow, null, null, null, Localization.GetValue("JJC_TIP_BUY_UVIP10_TIMES"), false, false, true, Localization.GetValue("RECHARGE"), string.Empty, null);
			}
		}
		else if (curPkInfo.resetNum != 0)
		{
			// Otherwise the prompt shows price, challengeLimit and resetNum, and confirming calls
			// BuyChallengeTimes.
			DHUtils.OpenQueryCheckBoxWindow(BuyChallengeTimes, null, null, null, string.Format(Localization.GetValue("JJC_ADD_LIMIT_TIP"), curPkInfo.price, curPkInfo.challengeLimit, curPkInfo.resetNum), false, false, true, string.Empty, string.Empty, null);
		}
	}

	private void BuyChallengeTimes()
	{
		// AddPkLimit is sent only when OpenGoldNotEnoughTip returns false for this price and
		// currency type; the reply arrives in executeData(RspAddPkLimit).
		if (!DHBagUtils.OpenGoldNotEnoughTip(curPkInfo.price, curPkInfo.priceType))
		{
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			AddPkLimit req = new AddPkLimit();
			DHMain.App.SendNetworkMsg<AddPkLimit>(MsgNode.E_CMD.CMD_ADDPKLIMIT, req);
		}
	}

	private void OnAddTodayAmountComfin()
	{
		DHUtils.CloseQueryWindow();

		// The remaining count is challengeLimit minus challengeAccount, and only at 0 or below is
		// the player asked about buying. With limit 5 and account 5 the result is 0 and a prompt
		// opens; with limit 5 and account 3 the result is 2 and AddPkLimit is sent at once.
		if (curPkInfo.resetNum == 0 && (curPkInfo.challengeLimit - curPkInfo.challengeAccount) <= 0)
		{
			if(DHMain.playerFunction.VipLv >= 10)
			{
				DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("JJC_TIP_BUY_VIP10_TIMES"));
			}
			else
			{
            	DHUtils.OpenQueryCheckBoxWindow(DHBagUtils.GotoRechargeWindow, null, null, null, Localization.GetValue("JJC_TIP_BUY_UVIP10_TIMES"), false, false, true, Localization.GetValue("RECHARGE"), string.Empty, null);
			}
			return;
		}

		if (curPkInfo.resetNum != 0 && (curPkInfo.challengeLimit - curPkInfo.challengeAccount) <= 0)
		{
			DHUtils.OpenQueryCheckBoxWindow(BuyChallengeTimes, null, null, null, string.Format(Localization.GetValue("JJC_ADD_LIMIT_TIP"), curPkInfo.price, curPkInfo.challengeLimit, curPkInfo.resetNum), false, false, true, string.Empty, string.Empty, null);
			return;
		}
		
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		AddPkLimit req = new AddPkLimit();
		DHMain.App.SendNetworkMsg<AddPkLimit>(MsgNode.E_CMD.CMD_ADDPKLIMIT, req);
	}

	public static int SortListByBillingOfArenaInfo(ArenaInfo a, ArenaInfo b)
    {
		// Ascending comparer on characterBilling, so lower rank numbers come first; comparing 3
		// with 5 returns -1 and places 3 first.
		if (a.characterBilling > b.characterBilling)
			return 1;
		if (a.characterBilling < b.characterBilling)
			return -1;
		return 0;
    }
    #endregion

    #region Shop


    void OpenShop()
	{
		// The shop tab hides the avatar, the history and the result panel before showing its own
		// root.
		rootOfChar.gameObject.SetActive(false);
		rootOfLog.gameObject.SetActive(false);
		rootOfResult.gameObject.SetActive(false);
        rootofshop.gameObject.SetActive(true);
		curWindowType = WindowType.SHOP;
        ShowShopContent();
	}

	void CloseShop()
	{
        // With curHonorShopInfo dropped, isHonorShopInfoValid is false, so every reopen of the
        // shop asks the server again, even within the 30-second window.
        HonorList.Clear();
		curHonorShopInfo = null;
        rootofshop.gameObject.SetActive(false);
	}

    void ShowShopContent()
    {
        if (isHonorShopInfoValid)
        {
            HonorShopShow();
        }
        else
        {
            HonorList.Clear();
            // The store request carries 0 as its payload, and the reply comes back through
            // GetHonorShopList.
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_HONOR_STORE, 0);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
        }
    }

    void HonorShopShow()
    {
        // 物品列表信息上次完全被清空过，现在把它复原用于上次一致性的处理
        int num = 0;
        // Items get bag_index 0, 1, 2 and so on in response order and are appended to HonorList.
        // GetPageNumByIndex then maps each index to a page of mshoppanel, and the item is added to
        // that page.
        foreach (BagItem qa in curHonorShopInfo.itemArr)
        {
            BagItem mm = qa;
            mm.bag_index = num;
            HonorList.Add(mm);
            num++;
        }
        // 新增对列表物品的处理

        foreach (BagItem item in HonorList)
        {
            int pageNum = mshoppanel.GetPageNumByIndex(item.bag_index);
            mshoppanel.m_ShopPageList[pageNum].AddItem(item);
        }

    }


    #endregion
    #region Honour List

    public Transform panelOfExchange;
    public UIDraggablePanel draggablePanelOfExchange;
    public UITable tableOfExchange;
    public Transform panelOfPkRank;
    public UIDraggablePanel draggablePanelOfPkRank;
    public UITable tableOfPkRank;
    public Transform transOfDynamicHonourTopMark;
    int m_RankObjIndex;
    int m_EXObjIndex;
    /// <summary>
    /// Row components currently alive in each table. The clear methods destroy their GameObjects
    /// and empty the lists, and the dynamic scrollers recycle these same rows.
    /// </summary>
    List<IDynamicDraggableItem> currentHonourListObjects = new List<IDynamicDraggableItem>();
    List<DHJJCPKItemCtrl> currentExchangeObjects = new List<DHJJCPKItemCtrl>();

    void OpenHonour()
	{
		curWindowType = WindowType.HONOUR;
		rootOfChar.gameObject.SetActive(true);
		panelOfExchange.gameObject.SetActive(true);
		panelOfPkRank.gameObject.SetActive(true);

		ShowHonourList();
	}

	void CloseHonour()
	{
		// The avatar root is hidden here only when the history tab is current, because the
		// challenge and honour tabs both show it.
		clearCurrentHonourList();
		clearCurrentExchangeList();
		if (curWindowType == WindowType.HISTORY)
		{
			rootOfChar.gameObject.SetActive(false);
		}
		panelOfExchange.gameObject.SetActive(false);
		panelOfPkRank.gameObject.SetActive(false);
	}

	void clearCurrentHonourList()
	{
	    for( int i=0; i<currentHonourListObjects.Count; i++ )
	    {
		    // DestroyImmediate removes the rows within this frame, so a rebuild that follows at
		    // once does not find the old children when the table repositions.
		    DestroyImmediate(currentHonourListObjects[i].IGetGameObject());
	    }
		currentHonourListObjects.Clear();
		
		// Stopping the scroller coroutine here pairs with the start in RefreshHonour, so a rebuild
		// begins with no scroller running.
		StartRunningDynamicHonourTop(false);
	}

	void clearCurrentExchangeList()
	{
	    for( int i=0; i<currentExchangeObjects.Count; i++ )
	    {
		    DestroyImmediate(currentExchangeObjects[i].gameObject);
	    }
		currentExchangeObjects.Clear();
	}

	void ShowHonourList()
	{
		clearCurrentHonourList();
		clearCurrentExchangeList();

		// The ranking and the box list are checked separately, and only the ranking request opens
		// the waiting window.
		if (isHonourInfoValid)
		{
			RefreshHonour();
		}
		else
		{
			PkArenaTop req = new PkArenaTop();
			DHMain.App.SendNetworkMsg<PkArenaTop>(MsgNode.E_CMD.CMD_PK_ARENA_TOP, req);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}

        if (isHonourTBoxListValid)
        {
            RefreshHonourTBoxList();
        }
        else
        {
			GetHonorTreasureBoxList req = new GetHonorTreasureBoxList();
			DHMain.App.SendNetworkMsg<GetHonorTreasureBoxList>(MsgNode.E_CMD.CMD_GET_HONOR_TREASUREBOX_LIST, req);
		}
	}

	void RefreshHonour()
	{
		if (curHonourInfo == null || this.panelOfPkRank.gameObject.activeSelf == false)
			return;
		
		// Rows are named by this index, giving "0" to "9". The table sorts by name, so the order
		// matches the creation order.
		m_RankObjIndex = 0;
		for (int i = 0; i < curHonourInfo.pkTopInfo.Count; i++)
		{
			// m_RankObjIndex is advanced by createHonourItem, so at most 10 rows are built, for
			// indexes 0 to 9. The dynamic scroller fills the rest of the list as it is dragged.
			if (m_RankObjIndex > 9)
				break;

			createHonourItem(curHonourInfo.pkTopInfo[i].characterShow, curHonourInfo.pkTopInfo[i].characterBilling);
		}		

		// Empty rows pad the table to at least 5. With 2 entries, rows 0 and 1 hold data, then 3
		// empty rows 2 to 4 are added with billing 0.
		for (int i = currentHonourListObjects.Count; i < 5; i++)
		{		
			createHonourItem(null, 0);
		}

		// The scroller starts after the rows exist, because it is built over
		// currentHonourListObjects as it stands when the coroutine begins.
		StartRunningDynamicHonourTop(true);
		
		// Sorting, repositioning and resetting the drag panel scrolls the list back to the top
		// after each rebuild.
		this.tableOfPkRank.sorted = true;
		this.tableOfPkRank.Reposition();
		this.draggablePanelOfPkRank.ResetPosition();
	}

	public void RefreshHonourTBoxList()
	{
	    if (curHonourTBoxList == null || this.panelOfPkRank.gameObject.activeSelf == false)
		    return;
	
	    clearCurrentExchangeList();

		m_EXObjIndex = 0;
		
		// Picks the anchor box: the first with state 1, else the first with state 0, else the last
		// box. The anchor is shown together with one neighbour.
		int queryFirstExchangeIndex = -1;
		int queryFirstNotOpenIndex = -1;
		for (int i=0; i<curHonourTBoxList.list.Count; i++)
		{
			if (queryFirstExchangeIndex == -1 && curHonourTBoxList.list[i].state == 1)
			{
				queryFirstExchangeIndex = i;
			}
			if(queryFirstNotOpenIndex == -1 && curHonourTBoxList.list[i].state == 0)
			{
				queryFirstNotOpenIndex = i;
			}
		}
		
		List<int> shouldShowList = new List<int>();
		if (queryFirstExchangeIndex == -1)
		{
			if (queryFirstNotOpenIndex != -1)
			{
				queryFirstExchangeIndex = queryFirstNotOpenIndex;
			}
            else if (queryFirstNotOpenIndex == -1)
            {
                // An empty list makes this Count - 1 = -1, so the anchor stays -1 and no box is
                // shown.
                queryFirstExchangeIndex = curHonourTBoxList.list.Count - 1;
            }
		}
		if(queryFirstExchangeIndex != -1)
		{
			// With states 2,2,1,0,0 the anchor is index 2, so boxes 2 and 3 show. With 2,2,2,2,0
			// the anchor is 4, the last box, so boxes 3 and 4 show. When no box has state 1 or 0
			// the anchor is also the last box.
			if (queryFirstExchangeIndex > 0)
			{
                if (queryFirstExchangeIndex != (curHonourTBoxList.list.Count - 1))
                {
                    shouldShowList.Add(queryFirstExchangeIndex);
                    shouldShowList.Add(queryFirstExchangeIndex + 1);
                }
                else
                {
                    shouldShowList.Add(queryFirstExchangeIndex - 1);
                    shouldShowList.Add(queryFirstExchangeIndex);
                }
			}
			else if (queryFirstExchangeIndex == 0)
			{
				shouldShowList.Add(0);
				shouldShowList.Add(1);
			}
		}
		
		// This bound check drops index 1 when the list holds a single box, leaving one row.
		for(int i=0; i<shouldShowList.Count; i++)
			if (shouldShowList[i] < curHonourTBoxList.list.Count)
				createExchangeItem(curHonourTBoxList.list[shouldShowList[i]]);

        draggablePanelOfExchange.ResetPosition();
	}


	void createHonourItem(CharacterShow pCs, int pBill)
	{                                        
		GameObject obj = Instantiate(templateOfPkListItem) as GameObject;
		obj.SetActive(true);
		DHJJCPKItemCtrl script = obj.GetComponent<DHJJCPKItemCtrl>();
		// Rows start numbered by their creation index; RefreshHonourTopDelegate later rebinds them
		// to other data indexes.
		script.setInfo(pCs, pBill, m_RankObjIndex);
		obj.transform.parent = this.tableOfPkRank.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = m_RankObjIndex + string.Empty;
		m_RankObjIndex++;
        DHUtils.removeWidgetAt<UIPanel>(obj);
		// UIDragPanelContents lets a drag on the row move the enclosing draggable panel.
		obj.AddComponent<UIDragPanelContents>();
		
		this.tableOfPkRank.sorted = true;
		this.tableOfPkRank.Reposition();
		
		currentHonourListObjects.Add(script);
	}

	void createExchangeItem(PkExChangeInfo pBoxInfo)
	{
		GameObject obj = Instantiate(templateOfHonourExchange) as GameObject;
		obj.SetActive(true);
		DHJJCPKItemCtrl script = obj.GetComponent<DHJJCPKItemCtrl>();
		// A null box builds an empty row with no item, cost 0 and state 0. Exchange rows get no
		// UIDragPanelContents, unlike the rank rows.
		if (pBoxInfo != null)
		{
			script.setEXInfo(pBoxInfo.bagItem, pBoxInfo.costHonor, pBoxInfo.state);
		}
		else
		{
			script.setEXInfo(null, 0, 0);
		}
		obj.transform.parent = this.tableOfExchange.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = m_EXObjIndex + string.Empty;
		m_EXObjIndex++;
		DHUtils.removeWidgetAt<UIPanel>(obj);
		
		this.tableOfExchange.sorted = true;
		this.tableOfExchange.Reposition();
		
		currentExchangeObjects.Add(script);
	}
	
	#region DynamicHonourTop
	bool delegateHonourTopDynamicItemRunningCheck()
	{
	    return (curHonourInfo != null && this.panelOfPkRank.gameObject.activeSelf);
	}
	
	int delegateHonourTopGetCount()
	{
	    // The scroller receives the last valid index (Count - 1) rather than the count, and 0 when
	    // there is no ranking.
	    return (curHonourInfo != null) ? (curHonourInfo.pkTopInfo.Count - 1) : 0;
	}
	
	void RefreshHonourTopDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		// Rebinds a recycled row to entry pDataIndex, so the row shows the data index instead of
		// its creation index.
		DHJJCPKItemCtrl temp = (DHJJCPKItemCtrl)pItem;
		temp.setInfo(curHonourInfo.pkTopInfo[pDataIndex].characterShow, curHonourInfo.pkTopInfo[pDataIndex].characterBilling, pDataIndex);
	}
	
	private void StartRunningDynamicHonourTop(bool isActive)
	{
		if (isActive)
		{
			// The coroutine is started and stopped by name, because StopCoroutine with a string
			// stops only coroutines started with that same string.
			StartCoroutine("UpdateCheckHonourTopListPosition");
		}
		else
		{
			StopCoroutine("UpdateCheckHonourTopListPosition");
		}
	}
	
	IEnumerator UpdateCheckHonourTopListPosition()
	{
	    // Built once per coroutine run over the rows that exist at that moment; Running then
	    // advances it every frame until the coroutine is stopped.
	    NGUIDynamicDraggableItem tem = NGUIDynamicDraggableItem.create(currentHonourListObjects, transOfDynamicHonourTopMark, 86f, 1, delegateHonourTopDynamicItemRunningCheck, delegateHonourTopGetCount, RefreshHonourTopDelegate);
	    
	    while (true)
	    {
		    yield return null;
		    
		    tem.Running();
	    }
	}
	#endregion
	#endregion

	#region PK List

	public Transform panelOfPkList;
	public UIDraggablePanel draggablePanelOfPkList;
	public UITable tableOfPkList;
	public UILabel labelOfCurrentRank;
	public UILabel labelOfCurrentHonourValue;
	public UILabel labelOfHighestRank;
	public Transform panelOfPkInfo;
	public UILabel labelOfTodayAmount;
	public UILabel labelOfTodayAmountTip;
	public UILabel labelOfTodayAmountMoneyTip;
	public UISprite spriteOfTodayMoney;
	public UILabel labelOfKill;
	public UILabel labelOfKillPercent;
	public UILabel labelOfBeKill;
	public UILabel labelOfBeKillPercent;
	public GameObject btnOfAddTodayAmount;
	int m_PKListObjectIndex;
	List<IDynamicDraggableItem> currentPKListObjects = new List<IDynamicDraggableItem>();

	void OpenJJC()
	{
		curWindowType = WindowType.JJC;
		// The challenge tab shows the avatar together with the player's summary panel and the
		// opponent list.
		rootOfChar.gameObject.SetActive(true);
		panelOfPkInfo.gameObject.SetActive(true);
		panelOfPkList.gameObject.SetActive(true);
		
		ShowPKList();
	}

	void CloseJJC()
	{
		clearCurrentPKList();
		panelOfPkList.gameObject.SetActive(false);
		if (curWindowType == WindowType.HISTORY)
		{
			// As in CloseHonour, the avatar root is hidden here only when the history tab is
			// current.
			rootOfChar.gameObject.SetActive(false);
		}
		panelOfPkInfo.gameObject.SetActive(false);
	}

	void clearCurrentPKList()
	{
	    for( int i=0; i<currentPKListObjects.Count; i++ )
	    {
		    DestroyImmediate(currentPKListObjects[i].IGetGameObject());
	    }
		currentPKListObjects.Clear();
		
		StartRunningDynamicJJCList(false);
	}

	void ShowPKList()
	{
		clearCurrentPKList();
		
		// The arena info request opens a waiting window; the opponent list request below does not.
		if (isPkInfoValid)
		{
			RefreshJJC();
		}
		else
		{
			PkArenaInfo req = new PkArenaInfo();
			DHMain.App.SendNetworkMsg<PkArenaInfo>(MsgNode.E_CMD.CMD_PK_ARENA_INFO, req);
			DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15f);
		}

		if (isPkInfoListValid)
        {
            RefreshJJCList();
        }
        else
        {
            PkArenaInfoList req = new PkArenaInfoList();
            DHMain.App.SendNetworkMsg<PkArenaInfoList>(MsgNode.E_CMD.CMD_PK_ARENA_INFO_LIST, req);
        }
	}

	void RefreshJJC()
	{
		if (curPkInfo == null || this.panelOfPkList.gameObject.activeSelf == false)
			return ;
	
		labelOfCurrentRank.text = string.Format(Localization.GetValue("JJC_MY_RANK_TITLE"), curPkInfo.currentBilling);
	
		labelOfCurrentHonourValue.text = string.Format(Localization.GetValue("JJC_MY_RANK_HONOUR_VALID_PER_HOUR"), curPkInfo.honorIncome);
	
		// A bestBilling of 0 or less falls back to the current rank.
		labelOfHighestRank.text = string.Format(Localization.GetValue("JJC_MY_RANK_HIGEST"), curPkInfo.bestBilling > 0 ? curPkInfo.bestBilling : curPkInfo.currentBilling);
	
		// The remaining count is clamped at 0, so a limit of 10 against an account of 12 shows 0.
		if ((curPkInfo.challengeLimit - curPkInfo.challengeAccount) > 0)
		{
			labelOfTodayAmount.text = string.Format(Localization.GetValue("JJC_MY_INFO_TOTLE_PK_AMOUNT"), (curPkInfo.challengeLimit - curPkInfo.challengeAccount));
		}
		else
		{
			labelOfTodayAmount.text = string.Format(Localization.GetValue("JJC_MY_INFO_TOTLE_PK_AMOUNT"), 0);
		}
		btnOfAddTodayAmount.SetActive(true);
	
		labelOfKill.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_KILL"), curPkInfo.challengeTotal);
	
		string tWinRates = 0 + string.Empty;
		if (curPkInfo.challengeWinRate > 0)
		{
			tWinRates = (curPkInfo.challengeWinRate * 100).ToString();
			if (tWinRates.Length > 5)
				tWinRates = tWinRates.Substring(0, 5);
		}
		// The label shows the rate times 100 cut to an int: 0.4567 gives 45, and a rate of 1 gives
		// 100.
		labelOfKillPercent.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_PERCENT"), (int)(curPkInfo.challengeWinRate * 100));
	
		labelOfBeKill.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_BEKILL"), curPkInfo.beChallengedTotal);
		
		if (curPkInfo.beChallengedWinRate > 0)
		{
			tWinRates = (curPkInfo.beChallengedWinRate * 100).ToString();
			if (tWinRates.Length > 5)
				tWinRates = tWinRates.Substring(0, 5);
		}
		labelOfBeKillPercent.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_PERCENT"), (int)(curPkInfo.beChallengedWinRate * 100));
	}

	void RefreshJJCList()
	{
		if (curPkInfoList == null || this.panelOfPkList.gameObject.activeSelf == false)
			return ;
	
		m_PKListObjectIndex = 0;
		if (curPkInfoList.arenaInfo != null)
		{
			for (int i = 0; i < curPkInfoList.arenaInfo.Count; i++)
			{
                // At most 10 data rows are built, with indexes 0 to 9; the scroller shows the rest
                // as the list is dragged.
                if (m_PKListObjectIndex > 9)
					break;
				createPKListItem(curPkInfoList.arenaInfo[i].characterShow, curPkInfoList.arenaInfo[i].characterBilling);
			}
		}
		// 补足choumaui 显示成7个格子
		for (int i = currentPKListObjects.Count; i < 7; i++)
		{
			// Padding rows get billing 7 plus the running index. For example, 3 data rows leave
			// the index at 3, so four empty rows get billing 10, 11, 12 and 13.
			createPKListItem(null, 7 + m_PKListObjectIndex);
		}
       
        StartRunningDynamicJJCList(true);
		
		this.tableOfPkList.sorted = true;
		this.tableOfPkList.Reposition();
		this.draggablePanelOfPkList.ResetPosition();
	}

	void createPKListItem(CharacterShow pCs, int pBill)
	{
		GameObject obj = Instantiate(templateOfPkListItem) as GameObject;
		obj.SetActive(true);
		DHJJCPKItemCtrl script = obj.GetComponent<DHJJCPKItemCtrl>();
		script.setInfo(pCs, pBill, m_PKListObjectIndex);
		obj.transform.parent = this.tableOfPkList.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		// Opponent rows take their name from pBill, not from the row index, so the sorted table
		// orders them by billing text.
		obj.name = pBill + string.Empty;
		m_PKListObjectIndex++;
        DHUtils.removeWidgetAt<UIPanel>(obj);
		obj.AddComponent<UIDragPanelContents>();
		
		this.tableOfPkList.sorted = true;
		this.tableOfPkList.Reposition();
		
		currentPKListObjects.Add(script);
	}

	public static int SortByBillingOfPlayer(DHJJCPKItemCtrl a, DHJJCPKItemCtrl b)
	{
		// Ascending comparer on the rows' Bill, with the same ordering as
		// SortListByBillingOfArenaInfo.
		if (a.Bill > b.Bill)
			return 1;
		if (a.Bill < b.Bill)
			return -1;
		return 0;
	}

	void sortJJCRankItems()
	{
	}
	
	#region DynamicJJCList
	bool delegateJJCListDynamicItemRunningCheck()
	{
	    return (curPkInfoList != null && this.panelOfPkList.gameObject.activeSelf);
	}
	
	int delegateJJCListGetCount()
	{
	    // As with the ranking, the scroller gets the last valid index, Count - 1, or 0 without
	    // data.
	    return (curPkInfoList != null) ? (curPkInfoList.arenaInfo.Count - 1) : 0;
	}
	
	void RefreshJJCListDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHJJCPKItemCtrl temp = (DHJJCPKItemCtrl)pItem;
		temp.setInfo(curPkInfoList.arenaInfo[pDataIndex].characterShow, curPkInfoList.arenaInfo[pDataIndex].characterBilling, pDataIndex);
	}
	
	private void StartRunningDynamicJJCList(bool isActive)
	{
		if (isActive)
		{
			StartCoroutine("UpdateCheckJJCListPosition");
		}
		else
		{
			StopCoroutine("UpdateCheckJJCListPosition");
		}
	}
	
	IEnumerator UpdateCheckJJCListPosition()
	{
	    // The opponent list uses the same transOfDynamicHonourTopMark marker as the honour
	    // ranking.
	    NGUIDynamicDraggableItem tem = NGUIDynamicDraggableItem.create(currentPKListObjects, transOfDynamicHonourTopMark, 86f, 1, delegateJJCListDynamicItemRunningCheck, delegateJJCListGetCount, RefreshJJCListDelegate);
	    
	    while (true)
	    {
		    yield return null;
		    
		    tem.Running();
	    }
	}
	#endregion
	#endregion

	#region History

	public Transform rootOfLog;
	public Transform panelOfKill;
	public Transform panelOfBeKill;
	public UILabel labelOfKillLogTitle;
	public UILabel labelOfKillLog;
	public UILabel labelOfKillLogPercent;
	public UILabel labelOfBeKillLogTitle;
	public UILabel labelOfBeKillLog;
	public UILabel labelOfBeKillLogPercent;
	public UIDraggablePanel draggablePanelOfKillLog;
	public UITable tableOfKillLog;
	public UIDraggablePanel draggablePanelOfBeKillLog;
	public UITable tableOfBeKillLog;
	int m_KillObjIndex;
	int m_BeKillObjIndex;
	List<IDynamicDraggableItem> currentKillLogObjects = new List<IDynamicDraggableItem>();
	List<IDynamicDraggableItem> currentBeKillLogObjects = new List<IDynamicDraggableItem>();

	void OpenLog()
	{
		curWindowType = WindowType.HISTORY;
		// The history tab has no avatar, so the character root is hidden before the log root is
		// shown.
		rootOfChar.gameObject.SetActive(false);
		rootOfLog.gameObject.SetActive(true);
		
		ShowLogList();
	}

	void CloseLog()
	{
		ClearLogList();
		rootOfLog.gameObject.SetActive(false);
	}

	void ClearLogList()
	{
	    for( int i=0; i<currentKillLogObjects.Count; i++ )
	    {
		    DestroyImmediate(currentKillLogObjects[i].IGetGameObject());
	    }
		currentKillLogObjects.Clear();
		for( int i=0; i<currentBeKillLogObjects.Count; i++ )
	    {
		    DestroyImmediate(currentBeKillLogObjects[i].IGetGameObject());
	    }
		currentBeKillLogObjects.Clear();
		
		StartRunningDynamicJJCLog(false);
	}

	void ShowLogList()
	{
		ClearLogList();
		
		// This read of isPkLogInfoValid can consume preHasNewHistory and force the request below.
		if (isPkLogInfoValid)
		{
			RefreshLogList();
		}
		else
		{
			PkArenaLog req = new PkArenaLog();
			DHMain.App.SendNetworkMsg<PkArenaLog>(MsgNode.E_CMD.CMD_PK_ARENA_LOG, req);
			DHUtils.OpenHalfWaitingWindow(string.Empty);
		}
	}

	void RefreshLogList()
	{
		if (curPkHistoryInfo == null || rootOfLog.gameObject.activeSelf == false)
			return ;
			
		labelOfKillLogTitle.text = Localization.GetValue("JJC_HISTORY_KILL");
		labelOfKillLog.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_KILL"), curPkHistoryInfo.challengeTotal);
		string tWinRates = 0 + string.Empty;
		if (curPkHistoryInfo.challengeWinRate > 0)
		{
			float tCurWinRate = curPkHistoryInfo.challengeWinRate * 100;
			tWinRates = tCurWinRate.ToString();
			if (tWinRates.Length > 5)
				tWinRates = tWinRates.Substring(0, 5);
		}
		labelOfKillLogPercent.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_PERCENT"), (int)(curPkHistoryInfo.challengeWinRate * 100));
	
		labelOfBeKillLogTitle.text = Localization.GetValue("JJC_HISTORY_BEKILL");
		labelOfBeKillLog.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_BEKILL"), curPkHistoryInfo.beChallengedTotal);
		if (curPkHistoryInfo.beChallengedWinRate > 0)
		{
			float tCurWinRate = curPkHistoryInfo.beChallengedWinRate * 100;
			tWinRates = tCurWinRate.ToString();
			if (tWinRates.Length > 5)
				tWinRates = tWinRates.Substring(0, 5);
		}
		labelOfBeKillLogPercent.text = string.Format(Localization.GetValue("JJC_MY_INFO_PK_AMOUNT_HISTORY_PERCENT"), (int)(curPkHistoryInfo.beChallengedWinRate * 100));
	
		m_KillObjIndex = 0;
		for (int i = 0; i < curPkHistoryInfo.challengeArenaLog.Count; i++)
		{
			// Entries without characterShow are skipped with a warning. m_KillObjIndex grows only
			// for rows that are built, so skipped entries do not count toward the 10-row cap.
			if (m_KillObjIndex > 9)
				break;
			if (curPkHistoryInfo.challengeArenaLog[i].characterShow != null)
			{
				createPKKillLogItem(curPkHistoryInfo.challengeArenaLog[i]);
			}
			else
			{
                Debug.LogWarning("curPkHistoryInfo.challengeArenaLog[" + i + "]  's characterShow is null.");
			}
		}
		// Each log is padded with empty rows to at least 6. The be-challenged log below builds
		// every entry without the characterShow check.
		for (int i = currentKillLogObjects.Count; i < 6; i++)
		{
			createPKKillLogItem(null);
		}
	
		m_BeKillObjIndex = 0;
		for (int i = 0; i < curPkHistoryInfo.beChallengeArenaLog.Count; i++)
		{
			if (m_BeKillObjIndex > 9)
				break;
			createPKBeKillLogItem(curPkHistoryInfo.beChallengeArenaLog[i]);	
		}
		for (int i = currentBeKillLogObjects.Count; i < 6; i++)
		{
			createPKBeKillLogItem(null);
		}
		
		draggablePanelOfKillLog.ResetPosition();
		draggablePanelOfBeKillLog.ResetPosition();
        
        // Both scrollers start in one coroutine, after both panels have been reset.
        StartRunningDynamicJJCLog(true);
	}

	void createPKKillLogItem(RspPkArenaLog.ArenaLog pInfo)
	{
		GameObject obj = Instantiate(templateOfPkRecordItem) as GameObject;
		obj.SetActive(true);
		DHJJCPKItemCtrl script = obj.GetComponent<DHJJCPKItemCtrl>();
		// The true flag marks this as a row of the player's own challenges; be-challenged rows
		// pass false.
		script.setInfo(true, pInfo, m_KillObjIndex);
		obj.transform.parent = this.tableOfKillLog.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = m_KillObjIndex + string.Empty;
		m_KillObjIndex++;
        DHUtils.removeWidgetAt<UIPanel>(obj);
		obj.AddComponent<UIDragPanelContents>();
		
		this.tableOfKillLog.sorted = true;
		this.tableOfKillLog.Reposition();
		
		currentKillLogObjects.Add(script);
	}

	void createPKBeKillLogItem(RspPkArenaLog.ArenaLog pInfo)
	{
		GameObject obj = Instantiate(templateOfPkRecordItem) as GameObject;
		obj.SetActive(true);
		DHJJCPKItemCtrl script = obj.GetComponent<DHJJCPKItemCtrl>();
		script.setInfo(false, pInfo, m_BeKillObjIndex);
		obj.transform.parent = this.tableOfBeKillLog.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.name = m_BeKillObjIndex + string.Empty;
		m_BeKillObjIndex++;
        DHUtils.removeWidgetAt<UIPanel>(obj);
		obj.AddComponent<UIDragPanelContents>();
		
		this.tableOfBeKillLog.sorted = true;
		this.tableOfBeKillLog.Reposition();
		
		currentBeKillLogObjects.Add(script);
	}
	
	#region DynamicJJCLog
	bool delegateJJCLogListDynamicItemRunningCheck()
	{
	    return (curPkHistoryInfo != null && this.rootOfLog.gameObject.activeSelf);
	}
	
	int delegateJJCLogKillGetCount()
	{
	    return (curPkHistoryInfo.challengeArenaLog != null) ? (curPkHistoryInfo.challengeArenaLog.Count - 1): 0;
	}
	
	int delegateJJCLogBeKillGetCount()
	{
	    return (curPkHistoryInfo.beChallengeArenaLog != null) ? (curPkHistoryInfo.beChallengeArenaLog.Count - 1) : 0;
	}
	
	void RefreshJJCLogItemKillDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHJJCPKItemCtrl temp = (DHJJCPKItemCtrl)pItem;
		temp.setInfo(true, curPkHistoryInfo.challengeArenaLog[pDataIndex], pDataIndex);
	}
	
	void RefreshJJCLogItemBeKillDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHJJCPKItemCtrl temp = (DHJJCPKItemCtrl)pItem;
		temp.setInfo(false, curPkHistoryInfo.beChallengeArenaLog[pDataIndex], pDataIndex);
	}
	
	private void StartRunningDynamicJJCLog(bool isActive)
	{
		if (isActive)
		{
			StartCoroutine("UpdateCheckJJCLogListPosition");
		}
		else
		{
			StopCoroutine("UpdateCheckJJCLogListPosition");
		}
	}
	
	IEnumerator UpdateCheckJJCLogListPosition()
	{
	    // There are two scrollers, one per log, each with its own count and rebind delegate. They
	    // share the running check, so both idle when the history root is hidden or no log is
	    // loaded.
	    NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(currentKillLogObjects, transOfDynamicHonourTopMark, 86f, 1, delegateJJCLogListDynamicItemRunningCheck, delegateJJCLogKillGetCount, RefreshJJCLogItemKillDelegate);
	    NGUIDynamicDraggableItem temp2 = NGUIDynamicDraggableItem.create(currentBeKillLogObjects, transOfDynamicHonourTopMark, 86f, 1, delegateJJCLogListDynamicItemRunningCheck, delegateJJCLogBeKillGetCount, RefreshJJCLogItemBeKillDelegate);
	    
	    while (true)
	    {
		    yield return null;
		    
		    temp.Running();
		    temp2.Running();
	    }
	}
	#endregion
	#endregion

	#region Result

	public Transform rootOfResult;
	public UILabel labelOfResTitle;
	public UILabel labelOfResContent;
	public UILabel labelOfResTodayAmount;
	public UILabel labelOfResHonour;
	public UILabel labelOfResEXP;
	public UILabel labelOfResGold;
	public GameObject result_Win_Title;
	public GameObject result_Lose_Title;
	public UIPanel panelOfResultKO;
	public GameObject spriteOfResultK;
	public GameObject spriteOfResultO;
	public GameObject spriteOfResultLOST;
	[HideInInspector]
	public GameObject LandLordWinObj;
	DHLandLordWindow landlordcs;
	public UIImageButton buttonWinComfirm;
	public UIImageButton buttonLostComfirm;
	public UIImageButton buttonLostQuit;

	/// <summary>
	/// Read by OnLevelWasLoaded: when it is set and a town scene loads, the window reopens and the
	/// flag is cleared.
	/// </summary>
	bool m_NeedtoOpenJJCWhenInTown = false;
    public bool NeedtoOpenJJCWhenInTown
    {
        get { return m_NeedtoOpenJJCWhenInTown; }
        set { m_NeedtoOpenJJCWhenInTown = value; }
    }

	/// <summary>
	/// ShowPKResultWindow reads the win flag from PkResult rather than from the RspPkResult it is
	/// given, so PkResult must be set before that coroutine starts. WannaPkSuccess and HandleTryPK
	/// set it to null.
	/// </summary>
	PkResult m_PkResult = null;
    public PkResult PkResult
    {
        get { return m_PkResult; }
        set { m_PkResult = value; }
    }
    public void LordLandShowResult(TerritoryRobBattleResultResp info)
    {
        StartCoroutine(LordLandBattleReSultWindow(info));
    }
    public IEnumerator LordLandBattleReSultWindow(TerritoryRobBattleResultResp info)
    {
        // Timeline: a result of 1 shows K, then O 0.3 s later; any other result shows LOST and
        // waits 0.3 s. Both paths then hold for 2 s, so the results panel appears about 2.3 s
        // after the start. Each sprite fades its alpha from 0 to 1 over 0.2 s while scaling from
        // 10 to 1 over 0.15 s.
        panelOfResultKO.gameObject.SetActive(true);
        spriteOfResultK.gameObject.SetActive(false);
        spriteOfResultO.gameObject.SetActive(false);
        spriteOfResultLOST.gameObject.SetActive(false);
        if (info.result == 1)                       // 将胜利字样推走
        {
            spriteOfResultK.gameObject.SetActive(true);
            TweenAlpha.Begin(spriteOfResultK, 0.2f, 0f, 1f);
            TweenScale.Begin(spriteOfResultK, 0.15f, new Vector3(10f, 10f, 10f), new Vector3(1f, 1f, 1f));
            yield return new WaitForSeconds(0.3f);
            spriteOfResultO.gameObject.SetActive(true);  
            TweenAlpha.Begin(spriteOfResultO, 0.2f, 0f, 1f);
            TweenScale.Begin(spriteOfResultO, 0.15f, new Vector3(10f, 10f, 10f), new Vector3(1f, 1f, 1f));
        }
        else                                        // 将失败推走		                  
        {
            spriteOfResultLOST.gameObject.SetActive(true);
            TweenAlpha.Begin(spriteOfResultLOST, 0.2f, 0f, 1f);
            TweenScale.Begin(spriteOfResultLOST, 0.15f, new Vector3(10f, 10f, 10f), new Vector3(1f, 1f, 1f));
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(2f);
        panelOfResultKO.gameObject.SetActive(false);
        spriteOfResultK.gameObject.SetActive(false);
        spriteOfResultO.gameObject.SetActive(false);                                        //	胜利K+O
        spriteOfResultLOST.gameObject.SetActive(false); 									//	失败
        rootOfResult.gameObject.SetActive(true);
        // In the territory result all three buttons and every text label stay hidden, and only the
        // win or lose title shows.
        this.buttonWinComfirm.gameObject.SetActive(false);
        this.buttonLostComfirm.gameObject.SetActive(false);
        this.buttonLostQuit.gameObject.SetActive(false);
        if (info.result == 1)
        {
            result_Win_Title.SetActive(true);
            result_Lose_Title.SetActive(false);
            this.labelOfResTitle.gameObject.SetActive(false);
            this.labelOfResContent.gameObject.SetActive(false);
            this.labelOfResTodayAmount.gameObject.SetActive(false);
            this.labelOfResHonour.gameObject.SetActive(false);
            this.labelOfResEXP.gameObject.SetActive(false);
            this.labelOfResGold.gameObject.SetActive(false);
        }
        else
        {
            if (DHCharPanel.Self != null)
            {
                // A loss sets the HP display to 0 against HpMax.
                DHCharPanel.Self.SetHpValue(0, 0, DHMain.playerFunction.HpMax, false);
            }
            result_Win_Title.SetActive(false);
            result_Lose_Title.SetActive(true);
            this.labelOfResTitle.gameObject.SetActive(false);
            this.labelOfResContent.gameObject.SetActive(false);
            this.labelOfResTodayAmount.gameObject.SetActive(false);
            this.labelOfResHonour.gameObject.SetActive(false);
            this.labelOfResEXP.gameObject.SetActive(false);
            this.labelOfResGold.gameObject.SetActive(false);
        }
        // The next step depends on the message code: 1200 calls AskUserTakeOrQuit, and any other
        // code calls LordLandNotifyUserBackTown, each with the message text.
        if(info.message.code == 1200)
        {
            DHBattleMainPanel.instance.LandLordWindowCs.AskUserTakeOrQuit(info.message.msg);
        }
        else
        {
            DHBattleMainPanel.instance.LandLordWindowCs.LordLandNotifyUserBackTown(info.message.msg);
        }
     }

    // 战斗结束时的战斗结果
    IEnumerator ShowPKResultWindow(RspPkResult pInfo)
    {
        // Same K/O or LOST animation and timing as the territory result, followed by the arena
        // results panel with rank, rewards and buttons.
        panelOfResultKO.gameObject.SetActive(true);
        spriteOfResultK.gameObject.SetActive(false);
        spriteOfResultO.gameObject.SetActive(false);
        spriteOfResultLOST.gameObject.SetActive(false);
        if (PkResult.result == 1)                       // 将胜利字样推走
        {
            spriteOfResultK.gameObject.SetActive(true);
            TweenAlpha.Begin(spriteOfResultK, 0.2f, 0f, 1f);
            TweenScale.Begin(spriteOfResultK, 0.15f, new Vector3(10f, 10f, 10f), new Vector3(1f, 1f, 1f));
            yield return new WaitForSeconds(0.3f);
            spriteOfResultO.gameObject.SetActive(true);  
            TweenAlpha.Begin(spriteOfResultO, 0.2f, 0f, 1f);
            TweenScale.Begin(spriteOfResultO, 0.15f, new Vector3(10f, 10f, 10f), new Vector3(1f, 1f, 1f));
        }
        else                                        // 将失败推走		                  
        {
            spriteOfResultLOST.gameObject.SetActive(true);
            TweenAlpha.Begin(spriteOfResultLOST, 0.2f, 0f, 1f);
            TweenScale.Begin(spriteOfResultLOST, 0.15f, new Vector3(10f, 10f, 10f), new Vector3(1f, 1f, 1f));
            yield return new WaitForSeconds(0.3f);
        }
        yield return new WaitForSeconds(2f);
        panelOfResultKO.gameObject.SetActive(false);
        spriteOfResultK.gameObject.SetActive(false);
        spriteOfResultO.gameObject.SetActive(false);                                        //	胜利K+O
        spriteOfResultLOST.gameObject.SetActive(false); 									//	失败
        rootOfResult.gameObject.SetActive(true);
        if (PkResult.result == 1)
        {
            result_Win_Title.SetActive(true);
            result_Lose_Title.SetActive(false);
            this.labelOfResTitle.color = Color.yellow;
            this.labelOfResContent.gameObject.SetActive(true);
            this.buttonWinComfirm.gameObject.SetActive(true);
            // A lower billing number is a better rank. Winning from lastBilling 20 to
            // currentBilling 15 shows the rank-up text, and an unchanged rank shows the safe text
            // with the current rank.
            if (pInfo.currentBilling < pInfo.lastBilling)
            {
                this.labelOfResContent.text = string.Format(Localization.GetValue("JJC_LOG_BILLING_UP2"), pInfo.currentBilling);
            }
            else
            {
                this.labelOfResContent.text = string.Format(Localization.GetValue("JJC_RESULT_BILLING_SAFE"), pInfo.currentBilling);
            }
        }
        else
        {
            if (DHCharPanel.Self != null)
            {
                DHCharPanel.Self.SetHpValue(0, 0, DHMain.playerFunction.HpMax, false);
            }
            result_Win_Title.SetActive(false);
            result_Lose_Title.SetActive(true);
            // A loss offers the confirm and quit buttons; a win offers only the win confirm
            // button.
            this.buttonLostComfirm.gameObject.SetActive(true);
            this.buttonLostQuit.gameObject.SetActive(true);
            this.labelOfResTitle.color = Color.red;
            this.labelOfResContent.gameObject.SetActive(true);
            if (pInfo.currentBilling > pInfo.lastBilling)
            {
                this.labelOfResContent.text = string.Format(Localization.GetValue("JJC_LOG_BILLING_DOWN2"), pInfo.currentBilling);
            }
            else
            {
                this.labelOfResContent.text = string.Format(Localization.GetValue("JJC_RESULT_BILLING_SAFE"), pInfo.currentBilling);
            }
        }
        this.labelOfResTodayAmount.gameObject.SetActive(true);
        this.labelOfResTodayAmount.text = string.Format(Localization.GetValue("JJC_RESULT_TODAY_AMOUNT"), pInfo.rest);
        this.labelOfResHonour.gameObject.SetActive(true);
        this.labelOfResHonour.text = string.Format(Localization.GetValue("JJC_RESULT_EXPLOIT"), pInfo.earnHonor);
        this.labelOfResEXP.gameObject.SetActive(true);
        this.labelOfResEXP.text = string.Format(Localization.GetValue("JJC_RESULT_EXP"), pInfo.earnExp);
        // The gold line appears only when earnGold is above 0.
        if (pInfo.earnGold > 0)
        {
            this.labelOfResGold.gameObject.SetActive(true);
            this.labelOfResGold.text = string.Format(Localization.GetValue("JJC_RESULT_GOLD"), pInfo.earnGold);
        }
        else
        {
            this.labelOfResGold.gameObject.SetActive(false);
        }

        // A changed rank is written into curPkInfo, and both arena timestamps are set back to
        // -100. The next challenge tab view therefore requests the info and the opponent list
        // again.
        if (curPkInfo != null && pInfo.currentBilling != curPkInfo.currentBilling)
        {
            curPkInfo.currentBilling = pInfo.currentBilling;
            preGetPkInfoListTime = -100.0f;
            preGetPkInfoTime = -100.0f;
        }
    }

    public void HideResultObj()
    {
        rootOfResult.gameObject.SetActive(false);
    }

	void OnPKResultConfim()
	{
		// Confirming hides the result and returns to town through DHBackToTown.
		rootOfResult.gameObject.SetActive(false);
		DHBackToTown.backToTown();
    }

	void OnPKResultAgain()
	{
		// A retry sends TryPk again for WannaPkCid and then calls DHMagicSystem.ResetMozunPlayer.
		// executeData(RspAddPkLimit) also calls this in battle after a purchase.
		DHUtils.OpenHalfWaitingWindow(string.Empty);

		TryPk req2 = new TryPk();
		req2.cid = WannaPkCid;
		DHMain.App.SendNetworkMsg<TryPk>(MsgNode.E_CMD.CMD_TRY_PK, req2);
		
		DHMagicSystem.ResetMozunPlayer();
	}
	#endregion

	#region Func

	void OnLevelWasLoaded(int level)
	{
		// The reopen after a fight runs only in a town scene and only when NeedtoOpenJJCWhenInTown
		// is set. The arena info timestamp is reset first so the reopened tab fetches fresh
		// counts.
		if (DHMain.currentSceneType == DHSceneType.eTown && m_NeedtoOpenJJCWhenInTown)
		{
			preGetPkInfoTime = -100f;
			m_NeedtoOpenJJCWhenInTown = false;
			StartCoroutine(DelayOpenJJC());
		}
	}

	IEnumerator DelayOpenJJC()
	{
		// The open is delayed by one frame and is skipped if DHBattleMainPanel.instance is still
		// null then.
		yield return null;

		if (DHBattleMainPanel.instance != null)
		{
			DHBattleMainPanel.instance.ShowJJCWindow();
		}
	}

	public void ReadyPKWithCid(long pCid)
	{
	    // Nothing happens when DHTaskManager.checkIfOpenPk returns false; WannaPkCid keeps its old
	    // value in that case.
	    if (!DHTaskManager.checkIfOpenPk())
	    {
            return;
	    }
		WannaPkCid = pCid;

		// The player is out of challenges when challengeAccount has reached challengeLimit, e.g.
		// 10 of 10. Outside town this only shows a notice, while in town it opens the purchase
		// prompt, and a purchase there then sends TryPk for this cid.
		if (Self.curPkInfo != null && Self.curPkInfo.challengeAccount >= Self.curPkInfo.challengeLimit)
		{
			if (DHMain.currentSceneType != DHSceneType.eTown)
            {
			    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("JJC_TIP_NOT_ENOUGH_TIMES"));
            }
			else
            {
                OnAddTodayAmount();
            }
			return;
		}

		DHUtils.OpenHalfWaitingWindow(string.Empty);

		TryPk req2 = new TryPk();
		req2.cid = WannaPkCid;
		DHMain.App.SendNetworkMsg<TryPk>(MsgNode.E_CMD.CMD_TRY_PK, req2);
    }
	
	bool m_isWannaPVP = false;
	public void WannaPkWithCid(long pCid)
	{
	    // Zero or negative cids are ignored.
	    if (pCid <= 0)
		    return;
	    m_isWannaPVP = false;
	    // A cached profile of the opponent lets the fight start at once. Otherwise the profile is
	    // requested first, and the fight starts when DelegateExectueGetPCInfoFromServer receives
	    // it.
	    SystemRspForGetPcInfo cs_other = DHSocialDataController.instance.getCacheOthersInfoByCID(pCid);
	    if ( cs_other == null )
	    {
	        DHUtils.OpenHalfWaitingWindow(null);
			// The listener is registered before the request is sent and removes itself on the
			// first reply, so each request is handled once.
			Messenger.AddListener<SystemRspForGetPcInfo>("DelegateExectueGetPCInfoFromServer", DelegateExectueGetPCInfoFromServer);
			SystemGetPcInfo req = new SystemGetPcInfo();
			req.cid = pCid;
			DHMain.App.SendNetworkMsg<SystemGetPcInfo>(MsgNode.E_CMD.CMD_SYSTEM_GET_PC_INFO, req);
	    }
	    else
	    {
	        WannaPkSuccess(pCid);
	    }
	}
	
	void DelegateExectueGetPCInfoFromServer(SystemRspForGetPcInfo pInfo)
	{
		//关闭加载窗口
		DHUtils.CloseHalfWaitingWindow();
		Messenger.RemoveListener<SystemRspForGetPcInfo>("DelegateExectueGetPCInfoFromServer", DelegateExectueGetPCInfoFromServer);
		
		// The profile is cached under its own cid before the fight starts, so a later
		// WannaPkWithCid for the same cid skips the request.
		DHSocialDataController.instance.cacheOtherInfo(pInfo.characterShow.cid, pInfo);
        if (!m_isWannaPVP)
			WannaPkSuccess(pInfo.characterShow.cid);
	}

	void WannaPkSuccess(long pCid)
	{
	    // The broadcast also reaches this window's OnClosed through the subscription from
	    // OnEnable. The direct OnClosed call at the end then returns early, because root is
	    // already inactive.
	    Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
		DHMain.isPkMode = true;
		DHMain.PKEnemyId = pCid;
		DHMain.pvpStandSide = 0;
		DHMain.roomMode = 1;
		DHMain.roomDefficulty = 0;
		DHMain.roomKey = string.Empty;
		DHMain.roomTargetCid = 0;
		// Global PK and room state is set before switching, because switchToBattle starts the
		// fight with the fixed scene id shown and the prepared map id.
		DHMain.switchToBattle(960101, DHMain.m_prepareSceneInfo.mapId);
		
		// Clearing both results keeps an earlier fight's outcome from being shown for the new one.
		PkResult = null;
		curRspPkResult = null;

		OnClosed();
	}
	#endregion
}
