/*
 * Fills a scrollable NGUI table with social entries (online friends, the online-players list, or
 * online guild members), chosen by the current Type. OnOpen shows and positions the root, clears
 * old items, then either asks the server for data with a waiting window or schedules a
 * one-frame-delayed rebuild from the data cached in DHSocialDataController. Messenger
 * notifications call refreshItemsPage, which rebuilds up to ten items from the template, pads to
 * five, lays out the table and fires the one-shot open callback. For Friends and Onlines it then
 * starts a coroutine that lets NGUIDynamicDraggableItem rebind the same item objects to other data
 * rows as the panel scrolls. OnClose hides the root and stops the coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using Cmd;
using UnityEngine;

/// <summary>
/// 游戏内社交相关窗口
/// </summary>
public class DHFriendsWindow : MonoBehaviour {
    /// <summary>
    /// Assigned in Start, so it refers to whichever instance started last.
    /// </summary>
    public static DHFriendsWindow instance;

    public enum Type {
        Friends,
        Onlines,
        Union,
    }

    public Transform root;

    public GameObject templateFriendItem;

    public UILabel labelOfTitle;

    public UITable tableOfFriends;

    public UIDraggablePanel draggablePanelOfFriends;

    /// <summary>
    /// Set by OnOpen and read by refreshItemsPage and RefreshSocialDataDelegate to pick the data
    /// source and item setup.
    /// </summary>
    private Type curType;

    /// <summary>
    /// Rebuilt on every refresh with all entries that pass the filters, so it can hold more rows
    /// than there are icons; the dynamic scroller indexes into it.
    /// </summary>
    private List<CharAttention> currentFriendsData = new List<CharAttention>();
    /// <summary>
    /// Items shown in the table, at most ten data icons plus empty padding up to five; clearObjects
    /// destroys them all.
    /// </summary>
    private List<IDynamicDraggableItem> allCurrentObjects = new List<IDynamicDraggableItem>();
    
    /// <summary>
    /// Invoked once by the first refresh after OnOpen, then nulled.
    /// </summary>
    private Callback callbackOpenFinished;

    /// <summary>
    /// Loop condition of CoroutineCheckIfUpdateOnline; setting it false ends the loop on its next
    /// check.
    /// </summary>
    private bool isRunningCheckingUpdateOnlines = false;

    public Transform transOfDynamicFriendPosition;

    /// <summary>
    /// Reset to 0 on every refresh and incremented per created icon; it is the item's index and
    /// GameObject name, and the build loops stop once it exceeds 9.
    /// </summary>
    private int m_CurrentInstanceIndex;

    /// <summary>
    /// While true the tab checkbox handlers do not reopen the window; refreshItemsPage clears it
    /// after a rebuild.
    /// </summary>
    public bool mIsCustomOpened = false;

    public UICheckbox cbFriends;
    public UICheckbox cbUnion;

    private void Start() {
        instance = this;
        templateFriendItem.SetActive(true);

    }

    private void OnEnable() {
        Messenger.AddListener("DelegateSocialDatasRefreshed", refreshItemsPage);
		Messenger.MarkAsPermanent("DelegateSocialDatasRefreshed");

        // The response carries a guild id, but refreshUnionPlayers ignores it and rebuilds the
        // current tab.
        Messenger.AddListener<int>("DelegateRSPGetGuildPlayers", refreshUnionPlayers);
    }

    private void OnDisable() {
        // Removing both listeners keeps a disabled window from rebuilding on later broadcasts.
        Messenger.RemoveListener("DelegateSocialDatasRefreshed", refreshItemsPage);

        Messenger.RemoveListener<int>("DelegateRSPGetGuildPlayers", refreshUnionPlayers);
    }

    //===========================================================

    public List<IDynamicDraggableItem> CurrentObjects {
        get { return allCurrentObjects; }
    }

    //======================================================================================
    // Callbacks
    //======================================================================================
    private void OnUnionActivate(bool isActive) {
        // Runs only when the Union tab becomes checked and the change did not come from a
        // programmatic open or close.
        if (isActive && !mIsCustomOpened) {
            OnOpen(Type.Union, null, false);
        } 
    }

    private void OnFriendActive(bool isActive) {
        if (isActive && !mIsCustomOpened) {
            OnOpen(Type.Friends, null, false);
        }
    }

    private void OnSOS() {

    }

    /// <summary>
    /// Sets the flag before delegating so tab changes made during this open are ignored, then lets
    /// the Union tab be clicked only if the player has a union.
    /// </summary>
    public void OnOpen(Type pType, Callback pCallback, bool isWithDepth, bool isCustom) {
        mIsCustomOpened = isCustom; 
        OnOpen(pType, pCallback, isWithDepth);
        if(!DHSocialWindowController.checkIfIhaveUnion()) {
            this.cbUnion.collider.enabled = false;
        } else {
            this.cbUnion.collider.enabled = true;
        }
    }

    public void OnOpen(Type pType, Callback pCallback, bool isWithDepth) {
        // With isWithDepth the root is pushed to z = -999999 and the friends request opens no
        // waiting window; otherwise the root sits at the origin.
        if(isWithDepth) {
            root.transform.localPosition = new Vector3(0, 0, -999999);
        } else {
            root.transform.localPosition = Vector3.zero;
        }
        if(!root.gameObject.activeSelf) {
            root.gameObject.SetActive(true);
        }
        callbackOpenFinished = pCallback;
        curType = pType;
        clearObjects();
        StartRunningDynamicSocial(false);
        if(curType == Type.Friends || curType == Type.Onlines) {
            // On first use the list is always requested; the table is built later, when the
            // DelegateSocialDatasRefreshed message triggers refreshItemsPage.
            if(DHSocialDataController.instance.IsFirstTime) {
                //这里让服务器给信息
                AttentionGetlist msg = new AttentionGetlist();
                msg.target = (int)GetAttentionTarget.Self;
                DHMain.App.SendNetworkMsg<AttentionGetlist>(MsgNode.E_CMD.AttentionGetlist, msg);
                if(!isWithDepth) {
                    DHUtils.OpenHalfWaitingWindow(null);
                }
            } else {
                // Cached online data that needs no refresh is reused and rebuilt next frame with
                // no network call; otherwise it is requested again.
                if(!DHSocialDataController.instance.IsFirstTime) {
                    if(!DHSocialDataController.instance.checkIfNeedtoRefresh(DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_ONLINES)) {
                        StartCoroutine(delayRefresh());
                    } else {
                        //这里让服务器给信息
                        AttentionGetlist msg = new AttentionGetlist();
                        msg.target = (int)GetAttentionTarget.Self;
                        DHMain.App.SendNetworkMsg<AttentionGetlist>(MsgNode.E_CMD.AttentionGetlist, msg);
                        if(!isWithDepth) {
                            DHUtils.OpenHalfWaitingWindow(null);
                        }
                    }
                }
            }
        } else {
            if(curType == Type.Union) {
                // Without guild info the Union tab does nothing further and stays empty after the
                // clear above.
                if(DHMain.playerFunction.GuildInfo != null) {

                    if(DHAppManager.gVersionFunctionSwitch != null) { //方式首次连接时策划提前关闭未开放功能

                        // Only the first entry with the guild id is checked; a closed status shows
                        // a dialog and returns before any request is sent.
                        foreach(FunctionStatus tFS in DHAppManager.gVersionFunctionSwitch.list) {
                            if(tFS.id == (int)FunctionStatus.CurrentId.CI_GUILD) {
                                if(tFS.status == (int)FunctionStatus.CV_STATUS_CLOSE) {
                                    DHUtils.OpenCommonDialog(Localization.GetValue("FUNCTION_IS_NOT_OPEN"));
                                    return;
                                }
                                break;
                            }
                        }
                    }

                    // Members are requested when this guild has no cached detail or the cached
                    // detail is stale; curWannaGetGuildDetailGID records which guild was asked
                    // for.
                    if(!DHSocialDataController.instance.checkIfHaveGuildDetail(DHMain.playerFunction.GuildInfo.guildId) || DHSocialDataController.instance.checkIfNeedtoRefresh(DHSocialDataController.DATA_REFRESH_TYPE.SOCIAL_UNION_DETAIL)) {
                        //这里让服务器给信息
                        GuildMemberGetList msg = new GuildMemberGetList();
                        msg.guildId = DHMain.playerFunction.GuildInfo.guildId;
                        DHSocialDataController.instance.curWannaGetGuildDetailGID = msg.guildId;
                        DHMain.App.SendNetworkMsg<GuildMemberGetList>(MsgNode.E_CMD.GuildMemberGetList, msg);
                        DHUtils.OpenHalfWaitingWindow(string.Empty);
                    } else {
                        StartCoroutine(delayRefresh());
                    }
                }
            }
        }
    }

    /// <summary>
    /// The flag is set before checking cbFriends so that the tab change does not call OnOpen; the
    /// Friends tab is then the one selected for the next open.
    /// </summary>
    public void OnClose() {
        mIsCustomOpened = true;
        cbFriends.isChecked = true;
        if(root.gameObject.activeSelf) {
            root.gameObject.SetActive(false);
        }
        clearObjects();
        if(isRunningCheckingUpdateOnlines) {
            // Stopped by name because refreshItemsPage starts it by name; clearObjects stops the
            // scroll coroutine.
            StopCoroutine("CoroutineCheckIfUpdateOnline");
            isRunningCheckingUpdateOnlines = false;
        }
        root.transform.localPosition = Vector3.zero;
    }

    private IEnumerator CoroutineCheckIfUpdateOnline() {
        isRunningCheckingUpdateOnlines = true;
        // Bar size at start is the baseline for detecting that the list has grown.
        float barsize = draggablePanelOfFriends.verticalScrollBar.barSize;
        while(isRunningCheckingUpdateOnlines) {
            // Example: with a baseline of 0.5, a request is sent only when the bar has shrunk to
            // 0.35 or less and the list is scrolled to the bottom; one request is sent, then the
            // loop ends until the next Onlines refresh restarts it.
            if(draggablePanelOfFriends.verticalScrollBar.scrollValue >= 1.0f && draggablePanelOfFriends.verticalScrollBar.barSize <= (barsize * 0.7f)) {
                AttentionGetlist msg = new AttentionGetlist();
                msg.target = (int)GetAttentionTarget.Self;
                DHMain.App.SendNetworkMsg<AttentionGetlist>(MsgNode.E_CMD.AttentionGetlist, msg);
                DHUtils.OpenHalfWaitingWindow(null);
                isRunningCheckingUpdateOnlines = false;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Copies the template, binds friend data and index, applies battle invite state, parents it
    /// under the table at z = -10 with unit scale, and names it by index so the sorted table orders
    /// by name.
    /// </summary>
    private void createFriendIcon(CharAttention pInfo) {
        GameObject temp;
        temp = (GameObject)Instantiate(templateFriendItem);
        temp.SetActive(true);
        DHSocialItemIconController it = temp.GetComponent<DHSocialItemIconController>();
        it.createWithFriend(pInfo, m_CurrentInstanceIndex);
        UpdateItemWithInviteState(ref it);
        allCurrentObjects.Add(it);
        temp.transform.parent = tableOfFriends.transform;
        temp.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        temp.transform.localScale = Vector3.one;
        temp.name = string.Empty + m_CurrentInstanceIndex;
        ++m_CurrentInstanceIndex;

        // UIDragPanelContents lets dragging the item scroll the panel.
        temp.AddComponent<UIDragPanelContents>();

        DHUtils.removeWidgetAt<UIPanel>(temp);
    }


    /// <summary>
    /// Same setup as createFriendIcon but bound as an online entry and with no invite-state update.
    /// </summary>
    private void createOnlineIcon(CharAttention pInfo) {
        GameObject temp;
        temp = (GameObject)Instantiate(templateFriendItem);
        temp.SetActive(true);
        DHSocialItemIconController it = temp.GetComponent<DHSocialItemIconController>();
        it.createWithOnline(pInfo, m_CurrentInstanceIndex);
        allCurrentObjects.Add(it);
        temp.transform.parent = tableOfFriends.transform;
        temp.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        temp.transform.localScale = Vector3.one;
        temp.name = string.Empty + m_CurrentInstanceIndex;
        ++m_CurrentInstanceIndex;

        temp.AddComponent<UIDragPanelContents>();

        DHUtils.removeWidgetAt<UIPanel>(temp);
    }

    /// <summary>
    /// Builds a padding item bound with null data so short lists still fill the table.
    /// </summary>
    private void createEmptyIcon(int pCID) {
        GameObject temp;
        temp = (GameObject)Instantiate(templateFriendItem);
        temp.SetActive(true);
        DHSocialItemIconController it = temp.GetComponent<DHSocialItemIconController>();
        it.createWithOnline(null, m_CurrentInstanceIndex);
        allCurrentObjects.Add(it);
        temp.transform.parent = tableOfFriends.transform;
        temp.transform.localPosition = new Vector3(0.0f, 0.0f, -10.0f);
        temp.transform.localScale = Vector3.one;
        temp.name = string.Empty + m_CurrentInstanceIndex;
        ++m_CurrentInstanceIndex;

        temp.AddComponent<UIDragPanelContents>();

        DHUtils.removeWidgetAt<UIPanel>(temp);
    }

    /// <summary>
    /// 如果在战斗界面内部, 需要进行特别显示
    /// </summary>
    private void UpdateItemWithInviteState(ref DHSocialItemIconController goScript) {
        // Applies only in the battle scene with a battle window, and only to items with a positive
        // CID.
        if(BattleWindowMain.Self != null && DHMain.currentSceneType == DHSceneType.eBattle) {
            if(goScript.CID > 0) {
                // Not invited and not a teammate gets an enabled invite button; invited but not
                // yet a teammate gets a disabled "invited" label; a teammate gets a disabled
                // in-battle label.
                if(!BattleWindowMain.Self.checkIfInvited(goScript.CID) && !BattleWindowMain.Self.checkIfTeamMember(goScript.CID)) {
                    goScript.setButtonActive();
                    goScript.setButtonLabel(Localization.GetValue("Battle_Invite_Friend_Btn_Label"));
                } else {
                    if(BattleWindowMain.Self.checkIfInvited(goScript.CID) && !BattleWindowMain.Self.checkIfTeamMember(goScript.CID)) {
                        goScript.setButtonDisable();
                        goScript.setButtonLabel(Localization.GetValue("Battle_Invited_Friend_Btn_Label"));
                    } else {
                        goScript.setButtonDisable();
                        goScript.setButtonLabel(Localization.GetValue("Battle_Invited_Friend_Btn_Label_InBattle"));
                    }
                }
            }
        }
    }

    private void clearObjects() {
        for(int i = 0; i < allCurrentObjects.Count; ++i) {
            // DestroyImmediate removes the children at once, so a Reposition in the same frame
            // does not lay out the old items.
            DestroyImmediate(allCurrentObjects[i].IGetGameObject());
        }
        allCurrentObjects.Clear();
        StartRunningDynamicSocial(false);
    }

    //=======================================================================================================

    //不知道什么原因 table不能及时reposition, 暂时这么处理著

    private IEnumerator delayRefresh() {
        // Waits one frame before rebuilding.
        yield return null;
        refreshItemsPage();
    }

    private void refreshUnionPlayers(int pGID) {
        refreshItemsPage();
    }

    private void refreshItemsPage() {
        // Notifications that arrive while the window is hidden are dropped.
        if(root.gameObject.activeSelf) {
            clearObjects();
            m_CurrentInstanceIndex = 0;
            currentFriendsData.Clear();
            if(curType == Type.Friends) {

                Dictionary<long, CharAttention>.Enumerator itFriend = DHSocialDataController.instance.allFriends.GetEnumerator();
                while(itFriend.MoveNext()) {
                    // Keeps entries that are online, have friend relation, pass the DHPortal level
                    // check and are not on the player's blacklist.
                    if(itFriend.Current.Value.offline == 0) {
                        if(itFriend.Current.Value.relation == CharAttention.RELATION_FRIEND) {
                            if(DHPortal.CheckIfLevelCanPass((int)itFriend.Current.Value.plv)) {
                                if(!DHSocialDataController.instance.CheckIfIntoMyBlackList(itFriend.Current.Value.cid)) {
                                    currentFriendsData.Add(itFriend.Current.Value);
                                }
                            }
                        }
                    }
                }
                // All filtered rows stay in currentFriendsData for the scroller, but icons stop
                // after index 9, i.e. ten icons.
                for(int i = 0; i < currentFriendsData.Count; ++i) {
                    //限制显示数量
                    if(m_CurrentInstanceIndex > 9) {
                        break;
                    }
                    createFriendIcon(currentFriendsData[i]);
                }
            } else {
                if(curType == Type.Onlines) {
                    Dictionary<long, CharAttention>.Enumerator itOnline = DHSocialDataController.instance.allOnlines.GetEnumerator();
                    while(itOnline.MoveNext()) {
                        currentFriendsData.Add(itOnline.Current.Value);
                    }
                    for(int i = 0; i < currentFriendsData.Count; ++i) {
                        //限制显示数量
                        if(m_CurrentInstanceIndex > 9) {
                            break;
                        }
                        createOnlineIcon(currentFriendsData[i]);
                    }
                } else {
                    if(curType == Type.Union) {
                        GuildMemberGetListRsp tGuildInfo = DHSocialDataController.instance.getGuildMemberDetail(DHMain.playerFunction.GuildInfo.guildId);
                        for(int i = 0; tGuildInfo != null && i < tGuildInfo.characterShow.Count; ++i) {
                            // lastOnline runs parallel to characterShow; a nonzero value counts as
                            // offline, and the player's own entry is skipped.
                            int isOffline = tGuildInfo.lastOnline[i] != 0 ? 1 : 0;
                            CharacterShow curInfo = tGuildInfo.characterShow[i];
                            if(isOffline == 0 && DHPortal.CheckIfLevelCanPass((int)curInfo.p_lv) && curInfo.cid != DHMain.playerFunction.cid) { //屏蔽自己
                                CharAttention attention = new CharAttention();
                                attention.cid = curInfo.cid;
                                attention.name = curInfo.name;
                                attention.offline = isOffline;
                                attention.pid = curInfo.pid;
                                attention.plv = (int)curInfo.p_lv;
                                attention.relation = (int)CharAttention.RELATION_NULL;
                                attention.vlv = (int)curInfo.vip_lv;
                                currentFriendsData.Add(attention);
                            }
                        }
                        for(int i = 0; i < currentFriendsData.Count; ++i) {
                            //限制显示数量
                            if(m_CurrentInstanceIndex > 9) {
                                break;
                            }
                            createFriendIcon(currentFriendsData[i]);
                        }
                    }
                }
            }
            // Example: with 3 data icons, two empty icons are added with pCID -2 and -1; with 5 or
            // more, none are added.
            for(int i = allCurrentObjects.Count; i < 5; ++i) {
                createEmptyIcon(i - 5);
            }
            // Sorting by name keeps items in creation order; the scroll position is reset after
            // the layout.
            tableOfFriends.sorted = true;
            tableOfFriends.Reposition();
            draggablePanelOfFriends.ResetPosition();
            if(callbackOpenFinished != null) {
                callbackOpenFinished();
                callbackOpenFinished = null;
            }
            if(curType == Type.Onlines) {
                // Started by name so OnClose can stop it by name.
                StartCoroutine("CoroutineCheckIfUpdateOnline");
            }
            if(curType == Type.Friends || curType == Type.Onlines) {
                // Only Friends and Onlines get scroll recycling; Union shows just its created
                // icons.
                StartRunningDynamicSocial(true);
            } else {
                if(curType == Type.Union) {
                    //nothing anymore
                }
            }
            // Clearing the flag turns the tab checkbox handlers back on.
            mIsCustomOpened = false;
        }
    }

    /// <summary>
    /// Clicks without character data are ignored; other clicks are broadcast to invite listeners.
    /// </summary>
    public void OnClickItem(DHSocialItemIconController pCtr, CharacterShow pCs) {
        if(pCs == null) {
            return;
        }
        Messenger.Broadcast<DHSocialItemIconController, CharacterShow>("DELEGATE_NAME_INVITE_FRIEND", pCtr, pCs);

    }

    /// <summary>
    /// A loaded scene closes a visible window so its items and coroutines do not carry over.
    /// </summary>
    private void OnLevelWasLoaded(int level) {
        if(root.gameObject.activeSelf) {
            OnClose();
        }
    }

    //=====================================================================

    private bool delegateSocialFriendsDynamicItemRunningCheck() {
        // The scroller keeps working only while the root is visible.
        return root.gameObject.activeSelf;
    }

    public int delegateSocialGetCount() {
        // Returns the last valid row index, e.g. 25 rows give 24; an empty list gives -1.
        return currentFriendsData != null ? currentFriendsData.Count - 1 : 0;
    }

    /// <summary>
    /// Rebinds a recycled item to another data row; Friends rows also get the battle invite state,
    /// and Union rows are left as they are.
    /// </summary>
    private void RefreshSocialDataDelegate(IDynamicDraggableItem pItem, int pDataIndex) {
        DHSocialItemIconController scri = (DHSocialItemIconController)pItem;
        if(curType == Type.Onlines) {
            scri.createWithOnline(currentFriendsData[pDataIndex], pDataIndex);
        } else if(curType == Type.Friends) {
            scri.createWithFriend(currentFriendsData[pDataIndex], pDataIndex);
            UpdateItemWithInviteState(ref scri);
        }
    }

    private void StartRunningDynamicSocial(bool isActive) {
        if(isActive) {
            // Started and stopped by name; each restart builds a new scroller over the current
            // item list.
            StartCoroutine("UpdateCheckSocialPosition");
        } else {
            StopCoroutine("UpdateCheckSocialPosition");
        }
    }

    private IEnumerator UpdateCheckSocialPosition() {
		// The scroller is created once per start with the item list, the anchor transform and
		// three delegates, then ticked every frame; the loop ends only through StopCoroutine.
		NGUIDynamicDraggableItem temp = NGUIDynamicDraggableItem.create(allCurrentObjects, transOfDynamicFriendPosition, 91.78025f, 1, delegateSocialFriendsDynamicItemRunningCheck, delegateSocialGetCount, RefreshSocialDataDelegate);
        while(true) {
            yield return null;
            temp.Running();
        }        
    }
}
