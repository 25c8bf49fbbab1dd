/*
 * Drives the town stall window: a searchable market list of other players' stalls, the player's
 * own stall with its price-entry and sale-history panels, and read-only views of other stalls
 * where items can be bought. User actions build Cmd requests sent through DHMain.App, usually with
 * a half-waiting window open. NetWorkMsgProc later closes that window, hands results to
 * DHSocialDataController and updates the panels, while refreshMarketUI and refreshStallItems also
 * run from Messenger broadcasts. Shared state ties the steps together:
 * currentWannaShowStailDetailCID says whose stall is shown, the currentWanna* slots hold the item
 * being listed, repriced or bought, and the curSearch* fields feed each market list request. Long
 * lists reuse a few row objects through coroutines started by name, which must be stopped by name
 * before a rebuild.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHStallWindowController : MonoBehaviour {

    //--------------Singleton----------
    public static DHStallWindowController instance = null;
    public static DHStallWindowController Self { get { return instance; } }

    /// <summary>
    /// Cap on an item's total price, unit price times amount: 10,000,000,000. Both price windows
    /// derive m_MaxUnitPrice from it, and both confirm handlers reject totals above it.
    /// </summary>
    private const long _MAX_TOTAL_PRICE = 10000000000;

    /// <summary>
    /// Static flag set true by OnOpened, OnMarketActivate and OnOpenWithOtherStall, and set false
    /// by OnMyStallActivate and CloseStall.
    /// </summary>
    public static bool othertallopen;
    public Transform goldLvCrystalSet;
	public Transform root = null;
    public Transform rootOfPut;
    public Transform panelOfStall;                  //摆摊label上的摆摊panel
    public Transform panelOfMarket;                 //摆摊label上的集市panel
    public Transform panelOfBag;                    //摆摊label上的背包panel
    public Transform panelOfChangeName;
    public Transform panelOfHistory;
    public Transform panelOfMyStall;
    public Transform panelOfOtherStall;
    public Transform panelOfBuyItem;

    public UICheckbox cbOfMarket;
    public UICheckbox cbOfStall;
    public UILabel labelOfMarketCB;

    public UILabel labelOfplayerLV;
    public UILabel labelOfplayerMoney;
    public UILabel labelOfplayerCrystal;

    public GameObject templateOfMarketItem;
    public UIDraggablePanel draggablePanelOfMarket;
    public UITable tableOfMarket;
    public UIScrollBar scrollbarOfMarket;
    public Transform transOfDynamicStallMarketPos;
    /// <summary>
    /// Running index shared by market and history row creation. Each new row takes it as its name
    /// and data index, then it is incremented. refreshMarketUI and refreshHistoryUI reset it to 0
    /// before they rebuild.
    /// </summary>
    private int m_instanceIndexOfStall = 0;

    public UIPanel marketListDragDownTip;
    public UIPanel marketListDragUpTip;


    public GameObject buttonOfOpenHistory;
    public GameObject buttonOfCloseHistory;
    public GameObject buttonOfUnderAllItems;

    public UIButtonMessage bmOfInputMoneyConfim;
    public UIButtonMessage bmOfInputMoneyCancle;

    public DHSocialStallItemPage stallItemSlotCtr;

    public UILabel labelOfInputStallName;
    public UIInput inputOfStallName;
    public UILabel labelOfOtherStallName;

    public GameObject templateOfHistoryItem;
    public UIDraggablePanel draggablePanelOfHistory;
    public UITable tableOfHistory;
    public UIScrollBar scrollbarOfHistory;
    public Transform transOfDynamicHistoryPos;

    public UILabel labelOfStallCount;
    public UIInput inputOfStallUnitPrice;
    private   UILabel labelOfStallUnitPrice;
    public UILabel labelOfTotalPrice;
    public UICheckbox cbOfModifyMoneyType;
    public UICheckbox cbOfModifyGoldType;

    public DHSocialTradeKeyboardCtr keyboard;
    public UILabel labelOfStallRate;

	/// <summary>
	/// Highest unit price accepted for the item in the open price window. It is computed from
	/// _MAX_TOTAL_PRICE and the item amount when the window opens, and enforced while the player
	/// types in delegateOfInputUnitPriceChanged.
	/// </summary>
	private long m_MaxUnitPrice; 

    public UILabel labelOfBuyItemCount;
    public UILabel labelOfBuyItemUnitPrice;
    public UILabel labelOfBuyItemTotalPrice;

    public GameObject objOfBuyMoneyType;
    public GameObject objOfBuyGoldType;

    /// <summary>
    /// cid of the stall shown or last requested. refreshStallItems ignores details for any other
    /// cid, NetWorkMsgProc compares it with the player's cid to tell the own stall from another
    /// one, and Buy sends it as the seller.
    /// </summary>
    [HideInInspector]
    public long currentWannaShowStailDetailCID = 0;

    /// <summary>
    /// Slots captured when a window opens and read by the confirm handler that follows: the bag
    /// item being listed, the stall slot it goes into (may be null), the stall item being repriced
    /// and the item being bought. OnClosed nulls all four.
    /// </summary>
    private DHUIItemSlot currentWannaAddBagSlot;
    private DHUIItemSlot currentWannaUnderStallSlot;
    private DHUIItemSlot currentWannaModifyStallSlot;
    private DHUIItemSlot currentWannaBuyItemSlot;

    /// <summary>
    /// Controllers of the live row objects in the two lists. There are only a few reusable rows,
    /// not one per record; the dynamic-draggable coroutines rebind them to data indexes as the
    /// lists scroll.
    /// </summary>
    private List<IDynamicDraggableItem> allMarketItemsCtr = new List<IDynamicDraggableItem>();
	private List<IDynamicDraggableItem> allHistoryItemsCtr = new List<IDynamicDraggableItem>();

    /// <summary>
    /// True while CoroutineCheckIfUpdateStallList runs. Clearing it ends that loop, and while it is
    /// false refreshMarketUI starts the loop again.
    /// </summary>
    private bool isRunningCheckingUpdateStallList = false;

    public GameObject templateOfSearchItem;
    public Transform rootOfSearch;
    public UIDraggablePanel draggablePanelOfSearchItem;
    public UITable tableOfSearchItem;
    public UICheckbox[] allSearchTab;

    /// <summary>
    /// True while a search dropdown is open. ResetAllSearchTabState clears it, and OnClosed closes
    /// the dropdown first when it is set.
    /// </summary>
    [HideInInspector]
    public bool isOpenSearchWindow;

    /// <summary>
    /// Filters sent with each market list request. Each cur value is the current selection; its pre
    /// twin remembers what the tab label last showed, so UpdateSearchTabLabel redraws only the tabs
    /// that changed.
    /// </summary>
    public int curSearchPid;
    private int preSearchPid;
    public int curSearchPart;
    private int preSearchPart;
    public int curSearchLv;
    private int preSearchLv;
    public int curSearchQuality;
    private int preSearchQuality;

    private int positionItemIndexOfScrollBefore = -1;

    [HideInInspector]
    public float preGetStallHistoryTime = -100;

	void  OnDestroy()
	{
		instance = null;
	}

    /// <summary>
    /// Subscriptions made here are removed one for one in OnDisable. The price input is flagged as
    /// a price and sends each label update to delegateOfInputUnitPriceChanged, which filters and
    /// caps what is typed.
    /// </summary>
    void  OnEnable()
    {
        inputOfStallUnitPrice.onUpdateLabel += delegateOfInputUnitPriceChanged;
        inputOfStallUnitPrice.isPrice = true;

        Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        // Market list rebuilds and stall detail redraws arrive as Messenger broadcasts; the second
        // one carries the cid whose detail changed.
        Messenger.AddListener("DelegateRspGetMarketListRefresh", new Callback(refreshMarketUI));
        Messenger.MarkAsPermanent("DelegateRspGetMarketListRefresh");
        Messenger.AddListener<long>("DelegateRspGetStallDetailRefresh", new Callback<long>(refreshStallItems));
        Messenger.MarkAsPermanent("DelegateRspGetStallDetailRefresh");

        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(OnClosed));
    }

    void  OnDisable()
    {
        inputOfStallUnitPrice.onUpdateLabel -= delegateOfInputUnitPriceChanged;

        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
        // A new delegate for the same method on the same object compares equal, so this removes
        // the listener that OnEnable added.
        Messenger.RemoveListener("DelegateRspGetMarketListRefresh", new Callback(refreshMarketUI));
        Messenger.RemoveListener<long>("DelegateRspGetStallDetailRefresh", new Callback<long>(refreshStallItems));

        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(OnClosed));
    }

    void OnBackground()
    {
        // Hides any open item tip when the app goes to the background.
        Messenger.Broadcast("HideTipControl");
    }

    /// <summary>
    /// Checks the market scroll bar every frame and turns a drag past either end into a list
    /// request. barsize is the bar size when the loop starts, and a bar shrunk to 70% of it or less
    /// counts as a full pull. Between that and full size, the matching tip fades in. For example,
    /// barsize 0.5 gives a threshold of 0.35, and a bar of 0.41 gives per = 1 - 0.06 / 0.15 = 0.6.
    /// </summary>
    IEnumerator CoroutineCheckIfUpdateStallList()
    {
        isRunningCheckingUpdateStallList = true;

        float barsize = draggablePanelOfMarket.verticalScrollBar.barSize;

        while (isRunningCheckingUpdateStallList) 
        {
            // Pulled past the bottom: requests more of the list with the current filters and keeps
            // the stalls already loaded.
            if (draggablePanelOfMarket.verticalScrollBar.scrollValue >= 1f && draggablePanelOfMarket.verticalScrollBar.barSize <= barsize * 0.7f) 
            {
                marketListDragUpTip.alpha = 0f;
                getMarketList();
            }
            else if (draggablePanelOfMarket.verticalScrollBar.scrollValue >= 1f && draggablePanelOfMarket.verticalScrollBar.barSize > barsize * 0.7f) 
            {
                float per = 1f - (draggablePanelOfMarket.verticalScrollBar.barSize - barsize * 0.7f) / (barsize * 0.3f);
                // Values below 0.1 snap to 0, so a barely started pull shows no tip.
                marketListDragUpTip.alpha = per < 0.1f ? 0f : per;
            }
            else if (draggablePanelOfMarket.verticalScrollBar.scrollValue <= 0f && draggablePanelOfMarket.verticalScrollBar.barSize <= barsize * 0.7f) 
            {
                // Pulled past the top: closes the search dropdown, resets the tab states, drops
                // all rows and cached stalls, then fetches from scratch. clearMarketUI clears
                // isRunningCheckingUpdateStallList and stops this coroutine by name, so this loop
                // ends until refreshMarketUI starts it again.
                marketListDragDownTip.alpha = 0f;                
                ClearSearchItems();
                ResetAllSearchTabState();
                clearMarketUI();
                DHSocialDataController.instance.allMarketStalls.Clear();
                getMarketList();
            }
            else if (draggablePanelOfMarket.verticalScrollBar.scrollValue <= 0f && draggablePanelOfMarket.verticalScrollBar.barSize > barsize * 0.7f) 
            {
                float per = 1f - (draggablePanelOfMarket.verticalScrollBar.barSize - barsize * 0.7f) / (barsize * 0.3f);
                // Same fade rule as the bottom tip, for a pull that has not yet reached the 70%
                // threshold.
                marketListDragDownTip.alpha = per < 0.1f ? 0f : per;
            }

            yield return null;
        }
    }

    /// <summary>
    /// Sends the four curSearch filters as a market list request and opens the half-waiting window;
    /// the market list branch of NetWorkMsgProc closes that window.
    /// </summary>
    private void getMarketList()
    {
        Cmd.StallList req = new Cmd.StallList();

        req.pid = curSearchPid;
        req.quality = curSearchQuality;
        req.rqrLv = curSearchLv;
        req.part = curSearchPart;

        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_MARKET_LIST, req);

        DHUtils.OpenHalfWaitingWindow();
    }

	/// <summary>
	/// Hides the two list templates so only their clones show, registers OnSearchActivate on every
	/// search tab, and requests the player's own stall detail.
	/// </summary>
	void  Start()
	{			
        templateOfHistoryItem.gameObject.SetActive(false);
        templateOfMarketItem.gameObject.SetActive(false);

        instance = this;

        transform.localPosition = new Vector3(0, 0, -100);

        for (int i = 0; i < allSearchTab.Length; i++)
        {
            allSearchTab[i].onStateChangeWithObj += OnSearchActivate;
        }

        Cmd.StallSellList stallDetailReq = new Cmd.StallSellList();
        stallDetailReq.cid = DHMain.playerFunction.cid;
        // Set to the player's cid before sending, so refreshStallItems accepts the answer when it
        // arrives.
        currentWannaShowStailDetailCID = stallDetailReq.cid;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_GET_DETAIL, stallDetailReq);
    }

	/// <summary>
	/// Acts as a back action first and a close second. When the market panel is hidden and
	/// cbOfStall is unchecked, as while viewing another player's stall, it returns to the market
	/// and keeps the window open. Otherwise, if the window is visible, it tears down every page,
	/// checks cbOfMarket again, forgets the working slots and cached market stalls, restores the
	/// bag's previous window type and broadcasts DelegateClosedStallWindow.
	/// </summary>
	public void OnClosed()
    {
		Messenger.Broadcast ("HideTipControl");
		if (!panelOfMarket.gameObject.activeSelf && !cbOfStall.isChecked){     
			onClickMarketCB(null);
			return;
		}
        // Nothing more to close when the window is already hidden.
        if (!root.gameObject.activeSelf) return;
        if (this.isOpenSearchWindow)
        {
            ClearSearchItems();
            ResetAllSearchTabState();
        }

        DHTutorialTipsManager.exit();

        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_BAG_STALL);

        // Pages are cleared while root is still active; only then are root and the price-entry
        // window hidden.
        clearAllPage();
        root.gameObject.SetActive(false);
        rootOfPut.gameObject.SetActive(false);
        cbOfMarket.isChecked = true;

        this.currentWannaBuyItemSlot = null;
        this.currentWannaAddBagSlot = null;
        this.currentWannaModifyStallSlot = null;
        this.currentWannaUnderStallSlot = null;

        DHSocialDataController.instance.allMarketStalls.Clear();
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.m_staBagPreInWitchWindow;
        DHBattleMainPanel.instance.CheckMainCameraState();

        Messenger.Broadcast("DelegateClosedStallWindow");
    }

    /// <summary>
    /// Opens on the market page, and only in town. An already visible window keeps its state and
    /// only gets othertallopen and cbOfStall set. root is activated before OpenMarket because
    /// OpenMarket returns early while root is inactive.
    /// </summary>
    public void OnOpened()
    {
        if (DHMain.currentSceneType != DHSceneType.eTown) return;

		othertallopen = true;
		cbOfStall.gameObject.SetActive (true);

        if (root.gameObject.activeSelf) return;

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_STALL);
        
        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_STALL) 
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_STALL;
        }

        root.gameObject.SetActive(true);
        RefreshDefaultSearchTab();

        OpenMarket();
    }

    /// <summary>
    /// Opens straight onto the player's own stall, only in town. Filters go back to their defaults
    /// only when the window was closed, but the tab states are reset in either case.
    /// </summary>
    public void OnOpenedWithMyStall()
    {
        if (DHMain.currentSceneType != DHSceneType.eTown) return;
        if (!root.gameObject.activeSelf)
        {
            RefreshDefaultSearchTab();
        }
        ResetAllSearchTabState();
        StartCoroutine(OnOpenWithMyStall());
    }

    /// <summary>
    /// While true, OnMarketActivate and OnMyStallActivate ignore checkbox changes. This lets the
    /// opening code show panels without those handlers opening or closing pages.
    /// </summary>
    private bool isCustomOpen = false;
    /// <summary>
    /// Shows root, waits one frame, then clears isCustomOpen before checking cbOfStall, so any
    /// handler reacting to that check is not blocked by the flag.
    /// </summary>
    IEnumerator OnOpenWithMyStall()
    {
        isCustomOpen = true;

        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_STALL)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_STALL;
        }

        root.gameObject.SetActive(true);

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_STALL);

        yield return null;

        isCustomOpen = false;
        cbOfStall.isChecked = true;
    }

    /// <summary>
    /// Opens on the stall of the player given by pCid, only in town. It retitles the window and
    /// hides the market. OpenStall is deferred by one frame through delayOpenStallDetail, and
    /// isCustomOpen is set so checkbox events caused by these changes are ignored in the meantime.
    /// </summary>
    public  void OnOpenWithOtherStall(long pCid)
    {
        if (DHMain.currentSceneType != DHSceneType.eTown) return;
        if (!root.gameObject.activeSelf)
        {
            RefreshDefaultSearchTab();
        }
        ResetAllSearchTabState();

        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_STALL)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_STALL;
        }
		Messenger.Broadcast ("DelegateOpenedStallWindow");
        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_STALL);
        isCustomOpen = true;
        root.gameObject.SetActive(true);
        labelOfMarketCB.text = Localization.GetValue("Stall_Label_Title_Other");
        CloseMarket();
		othertallopen = true;
        StartCoroutine(delayOpenStallDetail(pCid));
    }

    IEnumerator delayOpenStallDetail(long pCid)
    {
        yield return null;

        // Hides the my-stall checkbox and moves the level and currency group; OpenMarket moves
        // that group back.
        cbOfStall.gameObject.SetActive(false);
        goldLvCrystalSet.transform.localPosition = new Vector3(-270, 260, 0);
        OpenStall(pCid);


        isCustomOpen = false;
    }


    /// <summary>
    /// Closes every page and frees their row objects; OnClosed calls it before hiding root.
    /// </summary>
    private void clearAllPage()
    {
        CloseMarket();
        clearHistoryList();
        clearMarketUI();
        clearStallSlotsItems();
        panelOfBag.gameObject.SetActive(false);
        panelOfHistory.gameObject.SetActive(false);
        panelOfMarket.gameObject.SetActive(false);
        panelOfMyStall.gameObject.SetActive(false);
        panelOfOtherStall.gameObject.SetActive(false);
        panelOfStall.gameObject.SetActive(false);
        panelOfBuyItem.gameObject.SetActive(false);
    }

	/// <summary>
	/// Checkbox handler for the market page. othertallopen is set even when isCustomOpen makes the
	/// handler return early.
	/// </summary>
	private void OnMarketActivate (bool isActive)
	{
		Messenger.Broadcast ("HideTipControl");
		othertallopen = true;
        if (isCustomOpen) return;
        if (isActive)
        {
            OpenMarket();
        }
        else
        {
            CloseMarket();
        }
    }

    /// <summary>
    /// Checkbox handler for the own-stall page. othertallopen is cleared even when isCustomOpen
    /// makes the handler return early.
    /// </summary>
    public void OnMyStallActivate(bool isActive)
    {        
		Messenger.Broadcast ("HideTipControl");
		othertallopen = false;
        if (isCustomOpen) return;

        if (isActive)
        {
            OpenStall(DHMain.playerFunction.cid);
        }
        else
        {   
            CloseStall();
        }
    }

    /// <summary>
    /// Opens the own stall only when activated; deactivation does nothing.
    /// </summary>
    public  void OnMyStallActivate01(bool isActive)
    {

        if (isActive)
        {
            OnOpenedWithMyStall();
        }
        
    }

    /// <summary>
    /// Switches from a stall page back to the market, and does nothing while the market is already
    /// showing.
    /// </summary>
    private void onClickMarketCB(GameObject go)
    {    
        if (!panelOfMarket.gameObject.activeSelf)
        {
            CloseStall();
            OpenMarket();
        }
    }

    /// <summary>
    /// Shows the market page and restores the title and the position of the level and currency
    /// group. It requests the list only when no stalls are cached, so going back to the market
    /// reuses what was already loaded. Does nothing while root is inactive.
    /// </summary>
    void OpenMarket()
    {
		Messenger.Broadcast ("HideTipControl");
        if (!root.gameObject.activeSelf) 
            return;

        panelOfMarket.gameObject.SetActive(true);
		cbOfStall.gameObject.SetActive (true);
        labelOfMarketCB.text = Localization.GetValue("Stall_Label_Title_Market");
        goldLvCrystalSet.transform.localPosition = new Vector3(-115, 260, 0);

        if (DHSocialDataController.instance.allMarketStalls.Count <= 0)
        {
            DHSocialDataController.instance.allMarketStalls.Clear();
            getMarketList();
        }
    }

    void CloseMarket()
    {
        panelOfMarket.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the stall page for pCid together with the bag. The player's own stall gets editable
    /// slots, the history button and a refresh request; any other stall gets read-only slots.
    /// Search dropdowns are closed even when root is inactive and the method then returns.
    /// </summary>
    public void OpenStall(long pCid)
    {
        ClearSearchItems();
        ResetAllSearchTabState();

        if (!root.gameObject.activeSelf) 
            return;

        panelOfStall.gameObject.SetActive(true);
        panelOfBag.gameObject.SetActive(true);

        stallItemSlotCtr.gameObject.SetActive(true);
        
        bool isMyStall = (pCid == DHMain.playerFunction.cid) ? true : false;

        if (isMyStall)
        {
            panelOfOtherStall.gameObject.SetActive(false);
            panelOfMyStall.gameObject.SetActive(true);  
            buttonOfOpenHistory.SetActive(true);
            labelOfInputStallName.text = string.Empty;

            Cmd.StallRefresh refreshReq = new Cmd.StallRefresh();
            refreshReq.cid = DHMain.playerFunction.cid;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_REFRESH_STALL, refreshReq);

            stallItemSlotCtr.changeSlotCanPlayerUsed(true);
        }
        else
        {
            panelOfOtherStall.gameObject.SetActive(true);
            panelOfMyStall.gameObject.SetActive(false);
            buttonOfOpenHistory.SetActive(false);
            labelOfOtherStallName.text = string.Empty;            

            stallItemSlotCtr.changeSlotCanPlayerUsed(false);
        }

        // Recorded before any request is sent, so the detail answer and refreshStallItems match
        // this cid.
        currentWannaShowStailDetailCID = pCid;

        // Requests the detail when it is not cached, when the detail refresh check says so, or
        // when the cached item count differs from the market list. Otherwise it draws from the
        // cache straight away.
        if (!DHSocialDataController.instance.allStallDetails.ContainsKey(pCid) || DHSocialDataController.instance.checkIfNeedtoRefresh(DHSocialDataController.DATA_REFRESH_TYPE.STALL_MARKET_DETAIL) || DHSocialDataController.instance.checkIfDifferCountBetweenListAndDetail(pCid))
        {
            DHUtils.OpenHalfWaitingWindow();

            Cmd.StallSellList req = new Cmd.StallSellList();
            req.cid = pCid;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_GET_DETAIL, req);
        }
        else
        {
            refreshStallItems(pCid);
        }        

    }

    /// <summary>
    /// Leaves whichever stall is shown: frees the history rows and slot items, clears othertallopen
    /// and hides every stall-side panel. The market panel is left as it is.
    /// </summary>
    void CloseStall()
    {
        clearHistoryList();
        clearStallSlotsItems();       

        othertallopen = false;
        panelOfBag.gameObject.SetActive(false);
        panelOfHistory.gameObject.SetActive(false);
        panelOfMyStall.gameObject.SetActive(false);
        panelOfOtherStall.gameObject.SetActive(false);
        panelOfStall.gameObject.SetActive(false);
        panelOfBuyItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shows the history panel empty and asks for the player's sale records; the record-list
    /// response builds the rows through refreshHistoryUI.
    /// </summary>
    void OpenMyStallHistroy()
    {
		Messenger.Broadcast ("HideTipControl");
        clearHistoryList();
        panelOfHistory.gameObject.SetActive(true);

        Cmd.StallSellRecord record = new Cmd.StallSellRecord();
        record.cid = DHMain.playerFunction.cid;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_RECORD_LIST, record);

        DHUtils.OpenHalfWaitingWindow();
    }

    void CloseMyStallHistory()
    {
        clearHistoryList();
        panelOfHistory.gameObject.SetActive(false);
    }

    /// <summary>
    /// Fills the name field with the current stall name, or leaves it empty when there is none.
    /// </summary>
    void OnOpenInputMyStallName()
    {
		Messenger.Broadcast ("HideTipControl");
        inputOfStallName.text = string.IsNullOrEmpty(labelOfInputStallName.text) ? string.Empty : labelOfInputStallName.text;
        panelOfChangeName.gameObject.SetActive(true);
    }

    void OnCloseInputMyStallName()
    {
        inputOfStallName.text = string.IsNullOrEmpty(labelOfInputStallName.text) ? string.Empty : labelOfInputStallName.text;
        panelOfChangeName.gameObject.SetActive(false);
    }

    /// <summary>
    /// Symbols are stripped first, and what remains must be 2 to 10 characters long. For example, a
    /// 12-character name is refused here and no request is sent. When the server answers with code
    /// 752, the same stripped text becomes the label.
    /// </summary>
    void OnConfimInputStallName()
    {
        string strippedText = NGUITools.StripSymbols(inputOfStallName.text);

        if (strippedText.Length < 2 || strippedText.Length > 10)
        {
            string warning = Localization.instance.Get("Stall_Name_Length");
			DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
            return;
        }

        DHUtils.OpenHalfWaitingWindow();

        Cmd.StallModifyStallName req = new Cmd.StallModifyStallName();
        req.stallName = strippedText;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_MODIFY_STALL_NAME, req);
    }   


    /// <summary>
    /// Refuses when the bag is full; otherwise asks for confirmation, and the query window calls
    /// OnStallUnderRequestConfim on this object by name.
    /// </summary>
    void OnStallUnderRequest()
    {
        if (DHBagUtils.OpenBagIsFullTip()) return;
        string content = Localization.instance.Get("Stall_Clear_Items");
        DHUtils.OpenQueryWindowForUnionType(gameObject, "OnStallUnderRequestConfim", content);
    }

    /// <summary>
    /// Asks the server to take every item off the player's stall; the clear-stall branch of
    /// NetWorkMsgProc handles the answer.
    /// </summary>
    void OnStallUnderRequestConfim()
    {
        Cmd.StallClearItem req = new Cmd.StallClearItem();
        req.cid = DHMain.playerFunction.cid;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_CLEAR_STALL, req);

        DHUtils.CloseQueryWindow();
        DHUtils.OpenHalfWaitingWindow();
    }

    void OnLeaveOtherStall()
    {
        CloseStall();
        OpenMarket();
    }

    /// <summary>
    /// Opens the shared price window to list the bag item in pBagSlot, optionally into stall slot
    /// pStallSlot. Setting the two UIButtonMessage function names sends the same confirm and cancel
    /// buttons to this flow; OpenModifyMoneyWindow points them elsewhere.
    /// </summary>
    public void OpenStallAddItemWindow(DHUIItemSlot pBagSlot,DHUIItemSlot pStallSlot)
    {
        currentWannaShowStailDetailCID = DHMain.playerFunction.cid;

        currentWannaAddBagSlot = pBagSlot;
        currentWannaUnderStallSlot = pStallSlot;

        rootOfPut.gameObject.SetActive(true);

		// Largest unit price that keeps unit price times amount within _MAX_TOTAL_PRICE. For 3
		// items: 10000000000 / 3 = 3333333333, and 3333333333 * 3 = 9999999999, so max stays at
		// 3333333333.
		long max = (_MAX_TOTAL_PRICE/ (long)pBagSlot.Item.m_bagItem.amount);
		if((max*(long)pBagSlot.Item.m_bagItem.amount)>_MAX_TOTAL_PRICE)
			max--;

        m_MaxUnitPrice = max;

        bmOfInputMoneyConfim.functionName = "OnAddItemConfim";
        bmOfInputMoneyCancle.functionName = "CloseStallAddItemWindow";

        labelOfStallCount.text = pBagSlot.Item.m_bagItem.amount + string.Empty;
        inputOfStallUnitPrice.text = string.Empty;
		labelOfTotalPrice.text = "0";
        labelOfStallRate.text = string.Format(Localization.GetValue("Stall_Price_Window_Tip_00"), DHMain.m_StallRate*100);

        // The money price type is preselected.
        cbOfModifyMoneyType.isChecked = true;
    }
    /// <summary>
    /// Shared cancel for both price flows: unchecks both price types and hides the window.
    /// </summary>
    public void CloseStallAddItemWindow()
    {
        cbOfModifyGoldType.isChecked = false;
        cbOfModifyMoneyType.isChecked = false;
        rootOfPut.gameObject.SetActive(false);
    }
	
    /// <summary>
    /// Sends the swap that moves the bag item onto the stall. A missing or empty target slot sends
    /// id 0 and index 0. The unitPrice field carries the total, so a unit price of 250 for 4 items
    /// sends 1000. priceType is 1 when the money checkbox is checked, else 0, and the swap response
    /// closes the waiting window.
    /// </summary>
    void OnStall()
    {
        long inputUnitPrice = long.Parse(string.IsNullOrEmpty(inputOfStallUnitPrice.text) ? "0" : inputOfStallUnitPrice.text);
        long sellPrice = inputUnitPrice * currentWannaAddBagSlot.Item.m_bagItem.amount;

        DHUtils.OpenHalfWaitingWindow();


        long underSslotItemSerId = 0;
        int undersSlotIndex = 0;

        if (currentWannaUnderStallSlot != null && currentWannaUnderStallSlot.Item != null && currentWannaUnderStallSlot.Item.m_bagItem != null)
            underSslotItemSerId = currentWannaUnderStallSlot.Item.m_bagItem.ser_id;

        if (currentWannaUnderStallSlot != null)
            undersSlotIndex = currentWannaUnderStallSlot.m_slotIndex;

        Cmd.StallSwap req = new Cmd.StallSwap();
        req.from = 1;
        req.fromId = currentWannaAddBagSlot.Item.m_bagItem.ser_id;
        req.fromIndex = currentWannaAddBagSlot.m_slotIndex;
        req.target = 4;
        req.targetId = underSslotItemSerId;
        req.targetIndex = undersSlotIndex;
        req.unitPrice = sellPrice;
        req.priceType = cbOfModifyMoneyType.isChecked ? 1 : 0;

		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_SWAP_ITEM, req);
        DHTutorialTipsManager.execute();
    }

    /// <summary>
    /// Remembers, for this session and in PlayerPrefs, that the listing warning should not show
    /// again, so OnAddItemConfim then lists without asking.
    /// </summary>
    void CrystalOnCheckInQueryWindow()
    {
        DHAppManager.mStaShowOnStallQueryWindow = 1;
        PlayerPrefs.SetInt("ShowOnStallQuery", 1);
    }

    /// <summary>
    /// Checks the typed price before listing: it must be above zero, and unit price times amount
    /// must not exceed _MAX_TOTAL_PRICE. Money-type listings first show a checkbox warning unless
    /// the player opted out; confirming that warning calls OnStall.
    /// </summary>
    void OnAddItemConfim()
    {
        long inputUnitPrice = long.Parse(string.IsNullOrEmpty(inputOfStallUnitPrice.text) ? "0" : inputOfStallUnitPrice.text);
        long sellPrice = inputUnitPrice * currentWannaAddBagSlot.Item.m_bagItem.amount;

        if (inputUnitPrice <= 0)
        {
            string warning = Localization.instance.Get("Stall_Sell_Item_Price_Error");
			DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
            return;
        }
        else if (sellPrice > _MAX_TOTAL_PRICE)
        {
            string warning = string.Format(Localization.instance.Get("Stall_Price_Not_Correct"),_MAX_TOTAL_PRICE);
            DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
            return;
        }

        if (cbOfModifyMoneyType.isChecked)
        {
            if (DHAppManager.mStaShowOnStallQueryWindow == 0)
            {
                DHUtils.OpenQueryCheckBoxWindow(OnStall,CrystalOnCheckInQueryWindow,null,Localization.GetValue("TIP"),Localization.GetValue("STALL_HINTS_1"));
            }
            else
            {
                OnStall();
            }
        }
        else
        {
            OnStall();
        }        
    }

    /// <summary>
    /// Opens the shared price window to reprice the stall item in pSlot, filled from its stored
    /// total. The unit price shown is total / amount with integer division, so a total of 1000 for
    /// 3 items shows 333 while the total label still reads 1000.
    /// </summary>
    public void OpenModifyMoneyWindow(DHUIItemSlot pSlot)
    {
        currentWannaShowStailDetailCID = DHMain.playerFunction.cid;
        currentWannaModifyStallSlot = pSlot;

        rootOfPut.gameObject.SetActive(true);

		long max = (_MAX_TOTAL_PRICE/ (long)pSlot.Item.m_bagItem.amount);
		m_MaxUnitPrice = max;
		if((max*(long)pSlot.Item.m_bagItem.amount)>_MAX_TOTAL_PRICE)
			m_MaxUnitPrice--;
		
        bmOfInputMoneyConfim.functionName = "OnModifyItemConfim";
        bmOfInputMoneyCancle.functionName = "CloseStallAddItemWindow";

        labelOfStallCount.text = pSlot.Item.m_bagItem.amount + string.Empty;
        inputOfStallUnitPrice.text = pSlot.Item.m_bagItem.price / pSlot.Item.m_bagItem.amount + string.Empty;
        labelOfTotalPrice.text = pSlot.Item.m_bagItem.price + string.Empty;
        cbOfModifyMoneyType.isChecked = (pSlot.Item.m_bagItem.priceType == 1) ? true : false;
        cbOfModifyGoldType.isChecked = (pSlot.Item.m_bagItem.priceType == 0) ? true : false;
    }
        

    /// <summary>
    /// When the slot no longer holds an item, a message is shown and nothing is sent. Otherwise the
    /// same price checks as OnAddItemConfim apply, and the new total and price type are sent.
    /// </summary>
    void OnModifyItemConfim()
    {
        if(currentWannaModifyStallSlot.Item == null)
        {
            DHUtils.OpenPopupWindow(string.Format(Localization.GetValue("Stall_Someone_Buy_My_Item"), string.Empty));
            return;
        }

        long inputUnitPrice = long.Parse(string.IsNullOrEmpty(inputOfStallUnitPrice.text) ? "0" : inputOfStallUnitPrice.text);
        long sellPrice = inputUnitPrice * currentWannaModifyStallSlot.Item.m_bagItem.amount;

        if (inputUnitPrice <= 0)
        {
            string warning = Localization.instance.Get("Stall_Sell_Item_Price_Error");
			DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
            return;
        }
        else if (sellPrice > _MAX_TOTAL_PRICE)
        {
            string warning = string.Format(Localization.instance.Get("Stall_Price_Not_Correct"), _MAX_TOTAL_PRICE);
            DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
            return;
        }

        DHUtils.OpenHalfWaitingWindow();

        Cmd.StallModifyItem req = new Cmd.StallModifyItem();
        req.serId = currentWannaModifyStallSlot.Item.m_bagItem.ser_id;
        req.unitPrice = sellPrice;
        req.priceType = cbOfModifyMoneyType.isChecked ? 1 : 0;

        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_MODIFY_ITEM, req);
    }

    /// <summary>
    /// Refuses equipment whose strength_lv is above zero with a fading hint. Otherwise it stores
    /// the slot for Buy and fills the buy panel, showing the gold or money marker for priceType 0
    /// or 1.
    /// </summary>
    public void OpenBuyItemConfimWindow(DHUIItemSlot pSlot)
    {
        if (DHBagUtils.IsEquipment(pSlot) && pSlot.Item != null && pSlot.Item.m_bagItem.strength_lv > 0)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_6"));
            return;
        }

        currentWannaBuyItemSlot = pSlot;

        panelOfBuyItem.gameObject.SetActive(true);
        labelOfBuyItemCount.text = pSlot.Item.m_bagItem.amount + string.Empty;
        labelOfBuyItemUnitPrice.text = pSlot.Item.m_bagItem.price / pSlot.Item.m_bagItem.amount + string.Empty;
        labelOfBuyItemTotalPrice.text = pSlot.Item.m_bagItem.price + string.Empty;
        objOfBuyGoldType.SetActive(pSlot.Item.m_bagItem.priceType == 0 ? true : false);
        objOfBuyMoneyType.SetActive(pSlot.Item.m_bagItem.priceType == 1 ? true : false);
    }

    /// <summary>
    /// Buys from the stall being shown, sending the listed total, its price type and the item's
    /// serial id.
    /// </summary>
    void Buy()
    {
        Cmd.StallBuyItem req = new Cmd.StallBuyItem();
        req.cid = currentWannaShowStailDetailCID;
        req.price = this.currentWannaBuyItemSlot.Item.m_bagItem.price;
        req.priceType = this.currentWannaBuyItemSlot.Item.m_bagItem.priceType;
        req.serId = this.currentWannaBuyItemSlot.Item.m_bagItem.ser_id;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_CS_MSG_STALL_BUY_ITEM, req);
        DHUtils.OpenHalfWaitingWindow();
    }

    /// <summary>
    /// Stores the buy-warning opt-out for this session and in PlayerPrefs, so OnBuyItemConfim then
    /// calls Buy directly.
    /// </summary>
    void OnCheckInQueryWindow()
    {
        DHAppManager.mStaShowBuyStallItemQueryWindow = 1;
        PlayerPrefs.SetInt("ShowBuyStallItemQuery", DHAppManager.mStaShowBuyStallItemQueryWindow);
    }

    /// <summary>
    /// Stops when the bag is full or the player cannot pay the listed price, then asks for
    /// confirmation unless the player opted out through OnCheckInQueryWindow.
    /// </summary>
    void OnBuyItemConfim()
    {
        if (DHBagUtils.OpenBagIsFullTip()) return;
        if (DHBagUtils.OpenGoldNotEnoughTip(currentWannaBuyItemSlot.Item.m_bagItem.price, currentWannaBuyItemSlot.Item.m_bagItem.priceType, true)) return;

        if (DHAppManager.mStaShowBuyStallItemQueryWindow == 0)
        {
            DHUtils.OpenQueryCheckBoxWindow(Buy, OnCheckInQueryWindow, null, Localization.GetValue("TIP"), Localization.GetValue("STALL_HINTS_5"));
        }
        else 
        {
            Buy();
        }

    }

    void OnBuyItemCancle()
    {
        currentWannaBuyItemSlot = null;

        panelOfBuyItem.gameObject.SetActive(false);
    }

    /// <summary>
    /// True when the stall being shown is the player's own.
    /// </summary>
    public bool CheckIfMyStallPage()
    {
        return (this.currentWannaShowStailDetailCID == DHMain.playerFunction.cid) ? true : false;
    }

    /// <summary>
    /// True when the stall slot controller still has an empty slot.
    /// </summary>
    public bool CheckIfEnoughStallSpace()
    {
        if (stallItemSlotCtr.getNearestEmptySlot() != null) return true;

        return false;
    }

    /// <summary>
    /// Returns the first market row bound to a stall, skipping the placeholder rows that
    /// refreshMarketUI adds; returns null when there is none.
    /// </summary>
    public GameObject GetFirstMarketItem()
    {
        for (int i = 0; i < allMarketItemsCtr.Count; i++)
        {
            DHStallMarketItemCtr ctr = (DHStallMarketItemCtr)allMarketItemsCtr[i];
            if (ctr != null && !ctr.checkIfEmptyObject())
            {
                return allMarketItemsCtr[i].IGetGameObject();
            }
        }

        return null;
    }

    /// <summary>
    /// Waits a quarter of a second and raises the market tutorial only if the market panel is still
    /// showing by then.
    /// </summary>
    IEnumerator delayTellTutorialInMarket()
    {
        yield return new WaitForSeconds(0.25f);

        if (panelOfMarket.gameObject.activeSelf)
        {
            DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.StallMarket);
        }
    }

	/// <summary>
	/// Shows the popup one frame later, after the stall-to-market switch that runs right after the
	/// call.
	/// </summary>
	IEnumerator delayOpenMsg(string content)
	{
		yield return null;
		DHUtils.CreateFadeOutPopupWindow(content);
	}
    
    /// <summary>
    /// Handles each stall response that arrives as a Network message. Every branch decodes its Cmd
    /// type from node.msg with ProtoBufDeserialize, and the branches that answer a request which
    /// opened the half-waiting window close it. Other message types pass through untouched.
    /// </summary>
    void NetWorkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_MARKET_LIST:
                {
                    // Market list data goes to DHSocialDataController; this branch draws nothing
                    // itself.
                    Cmd.StallRspForList msg = new Cmd.StallRspForList();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    DHSocialDataController.instance.executeDataFromServer(msg);
                    DHUtils.CloseHalfWaitingWindow();                    
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_GET_STALL_DETAIL:
                {
                    Cmd.StallRspForSellList msg = new Cmd.StallRspForSellList();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();

                    // Results for the own stall are always stored. For another stall, codes 764,
                    // 766 and 765 each show their own localized failure text and return the window
                    // to the market.
                    bool isMyStall = (currentWannaShowStailDetailCID == DHMain.playerFunction.cid) ? true : false;

                    if (!isMyStall && msg.msg.code == 764)
                    {
						string warning = Localization.instance.Get("Stall_Get_Detail_Fail_Notexist");
						StartCoroutine(delayOpenMsg(warning));
                        CloseStall();
						OpenMarket();
                    }
                    else if (!isMyStall && msg.msg.code == 766)
                    {
						string warning = Localization.instance.Get("Stall_Get_Detail_Fail_Noitems");
						StartCoroutine(delayOpenMsg(warning));
                        CloseStall();
						OpenMarket();
                    }
                    else if (!isMyStall && msg.msg.code == 765)
                    {
						string warning = Localization.instance.Get("Stall_Get_Detail_Fail_Timeout");
						StartCoroutine(delayOpenMsg(warning));
                        CloseStall();
						OpenMarket();
                    }
                    else 
                    {
                        DHSocialDataController.instance.executeDataFromServer(msg);
                    }                    
                }

                break;

            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_MODIFY_STALL_NAME:
                {
                    Cmd.StallRspForModifyStallName msg = new Cmd.StallRspForModifyStallName();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();

                    // Code 752 accepts the name and updates the label. Every code, 752 included,
                    // is shown as the Localization text whose key is that code.
                    if (msg.msg.code == 752)
                    {
                        labelOfInputStallName.text = NGUITools.StripSymbols(inputOfStallName.text);
                        OnCloseInputMyStallName();

                        string content = Localization.instance.Get(string.Empty + 752);
                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), content, Color.black, 2f, null);
                    }
                    else if (msg.msg.code == 753)
                    {
                        string content = Localization.instance.Get(string.Empty + 753);
                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), content, Color.black, 2f, null);                     
                    }                    
                    else
                    {
                        string content = Localization.instance.Get(string.Empty + msg.msg.code);
                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), content, Color.black, 2f, null);                        
                    }     
                } 
                break;

            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_SWAP_ITEM:
                {
                    Cmd.StallRspForSwap msg = new Cmd.StallRspForSwap();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    string warning = string.Empty;

                    // Code 762: the data controller applies the swap and the price window closes.
                    if (msg.msg.code == 762)
                    {
                        DHSocialDataController.instance.executeDataForSwapData(msg);
                        CloseStallAddItemWindow();
                    } 
                    else if(msg.msg.code == 750)
                    {
                        warning = string.Format(Localization.instance.Get("Stall_Price_Not_Correct"),_MAX_TOTAL_PRICE);
                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
                    }
                    else if (msg.msg.code == 769)
                    {                        
                        // Code 769 warns that the stall is full. When the bag is in the character
                        // window, the listing flow is unwound: the price window closes, item
                        // states reset, the battle UI comes back and the own stall opens.
                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), Localization.instance.Get("Stall_Item_Full"), Color.black, 2f, null);

                        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER)
                        {
                            CloseStallAddItemWindow();

                            DHMain.playerFunction.EquipListResetAllItemsStatus();
                            DHMain.playerFunction.BagListResetAllItemsStatus();

                            DHBattleMainPanel battleMainPanel = GameObject.FindObjectOfType(typeof(DHBattleMainPanel)) as DHBattleMainPanel;
                            if (battleMainPanel != null)
                                battleMainPanel.BackToBattleUI();
                            StartCoroutine(OnOpenWithMyStall());
                        }
                    }
                    else
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + msg.msg.code));
                    } 
                    // Closes the waiting window after every outcome.
                    DHUtils.CloseHalfWaitingWindow();
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_STALL_RECORD_LIST:
                {
                    // Stores the records, then builds the history rows from them.
                    DHUtils.CloseHalfWaitingWindow();

                    Cmd.StallRspForSellRecord msg = new Cmd.StallRspForSellRecord();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    DHSocialDataController.instance.executeDataFromServer(msg);
                    refreshHistoryUI();
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_CLEAR_STALL:
                {
                    Cmd.StallRspForClearItem msg = new Cmd.StallRspForClearItem();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    string warning = string.Empty;

                    DHUtils.CloseHalfWaitingWindow();

                    // Code 757 removes the player's whole sell list in the data controller. The
                    // two bag-full codes show the server's own message and return from the
                    // handler; any other code shows the CODE_758 text.
                    if (msg.msg.code == 757)
                    {
                        DHSocialDataController.instance.removeAllSellListOfPlayer();
                    }
                    else
                    {
                        if (msg.msg != null && msg.msg.code == (int)CommonNodeDef.E_SELECT_PLAYER_RESULT.eLvUpCardBagIsFull) 
                        {
                            DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                            return;
                        }
                        else if (msg.msg != null && msg.msg.code == (int)CommonNodeDef.E_SELECT_PLAYER_RESULT.eBagIsFull) 
                        {
                            DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                            return;
                        }
						else
						{
							warning = Localization.instance.Get("CODE_758");
							DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);                        
						}
                       
                    }
                }
                break;

            // Refresh answers need no handling here.
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_REFRESH_STALL:
                break;
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_MODIFY_ITEM:
                {
                    string warning = string.Empty;
                    Cmd.StallRspForModifyItem msg = new Cmd.StallRspForModifyItem();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();

                    // Code 755 stores the new price, closes the price window and confirms the
                    // change; any other code shows a generic failure.
                    if (msg.msg.code == 755)
                    {
                        DHSocialDataController.instance.executeDataForModifyStallItem(msg);

                        CloseStallAddItemWindow();

						warning = Localization.instance.Get("Stall_Modify_Item_Success");
                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
                    }
					else 
					{
						warning = Localization.instance.Get("Stall_Modify_Item_Fail");
						DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);                        
					}
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_BUY_STALL_ITEM:
                {
                    string warning = string.Empty;
                    Cmd.StallRspForBuyItem msg = new Cmd.StallRspForBuyItem();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();

                    // Code 761 removes the item from the cached stall, closes the buy panel and
                    // replaces the player's data with the one in the response. Failures also close
                    // the buy panel: 202 shows the text for key 202, and 233 calls
                    // OpenGoldNotEnoughTip with one more crystal than the player holds and price
                    // type 1.
                    if (msg.msg.code == 761)
                    {
                        if (currentWannaBuyItemSlot != null && currentWannaBuyItemSlot.Item != null)
                        {
                            DHSocialDataController.instance.removeBuyItemOfOneStall(currentWannaBuyItemSlot.Item.m_bagItem.ser_id, currentWannaShowStailDetailCID);
                        }
                        OnBuyItemCancle();
						DHMain.playerFunction.UpdatePlayerData(msg.player);
                        warning = Localization.instance.Get("Stall_Buy_Item_Success");

                        DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
                    }
					else
					{
						OnBuyItemCancle();
						if(msg.msg!= null && msg.msg.code == 202)
						{
							DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("202"));                                                      
						}
						else if(msg.msg!= null && msg.msg.code == 233)
						{                           
							DHBagUtils.OpenGoldNotEnoughTip(DHPlayer.GetCrystalAmount() + 1, 1);
						}
						else
						{
							warning = Localization.instance.Get("Stall_Buy_Item_Fail");

							DHUtils.showHallWarning(transform.parent, new Vector3(0, 0, -100), warning, Color.black, 2f, null);
						}
					}
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_SOMEONE_BUY_MY_STALL_ITEM:
                {
                    // Sent when another player buys from this player's stall. The seller's data is
                    // updated when the message includes it, and the item is removed and announced
                    // by name only if it is still in the cached detail of the own stall.
                    Cmd.StallBuyItemNoticeSeller msg = new Cmd.StallBuyItemNoticeSeller();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);

                    if (msg.player != null)
                    {
						DHMain.playerFunction.UpdatePlayerData(msg.player);
                    }

                    Cmd.BagItem bg = DHSocialDataController.instance.getBagitemOfStallDetail(DHMain.playerFunction.cid, msg.serId);

                    if (bg != null)
                    {
                        string content = string.Empty;                             
                        DHSocialDataController.instance.removeBuyItemOfOneStall(msg.serId, DHMain.playerFunction.cid);

                        content = string.Format(Localization.instance.Get("Stall_Someone_Buy_My_Item"), bg.name);

                        DHSocialPopupWindowCtr.instance.delegateStallSomeoneBuyNotify(content);
                    }

                }
                break;
        }
    }

    /// <summary>
    /// Clones the market row template under the table and binds pInfo at the current running index;
    /// null gives a placeholder row. The object is named by that index before the index advances.
    /// UIDragPanelContents makes dragging the row drag the list, and any UIPanel on the clone is
    /// removed through DHUtils.removeWidgetAt.
    /// </summary>
    private DHStallMarketItemCtr createMarketItem(Cmd.StallRspForList.Stall pInfo)
    {
        GameObject obj = Instantiate(templateOfMarketItem) as GameObject;
        obj.SetActive(true);
        DHStallMarketItemCtr ctr = obj.GetComponent<DHStallMarketItemCtr>();
        ctr.setInfo(pInfo, m_instanceIndexOfStall);

        this.allMarketItemsCtr.Add(ctr);

        obj.transform.parent = tableOfMarket.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        obj.name = m_instanceIndexOfStall + string.Empty;        

        m_instanceIndexOfStall++;

        obj.AddComponent<UIDragPanelContents>();

        DHUtils.removeWidgetAt<UIPanel>(obj);

        return ctr;
    }

    /// <summary>
    /// Same steps as createMarketItem, for a sale record, using the same running index.
    /// </summary>
    private void createHistoryItem(Cmd.BagItem pItemInfo)
    {
        GameObject obj = Instantiate(templateOfHistoryItem) as GameObject;
        obj.SetActive(true);
        DHStallHistoryItemCtr ctr = obj.GetComponent<DHStallHistoryItemCtr>();
        ctr.setInfo(pItemInfo, m_instanceIndexOfStall);
		allHistoryItemsCtr.Add(ctr);

        obj.transform.parent = tableOfHistory.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;

        obj.name = string.Empty + m_instanceIndexOfStall;

        m_instanceIndexOfStall++;

        obj.AddComponent<UIDragPanelContents>();

        DHUtils.removeWidgetAt<UIPanel>(obj);
    }

    /// <summary>
    /// Destroys every market row at once and stops both market coroutines. They were started by
    /// name, which is what lets StopCoroutine with the same string end them.
    /// </summary>
    private void clearMarketUI()
    {
		for(int i=0;i<allMarketItemsCtr.Count;i++)
        {
            DestroyImmediate(allMarketItemsCtr[i].IGetGameObject());
        }
        allMarketItemsCtr.Clear();

        StartRunningDynamicStallMarket(false);

        if (isRunningCheckingUpdateStallList)
        {
            isRunningCheckingUpdateStallList = false;
            StopCoroutine("CoroutineCheckIfUpdateStallList");

        }
    }

    /// <summary>
    /// Builds the market rows from the cached stalls, but only when no rows exist yet. The index
    /// check runs before each creation, so indexes 0 to 10 are made and at most 11 stalls are
    /// bound. Fewer than 7 rows are padded with placeholders, and with no stalls the first
    /// placeholder shows the not-found text. It then restarts the recycling and pull-to-load
    /// coroutines and schedules the tutorial check.
    /// </summary>
    private void refreshMarketUI()
    {
        if (allMarketItemsCtr.Count > 0) return;

        Messenger.Broadcast("HideTipControl");
        clearMarketUI();

        // Reset after clearing, so rows are named and bound from 0.
        m_instanceIndexOfStall = 0;

        Dictionary<long, Cmd.StallRspForList.Stall>.Enumerator enumerator = DHSocialDataController.instance.allMarketStalls.GetEnumerator();
        while (enumerator.MoveNext())
        {
            if(m_instanceIndexOfStall > 10) break;
            createMarketItem(enumerator.Current.Value);
        }

        bool isEmptyObject = false;
        if (allMarketItemsCtr.Count <= 0)
            isEmptyObject = true;

        for (int i = allMarketItemsCtr.Count; i < 7; i++)
        {
            if (isEmptyObject && i == 0)
            {
                DHStallMarketItemCtr ctr = createMarketItem(null);
                ctr.SetCenterContentText(Localization.GetValue("Stall_Search_No_Found"));
            }
            else
            {
                createMarketItem(null);
            }
        }

        // sorted makes Reposition order the rows by object name before laying them out;
        // ResetPosition then scrolls back to the start.
        tableOfMarket.sorted = true;
        tableOfMarket.Reposition();

        draggablePanelOfMarket.ResetPosition();

        StartRunningDynamicStallMarket(true);

        if (!isRunningCheckingUpdateStallList)
        {            
            StartCoroutine("CoroutineCheckIfUpdateStallList");
        }

		StartCoroutine (delayTellTutorialInMarket ());
    }

    /// <summary>
    /// Keeps the recycler active only while stall data exists and the market panel is showing.
    /// </summary>
    bool delegateStallMarketDynamicItemRunningCheck()
    {
        return (DHSocialDataController.instance.allMarketStalls != null && this.panelOfMarket.gameObject.activeSelf);
    }

    /// <summary>
    /// Highest data index, Count - 1: 0 when the data is null and -1 when it is empty.
    /// </summary>
    int delegateStallMarketGetCount()
    {
        return (DHSocialDataController.instance.allMarketStalls != null) ? DHSocialDataController.instance.allMarketStalls.Count - 1 : 0;
    }

    /// <summary>
    /// Rebinds a recycled row to the pDataIndex-th stall by walking the dictionary's values in
    /// order, so each rebind walks up to that index. An index past the end leaves the row as it
    /// was.
    /// </summary>
    void RefreshStallMarketDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        DHStallMarketItemCtr ctr = (DHStallMarketItemCtr)pItem;

        Dictionary<long, Cmd.StallRspForList.Stall>.ValueCollection enumerator = DHSocialDataController.instance.allMarketStalls.Values;

        int index = 0;
        foreach (Cmd.StallRspForList.Stall stall in enumerator)
        {
            if(index == pDataIndex)
            {
                ctr.setInfo(stall, pDataIndex);
				break;
            }
            index++;
        }
    }

    private void StartRunningDynamicStallMarket(bool isActive)
    {
        if (isActive)
        {
            StartCoroutine("UpdateCheckStallMarketListPosition");
        }
        else
        {
            StopCoroutine("UpdateCheckStallMarketListPosition");
        }
    }

    /// <summary>
    /// Creates the recycler over the current market rows and calls Running once per frame. The loop
    /// never ends by itself; StartRunningDynamicStallMarket(false), which clearMarketUI calls,
    /// stops it.
    /// </summary>
    IEnumerator UpdateCheckStallMarketListPosition()
    {
        NGUIDynamicDraggableItem temp  = NGUIDynamicDraggableItem.create(allMarketItemsCtr,transOfDynamicStallMarketPos,88.748f,1,
        delegateStallMarketDynamicItemRunningCheck, delegateStallMarketGetCount,RefreshStallMarketDelegate);
		while (true) 
		{
			yield return null;
			temp.Running();            
		}

    }

    /// <summary>
    /// Empties every stall slot and clears both stall name labels.
    /// </summary>
    private void clearStallSlotsItems()
    {
        stallItemSlotCtr.ClearAllItems();

        labelOfInputStallName.text = string.Empty;
        labelOfOtherStallName.text = string.Empty;
    }

    /// <summary>
    /// Redraws the stall slots from the cached detail for pCid. It does nothing if pCid is not the
    /// stall being shown, the window is hidden or no detail is cached, so broadcasts for other
    /// stalls are ignored. For the own stall, the name goes into the editable label, the clear-all
    /// button is enabled only when items exist, and the my-stall tutorial is raised.
    /// </summary>
    void refreshStallItems(long pCid)
    {
        if (pCid != currentWannaShowStailDetailCID)
            return;

        if (!this.root.gameObject.activeSelf)
            return;

        if (!DHSocialDataController.instance.allStallDetails.ContainsKey(pCid))
            return;

        stallItemSlotCtr.ClearAllItems();

        bool isMyStall = (pCid == DHMain.playerFunction.cid) ? true : false;

        DHSocialDataController.StallDetail pStallDetail = DHSocialDataController.instance.allStallDetails[pCid];

        if (isMyStall)
        {
            labelOfInputStallName.text = NGUITools.StripSymbols(pStallDetail.name);
        }
        else
        {
            labelOfOtherStallName.text = NGUITools.StripSymbols(pStallDetail.name);
        }

        if (pStallDetail.Items != null)
        {
            for (int i = 0; i < pStallDetail.Items.Count; i++)
            {
                // Each server item is wrapped in a new BagItemEx before it goes into a slot.
                BagItemEx item = new BagItemEx(pStallDetail.Items[i]);
                stallItemSlotCtr.AddItem(item);
            }
        }
        else
        {
            stallItemSlotCtr.ClearAllItems();
        }

        if (isMyStall)
        {
            stallItemSlotCtr.setPlayerUsed(true);
            if (stallItemSlotCtr.checkIfHasStallItem())
            {
                buttonOfUnderAllItems.collider.enabled = true;
                DHUtils.SetUIImageButtonUsable(buttonOfUnderAllItems, true);
            }
            else
            {
                buttonOfUnderAllItems.collider.enabled = false;
                DHUtils.SetUIImageButtonUsable(buttonOfUnderAllItems, false);
            }

            DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.StallMy);
        }
        else
        {
            stallItemSlotCtr.setPlayerUsed(false);
        }
    }

	/// <summary>
	/// Destroys every history row at once and stops the history recycler by name.
	/// </summary>
	private void clearHistoryList()
	{
		for(int i=0;i<allHistoryItemsCtr.Count;i++)
		{
            DestroyImmediate(allHistoryItemsCtr[i].IGetGameObject());
		}
		
		allHistoryItemsCtr.Clear();
		
		StartRunningDynamicStallHistory(false);
	}

    /// <summary>
    /// Builds history rows from the fetched records. The index check before each creation allows
    /// indexes 0 to 7, so at most 8 rows are bound, and placeholders pad the list to at least 5.
    /// The recycler handles scrolling beyond those rows.
    /// </summary>
    private void refreshHistoryUI()
    {
		m_instanceIndexOfStall = 0;
		for(int i=0;i<DHSocialDataController.instance.allStallRecord.sellItemArr.Count;i++)
		{
			if(m_instanceIndexOfStall > 7) break;
			createHistoryItem(DHSocialDataController.instance.allStallRecord.sellItemArr[i]);
		}
		
		for(int i=allHistoryItemsCtr.Count; i<5 ;i++)
		{
			createHistoryItem(null);
		}
		
		tableOfHistory.sorted = true;
		tableOfHistory.Reposition();
		
		draggablePanelOfHistory.ResetPosition();
		
		StartRunningDynamicStallHistory(true);
    }

	bool delegateStallHistoryDynamicItemRunningCheck()
	{
		return (DHSocialDataController.instance.allStallRecord != null && this.panelOfHistory.gameObject.activeSelf);
	}
	
	int delegateStallHistoryGetCount()
	{
		// Highest record index; 0 when no record object exists.
		return (DHSocialDataController.instance.allStallRecord != null) ? DHSocialDataController.instance.allStallRecord.sellItemArr.Count -1 : 0;
	}
	
	/// <summary>
	/// Records are held in a list, so the row is bound by direct index.
	/// </summary>
	void RefreshStallHistoryDelegate(IDynamicDraggableItem pItem, int pDataIndex)
	{
		DHStallHistoryItemCtr ctr = (DHStallHistoryItemCtr)pItem;
		ctr.setInfo(DHSocialDataController.instance.allStallRecord.sellItemArr[pDataIndex], pDataIndex);
	}
	
	private void StartRunningDynamicStallHistory(bool isActive)
	{
		if(isActive)
		{
			StartCoroutine("UpdateCheckStallHistoryListPosition");
		}
		else
		{
			StopCoroutine("UpdateCheckStallHistoryListPosition");
		}
	}
	
	/// <summary>
	/// Same pattern as the market recycler, over the history rows;
	/// StartRunningDynamicStallHistory(false) stops it.
	/// </summary>
	IEnumerator UpdateCheckStallHistoryListPosition()
	{
		NGUIDynamicDraggableItem temp  = NGUIDynamicDraggableItem.create(allHistoryItemsCtr,transOfDynamicHistoryPos,126.272f,1,
		delegateStallHistoryDynamicItemRunningCheck, delegateStallHistoryGetCount,RefreshStallHistoryDelegate);
		while (true) 
		{
			yield return null;
			temp.Running();
			
		}
		
	}

    private void delegateOfChangeInputPrice(int pPrice)
    {
    }

	/// <summary>
	/// Runs on each label update of the unit price field. An empty field clears the total. A last
	/// character that is not a digit is removed and the method returns. Otherwise the value is
	/// capped at m_MaxUnitPrice, with a popup and the input deselected, then written back and
	/// multiplied by the count label. For 3 items with a cap of 3333333333, typing 4000000000
	/// leaves 3333333333 and a total of 9999999999.
	/// </summary>
	private void delegateOfInputUnitPriceChanged(string pStr)
	{
		if(pStr.Length < 1)
		{
			labelOfTotalPrice.text = string.Empty;
		}
		else 
		{
			string s = pStr.Substring (pStr.Length-1, 1);
			if(s[0] < '0' || s[0] > '9')
			{
				inputOfStallUnitPrice.text = pStr.Substring (0, pStr.Length-1);
				return;
			}
			else 
			{
				long temp = long.Parse (pStr);
				if(temp > m_MaxUnitPrice)
				{
					temp = m_MaxUnitPrice;
					inputOfStallUnitPrice.OnSelect(false);
					DHUtils.CreateFadeOutPopupWindow(string.Format(Localization.GetValue("Stall_UnitPrice_MoreThan_Max"),m_MaxUnitPrice));
				}
				inputOfStallUnitPrice.text = temp+string.Empty;				
				int tempCount = int.Parse(labelOfStallCount.text);
				long total = temp * tempCount;
				labelOfTotalPrice.text = total+string.Empty;
			}
		}
	}

    #region tab control
    /// <summary>
    /// Sets the default filters: the player's own pid, no part, the player's level band and no
    /// quality. The band is floor(lv * 0.1) times 10, capped at 100. Level 57 gives 50, level 120
    /// gives 100, and any level under 10 gives 1.
    /// </summary>
    private void RefreshDefaultSearchTab()
    {
        this.curSearchPid = DHMain.playerFunction.pid;
        this.preSearchPid = curSearchPid;

        this.curSearchPart = 0;
        this.preSearchPart = curSearchPart;

        int temp = Mathf.FloorToInt(DHMain.playerFunction.lv * 0.1f);
        if (temp <= 0)
        {
            temp = -1;
        }
        if (temp > 10)
        {
            temp = 10;
        }
        this.curSearchLv = (temp == -1) ? 1 : temp * 10;
        this.preSearchLv = curSearchLv;

        this.curSearchQuality = 0;
        this.preSearchQuality = curSearchQuality;

        ResetSearchTabLabel();
    }

    /// <summary>
    /// Returns the first tab whose DHStallSearchTab has the given type, or null when there is none.
    /// </summary>
    private DHStallSearchTab GetSearchTabBy(DHStallSearchTab.Type pType)
    {
        for (int i = 0; i < allSearchTab.Length; i++)
        {
            DHStallSearchTab tab = allSearchTab[i].GetComponent<DHStallSearchTab>();
            if (tab != null && tab.mType == pType)
            {
                return tab;
            }
        }

        return null;
    }

    /// <summary>
    /// Gives the label text for a filter value. Unknown pid values show the pid prompt and unknown
    /// parts show none. For level, -1 shows the level prompt, 0 shows none and any other value goes
    /// into the range format. Quality 0 or below shows none.
    /// </summary>
    private string GetSearchTabText(DHStallSearchTab.Type pType, int val)
    {
        switch (pType)
        {
            case DHStallSearchTab.Type.pid:
                {
                    switch (val)
                    {
                        case (int)CommonNodeDef.Common.emPlayerWarrior:
                            return Localization.GetValue("WARRIOR");
                        case (int)CommonNodeDef.Common.emPlayerArcher:
                            return Localization.GetValue("ASSASSIN");
                        case (int)CommonNodeDef.Common.emPlayerDefender:
                            return Localization.GetValue("WIZARD");
                        case 0:
                            return Localization.GetValue("Stall_Search_NONE");
                    }
                    return Localization.GetValue("Stall_Search_Pid");
                }
            case DHStallSearchTab.Type.part:
                {
                    switch (val)
                    {
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Weapon:
                            return Localization.GetValue("Stall_Search_Part_WEAPON");
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Head:
                            return Localization.GetValue("Stall_Search_Part_HEAD");
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Body:
                            return Localization.GetValue("Stall_Search_Part_BODY");
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Hand:
                            return Localization.GetValue("Stall_Search_Part_HAND");
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Foot:
                            return Localization.GetValue("Stall_Search_Part_LEG");
						case (int)CommonNodeDef.Common.emBagItemAttriPart_HardWeapon:
							return Localization.GetValue("Stall_Search_Part_AMULET");                            
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Necklace:
                            return Localization.GetValue("Stall_Search_Part_RING");
                        case (int)CommonNodeDef.Common.emBagItemAttriPart_Wing:
                            return Localization.GetValue("Stall_Search_Part_WING");                            
                        case 0:
                            return Localization.GetValue("Stall_Search_NONE");
                    }
                    return Localization.GetValue("Stall_Search_NONE");
                }
            case DHStallSearchTab.Type.lv:
                {
                    switch (val)
                    {
                        case -1:
                            return Localization.GetValue("Stall_Search_Lv");
                        case 0:
                            return Localization.GetValue("Stall_Search_NONE");
                    }
                    return string.Format(Localization.GetValue("Stall_Search_Lv_Range"), val);
                }
            case DHStallSearchTab.Type.quality:
                {
                    if (val <= 0) return Localization.GetValue("Stall_Search_NONE");

                    return DHBagUtils.GetQualityName(val);
                }
            case DHStallSearchTab.Type.confim:
                {
                    return Localization.GetValue("Stall_Search_Confim");
                }
        }
        return string.Empty;
    }

    /// <summary>
    /// Only quality values above 0 get a color of their own; everything else uses
    /// mStaStdAttrAffixColor.
    /// </summary>
    private Color GetSearchTabColor(DHStallSearchTab.Type pType, int val = -1)
    {
        if (pType == DHStallSearchTab.Type.pid)
        {
            return DHUtils.mStaStdAttrAffixColor;
        }
        else if (pType == DHStallSearchTab.Type.part)
        {
            return DHUtils.mStaStdAttrAffixColor;
        }
        else if (pType == DHStallSearchTab.Type.lv)
        {
            return DHUtils.mStaStdAttrAffixColor;
        }
        else if (pType == DHStallSearchTab.Type.quality)
        {
            if (val > 0)
            {
                return DHBagUtils.GetQualityColor(0, val);
            }

            return DHUtils.mStaStdAttrAffixColor;
        }
        else if (pType == DHStallSearchTab.Type.confim)
        {
            return DHUtils.mStaStdAttrAffixColor;
        }
        return DHUtils.mStaStdAttrAffixColor;
    }

    /// <summary>
    /// Redraws only the tabs whose cur value differs from its pre twin, and brings the pre value up
    /// to date first.
    /// </summary>
    private void UpdateSearchTabLabel()
    {
        if (preSearchPid != curSearchPid)
        {
            preSearchPid = curSearchPid;

            UpdateSearchTabLabelByType(DHStallSearchTab.Type.pid, curSearchPid);
        }
        if (preSearchPart != curSearchPart)
        {
            preSearchPart = curSearchPart;

            UpdateSearchTabLabelByType(DHStallSearchTab.Type.part, curSearchPart);
        }
        if (preSearchLv != curSearchLv)
        {
            preSearchLv = curSearchLv;

            UpdateSearchTabLabelByType(DHStallSearchTab.Type.lv, curSearchLv);
        }
        if (preSearchQuality != curSearchQuality)
        {
            preSearchQuality = curSearchQuality;

            UpdateSearchTabLabelByType(DHStallSearchTab.Type.quality, curSearchQuality);
        }
    }

    /// <summary>
    /// Writes all four tab labels at once. Part and quality pass -1, and both show the none text
    /// for it.
    /// </summary>
    private void ResetSearchTabLabel()
    {
        UpdateSearchTabLabelByType(DHStallSearchTab.Type.pid, curSearchPid);
        UpdateSearchTabLabelByType(DHStallSearchTab.Type.part, -1);
        UpdateSearchTabLabelByType(DHStallSearchTab.Type.lv, curSearchLv);
        UpdateSearchTabLabelByType(DHStallSearchTab.Type.quality, -1);
    }

    /// <summary>
    /// Does nothing when no tab of that type exists.
    /// </summary>
    private void UpdateSearchTabLabelByType(DHStallSearchTab.Type pType, int val)
    {
        DHStallSearchTab tab = GetSearchTabBy(pType);

        if (tab != null)
        {
            tab.label.text = GetSearchTabText(pType, val);
            tab.label.color = GetSearchTabColor(pType, val);
        }
    }

    /// <summary>
    /// Search tab handler; deactivation is ignored. The confirm tab fetches a fresh list with the
    /// current filters. Any other tab opens its dropdown, lists the values that tab offers and
    /// checks the current one.
    /// </summary>
    private void OnSearchActivate(GameObject go, bool isActive)
    {
        if (!isActive)
            return;

        DHStallSearchTab tab = go.GetComponent<DHStallSearchTab>();

        if (tab == null)
            return;

        if (tab.mType == DHStallSearchTab.Type.confim)
        {
            ClearSearchItems();
            ResetAllSearchTabState();
            clearMarketUI();
            DHSocialDataController.instance.allMarketStalls.Clear();
            getMarketList();

            return;
        }

        ClearSearchItems();
        rootOfSearch.gameObject.SetActive(true);

        if (tab.mType == DHStallSearchTab.Type.pid)
        {
            // The pid list is placed at a fixed offset; the other lists follow the tab's x
            // position.
            rootOfSearch.localPosition = new Vector3(150, 0, 0);
            CreateSearchItem(DHStallSearchTab.Type.pid, GetSearchTabText(DHStallSearchTab.Type.pid, 0), GetSearchTabColor(DHStallSearchTab.Type.pid), 0);

            CreateSearchItem(DHStallSearchTab.Type.pid, GetSearchTabText(DHStallSearchTab.Type.pid, (int)CommonNodeDef.Common.emPlayerWarrior), GetSearchTabColor(DHStallSearchTab.Type.pid), (int)CommonNodeDef.Common.emPlayerWarrior);
            CreateSearchItem(DHStallSearchTab.Type.pid, GetSearchTabText(DHStallSearchTab.Type.pid, (int)CommonNodeDef.Common.emPlayerArcher), GetSearchTabColor(DHStallSearchTab.Type.pid), (int)CommonNodeDef.Common.emPlayerArcher);
            CreateSearchItem(DHStallSearchTab.Type.pid, GetSearchTabText(DHStallSearchTab.Type.pid, (int)CommonNodeDef.Common.emPlayerDefender), GetSearchTabColor(DHStallSearchTab.Type.pid), (int)CommonNodeDef.Common.emPlayerDefender);

            ActiveCurrentSearchItem(curSearchPid);
        }
        else if (tab.mType == DHStallSearchTab.Type.part)
        {
            rootOfSearch.position = new Vector3(tab.transform.position.x, rootOfSearch.position.y, rootOfSearch.position.z);
            // Part values 0 to 8, where 0 means no filter.
            for (int i = 0; i < 9; i++)
            {
                CreateSearchItem(DHStallSearchTab.Type.part, GetSearchTabText(DHStallSearchTab.Type.part, i), GetSearchTabColor(DHStallSearchTab.Type.part), i);
            }
            ActiveCurrentSearchItem(curSearchPart);
        }
        else if (tab.mType == DHStallSearchTab.Type.lv)
        {
            rootOfSearch.position = new Vector3(tab.transform.position.x, rootOfSearch.position.y, rootOfSearch.position.z);

            // Level values are 0, 1 and then each multiple of 10 up to mStaMaxEquipmentLv; a
            // maximum of 60 gives 0, 1, 10, 20, 30, 40, 50, 60.
            CreateSearchItem(DHStallSearchTab.Type.lv, GetSearchTabText(DHStallSearchTab.Type.lv, 0), GetSearchTabColor(DHStallSearchTab.Type.lv), 0);
            CreateSearchItem(DHStallSearchTab.Type.lv, GetSearchTabText(DHStallSearchTab.Type.lv, 1), GetSearchTabColor(DHStallSearchTab.Type.lv), 1);
            for (int i = 1; i <= (DHAppManager.mStaMaxEquipmentLv / 10); i++)
            {
                int val = i * 10;
                CreateSearchItem(DHStallSearchTab.Type.lv, GetSearchTabText(DHStallSearchTab.Type.lv, val), GetSearchTabColor(DHStallSearchTab.Type.lv), val);
            }

            ActiveCurrentSearchItem(curSearchLv);
        }
        else if (tab.mType == DHStallSearchTab.Type.quality)
        {
            rootOfSearch.position = new Vector3(tab.transform.position.x, rootOfSearch.position.y, rootOfSearch.position.z);

            // Quality values 0 to mStaMaxEquipmentQuality - 1.
            for (int i = 0; i < DHAppManager.mStaMaxEquipmentQuality; i++)
            {
                CreateSearchItem(DHStallSearchTab.Type.quality, GetSearchTabText(DHStallSearchTab.Type.quality, i), GetSearchTabColor(DHStallSearchTab.Type.quality, i), i);
            }

            ActiveCurrentSearchItem(curSearchQuality);
        }
        // Item handlers are attached one frame later, after ActiveCurrentSearchItem has already
        // checked the current value, so that first check does not count as a pick.
        StartCoroutine(ActiveSearchItemStateCallback());

        tableOfSearchItem.Reposition();
        draggablePanelOfSearchItem.ResetPosition();
        ProtectDraggpanelView();

        this.isOpenSearchWindow = true;
    }

    /// <summary>
    /// Forces the dropdown panel's x position and clip center back to fixed values after
    /// ResetPosition.
    /// </summary>
    void ProtectDraggpanelView()
    {
        draggablePanelOfSearchItem.transform.localPosition = new Vector3(-134.1035f, draggablePanelOfSearchItem.transform.localPosition.y, draggablePanelOfSearchItem.transform.localPosition.z);
        draggablePanelOfSearchItem.panel.clipRange = new Vector4(134.1035f, draggablePanelOfSearchItem.panel.clipRange.y, draggablePanelOfSearchItem.panel.clipRange.z, draggablePanelOfSearchItem.panel.clipRange.w);
    }

    /// <summary>
    /// Destroys all dropdown items, inactive ones included, and hides the dropdown.
    /// </summary>
    public void ClearSearchItems()
    {
        DHStallSearchItem[] items = tableOfSearchItem.GetComponentsInChildren<DHStallSearchItem>(true);
        for (int i = 0; i < items.Length; i++)
        {
            DestroyImmediate(items[i].gameObject);
        }

        rootOfSearch.gameObject.SetActive(false);
    }

    /// <summary>
    /// Closes the dropdown and checks the last entry of allSearchTab, which takes the checked state
    /// off the tab that opened it.
    /// </summary>
    public void ResetAllSearchTabState()
    {
        ClearSearchItems();
        allSearchTab[(allSearchTab.Length - 1)].isChecked = true;
        this.isOpenSearchWindow = false;
    }

    /// <summary>
    /// Checks the first item holding the value; a value that is not in the list checks nothing.
    /// </summary>
    private void ActiveCurrentSearchItem(int val)
    {
        DHStallSearchItem[] items = tableOfSearchItem.GetComponentsInChildren<DHStallSearchItem>();
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].value == val)
            {
                items[i].checkbox.isChecked = true;
                return;
            }
        }
    }

    IEnumerator ActiveSearchItemStateCallback()
    {
        yield return null;

        DHStallSearchItem[] items = tableOfSearchItem.GetComponentsInChildren<DHStallSearchItem>();
        for (int i = 0; i < items.Length; i++)
        {
            items[i].checkbox.onStateChangeWithObj += OnSearchItemActivate;
        }
    }

    /// <summary>
    /// Clones the dropdown item template under the search table, stores its filter type and value,
    /// and removes any UIPanel from the clone.
    /// </summary>
    private void CreateSearchItem(DHStallSearchTab.Type pType, string text, Color col, int val)
    {
        GameObject inst = (GameObject)Instantiate(templateOfSearchItem);
        inst.SetActive(true);
        DHStallSearchItem item = inst.GetComponent<DHStallSearchItem>();
        item.label.text = text;
        item.label.color = col;
        item.value = val;
        item.mType = pType;

        inst.transform.parent = tableOfSearchItem.transform;
        inst.transform.localPosition = Vector3.zero;
        inst.transform.localScale = Vector3.one;

        DHUtils.removeWidgetAt<UIPanel>(inst);
    }

    /// <summary>
    /// Stores the picked value in the matching cur filter, closes the dropdown and redraws the
    /// labels that changed. No request is sent here; the list changes only after the confirm tab or
    /// a pull from the top.
    /// </summary>
    private void OnSearchItemActivate(GameObject go, bool isActive)
    {
        if (!isActive || go == null)
        {
            return;
        }

        DHStallSearchItem tab = go.GetComponent<DHStallSearchItem>();

        if (tab != null)
        {
            if (tab.mType == DHStallSearchTab.Type.pid)
            {
                this.curSearchPid = tab.value;
            }
            else if (tab.mType == DHStallSearchTab.Type.part)
            {
                this.curSearchPart = tab.value;
            }
            else if (tab.mType == DHStallSearchTab.Type.lv)
            {
                this.curSearchLv = tab.value;
            }
            else if (tab.mType == DHStallSearchTab.Type.quality)
            {
                this.curSearchQuality = tab.value;
            }
        }

        ResetAllSearchTabState();
        UpdateSearchTabLabel();
    }

    #endregion

    /// <summary>
    /// Opens a private chat with the owner of the stall being shown, never with the player.
    /// Character data comes from the cached market stall, or from the social selection window's
    /// current attention when its cid matches; otherwise nothing opens.
    /// </summary>
    void OnChat()
    {
        if (currentWannaShowStailDetailCID == DHMain.playerFunction.cid) return;

        if(DHSocialDataController.instance.allMarketStalls.ContainsKey(currentWannaShowStailDetailCID))
        {
            DHChatWindowController.instance.OnOpenWithPrivateDetail(DHSocialDataController.instance.allMarketStalls[currentWannaShowStailDetailCID].characterShow);
        }
        else if(DHSocialSelectionWindowController.instance != null && DHSocialSelectionWindowController.instance.CurAttention != null 
            && DHSocialSelectionWindowController.instance.CurAttention.cid == currentWannaShowStailDetailCID)
        {
            Cmd.CharacterShow temp = new Cmd.CharacterShow();
            temp.cid = DHSocialSelectionWindowController.instance.CurAttention.cid;

            temp.pid = DHSocialSelectionWindowController.instance.CurAttention.pid;
            temp.name = DHSocialSelectionWindowController.instance.CurAttention.name;
            temp.vip_lv = DHSocialSelectionWindowController.instance.CurAttention.vlv;
            temp.p_lv = DHSocialSelectionWindowController.instance.CurAttention.plv;
            DHChatWindowController.instance.OnOpenWithPrivateDetail(temp);
        }
    }
}
