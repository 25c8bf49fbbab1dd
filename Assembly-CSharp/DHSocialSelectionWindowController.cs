/*
 * Drives the action panel shown for another player's character. Opening it stores the chosen
 * CharAttention, shows the root, and sets each action button's collider and look from that
 * player's relation, online flag and blacklist membership, and from whether PK and stall are open.
 * Button handlers send network requests (add or delete friend, block or unblock, trade, help
 * invite, PK history) and most open a half-waiting window. The matching responses arrive through
 * the Messenger listeners registered in OnEnable; they close that window, update local social data
 * and call refreshUIStateByCurrentInfo again. The PK history is fetched once per opening and
 * cached in mPKHistory.
 */
using Cmd;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHSocialSelectionWindowController : MonoBehaviour
{
     public Transform root;
     public GameObject button_addFriend;
     public GameObject button_deleteFriend;
     public GameObject button_blacklistAdd;
     public GameObject button_chat;
     public GameObject button_helphim;
     public GameObject button_pk;
     public GameObject button_stall;
     public GameObject button_trade;
     public Color button_active_color;
     public Color button_disable_color;
     
     /// <summary>
     /// The player the panel acts on. Every handler reads its cid, and the friend responses change
     /// its relation in place before redrawing.
     /// </summary>
     CharAttention curAttention;

     public Transform rootHistory;
     public UILabel labelHisCurrentBilling;
     public UILabel labelHisMaxBilling;
     public UILabel labelHisKilling;
     public UILabel labelHisKillingPercent;
     public UILabel labelHisBeKilling;
     public UILabel labelHisBeKillingPercent;

     /// <summary>
     /// Cached PK record for curAttention; null means not fetched yet, so OnHistory sends a
     /// request. It is cleared in OnEnable, OnOpened and OnClosed, so a new target never shows the
     /// previous target's record.
     /// </summary>
     PlayerPKResultRsp mPKHistory;

     /// <summary>
     /// Assigned in Start, so it stays null until this component's first Start runs; a later
     /// instance overwrites it.
     /// </summary>
     public static DHSocialSelectionWindowController instance = null;
     public CharAttention CurAttention
     {
         get { return curAttention; }
         set { curAttention = value; }
     }
     void Start()
     {
         instance = this;
     }
     /// <summary>
     /// Set true in OnOpened and false in OnClosed, so it tracks whether root is shown through
     /// those two calls.
     /// </summary>
     public static bool m_staSocialWindowOpened = false;

    /// <summary>
    /// Runs every frame while the panel is shown. In a battle scene while the PK collider is on, or
    /// at any time while DHHookLoop is started, it turns off help, PK, trade and stall.
    /// refreshUIStateByCurrentInfo can turn these back on, but in battle this check turns them off
    /// again on the next frame.
    /// </summary>
    void Update()
     {
         if (root.gameObject.activeSelf)
         {
             
             if ((DHMain.currentSceneType == DHSceneType.eBattle && button_pk.collider.enabled == true)||DHHookLoop.IsStarted)
             {
                 button_helphim.collider.enabled = false;
                 DHUtils.SetUIImageButtonUsable(button_helphim, false);

                 button_pk.collider.enabled = false;
                 DHUtils.SetUIImageButtonUsable(button_pk, false);

                 button_trade.collider.enabled = false;
                 DHUtils.SetUIImageButtonUsable(button_trade, false);

                 button_stall.collider.enabled = false;
                 DHUtils.SetUIImageButtonUsable(button_stall, false);

             }
         }
     }
     /// <summary>
     /// Each AddListener here has a matching RemoveListener in OnDisable, so a new event must be
     /// added in both places.
     /// </summary>
     void OnEnable()
     {
         Messenger.AddListener<AttentionRspForAddFriend>("DelegateAddFriendRSP", DelegateAddFriendRSP);
         Messenger.MarkAsPermanent("DelegateAddFriendRSP");
         Messenger.AddListener<AttentionRspForDeleteFriend>("DelegateDeleteFriendRSP", DelegateDeleteFriendRSP);
         Messenger.MarkAsPermanent("DelegateDeleteFriendRSP");
         Messenger.AddListener("DelegateOpenOtherCharacterSuccess", DelegateOpenOtherCharacterSuccess);
         Messenger.MarkAsPermanent("DelegateOpenOtherCharacterSuccess");
         Messenger.AddListener<AttentionRspForAddBlack>("DelegateRspOfAddBlock", DelegateRspOfAddBlock);
         Messenger.MarkAsPermanent("DelegateRspOfAddBlock");
         Messenger.AddListener<AttentionRspForDeleteBlack>("DelegateRspOfDeleteBlock", DelegateRspOfDeleteBlock);
         Messenger.MarkAsPermanent("DelegateRspOfDeleteBlock");
         Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseOtherShowWindow);
         Messenger.MarkAsPermanent("DELEGATE_NAME_CLOSE_ALL_WINDOW");
         mPKHistory = null;
     }
     void OnDisable ()
     {
         Messenger.RemoveListener("DelegateOpenOtherCharacterSuccess", DelegateOpenOtherCharacterSuccess);
         Messenger.RemoveListener<AttentionRspForAddFriend>("DelegateAddFriendRSP", DelegateAddFriendRSP);
         Messenger.RemoveListener<AttentionRspForDeleteFriend>("DelegateDeleteFriendRSP", DelegateDeleteFriendRSP);
         Messenger.RemoveListener<AttentionRspForAddBlack>("DelegateRspOfAddBlock", DelegateRspOfAddBlock);
         Messenger.RemoveListener<AttentionRspForDeleteBlack>("DelegateRspOfDeleteBlock", DelegateRspOfDeleteBlock);
         Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseOtherShowWindow);
     }
    /// <summary>
    /// Redraws the button states for pInfo. It does nothing on null or while root is hidden, so it
    /// must run after root is activated, as OnOpened does. Add and delete friend are exclusive:
    /// relation 0 or below shows add, and above 0 shows delete. Blacklist lookups use
    /// curAttention.cid, and callers set curAttention to the same player before calling.
    /// </summary>
    void refreshUIStateByCurrentInfo(CharAttention pInfo)
     {
         if (pInfo == null)
         {
             return;
         }
         if (root.gameObject.activeSelf == false)
         {
             return;
         }
		    button_addFriend.SetActive((pInfo.relation <= 0));
            button_deleteFriend.SetActive((pInfo.relation>0));
            // PK is on only when the target is not in my blacklist and checkIfOpenPk is true.
            if (pInfo.offline == 1) // 不在线，无法聊天和锦囊
            {
                button_chat.collider.enabled = false;
                DHUtils.SetUIImageButtonUsable(button_chat, false);
                button_helphim.collider.enabled = false;
                DHUtils.SetUIImageButtonUsable(button_helphim, false);
                bool bIfIntoBlacklist = DHSocialDataController.instance.CheckIfIntoMyBlackList(curAttention.cid);
                bool bIfPKOpen = ((!bIfIntoBlacklist)&&DHTaskManager.checkIfOpenPk()) ? true : false;
                button_pk.collider.enabled = ((bIfPKOpen == true) ? true : false);
                DHUtils.SetUIImageButtonUsable(button_pk, bIfPKOpen);
                // The trade button's look and collider are both set here, so it is usable again
                // after Update disabled it.
                button_trade.collider.enabled = true;
                DHUtils.SetUIImageButtonUsable(button_trade, true);
                button_stall.collider.enabled = DHTaskManager.checkIfOpenStall();
                DHUtils.SetUIImageButtonUsable(button_stall, DHTaskManager.checkIfOpenStall());
            }
            else
            {
                // In the online branch a blacklisted target loses chat, help and PK. Help also
                // needs relation 2: for example, relation 1 with no block leaves help off while
                // chat stays on.
                bool bIfIntoBlacklist = DHSocialDataController.instance.CheckIfIntoMyBlackList(curAttention.cid);
			    button_chat.collider.enabled = (!bIfIntoBlacklist);
                DHUtils.SetUIImageButtonUsable(button_chat, (!bIfIntoBlacklist));
			    button_helphim.collider.enabled = (pInfo.relation == 2) ? ((bIfIntoBlacklist == true) ? false : true) : false;
                DHUtils.SetUIImageButtonUsable(button_helphim, (pInfo.relation == 2) ? ((bIfIntoBlacklist == true) ? false : true) : false );
                bool bIfPKOpen = ((!bIfIntoBlacklist) && DHTaskManager.checkIfOpenPk()) ? true : false;
                button_pk.collider.enabled = ((bIfPKOpen == true) ? true : false);
                DHUtils.SetUIImageButtonUsable(button_pk, bIfPKOpen);
                button_trade.collider.enabled = true;
                DHUtils.SetUIImageButtonUsable(button_trade, true);
                button_stall.collider.enabled = DHTaskManager.checkIfOpenStall();
                DHUtils.SetUIImageButtonUsable(button_stall, DHTaskManager.checkIfOpenStall());
            }
         // The one blacklist button is rewired by switching UIButtonMessage's functionName between
         // OnBlockAdd and OnBlockDelete, and its label is changed to match. The block responses
         // call back into this method, so the button flips only after the server confirms.
         if (!DHSocialDataController.instance.CheckIfIntoMyBlackList(curAttention.cid))
         {
             UIButtonMessage buttonMessage = button_blacklistAdd.GetComponent<UIButtonMessage>();
             if (buttonMessage != null)
             {
                 buttonMessage.target = gameObject;
                 buttonMessage.functionName = "OnBlockAdd";
             }
             UILabel buttomLabel = button_blacklistAdd.GetComponentInChildren<UILabel>();
             if (buttomLabel != null)
             {
                 buttomLabel.text = Localization.instance.Get("Social_Char_Button_Block_Add"); 
             }
         }
         else
         {
             UIButtonMessage buttonMessage = button_blacklistAdd.GetComponent<UIButtonMessage>();
             if (buttonMessage != null)
             {
                 buttonMessage.target = gameObject;
                 buttonMessage.functionName = "OnBlockDelete";
             }
             UILabel buttomLabel = button_blacklistAdd.GetComponentInChildren<UILabel>();
             if (buttomLabel != null)
             {
                 buttomLabel.text = Localization.instance.Get("Social_Char_Button_Block_Delete");
             }
         }
     }
     /// <summary>
     /// Returns early when root is already hidden, so repeated calls don't record a second close
     /// with DHBattleMainPanel or broadcast HideTipControl again.
     /// </summary>
     public void OnClosed()
     {
         if (!root.gameObject.activeSelf)
         {
             return;
         }
         mPKHistory = null;
         DHBattleMainPanel.instance.RecordCurrentCloseWindowType(
                 HallWindowMain.E_BagWindow.E_OtherDetail);

         root.gameObject.SetActive(false);
         m_staSocialWindowOpened = false;
         Messenger.Broadcast("HideTipControl");
     }
     /// <summary>
     /// curAttention must be set before the refresh because the blacklist lookups read it. Root
     /// must be active first, or the refresh returns without changing anything.
     /// </summary>
     public void OnOpened(CharAttention pInfo)
     {
         mPKHistory = null;
         DHBattleMainPanel.instance.RecordCurrentIntoWindowType(
                 HallWindowMain.E_BagWindow.E_OtherDetail);

         curAttention = pInfo;
         root.gameObject.SetActive(true);
         m_staSocialWindowOpened = true;
         refreshUIStateByCurrentInfo(pInfo);
     }
     /// <summary>
     /// Changes the target without redrawing the buttons or clearing mPKHistory.
     /// </summary>
     public void setCurrentAttention(CharAttention pInfo)
     {
        curAttention = pInfo;
     }
     /// <summary>
     /// Forwards the global close-all event as DelegateCloseShowOtherCharacter.
     /// </summary>
     void OnCloseOtherShowWindow()
     {
         Messenger.Broadcast("DelegateCloseShowOtherCharacter");
     }
     /// <summary>
     /// Checks the local friend count before sending. At 300 or more friends it shows warning key
     /// 609 and sends nothing. The reply arrives in DelegateAddFriendRSP, which closes the 5-second
     /// waiting window.
     /// </summary>
     public void OnAddFriend()
     {
         if (DHSocialDataController.instance.allFriends.Count >= 300) // 好友总数超过300人
         {
             DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, new Vector3(0f, 0f, -55f),
                 Localization.instance.Get("609"), Color.black, 1f);
             return;
         }

         DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 5f);
         AttentionAddFriend request = new AttentionAddFriend();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<AttentionAddFriend>(MsgNode.E_CMD.SOCIAL_ADDFRIEND_ADDFRIEND, request);
     }
     /// <summary>
     /// Asks for confirmation first. The query window calls OnDeleteFriendConfrim on this object by
     /// name, so that method's name must stay as it is.
     /// </summary>
     void OnDeleteFriend()
     {
         DHUtils.OpenQueryWindow(gameObject, "OnDeleteFriendConfrim", string.Empty, 
             string.Format(Localization.GetValue("Social_Label_CharWindow_Delete_Friend_Confim_Tips"),curAttention.name)
             );
     }
     /// <summary>
     /// The server's answer is handled in DelegateDeleteFriendRSP.
     /// </summary>
     void OnDeleteFriendConfrim()
     {
         DHUtils.CloseQueryWindow();
         DHUtils.OpenHalfWaitingWindow(null, null, null, 5f);

         AttentionDeleteFriend request = new AttentionDeleteFriend();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<AttentionDeleteFriend>(MsgNode.E_CMD.SOCIAL_ADDFRIEND_DELETEFRIEND, request);
     }
     /// <summary>
     /// Takes the target off the local trade blacklist, then opens a 20-second waiting window with
     /// a 15-second countdown. Its cancel callback, OnCancleTradeRequest, puts the target back on
     /// that list.
     /// </summary>
     void OnTrade()
     {
         if (curAttention == null)
         {
             return;
         }

         DHSocialDataController.instance.RemoveTradeBlacklist(curAttention.cid);
         DHUtils.OpenHalfWaitingWindow(string.Empty, gameObject, "OnCancleTradeRequest", 20f);
         DHUtils.AddTimeCounterAtHalfWaitingWindow(Localization.GetValue("Trade_Request_Waiting_Other_Title"), 15);

         TradeLaunch request = new TradeLaunch();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<TradeLaunch>(MsgNode.E_CMD.TRADE_LAUNCH, request);
     }
     /// <summary>
     /// Opens the other player's union page, then closes both this panel and the character info
     /// window.
     /// </summary>
     void OnIntoUnion()
     {
         DHSocialWindowController.instance.OnOpenedForOtherPCUnionDetailPage();
         OnClosed();
         DHCharInfoWindowController.instance.OnClosed();
     }
     void OnStall()
     {
         DHStallWindowController.instance.OnOpenWithOtherStall(curAttention.cid);
     }
     /// <summary>
     /// Closes both windows first, then copies cid, pid, name, vlv and plv from curAttention into a
     /// CharacterShow for the private chat window.
     /// </summary>
     void OnPrivateChat()
     {
         OnClosed();
         DHCharInfoWindowController.instance.OnClosed();
         CharacterShow chatChar = new CharacterShow();
         chatChar.cid = curAttention.cid;
         chatChar.pid = curAttention.pid;
         chatChar.name = curAttention.name;
         chatChar.vip_lv = curAttention.vlv;
         chatChar.p_lv = curAttention.plv;
         DHChatWindowController.instance.OnOpenWithPrivateDetail(chatChar);
     }
     /// <summary>
     /// This handler and OnBlockDelete are wired to the blacklist button by name in
     /// refreshUIStateByCurrentInfo. Their replies go to DelegateRspOfAddBlock and
     /// DelegateRspOfDeleteBlock.
     /// </summary>
     void OnBlockAdd()
     {
         AttentionAddBlack request = new AttentionAddBlack();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<AttentionAddBlack>(MsgNode.E_CMD.SOCIAL_BLACK_ADD, request);
         DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15f);
     }
     void OnBlockDelete()
     {
         AttentionDeleteBlack request = new AttentionDeleteBlack();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<AttentionDeleteBlack>(MsgNode.E_CMD.SOCIAL_BLACK_DELETE, request);
         DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15f);
     }

    /// <summary>
    /// Ignores a missing target or a cid of 0 or less. An open world boss window is closed before
    /// the PK is prepared.
    /// </summary>
    void OnPk()
     {
         if (curAttention == null || curAttention.cid <= 0)
         {
             return;
         }
         if (DHWorldBossData.Instance.ui.root.activeSelf)
         {
             DHWorldBossData.Instance.ui.OnClose();
         }
         DHJJCWindowCtrl.Self.ReadyPKWithCid(curAttention.cid);
     }
     /// <summary>
     /// Uses the same target check as OnPk, sends a battle invite and waits up to 15 seconds.
     /// </summary>
     void OnHelp()
     {
         if (curAttention == null || curAttention.cid <= 0)
         {
             return;
         }
         BattleInviteToJoin request = new BattleInviteToJoin();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<BattleInviteToJoin>(MsgNode.E_CMD.PUNCH_INVITE_TO_JOIN, request);
         DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15f);
     }

     /// <summary>
     /// Shows the history panel with blank labels first. With no cached record it sends a request,
     /// and the labels fill in when RefreshHistoryUI receives the reply; otherwise it redraws from
     /// the cache at once.
     /// </summary>
     void OnHistory()
     {
        rootHistory.gameObject.SetActive(true);
        labelHisCurrentBilling.text = string.Empty;
        labelHisMaxBilling.text = string.Empty;
        labelHisKilling.text = string.Empty;
        labelHisKillingPercent.text = string.Empty;
        labelHisBeKilling.text = string.Empty;
        labelHisBeKillingPercent.text = string.Empty;
        if (mPKHistory == null)
        {
            DHUtils.OpenHalfWaitingWindow(null);
            PlayerPKResult request = new PlayerPKResult();
            request.cid = curAttention.cid;
            DHMain.App.SendNetworkMsg<PlayerPKResult>(MsgNode.E_CMD.PLAYER_PK_RESULT, request);

        }
        else
        {
            RefreshHistoryUI(mPKHistory);
        }
     }

     /// <summary>
     /// pInfo is stored only when nothing is cached, so while a record is cached the cached one is
     /// shown instead. If the history panel is hidden, nothing is drawn, but the record is still
     /// kept for the next OnHistory.
     /// </summary>
     public void RefreshHistoryUI(PlayerPKResultRsp pInfo)
     {
         if (mPKHistory == null)
         {
             mPKHistory = pInfo;
         }
         if (mPKHistory == null || rootHistory.gameObject.activeSelf == false)
         {
             return;
         }

         labelHisCurrentBilling.text = string.Format(Localization.GetValue("Social_Label_HisHistory_CurrentBilling"), mPKHistory.currentBilling);
         labelHisMaxBilling.text = string.Format(Localization.GetValue("Social_Label_HisHistory_MaxBilling"), mPKHistory.bestBilling);

         labelHisKilling.text = string.Format(Localization.GetValue("Social_Label_HisHistory_Killing"), mPKHistory.challengeTotal);
         // A rate of 0 or less shows 0. A rate above 0 is multiplied by 100 and its text is cut,
         // not rounded, to five characters: 0.125 gives 12.5, and a value printed as 33.3333
         // becomes 33.33.
         string strKillingPercent = string.Concat((0), string.Empty);
         if (mPKHistory.challengeWinRate > 0)
         {
             strKillingPercent = (mPKHistory.challengeWinRate * 100).ToString();
             if (strKillingPercent.Length > 5)
             {
                 strKillingPercent = strKillingPercent.Substring(0, 5);
                 
             }
         }
         labelHisKillingPercent.text = string.Format(Localization.GetValue("Social_Label_HisHistory_Percent"), strKillingPercent);

         labelHisBeKilling.text = string.Format(Localization.GetValue("Social_Label_HisHistory_BeKilling"), mPKHistory.beChallengedTotal);
         // beChallengedWinRate gets the same five-character formatting.
         string strBeKillingPercent = string.Concat((0), string.Empty);
         if (mPKHistory.beChallengedWinRate > 0)
         {
             strBeKillingPercent = (mPKHistory.beChallengedWinRate*100).ToString();
             if (strBeKillingPercent.Length > 5)
             {
                 strBeKillingPercent = strBeKillingPercent.Substring(0, 5);

             }
         }
         labelHisBeKillingPercent.text = string.Format(Localization.GetValue("Social_Label_HisHistory_Percent"), strBeKillingPercent);
     }

     void OnCloseHistory()
     {
         rootHistory.gameObject.SetActive(false);
     }

     /// <summary>
     /// Cancel callback of the trade waiting window. It closes that window and adds the target to
     /// the local trade blacklist, reversing the removal made in OnTrade.
     /// </summary>
     void OnCancleTradeRequest()
     {
         DHUtils.CloseHalfWaitingWindow();
         if (curAttention != null)
         {
             DHSocialDataController.instance.AddTradeBlacklist(curAttention.cid);
         }
     }

     /// <summary>
     /// Code 600 is success. Outside the search-by-id view, the target's relation is set to 1 in
     /// place, the buttons are redrawn if the panel is shown, and the friend is saved locally. In
     /// the search view, the whole friend list is requested again with target 0 and the search
     /// panel is closed. Other codes map to warnings: id not existing, count limit (609), or 601
     /// for anything else.
     /// </summary>
     void DelegateAddFriendRSP(AttentionRspForAddFriend pRSP)
     {
         DHUtils.CloseHalfWaitingWindow();
         if (pRSP.msg.code == 600)
         {
             // add friend success, if now is search id, change to id state
             // else refresh friend list;
             if (DHSocialWindowController.instance.IsOpenSearchId == false)
             {
                 curAttention.relation = 1;
                 if (root.gameObject.activeSelf)
                 {
                    refreshUIStateByCurrentInfo(curAttention);
                     DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
                     new Vector3(0f, 0f, -55f), Localization.instance.Get("600"), Color.black, 1f);
                 }
                 // local save new fiend info
                 DHSocialDataController.instance.addNewFriend(curAttention);
             }
             else
             {
                     AttentionGetlist getlist = new AttentionGetlist();
                     getlist.target = 0;
                     DHMain.App.SendNetworkMsg<AttentionGetlist>(
                         MsgNode.E_CMD.SOCIAL_GET_LIST, getlist);
                     DHUtils.OpenHalfWaitingWindow(null);

				DHSocialWindowController.instance.OnCloseSearchPanel();
                 DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
                 new Vector3(0f, 0f, -55f), Localization.instance.Get("600"), Color.black, 1f);
             }
         }
         else if (pRSP.msg.code == (short)E_SAVY_DEF.E_SAVY_ID_NOT_EXIST)
         {
             DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
             new Vector3(0f, 0f, -55f), Localization.instance.Get("Social_Add_Friend_Error_Id_Not_Exist"), Color.black, 2f);
         }
         else if (pRSP.msg.code == (short)E_SAVY_DEF.E_SAVY_FRIEND_COUNT_LIMIT) // 好友总数超过300人
         {
             DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
             new Vector3(0f, 0f, -55f), Localization.instance.Get("609"), Color.black, 2f);
         }
         else 
         {
             DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
             new Vector3(0f, 0f, -55f), Localization.instance.Get("601"), Color.black, 2f);
         }
     }
     /// <summary>
     /// Code 602 is success. Relation becomes 0, so the refresh brings back the add button, and the
     /// local friend entry is removed. Any other code shows key 603.
     /// </summary>
     void DelegateDeleteFriendRSP(AttentionRspForDeleteFriend pRSP)
     {
         DHUtils.CloseHalfWaitingWindow();
         if (pRSP.msg.code == 602)
         {
             // delete friend success
             curAttention.relation = 0;
             refreshUIStateByCurrentInfo(curAttention);
             DHSocialDataController.instance.deleteFriend(curAttention);
             DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
             new Vector3(0f, 0f, -55f), Localization.instance.Get("602"), Color.black, 1f);
         }
         else
         {
             DHUtils.showHallWarning(DHSocialWindowController.instance.rootOfWindow, 
             new Vector3(0f, 0f, -55f), Localization.instance.Get("603"), Color.black, 1f);
         }
     }
     void DelegateOpenOtherCharacterSuccess()
     {
         
     }

     IEnumerator activeUnionButton()
     {
         yield return null;
     }
     /// <summary>
     /// Code 604 is success. The target is added to the local blacklist before the refresh, so
     /// chat, help and PK turn off and the button switches to OnBlockDelete. An already-blocked
     /// target shows 610, and anything else shows 605. These warnings are placed under root's
     /// grandparent.
     /// </summary>
     void DelegateRspOfAddBlock(AttentionRspForAddBlack pInfo)
     {
         DHUtils.CloseHalfWaitingWindow();
         if (pInfo.msg.code == 604)
         {
             DHUtils.showHallWarning(root.parent.parent, new Vector3(0f, 0f, -100f),
             Localization.instance.Get("604"), Color.black, 2.5f);
             // success;
             DHSocialDataController.instance.AddIntoBlackList(curAttention.cid);
			refreshUIStateByCurrentInfo(curAttention);

         }
         else if (pInfo.msg.code == (short)E_SAVY_DEF.E_SAVY_PLAYER_IN_BLACK_LIST_ALREADY)
         {
             DHUtils.showHallWarning(root.parent.parent, new Vector3(0f, 0f, -100f),
             Localization.instance.Get("610"), Color.black, 2.5f);
         }
         else
         {
             DHUtils.showHallWarning(root.parent.parent, new Vector3(0f, 0f, -100f),
             Localization.instance.Get("605"), Color.black, 2.5f);
         }
     }
     /// <summary>
     /// Code 606 removes the target from the local blacklist, then redraws so the button returns to
     /// OnBlockAdd. Any other code shows 607.
     /// </summary>
     void DelegateRspOfDeleteBlock(AttentionRspForDeleteBlack pInfo)
     {
         DHUtils.CloseHalfWaitingWindow();
         if (pInfo.msg.code == 606)
         {
             DHUtils.showHallWarning(root.parent.parent, new Vector3(0f, 0f, -100f),
             Localization.instance.Get("606"), Color.black, 2.5f);
             DHSocialDataController.instance.DeleteFromBlackList(curAttention.cid);
             refreshUIStateByCurrentInfo(curAttention);
         }
         else
         {
             DHUtils.showHallWarning(root.parent.parent, new Vector3(0f, 0f, -100f),
             Localization.instance.Get("607"), Color.black, 2.5f);
         }
     }
     /// <summary>
     /// Public entry that sends a join request for the target, with the same cid guard as OnHelp,
     /// and waits up to 15 seconds.
     /// </summary>
     public void CBConfimIntoHelp()
     {
         if (curAttention == null || curAttention.cid <= 0)
         {
             return;
         }
         BattleConfirmTryToJoin request = new BattleConfirmTryToJoin();
         request.cid = curAttention.cid;
         DHMain.App.SendNetworkMsg<BattleConfirmTryToJoin>(MsgNode.E_CMD.PUNCH_TRY_TO_JOIN, request);
         DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15f);
     }

}
