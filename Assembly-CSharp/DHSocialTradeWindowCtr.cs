/*
 * Drives a two-party trade window. The server's launch reply opens it, the player's slots and gold
 * input are sent to the server as TradeModifyGoods, and the partner's offer arrives as
 * TradeGoodsNotice and is drawn into the partner's locked slots. Locking, confirming and the final
 * result run as request and reply pairs through Messenger listeners that OnEnable adds and
 * OnDisable removes. The flags isMyLock, isOtherLock and isConfiming decide which of the lock,
 * unlock and confirm buttons show. Any change to either offer drops the locks back to unlocked,
 * and closing clears both sides, sending TradeExit unless the close came from a server reply.
 */
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;
using Cmd;

public class DHSocialTradeWindowCtr : MonoBehaviour {
    #region parameters
	/// <summary>
	/// Upper bound for the offered gold; delegateInputGoldChanged clamps the typed value to the
	/// smaller of this and the player's gold.
	/// </summary>
	private const long _MAX_TOTAL_PRICE = 9999999999L;
    public DHUIBagPanel bagPanel;
    /// <summary>
    /// Filled lazily by the bagPanelMain property from this object's children.
    /// </summary>
    private DHBagPanelMain m_bagPanelMain;
    public Transform root;
    public DHSocialTradeKeyboardCtr keyboard;
    #region common
    public UILabel labelForCommonLv;
	public UILabel labelForCommonGold;
    public UILabel labelForCommonMoney;
    #endregion
    #region player information
    public UISprite spriteForPlayerIcon;
	public UILabel labelForPlayerName;
	public UILabel labelForPlayerLv;
    public UISprite spriteTradeWindowMyself;
    private UILabel labelOfGoldPlayerInputed;
    public UIInput inputOfGold;
    public GameObject buttonConfim;
    public GameObject buttonLock;
    public GameObject buttonUnlock;
    public List<DHSocialTradeItemSlot> allSlotForPlayer;
    #endregion
    #region other player information
    public UISprite spriteForOtherIcon;
    public UILabel labelForOtherName;
	public UILabel labelForOtherLv;
	public UILabel labelForOtherGold;
    public UISprite spriteTradeWindowOther;
    /// <summary>
    /// Slots for the partner's offer; refreshOtherSlots indexes them by each received item's
    /// bag_index, so the list must cover every index the server sends.
    /// </summary>
    public List<DHSocialTradeItemSlot> allSlotForOhter;
    #endregion
    #region control
    /// <summary>
    /// Partner's character id; OnClosed sets it to -1 after a close, and while it is -1 later
    /// OnClosed calls stop before clearing the UI or sending TradeExit.
    /// </summary>
    private long cidOfOther;
    #endregion
    /// <summary>
    /// Key from the latest launch or goods reply, echoed in every lock and confirm request.
    /// </summary>
    private int tradeKey;
    private bool isOtherLock;
    private bool isMyLock;
    private bool isTrading;
	/// <summary>
	/// Set when the player cancels the confirm wait, so a following generic confirm error shows no
	/// warning; cleared when a confirm is sent.
	/// </summary>
	private bool isCustomCancle;
    /// <summary>
    /// True while waiting for the partner to confirm; if the partner unlocks or changes goods in
    /// this state a cancel popup is shown. buttonInUnLock clears it.
    /// </summary>
    private bool isConfiming;
	/// <summary>
	/// When true, OnClosed sends TradeExit; handlers reacting to a server-side end set it false
	/// before calling OnClosed, and OnOpened sets it back to true.
	/// </summary>
	private bool isCustomClose = true;
	#endregion 
	#region instance
	private static DHSocialTradeWindowCtr instance = null;
	/// <summary>
	/// Returns the object stored by Start, so it is null until Start has run.
	/// </summary>
	public static DHSocialTradeWindowCtr shared()
	{		
		return instance;
	}
	#endregion
	#region unity functions
	/// <summary>
	/// Registers the singleton and marks each partner slot as locked with identification turned
	/// off.
	/// </summary>
	void Start () {
		instance = this;
		foreach (DHSocialTradeItemSlot tIn in allSlotForOhter)
		{
			tIn.isCanIdentify = false;
			tIn.m_lock = true;
		}
	}
	#region unitl properties
	/// <summary>
	/// Finds the DHBagPanelMain among the children on first use and caches it; it stays null if
	/// none exists, which Update checks.
	/// </summary>
	private DHBagPanelMain bagPanelMain
	{
		get{
			if (m_bagPanelMain == null){
				m_bagPanelMain = transform.gameObject.GetComponentInChildren<DHBagPanelMain>();
			}
			return m_bagPanelMain;
		}
	}
	#endregion
	/// <summary>
	/// While the window is visible, keeps the bag mode set to trade and turns off the bag's
	/// identify and tidy buttons whenever an item is offered, turning them back on once no item is
	/// offered.
	/// </summary>
	void Update () {
		if(!root.gameObject.activeSelf){
			return;
		}
		if(HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_TRADE){
			HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_TRADE;		
		}
		
		// Becomes true when an offered slot holds a bag item.
		bool tIsMyGoodsEmpty = false;
		foreach (DHSocialTradeItemSlot tIn in allSlotForPlayer)
		{
			if( tIn.Item != null && tIn.Item.m_bagItem != null){
				// Once the identify button is already off, or there is no bag panel, the frame
				// ends at the first filled slot, so the buttons are switched off only once and
				// stay off while an item is offered.
				if(bagPanelMain == null || !bagPanelMain.equipisIdentifyBtn.collider.enabled)
				{
					return;
				}
				bagPanelMain.equipisIdentifyBtn.collider.enabled = false;
				DHUtils.SetUIImageButtonUsable(bagPanelMain.equipisIdentifyBtn, false);
				bagPanelMain.equipisTidyBtn.collider.enabled = false;
				DHUtils.SetUIImageButtonUsable(bagPanelMain.equipisTidyBtn, false);
				
				tIsMyGoodsEmpty = true;
			}
		}
		// Reached with no filled slot, or on the frame the buttons were just switched off; in the
		// first case the buttons are turned back on.
		if(!tIsMyGoodsEmpty && !bagPanelMain.equipisIdentifyBtn.collider.enabled)
		{
			bagPanelMain.equipisIdentifyBtn.collider.enabled = true;
			DHUtils.SetUIImageButtonUsable(bagPanelMain.equipisIdentifyBtn, true);
			bagPanelMain.equipisTidyBtn.collider.enabled = true;
			DHUtils.SetUIImageButtonUsable(bagPanelMain.equipisTidyBtn, true);
		}
	}
	#endregion
	#region delegate
	/// <summary>
	/// Subscribes the gold input, every player slot and all trade server messages; OnDisable
	/// removes each of these, so the handlers run only while this component is enabled.
	/// </summary>
	void OnEnable()
    {
    	inputOfGold.onUpdateLabel +=  delegateInputGoldChanged;
        inputOfGold.isPrice = true;
        foreach (DHSocialTradeItemSlot tIn in allSlotForPlayer)
        {
            tIn.DelegateChanged += playerTradeStateChange;
        }
        Messenger.AddListener<Cmd.TradeRspForLaunch>("DelegateTradeLanuch",delegateTradeLanuch);	
		Messenger.MarkAsPermanent( "DelegateTradeLanuch" );
        Messenger.AddListener<Cmd.TradeRspForModifyGoods>("DelegateTradeModifyMyselfRSP", delegateTradeModifyMyselfRSP);
		Messenger.MarkAsPermanent( "DelegateTradeModifyMyselfRSP" );
        Messenger.AddListener<Cmd.TradeGoodsNotice>("DelegateTradeModifyOtherRSP", delegateTradeModifyOtherRSP);
		Messenger.MarkAsPermanent( "DelegateTradeModifyOtherRSP" );		
		Messenger.AddListener<Cmd.TradeRspForLock>("DelegateTradeRspForMyLock",delegateTradeRspForMyLock);	
		Messenger.MarkAsPermanent( "DelegateTradeRspForMyLock" );
		Messenger.AddListener<Cmd.TradeLockNotice>("DelegateTradeRspForOtherLock",delegateTradeRspForOtherLock);
		Messenger.MarkAsPermanent( "DelegateTradeRspForOtherLock" );
		Messenger.AddListener<Cmd.TradeRspForExecuted>("DelegateTradeRspForConfimError",delegateTradeRspForConfimError);
		Messenger.MarkAsPermanent( "DelegateTradeRspForConfimError" );
		Messenger.AddListener<Cmd.TradeResult>("DelegateTradeRspForConfimResult",delegateTradeRspForConfimResult);
		Messenger.MarkAsPermanent( "DelegateTradeRspForConfimResult" );
		// Lets a global close-all broadcast, including the one OnOpened sends, reach OnClosed.
		Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW",OnClosed);
	}
	private void OnDisable()
	{
		inputOfGold.onUpdateLabel -= delegateInputGoldChanged;
	    foreach (DHSocialTradeItemSlot tIn in allSlotForPlayer)
        {
            tIn.DelegateChanged -= playerTradeStateChange;
        }
        Messenger.RemoveListener<Cmd.TradeRspForLaunch>("DelegateTradeLanuch",delegateTradeLanuch);	
        Messenger.RemoveListener<Cmd.TradeRspForModifyGoods>("DelegateTradeModifyMyselfRSP", delegateTradeModifyMyselfRSP);
        Messenger.RemoveListener<Cmd.TradeGoodsNotice>("DelegateTradeModifyOtherRSP", delegateTradeModifyOtherRSP);
		Messenger.RemoveListener<Cmd.TradeRspForLock>("DelegateTradeRspForMyLock",delegateTradeRspForMyLock);	
		Messenger.RemoveListener<Cmd.TradeLockNotice>("DelegateTradeRspForOtherLock",delegateTradeRspForOtherLock);
		Messenger.RemoveListener<Cmd.TradeRspForExecuted>("DelegateTradeRspForConfimError",delegateTradeRspForConfimError);
		Messenger.RemoveListener<Cmd.TradeResult>("DelegateTradeRspForConfimResult",delegateTradeRspForConfimResult);
		Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW",OnClosed);
	}
	#endregion
	#region logic method
	/// <summary>
	/// Resets the player's buttons to unlocked, fills the partner's header when pOtherCS is given,
	/// fills the player's own header from DHMain.playerFunction and shows both panels as unlocked.
	/// </summary>
	private void init(long pOtherCid,Cmd.CharacterShow pOtherCS)
	{
		buttonInUnLock();
		if(pOtherCS != null)
		{
            // cidOfOther is only updated when pOtherCS is not null.
            cidOfOther = pOtherCid;
			labelForOtherName.text = pOtherCS.name;
			labelForOtherLv.text = "Lv." + pOtherCS.p_lv;
			spriteForOtherIcon.spriteName = DHUtils.getIconNameByPID(pOtherCS.pid,0);
			labelForOtherGold.text = string.Empty;
		}
		if(DHMain.playerFunction != null)
		{
			spriteForPlayerIcon.spriteName = DHUtils.getIconNameByPID(DHMain.playerFunction.pid,0);
			labelForPlayerName.text = DHMain.playerFunction.characterName;
			labelForPlayerLv.text = "Lv." + DHMain.playerFunction.lv;
		}
		spriteTradeWindowMyself.spriteName = getLockStateBGName(false);
		spriteTradeWindowOther.spriteName = getLockStateBGName(false);
	}
    /// <summary>
    /// Unlocked state with only the lock button shown; also clears isConfiming and closes any
    /// waiting window left by a lock or confirm request.
    /// </summary>
    private void buttonInUnLock()
    {
        isConfiming = false;
		DHUtils.CloseHalfWaitingWindow();
        isMyLock = false;
        buttonConfim.SetActive(false);
        buttonLock.SetActive(true);
        buttonUnlock.SetActive(false);
    }
    /// <summary>
    /// Locked by the player but not by the partner, so only the unlock button shows.
    /// </summary>
    private void buttonInLock()
    {
        isMyLock = true;
        buttonConfim.SetActive(false);
        buttonLock.SetActive(false);
        buttonUnlock.SetActive(true);
    }
    /// <summary>
    /// Both sides locked, so confirm and unlock show; isMyLock is left unchanged.
    /// </summary>
    private void buttonInConfim()
    {
        buttonConfim.SetActive(true);
        buttonLock.SetActive(false);
        buttonUnlock.SetActive(true);
    }
    /// <summary>
    /// Hides all three buttons while a confirm request is pending.
    /// </summary>
    private void buttonInDisable()
    {
        buttonConfim.SetActive(false);
        buttonLock.SetActive(false);
        buttonUnlock.SetActive(false);
    }
    private string getLockStateBGName(bool isLocked)
    {
        return isLocked ? "social_bg_trade_01" : "social_bg_trade_00";
    }
    #region public method
    /// <summary>
    /// Puts pSlot into the first empty player slot and returns true, or returns false when every
    /// slot is filled.
    /// </summary>
    public bool wannaTradeSomething(int pTradeIndex, DHUIItemSlot pSlot)
    {
		foreach (DHSocialTradeItemSlot tIn in allSlotForPlayer)
        {
        	if(tIn.Item == null)
        	{
        		tIn.GenSlot(pSlot);
            	return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// True when any offered slot holds the bag item whose server id is pSerId.
    /// </summary>
    public bool checkIfContainBagItem(long pSerId)
    {
		foreach (DHSocialTradeItemSlot tIn in allSlotForPlayer)
        {
        	if(tIn.Item != null && tIn.Item.m_bagItem != null && tIn.Item.m_bagItem.ser_id == pSerId)
        	{
            	return true;
            }
        }
        return false;
    }
	private void clearAllPlayerSlots()
	{
		foreach (DHSocialTradeItemSlot tIn in allSlotForPlayer)
        {
            tIn.Reset();
        }
	}
	private void clearAllOtherSlots()
	{
		foreach (DHSocialTradeItemSlot tIn in allSlotForOhter)
        {
            tIn.Reset();
        }
	}
    /// <summary>
    /// Runs on each change to an offered slot or to the gold text: while trading it sends the whole
    /// current offer, then drops the player's lock, and the partner's too when both were locked.
    /// </summary>
    private void playerTradeStateChange()
    {
        //refresh my trade data
        if (isTrading)
        {
            Cmd.TradeModifyGoods tRefreshRequired = new Cmd.TradeModifyGoods();
            tRefreshRequired.gold = DHUtils.ParseLong(inputOfGold.text);
            // A parsed gold value of zero or less is sent as -1, e.g. "0" goes out as -1 and "250"
            // as 250.
            if (tRefreshRequired.gold <= 0)
            {
                tRefreshRequired.gold = -1;
            }
			for(int tI = 0; tI < allSlotForPlayer.Count; tI++)
			{
				if(allSlotForPlayer[tI].Item != null && allSlotForPlayer[tI].Item.m_bagItem != null)
				{
					Cmd.BagItem tItem = new Cmd.BagItem();
		            tItem.ser_id = allSlotForPlayer[tI].Item.m_bagItem.ser_id;
		            // bag_index is the slot position, so items in slots 0 and 2 go out with
		            // indices 0 and 2.
		            tItem.bag_index = tI;
		            tRefreshRequired.itemArr.Add(tItem);
				}
			}
            DHMain.App.SendNetworkMsg<Cmd.TradeModifyGoods>(MsgNode.E_CMD.TRADE_MODIFY_GOODS, tRefreshRequired);
        }
        //reset state to unlock
        if (isOtherLock && isMyLock)
        {
            resetTradeStateOther();
        }
        // Any offer change unlocks the player's side, so the player must lock again before
        // confirming.
        resetTradeState();
    }
	
	
    private void resetTradeState()
    {
        spriteTradeWindowMyself.spriteName = getLockStateBGName(false);
        buttonInUnLock();
    }
    private void resetTradeStateOther()
    {
        isOtherLock = false;
        spriteTradeWindowOther.spriteName = getLockStateBGName(false);
    }
    /// <summary>
    /// Clears all partner slots, then places each received item in the slot given by its bag_index;
    /// slots absent from the list stay empty.
    /// </summary>
    private void refreshOtherSlots(List<Cmd.BagItem> pItems)
    {
        clearAllOtherSlots();
        for (int tI = 0; tI < pItems.Count; tI++ )
        {
            DHBaseItem tBaseItem = new DHBaseItem();
            tBaseItem.m_bagItem = new BagItemEx(pItems[tI]);
			allSlotForOhter[pItems[tI].bag_index].Item = tBaseItem;
            allSlotForOhter[pItems[tI].bag_index].CreateIconSetEx(tBaseItem.m_bagItem,false);
        }
    }
	/// <summary>
	/// Stops trading, empties the bag panel, both offers and the gold text, hides the window and
	/// broadcasts the close; does nothing if already hidden.
	/// </summary>
	private void closeUI()
	{
		if(!root.gameObject.activeSelf){
			return;
		}
        isTrading = false;
        if (bagPanel != null){
            bagPanel.BagClear();
            bagPanel.BagResetVisible();
        }	
		clearAllOtherSlots();
		labelForOtherGold.text = string.Empty;
		clearAllPlayerSlots();
		inputOfGold.text = string.Empty;
		root.gameObject.SetActive(false);
		DHBattleMainPanel.instance.CheckMainCameraState();
        Messenger.Broadcast("DelegateClosedTradeWindow");
        Messenger.Broadcast("HideTipControl");
	}
	/// <summary>
	/// Records the close, then, if a partner is set, clears the UI and sends TradeExit only when
	/// isCustomClose is true.
	/// </summary>
	public void OnClosed()
	{
		if(!root.gameObject.activeSelf){
			return;
		}
        ObjcInvoke.dismissKeyboard();
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(
            HallWindowMain.E_BagWindow.E_BAG_TRADE);
		if(cidOfOther == -1){
			return;
		}
		closeUI();
		if(isCustomClose){
			Cmd.TradeExit tInfo = new Cmd.TradeExit();
			tInfo.cid = cidOfOther;
			DHMain.App.SendNetworkMsg<Cmd.TradeExit>(MsgNode.E_CMD.TRADE_EXIT, tInfo);
		}
		cidOfOther = -1;
	}
    /// <summary>
    /// Closes other windows first, then shows and fills this one; a call while the window is
    /// already visible only resets isCustomClose.
    /// </summary>
    public void OnOpened(long pOtherCid,Cmd.CharacterShow pOtherCS)
    {
    	Messenger.Broadcast("DELEGATE_NAME_CLOSE_ALL_WINDOW");
        // Set after the broadcast, so a close that the broadcast triggers here keeps the earlier
        // isCustomClose value.
        isCustomClose = true;
		if(root.gameObject.activeSelf){
			return;
		}
		root.gameObject.SetActive(true);
		DHBattleMainPanel.instance.RecordCurrentIntoWindowType(
            HallWindowMain.E_BagWindow.E_BAG_TRADE);
        init(pOtherCid,pOtherCS);
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_TRADE;		
		Messenger.Broadcast("DelegateOpenedTradeWindow");
		// playerTradeStateChange only sends offers while this is true; closeUI clears it.
		isTrading = true;
    }
    #endregion
    #region public delegate
    /// <summary>
    /// Asks the server to lock the player's offer; state only changes in delegateTradeRspForMyLock
    /// when the reply arrives, and the waiting window stays up until then.
    /// </summary>
    private void OnLockTradeState()
    {
        Cmd.TradeLock tInfo = new Cmd.TradeLock();
        tInfo.@lock = 1;
        tInfo.key = tradeKey;		
		DHMain.App.SendNetworkMsg<Cmd.TradeLock>(MsgNode.E_CMD.TRADE_LOCK, tInfo);
		DHUtils.OpenHalfWaitingWindow();
    }
    /// <summary>
    /// Unlocks locally at once without waiting for a reply, then sends lock = 0; the partner's lock
    /// is also cleared when both were locked.
    /// </summary>
    private void OnUnLockTradeState()
    {
        spriteTradeWindowMyself.spriteName = getLockStateBGName(false);
        if (isOtherLock && isMyLock)
        {
            resetTradeStateOther();
        }
        buttonInUnLock();            
        Cmd.TradeLock tInfo = new Cmd.TradeLock();
        tInfo.@lock = 0;
        tInfo.key = tradeKey;
		DHMain.App.SendNetworkMsg<Cmd.TradeLock>(MsgNode.E_CMD.TRADE_LOCK, tInfo);
    }
    /// <summary>
    /// Sends trade = 1 and hides all buttons; replies arrive at delegateTradeRspForConfimError and
    /// delegateTradeRspForConfimResult.
    /// </summary>
    private void OnTradeConfim()
    {
        buttonInDisable();
        DHUtils.OpenHalfWaitingWindow();
        Cmd.TradeExecuted tInfo = new Cmd.TradeExecuted();
        tInfo.key = tradeKey;
        tInfo.trade = 1;
        DHMain.App.SendNetworkMsg<Cmd.TradeExecuted>(MsgNode.E_CMD.TRADE_CHECK_EXECUTED, tInfo);
        isCustomCancle = false;
    }

    /// <summary>
    /// Opens the numeric keyboard with the current gold as start value and the player's gold as
    /// limit, passing this object and the method name OnInputGoldClosed as a string, so renaming
    /// that method needs the string changed too.
    /// </summary>
    private void OnInputGold()
    {
        long tTotal = DHMain.playerFunction != null ? DHMain.playerFunction.mGold : 999999999999;
        keyboard.OnOpened(DHUtils.ParseLong(inputOfGold.text), tTotal, gameObject, "OnInputGoldClosed");
        keyboard.DelegateInputChanged += delegateHandleInputGold;
    }
    /// <summary>
    /// Removes the handler that OnInputGold added, so repeated openings do not stack subscriptions.
    /// </summary>
    private void OnInputGoldClosed()
    {
        keyboard.DelegateInputChanged -= delegateHandleInputGold;
    }

    /// <summary>
    /// Cancels the confirm wait: sends trade = 0, unlocks both sides locally and sets
    /// isCustomCancle so a following error reply shows no warning.
    /// </summary>
    private void OnCancleTradeConfim()
    {
		DHUtils.CloseHalfWaitingWindow();
        Cmd.TradeExecuted tInfo = new Cmd.TradeExecuted();
        tInfo.key = tradeKey;
        tInfo.trade = 0;
        DHMain.App.SendNetworkMsg<Cmd.TradeExecuted>(MsgNode.E_CMD.TRADE_CHECK_EXECUTED, tInfo);
        OnUnLockTradeState();
        resetTradeStateOther();
        isCustomCancle = true;
    }
    #endregion
    #region private delegate
    /// <summary>
    /// Cleans each gold text update: empty text sends the empty offer; a trailing non-digit is
    /// removed, e.g. "12a" becomes "12", and returns without sending; otherwise the value is
    /// clamped and the offer sent.
    /// </summary>
    private void delegateInputGoldChanged(string pStr)
    {
        if (pStr.Length < 1){
            inputOfGold.text = string.Empty;
            playerTradeStateChange();
            return;
        }
        string tLastStr = pStr.Substring(pStr.Length - 1, 1);
        if (tLastStr[0] < '0' || tLastStr[0] > '9'){
            inputOfGold.text = pStr.Substring(0, pStr.Length - 1);
            return;
        }
        long tValue = DHUtils.ParseLong(pStr);
		// Clamps to the lower of the player's gold and the cap: with 500 gold, typing 800 gives
		// 500 and a popup; with more gold than the cap, the cap is used.
		if (tValue > DHMain.playerFunction.mGold || tValue > _MAX_TOTAL_PRICE){
			if(DHMain.playerFunction.mGold > _MAX_TOTAL_PRICE) {
				tValue = _MAX_TOTAL_PRICE;
			} else {
				tValue = DHMain.playerFunction.mGold;
			}
            DHUtils.CreateFadeOutPopupWindow(string.Format(Localization.GetValue("Trade_Max_Money_Tip"),tValue));
            inputOfGold.text = tValue + string.Empty;
			inputOfGold.OnSelect(false);
        }else{
            inputOfGold.text = tValue + string.Empty;            
        }
        playerTradeStateChange();
    }
    private void delegateHandleInputGold(long pIn)
    {
    }

    /// <summary>
    /// Handles the launch reply: codes 708 and 700 with a character show open the window unless the
    /// partner is on the trade blacklist, where TradeExit is sent instead; 709, 703 and any
    /// unlisted code close without TradeExit; the remaining codes only show the localized warning
    /// for their code.
    /// </summary>
    private void delegateTradeLanuch(Cmd.TradeRspForLaunch pInfo)
    {
        if (pInfo.msg.code == 708)
        {// OtherPlayer
            if (pInfo.characterShow != null)
            {
                DHUtils.CloseHalfWaitingWindow();
                //is blacklist?
                if (DHSocialDataController.instance.isTradeBlacklist(pInfo.characterShow.cid))
                {
                    Cmd.TradeExit tInfo = new Cmd.TradeExit();
                    tInfo.cid = pInfo.characterShow.cid;
                    DHMain.App.SendNetworkMsg<Cmd.TradeExit>(MsgNode.E_CMD.TRADE_EXIT, tInfo);
                    return;
                }
                OnOpened(pInfo.characterShow.cid,pInfo.characterShow);
                // Stored after OnOpened, so it is updated even when the window was already open.
                tradeKey = pInfo.key;
            }
        }else if(pInfo.msg.code == 700){
			//myself
            if (pInfo.characterShow != null)
            {
                DHUtils.CloseHalfWaitingWindow();
                //is blacklist?
                if (DHSocialDataController.instance.isTradeBlacklist(pInfo.characterShow.cid))
                {
                    Cmd.TradeExit tInfo = new Cmd.TradeExit();
                    tInfo.cid = pInfo.characterShow.cid;
                    DHMain.App.SendNetworkMsg<Cmd.TradeExit>(MsgNode.E_CMD.TRADE_EXIT, tInfo);
                    return;
                }
                OnOpened(pInfo.characterShow.cid,pInfo.characterShow);
                tradeKey = pInfo.key;
            }
        }			
		else if(pInfo.msg.code == 709){
			DHUtils.CloseHalfWaitingWindow();
            isCustomClose = false;
            OnClosed();

			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
                Localization.instance.Get("709"),
				Color.black,
				2.0f,
				null);
		}
        else if (pInfo.msg.code == 707)
        {// player is in trading 
            DHUtils.CloseHalfWaitingWindow();

			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
				Localization.instance.Get("707"),
				Color.black,
				2.0f,
				null);
        }
        else if (pInfo.msg.code == 702)
        {// player is not online
            DHUtils.CloseHalfWaitingWindow();

			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
				Localization.instance.Get("702"),
				Color.black,
				2.0f,
				null);
        }
        else if (pInfo.msg.code == 701)
        {// not your friend

            DHUtils.CloseHalfWaitingWindow();

			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
				Localization.instance.Get("701"),
				Color.black,
				2.0f,
				null);
        }
        else if (pInfo.msg.code == 704)
        {// not popular

            DHUtils.CloseHalfWaitingWindow();

			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
				Localization.instance.Get("704"),
				Color.black,
				2.0f,
				null);
        }
        else if (pInfo.msg.code == 703)
        {// player is in return state

            DHUtils.CloseHalfWaitingWindow();

			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
				Localization.instance.Get("703"),
				Color.black,
				2.0f,
				null);
                isCustomClose = false;
                OnClosed();
        }
        else if (pInfo.msg.code == 722)
        {// scene is not support trading
            DHUtils.CloseHalfWaitingWindow();
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent,
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("722"),
                Color.black,
                2.0f,
                null);
        }
        else{
            isCustomClose = false;
            OnClosed();
            DHUtils.CloseHalfWaitingWindow();
			DHUtils.showHallWarning(
				DHSocialWindowController.instance.transform.parent,
				new Vector3(0f, 0f, -65f),
                Localization.instance.Get("" + pInfo.msg.code),
				Color.black,
				2.0f,
				null);
        }
    }
    /// <summary>
    /// Only refreshes tradeKey; the player's own offer is already shown locally.
    /// </summary>
    private void delegateTradeModifyMyselfRSP(Cmd.TradeRspForModifyGoods pInfo)
    {
        tradeKey = pInfo.key;
    }
    /// <summary>
    /// The partner changed their offer: shows their gold (blank for 0 or less), redraws their items
    /// when a list is sent and clears their lock; if both were locked the player is unlocked too,
    /// with a cancel popup while confirming.
    /// </summary>
    private void delegateTradeModifyOtherRSP(Cmd.TradeGoodsNotice pInfo)
    {
        tradeKey = pInfo.key;
        labelForOtherGold.text = pInfo.gold <= 0 ? string.Empty : pInfo.gold + string.Empty;
        if (pInfo.itemArr != null)
        {
            refreshOtherSlots(pInfo.itemArr);
        }
        if (isMyLock && isOtherLock)
        {
            if (isConfiming)
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Trade_Other_Cancle"));
            }
            resetTradeState();
        }
        spriteTradeWindowOther.spriteName = getLockStateBGName(false);
        isOtherLock = false;
    }
    /// <summary>
    /// Partner lock notice: lock 1 shows their panel locked and offers confirm if the player is
    /// locked; lock 0 clears it and unlocks the player, with the cancel popup while confirming.
    /// Other values are ignored.
    /// </summary>
    private void delegateTradeRspForOtherLock(Cmd.TradeLockNotice pInfo)
    {
        if (pInfo.@lock == 1)
        {
            spriteTradeWindowOther.spriteName = getLockStateBGName(true);
            isOtherLock = true;
            if (isMyLock)
            {
                buttonInConfim();
            }
        }
        else if (pInfo.@lock == 0)
        {
			DHUtils.CloseHalfWaitingWindow();
            spriteTradeWindowOther.spriteName = getLockStateBGName(false);
            isOtherLock = false;
            if (isMyLock)
            {
                if (isConfiming)
                {
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("Trade_Other_Cancle"));
                }
                resetTradeState();
            }
        }
    }
    /// <summary>
    /// Reply to the player's lock request: 712 locks the player's side and shows unlock alone or
    /// unlock with confirm depending on the partner's lock; 711 does nothing; every other code
    /// shows its localized warning.
    /// </summary>
    private void delegateTradeRspForMyLock(Cmd.TradeRspForLock pInfo)
    {
		DHUtils.CloseHalfWaitingWindow();
        if (pInfo.msg.code == 712)
        {
            isMyLock = true;
            spriteTradeWindowMyself.spriteName = getLockStateBGName(true);
            if (!isOtherLock)
            {
                buttonInLock();
            }
            else if(isOtherLock)
            {
                buttonInConfim();
            }
        }
        else if (pInfo.msg.code == 714)
        {
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent,
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("714"),
                Color.black,
                2.0f,
                null);
        }
        else if (pInfo.msg.code == 715)
        {
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent,
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("715"),
                Color.black,
                2.0f,
                null);
        }
        else if (pInfo.msg.code == 711)
        {//lack gold

        }
        else
        {
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent,
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("" + pInfo.msg.code),
                Color.black,
                2.0f,
                null);
        }
    }
    /// <summary>
    /// Reply to a confirm: 703 closes without TradeExit and resets the buttons; 717 keeps the
    /// waiting window with a counter of 15 and a cancel button that calls OnCancleTradeConfim by
    /// name; anything else unlocks and warns unless the player cancelled.
    /// </summary>
    private void delegateTradeRspForConfimError(Cmd.TradeRspForExecuted pInfo)
    {
        if (pInfo.msg.code == 703)
        {//player is in return state
			DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow,new Vector3(0f, 0f, -65f),
			Localization.instance.Get("703"),Color.black,2.0f,null);
                isCustomClose = false;
                OnClosed();
				DHUtils.CloseHalfWaitingWindow();
                spriteTradeWindowMyself.spriteName = getLockStateBGName(false);
                buttonInUnLock();
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick2);	
		}else if(pInfo.msg.code == 717){//waiting for other to confim
            DHUtils.AddTimeCounterAtHalfWaitingWindow(Localization.GetValue("Trade_Confim_Waiting_Other_Title"),15);
            DHUtils.ActiveCancleButtonAtHalfWaitingWindow(gameObject, "OnCancleTradeConfim");
            isConfiming = true;
		}else{
            DHUtils.CloseHalfWaitingWindow();
            OnUnLockTradeState();
            if (!isCustomCancle)
            {
                DHUtils.showHallWarning(
                    DHSocialWindowController.instance.rootOfWindow, 
                    new Vector3(0f, 0f, -65f),
                    Localization.instance.Get("Social_Trade_Confim_Error"),
                    Color.black,
                    2.0f,
                    null);
            }            
        }
    }
    /// <summary>
    /// Final result: 720 applies the returned bag and player data and closes without TradeExit; 721
    /// and any other code show a warning and unlock the player's side.
    /// </summary>
    private void delegateTradeRspForConfimResult(Cmd.TradeResult pInfo)
    {
		DHUtils.CloseHalfWaitingWindow();
        if (pInfo.msg.code == 720)
        {
            DHMain.playerFunction.BagPlayerListUpdate(pInfo.bag, pInfo.player);
            isCustomClose = false;
            OnClosed();
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent, 
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("720"),
                Color.black,
                2.0f,
                null);
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eGold);	
        }
        else if (pInfo.msg.code == 721)
        {
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent,
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("721"),
                Color.black,
                2.0f,
                null);
            OnUnLockTradeState();
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick2);	
        }
        else
        {
            DHUtils.showHallWarning(
                DHSocialWindowController.instance.transform.parent,
                new Vector3(0f, 0f, -65f),
                Localization.instance.Get("Social_Trade_Confim_Error"),
                Color.black,
                2.0f,
                null);
            OnUnLockTradeState();
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick2);	
        }
    }
    #endregion
	#endregion
}
