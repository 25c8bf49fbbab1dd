/*
 * Runs a chat window built on NGUI, with World, Private, Team, Guild and System pages, per-channel
 * unread badges, emoji and quick-phrase pickers, SOS calls and a stall-item purchase dialog.
 * Server replies arrive in NetWorkMsgProc and are stored in DHSocialDataController. addNewMsg is
 * raised through Messenger and either adds a row to the open page or updates another channel's
 * badge. A page is rebuilt from the shared chat store by clearAllCurrentItemsAtTable, followed by
 * refreshPage, refreshPrivatePage, refreshPrivateDetail or refreshSystemPage. After that, a
 * coroutine per list calls NGUIDynamicDraggableItem.Running each frame, with callbacks that bind a
 * pooled row to a data index. The window is opened by OnOpened or an OnOpenWith entry point, which
 * set tab states and currentType before Open lays out the content area; OnClosed clears the rows
 * and restores the previous bag window state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DHChatWindowController : MonoBehaviour
{
    /// <summary>
    /// Matches the ten-row cap that refreshPage, refreshPrivateDetail, refreshPrivatePage,
    /// refreshAddNewPrivatePage and addNewMsg apply with a literal 10 or a greater-than-9 check;
    /// past that cap no further rows are instantiated.
    /// </summary>
    private const int m_DynamicChatListNeedItemCount = 10;
    /// <summary>
    /// The same three-second gap that OnSubmit applies, written there as a literal, between World
    /// or Guild messages.
    /// </summary>
    private const float MAX_SEND_TIME_INTERVAL = 3f;

    /// <summary>
    /// The collections are created here, so they exist before Start, OnEnable or any Messenger
    /// callback can reach them. preSendTime starts at -100, so the first OnSubmit always passes the
    /// three-second gap. Auto-scroll and the type-effect flag both start enabled.
    /// </summary>
    public DHChatWindowController()
    {
        allPrivateDetails = new Dictionary<long, List<DHSocialDataController.ChatMsg>>();
        allPrivateItems = new List<IDynamicDraggableItem>();
        allFriendsObjects = new List<IDynamicDraggableItem>();
        isNeedAutoScrollDown = true;
        isAutoTypeEffect = true;
        preSendTime = -100f;
        promptNameEncodeStr = string.Empty;
        promptContentEncodeStr = string.Empty;
        currentBuyHelpCount = 10;
        currentFriendsData = new List<Cmd.CharAttention>();
        currentChatMsgList = new List<DHSocialDataController.ChatMsg>();
        currentInstanceChatMsgItems = new List<IDynamicDraggableItem>();
    }

    /// <summary>
    /// Snapshot of online friends for the add-private picker, refilled by refreshAddNewPrivatePage;
    /// the picker's dynamic helper indexes into it.
    /// </summary>
    private List<Cmd.CharAttention> currentFriendsData;

    /// <summary>
    /// Gate for the friend-picker helper: it only acts while the add-private panel is visible and
    /// the snapshot exists.
    /// </summary>
    private bool delegatePrivateListDynamicItemRunningCheck()
    {
        return currentFriendsData != null && this.panelOfAddNewPrivate.gameObject.activeSelf;
    }

    /// <summary>
    /// Reports the highest data index, not a count. For example, 12 online friends give 11 and an
    /// empty list gives -1. A null list gives 0.
    /// </summary>
    private int delegatePrivateListGetCount()
    {
        return (currentFriendsData == null ? 0 : currentFriendsData.Count - 1);
    }

    /// <summary>
    /// Rebinds a pooled friend icon to the friend at pDataIndex. The cast needs every entry of
    /// allFriendsObjects to be a DHSocialItemIconController, which createFriendIcon and
    /// createEmptyIcon both add.
    /// </summary>
    private void RefreshPrivateListDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        var item = (DHSocialItemIconController)pItem;
        item.createWithFriend(currentFriendsData[pDataIndex], pDataIndex);
    }

    /// <summary>
    /// The coroutine is started and stopped by name, because Unity's StopCoroutine(string) only
    /// halts coroutines begun with the string overload. Starting twice without a stop would run two
    /// copies; refreshAddNewPrivatePage goes through clearFriendsObjects, which stops it first.
    /// </summary>
    private void StartRunningDynamicPrivateList(bool isActive)
    {
        if (isActive)
            StartCoroutine("UpdateCheckPrivateListPosition");
        else
            StopCoroutine("UpdateCheckPrivateListPosition");
    }

    /// <summary>
    /// Creates one helper over the pooled friend icons, then calls Running once per frame with no
    /// exit. Only StopCoroutine ends it, and every restart builds a fresh helper.
    /// </summary>
    private System.Collections.IEnumerator UpdateCheckPrivateListPosition()
    {
        // Passes the pooled row list, a position transform, two numeric layout arguments as they
        // stand, and the gate, index-bound and rebind callbacks defined above.
        var helper = NGUIDynamicDraggableItem.create(allFriendsObjects, transOfDynamicFriendPosition, 91.78025f,
            1,
            delegatePrivateListDynamicItemRunningCheck,
            delegatePrivateListGetCount,
            RefreshPrivateListDataDelegate);

        while (true)
        {
            yield return null;
            helper.Running();
        }
    }

    /// <summary>
    /// The conversation list only runs while there is at least one conversation and the window is
    /// open, and not while a single conversation is shown in detail.
    /// </summary>
    private bool delegatePrivatePlayersListDynamicItemRunningCheck()
    {
        return allPrivateDetails != null &&
               allPrivateDetails.Count > 0 &&
               root.gameObject.activeSelf &&
               !isOpenPrivateDetail;
    }

    /// <summary>
    /// Like delegatePrivateListGetCount, it returns the last index: three conversations give 2.
    /// </summary>
    private int delegatePrivatePlayersListGetCount()
    {
        return (allPrivateDetails == null ? 0 : allPrivateDetails.Count - 1);
    }

    /// <summary>
    /// Dictionary values cannot be indexed, so the loop walks them in enumeration order and stops
    /// at the pDataIndex-th conversation. This is the same order refreshPrivatePage used when it
    /// created the first rows from the same dictionary.
    /// </summary>
    private void RefreshPrivatePlayersListDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        var msgItem = (DHChatPrivateItemCtr)pItem;
        var values = allPrivateDetails.Values;
        var index = 0;
        foreach (var current in values)
        {
            if (index == pDataIndex)
            {
                var count = 0;
                DHSocialDataController.ChatMsg msg = null;
                // Scanning from the end makes msg the newest message of that conversation and
                // counts every isNew entry. For [a new, b, c new], msg is c and count is 2.
                for (var i = current.Count - 1; i >= 0; i--)
                {
                    if (msg == null)
                    {
                        msg = current[i];
                    }

                    if (current[i].isNew)
                    {
                        count++;
                    }
                }

                // The friend lookup supplies the relation shown on the row; a sender who is not a
                // friend gets relation 0.
                var friend = DHSocialDataController.instance.getFriendInfoByCID(msg.msg.characterShow.cid);
                msgItem.setInfo(msg.msg, (friend != null ? friend.relation : 0), count, pDataIndex);
                break;
            }

            index++;
        }
    }

    /// <summary>
    /// Uses the same by-name start and stop as StartRunningDynamicPrivateList, so stopping and then
    /// starting keeps a single copy running.
    /// </summary>
    private void StartRunningDynamicPrivatePlayers(bool isActive)
    {
        if (isActive)
            StartCoroutine("UpdateCheckPrivatePlayersListPosition");
        else
            StopCoroutine("UpdateCheckPrivatePlayersListPosition");
    }

    /// <summary>
    /// Runs the conversation-list helper over allPrivateItems once per frame until stopped by name.
    /// </summary>
    private System.Collections.IEnumerator UpdateCheckPrivatePlayersListPosition()
    {
        var helper = NGUIDynamicDraggableItem.create(allPrivateItems, transOfDynamicFriendPosition, 93.65669f,
            1,
            delegatePrivatePlayersListDynamicItemRunningCheck,
            delegatePrivatePlayersListGetCount,
            RefreshPrivatePlayersListDataDelegate);

        while (true)
        {
            yield return null;
            helper.Running();
        }
    }

    /// <summary>
    /// Chat rows only move while the window is open and the current page has at least one message.
    /// </summary>
    private bool delegateCommonChatListDynamicItemRunningCheck()
    {
        return currentChatMsgList != null &&
               currentChatMsgList.Count > 0 &&
               root.gameObject.activeSelf;
    }

    /// <summary>
    /// Returns the last message index, so 25 messages give 24.
    /// </summary>
    private int delegateCommonChatListGetCount()
    {
        return (currentChatMsgList == null ? 0 : currentChatMsgList.Count - 1);
    }

    /// <summary>
    /// Binds a pooled chat row to the message at pDataIndex in currentChatMsgList, the list that
    /// refreshPage, refreshPrivateDetail and addNewMsg fill.
    /// </summary>
    private void RefreshCommonChatListDataDelegate(IDynamicDraggableItem pItem, int pDataIndex)
    {
        var msgItem = (DHChatMsgItemCtr)pItem;
        msgItem.setInfo(currentChatMsgList[pDataIndex], pDataIndex);
    }


    /// <summary>
    /// clearAllCurrentItemsAtTable stops this coroutine, and refreshPage and refreshPrivateDetail
    /// start it again after building their rows.
    /// </summary>
    private void StartRunningDynamicCommonChat(bool isActive)
    {
        if (isActive)
            StartCoroutine("UpdateCheckCommonChatListPosition");
        else
            StopCoroutine("UpdateCheckCommonChatListPosition");
    }

    /// <summary>
    /// Runs the common-chat helper over currentInstanceChatMsgItems, which holds the rows created
    /// by createNewMsgItem.
    /// </summary>
    private System.Collections.IEnumerator UpdateCheckCommonChatListPosition()
    {
        var helper = NGUIDynamicDraggableItem.create(currentInstanceChatMsgItems, transOfDynamicFriendPosition,
            112.9f,
            2,
            delegateCommonChatListDynamicItemRunningCheck,
            delegateCommonChatListGetCount,
            RefreshCommonChatListDataDelegate);

        while (true)
        {
            yield return null;
            helper.Running();
        }
    }

    /// <summary>
    /// Sets the static instance and hides the three row templates, so only the clones placed under
    /// the table show. One ChatStatus with status 1 is sent three times, with its type changed to
    /// 0, 2 and 5, which castChatType reads as World, Trade and System. The two hex colour strings
    /// are later wrapped in brackets by executeNewMsgForPrompt. The world-help block flag is read
    /// from PlayerPrefs, where a missing key reads as 0, meaning unblocked.
    /// </summary>
    private void Start()
    {
        instance = this;
        NGUITools.SetActive(templateSentenceOther, false);
        NGUITools.SetActive(templateSentencePlayer, false);
        NGUITools.SetActive(templateUserLine, false);
        var info = new Cmd.ChatStatus();
        info.status = 1;
        info.type = 0;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, info);
        info.type = 2;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, info);
        info.type = 5;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, info);
        promptNameEncodeStr = NGUITools.EncodeColor(DHUtils.parColorFromInt255(new Vector4(231f, 175f, 105f, 255f)));
        promptContentEncodeStr = NGUITools.EncodeColor(DHUtils.parColorFromInt255(new Vector4(252f, 231f, 186f, 255f)));
        checkboxWorldHelp.isChecked = mBlockWorldHelp = PlayerPrefs.GetInt("CHAT_BLOCK_WORLD_HELP") == 1 ? true : false;
        checkboxWorldHelp.startsChecked = mBlockWorldHelp;
    }

    /// <summary>
    /// Does nothing while the window is closed.
    /// </summary>
    private void Update()
    {
        if (root.gameObject.activeSelf == false) return;

        var checkVisible = false;

        if (currentType == ChatType.Private && !isOpenPrivateDetail)
        {
            checkVisible = true;
        }

        if (currentType == ChatType.System)
        {
            checkVisible = true;
        }

        // On the private conversation list and the system page, the content panel's x is pushed
        // back to -404.6 whenever it differs, so those pages cannot shift sideways. The other
        // pages are left as they are.
        if (checkVisible)
        {
            if (draggablePanelOfContent.transform.localPosition.x != -404.6f)
            {
                draggablePanelOfContent.transform.localPosition = new Vector3(-404.6f,
                    draggablePanelOfContent.transform.localPosition.y,
                    draggablePanelOfContent.transform.localPosition.z);
            }
        }
    }

    /// <summary>
    /// Every handler added here is removed with the same delegate in OnDisable, so repeated enable
    /// and disable cycles do not stack duplicate handlers. Network replies, incoming chat, social
    /// refreshes, system-message refreshes, content drags, input edits and the close-all event are
    /// all routed into this controller.
    /// </summary>
    private void OnEnable()
    {
        Messenger.AddListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.AddListener<Cmd.ChatReceive>("DelegateChatReceived", addNewMsg);
        Messenger.MarkAsPermanent("DelegateChatReceived");
        Messenger.AddListener("DelegateSocialDatasRefreshed", refreshAddNewPrivatePage);
        Messenger.MarkAsPermanent("DelegateSocialDatasRefreshed");
        Messenger.AddListener("DelegateChatSystemReceived", refreshSystemPage);
        Messenger.MarkAsPermanent("DelegateChatSystemReceived");

        UIEventListener.Get(colliderOfDragContent.gameObject).onDrag += dragOfContent;
        input.onUpdateLabel += inputTextUpdated;
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
    }

    private void OnDisable()
    {
        UIEventListener.Get(colliderOfDragContent.gameObject).onDrag -= dragOfContent;
        Messenger.RemoveListener<MsgNode>("Network", NetWorkMsgProc);
        Messenger.RemoveListener<Cmd.ChatReceive>("DelegateChatReceived", addNewMsg);
        Messenger.RemoveListener("DelegateSocialDatasRefreshed", refreshAddNewPrivatePage);
        Messenger.RemoveListener("DelegateChatSystemReceived", refreshSystemPage);
        input.onUpdateLabel -= inputTextUpdated;
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnClosed);
    }

    /// <summary>
    /// Recomputes all six tab badges from the store's per-channel unread counts; WorldHelp has no
    /// badge of its own.
    /// </summary>
    private void CheckAllNewState()
    {
        setNewCountOfType(ChatType.Private, DHSocialDataController.instance.getChatDataCountByType(ChatType.Private));
        setNewCountOfType(ChatType.World, DHSocialDataController.instance.getChatDataCountByType(ChatType.World));
        setNewCountOfType(ChatType.Trade, DHSocialDataController.instance.getChatDataCountByType(ChatType.Trade));
        setNewCountOfType(ChatType.Team, DHSocialDataController.instance.getChatDataCountByType(ChatType.Team));
        setNewCountOfType(ChatType.Guild, DHSocialDataController.instance.getChatDataCountByType(ChatType.Guild));
        setNewCountOfType(ChatType.System, DHSocialDataController.instance.getChatDataCountByType(ChatType.System));
    }

    /// <summary>
    /// Maps a wire type number to ChatType using the enum's own ordinals 0 to 5. Any other value
    /// falls back to World; for example, 6 and 9 both give World.
    /// </summary>
    private ChatType castChatType(int pType)
    {
        switch (pType)
        {
            case 0:
                return ChatType.World;
            case 1:
                return ChatType.Private;
            case 2:
                return ChatType.Trade;
            case 3:
                return ChatType.Team;
            case 4:
                return ChatType.Guild;
            case 5:
                return ChatType.System;
        }

        return ChatType.World;
    }

    /// <summary>
    /// Records the chat window as the current bag window only if it is not already set; OnClosed
    /// later restores m_staBagPreInWitchWindow.
    /// </summary>
    private void setBagInwhitchWindow()
    {
        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_BAG_CHAT)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_CHAT;
        }
    }

    /// <summary>
    /// Handles every network reply this window cares about and ignores the rest. Each case
    /// deserializes its own protobuf message type before acting on it.
    /// </summary>
    private void NetWorkMsgProc(MsgNode node)
    {
        var cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_CHAT_RECEIVE:
                var info = new Cmd.ChatReceive();
                DHAppManager.ProtoBufDeserialize(info, node.msg);
                // Type 6 is ChatType.WorldHelp, the type CallSOS sends. Rewriting it to 0 stores
                // SOS calls with World chat and lets executeNewMsgForPrompt treat them as World
                // messages.
                if (info.type == 6)
                {
                    info.type = 0;
                }

                // The message is stored before executeNewMsgForPrompt decides whether a floating
                // prompt is shown for it.
                DHSocialDataController.instance.executeDataFromChat(info);
                executeNewMsgForPrompt(info);
                break;
            case MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_GET_SYSTEM_MSG:
                var systemRecevive = new Cmd.ChatSystemMsg();
                DHAppManager.ProtoBufDeserialize(systemRecevive, node.msg);
                DHSocialDataController.instance.executeDataForSystemMsg(systemRecevive);
                break;
            case MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_VIEW_ITEM:
                var rspForViewItem = new Cmd.ChatRspForViewItem();
                DHAppManager.ProtoBufDeserialize(rspForViewItem, node.msg);
                if (rspForViewItem.msg != null)
                {
                    // Only code 754 shows the item. The slot is emptied, filled from the returned
                    // item and sent OnClickHandler with DontRequireReceiver, so a missing handler
                    // raises no error. Any other code shows a two-second warning.
                    if (rspForViewItem.msg.code == 754)
                    {
                        showStallItemSlot.Item = null;
                        showStallItemSlot.CreateIconSetEx(new BagItemEx(rspForViewItem.item), false);
                        showStallItemSlot.gameObject.SendMessage("OnClickHandler", SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        DHUtils.showHallWarning(root.parent, new Vector3(0f, 0f, -100f),
                            Localization.instance.Get("Chat_Trade_Buy_Item_Error"),
                            Color.black,
                            2f);
                    }
                }

                break;
            case MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_SEND_WORLD_HELP:
                var sendMsgRsp = new Cmd.ChatSendRsp();
                DHAppManager.ProtoBufDeserialize(sendMsgRsp, node.msg);
                // On code 774, the price is kept for the purchase, the purchase amount is reset to
                // 10, and a query window names OnConfirmBuyHelpCount as its confirm handler. Its
                // text shows the price, or 0 when none was sent, together with helpCountMax.
                if (sendMsgRsp != null && sendMsgRsp.msg != null && sendMsgRsp.msg.code == 774)
                {
                    priceOfBuyHelpCount = sendMsgRsp.price;
                    currentBuyHelpCount = 10;
                    DHUtils.OpenQueryWindow(gameObject, "OnConfirmBuyHelpCount", string.Empty,
                        string.Format(Localization.GetValue("Chat_World_Help_Count_Buy_Tip"),
                            (sendMsgRsp.price != null ? sendMsgRsp.price.price : 0L),
                            sendMsgRsp.helpCountMax), false);
                }
                else if (sendMsgRsp != null)
                {
                    // Any other reply stores the remaining help count and reports it in a prompt.
                    currentHelpCount = sendMsgRsp.helpCount;
                    DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("Chat_World_Help_Left"),
                        sendMsgRsp.helpCount));
                }

                break;
            case MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_BUY_HELP_COUNT:
                // The waiting window opened by OnConfirmBuyHelpCount closes as soon as the reply
                // arrives, whatever its outcome.
                DHUtils.CloseHalfWaitingWindow();
                var referMsgRsp = new Cmd.AddHelpCountRsp();
                DHAppManager.ProtoBufDeserialize(referMsgRsp, node.msg);
                if (referMsgRsp != null && referMsgRsp.msg != null && referMsgRsp.msg.code == 775)
                {
                    currentHelpCount = referMsgRsp.helpCount;
                    DHMain.playerFunction.UpdatePlayerData(referMsgRsp.player);
                    // Setting the last SOS time to -1 moves the reference for CallSOS's 15-second
                    // throttle back from the refused call's time, so the retry right after is
                    // measured against -1 instead.
                    mPreSOSTime = -1f;
                    CallSOS();
                }
                else if (referMsgRsp != null)
                {
                    // Failure text is looked up with the numeric code as the localization key; for
                    // example, code 12 reads key "12".
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + referMsgRsp.msg.code));
                }

                break;
            case MsgNode.E_CMD.E_LC_MSG_CHAT_RSP_GET_FRIEND_SHIP:
                var friendShipAddRsp = new Cmd.AddFriendShipRsp();
                DHAppManager.ProtoBufDeserialize(friendShipAddRsp, node.msg);
                if (friendShipAddRsp != null)
                {
                    // Reports the friendship points gained and then refreshes the player data from
                    // the reply.
                    var t = string.Format(Localization.GetValue("Chat_FriendShip_Get_Point"),
                        friendShipAddRsp.friendShip);
                    DHNewPrompt.AddPrompt(t);
                    DHMain.playerFunction.UpdatePlayerData(friendShipAddRsp.player);
                }

                break;
        }
    }

    /// <summary>
    /// Posts a floating chat prompt only in battle, and only for World (0) or Team (3) messages;
    /// type 6 has already become 0 in NetWorkMsgProc.
    /// </summary>
    private void executeNewMsgForPrompt(Cmd.ChatReceive pInfo)
    {
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            if (pInfo.type == 0)
            {
                if (battleHallUICtrl == null)
                {
                    // The battle hall UI is looked up once with FindObjectOfType and cached; the
                    // search repeats only while the cache is still null.
                    battleHallUICtrl = FindObjectOfType(typeof (DHBattleHallUI)) as DHBattleHallUI;
                }

                if (battleHallUICtrl != null)
                {
                    var msgContent = EmojiManager.processText(pInfo.msg);

                    if (DHUtils.CheckIfSOSContent(msgContent))
                    {
                        // While world help is blocked, SOS messages from other players end here.
                        // The player's own SOS still passes, and so does a message with no
                        // characterShow.
                        if (blockWorldHelp
                            && (pInfo.characterShow != null)
                            && (pInfo.characterShow.cid != DHMain.playerFunction.cid))
                        {
                            return;
                        }

                        // The literal [SOS] tag is replaced with its localized text before
                        // display.
                        msgContent = msgContent.Replace("[SOS]", Localization.GetValue("Battle_SOS"));
                    }
                }
            }
        }
        else if (DHMain.currentSceneType == DHSceneType.eBattle)
        {
            if (pInfo.type == 3
                || pInfo.type == 0)
            {
                var msgContent = EmojiManager.processText(pInfo.msg);

                if (DHUtils.CheckIfSOSContent(msgContent))
                {
                    if (blockWorldHelp
                        && (pInfo.characterShow != null)
                        && (pInfo.characterShow.cid != DHMain.playerFunction.cid))
                    {
                        return;
                    }

                    msgContent = msgContent.Replace("[SOS]", Localization.GetValue("Battle_SOS"));
                }

                // Builds a coloured line from the two codes made in Start. For example, a sender
                // named P1 writing hi gives [nameCode]P1[-]:[contentCode]hi, where [-] ends the
                // name colour.
                var fullMsg = "[" + promptNameEncodeStr + "]" + pInfo.characterShow.name + "[-]:" + "[" +
                              promptContentEncodeStr + "]" + msgContent;

                DHMain.m_promptChatManager.AddPrompt(fullMsg);
            }
        }
    }

    /// <summary>
    /// The hall UI found on the first town message, kept for later messages.
    /// </summary>
    private DHBattleHallUI battleHallUICtrl;
    /// <summary>
    /// Colour codes for prompt names and content; they stay empty until Start fills them.
    /// </summary>
    private string promptNameEncodeStr;
    private string promptContentEncodeStr;
    public UILabel inputShowLabel;
    public UIFont emojiFont;
    public Transform panelOfEmoji;
    public UIGrid emojiGrid;
    public UISprite emojiTemplate;
    public UICheckbox emojiCheckbox;
    /// <summary>
    /// Set after initEmoji has built the grid, so opening the picker again does not duplicate
    /// icons.
    /// </summary>
    private bool isInitEmoji;

    /// <summary>
    /// Builds one clickable icon per numeric emoji symbol in emojiFont. A font with no symbol list
    /// builds nothing and leaves isInitEmoji false, so the next open tries again.
    /// </summary>
    private void initEmoji()
    {
        if (emojiFont.symbols == null)
        {
            return;
        }

        for (var i = 0; i < emojiFont.symbols.Count; i++)
        {
            var spriteName = emojiFont.symbols[i].spriteName;
            var number = 0;
            // Only symbols whose sprite name parses as an integer become icons; "12" does and
            // "smile" does not.
            if (!int.TryParse(spriteName, out number))
            {
                continue;
            }

            var obj = (GameObject)Instantiate(emojiTemplate.gameObject);
            obj.transform.parent = emojiGrid.gameObject.transform;
            var sprite = obj.GetComponent<UISprite>();
            sprite.spriteName = spriteName;
            obj.transform.localPosition = Vector3.zero;
            // Each clone keeps its template's sprite and is resized by transform scale to 40 by
            // 40.
            obj.transform.localScale = new Vector3(40f, 40f, 0f);
        }

        // Reposition runs once, after every icon is parented, so the grid lays them all out
        // together.
        emojiGrid.Reposition();
        isInitEmoji = true;
    }

    /// <summary>
    /// Opening emoji closes the quick-word panel, and OnQuickActive does the reverse, so at most
    /// one picker shows at a time.
    /// </summary>
    private void OnEmojiActivate(bool isChecked)
    {
        if (isChecked)
        {
            OnShowEmoji();
            OnCloseQuickWord();
        }
        else
        {
            OnCloseEmoji();
        }
    }

    private void OnShowEmoji()
    {
        panelOfEmoji.gameObject.SetActive(true);
        if (!isInitEmoji)
        {
            initEmoji();
        }
    }

    /// <summary>
    /// Unticking the checkbox along with hiding the panel keeps the toggle in step with what is
    /// shown.
    /// </summary>
    private void OnCloseEmoji()
    {
        emojiCheckbox.isChecked = false;
        panelOfEmoji.gameObject.SetActive(false);
    }

    /// <summary>
    /// Appends the chosen emoji's text sequence to the input and closes the picker. Clicks on
    /// objects without a UISprite are ignored.
    /// </summary>
    private void OnSelectEmoji(GameObject go)
    {
        var sprite = go.GetComponent<UISprite>();
        if (sprite != null)
        {
            var emojiCode = string.Empty;
            for (var i = 0; i < emojiFont.symbols.Count; i++)
            {
                // The first symbol with the same sprite name supplies the sequence; if none
                // matches, emojiCode stays empty before processText4To5.
                if (emojiFont.symbols[i].spriteName == sprite.spriteName)
                {
                    emojiCode = emojiFont.symbols[i].sequence;
                    break;
                }
            }

            emojiCode = EmojiManager.processText4To5(emojiCode);
            input.text = input.text + emojiCode;
            // inputTextUpdated is called directly, so the preview label and the auto-scroll reset
            // follow the new text.
            inputTextUpdated(input.text);
            OnCloseEmoji();
        }
    }

    public Transform panelOfQuickWord;
    public UIGrid quickGrid;
    public GameObject quickTemplate;
    public UICheckbox quickCheckbox;
    private bool isInitQuick;

    /// <summary>
    /// Creates one row per localized quick phrase, numbered from 0. The loop ends at the first
    /// index where Get returns the key unchanged; for example, with Chat_Quick_Words_0 to _2
    /// present, three rows are built and _3 stops it.
    /// </summary>
    private void initQuick()
    {
        for (var i = 0; Localization.instance.Get("Chat_Quick_Words_" + i) != "Chat_Quick_Words_" + i; i++)
        {
            var item = (GameObject)Instantiate(quickTemplate.gameObject);
            item.transform.parent = quickGrid.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = new Vector3(0f, 0f, -1f);
            var label = item.GetComponentInChildren<UILabel>();
            label.text = Localization.instance.Get("Chat_Quick_Words_" + i);
            // The grid is repositioned after every added row, not once at the end.
            quickGrid.Reposition();
        }

        isInitQuick = true;
    }

    private void OnQuickActive(bool isActived)
    {
        if (isActived)
        {
            OnShowQuickWord();
            OnCloseEmoji();
        }
        else
        {
            OnCloseQuickWord();
        }
    }

    private void OnShowQuickWord()
    {
        panelOfQuickWord.gameObject.SetActive(true);
        if (!isInitQuick)
        {
            initQuick();
        }
    }

    /// <summary>
    /// A quick phrase replaces the whole input instead of appending to it, and the picker closes
    /// even when the clicked object has no label.
    /// </summary>
    private void OnSelectQuickWord(GameObject go)
    {
        var label = go.GetComponentInChildren<UILabel>();
        if (label != null)
        {
            input.text = label.text;
            inputTextUpdated(input.text);
        }

        OnCloseQuickWord();
    }

    private void OnCloseQuickWord()
    {
        quickCheckbox.isChecked = false;
        panelOfQuickWord.gameObject.SetActive(false);
    }

    /// <summary>
    /// Only unticks both checkboxes; unlike OnCloseEmoji and OnCloseQuickWord, it does not hide the
    /// panels itself.
    /// </summary>
    private void closeEmojiQuickWord()
    {
        emojiCheckbox.isChecked = false;
        quickCheckbox.isChecked = false;
    }

    /// <summary>
    /// Indexed by ChatType ordinal, so it needs at least six entries for System to reach index 5.
    /// </summary>
    public GameObject[] objectsOfNewFlag;

    private GameObject getNewFlagByType(ChatType pType)
    {
        var index = (int)pType;
        return objectsOfNewFlag[index];
    }

    /// <summary>
    /// A zero count hides the flag. Otherwise the flag shows the count, and its label is moved to z
    /// -10.
    /// </summary>
    private void setNewCountOfType(ChatType pType, int pCount)
    {
        var obj = getNewFlagByType(pType);
        if (pCount == 0)
        {
            obj.SetActive(false);
        }
        else
        {
            // This method never shows a number for Trade, though a zero count above still hides
            // the Trade flag.
            if (pType == ChatType.Trade)
            {
                return;
            }

            obj.SetActive(true);
            var label = obj.transform.GetComponentInChildren<UILabel>();
            label.transform.localPosition = new Vector3(label.transform.localPosition.x, label.transform.localPosition.y,
                -10f);
            // Counts 1 to 9 show as digits, and 10 or more show "..."; for example, 3 shows "3"
            // and 12 shows "...".
            label.text = pCount >= 10 ? "..." : pCount + (string.Empty);
        }
    }

    /// <summary>
    /// Tab checkboxes are ordered differently from ChatType. The open methods pair index 0 with
    /// Private, 1 with World, 2 with Trade, 3 with Team, 4 with Guild and 5 with System.
    /// </summary>
    public UICheckbox[] cbOfTaps;
    public GameObject templateSentenceOther;
    public GameObject templateSentencePlayer;
    public GameObject templateUserLine;
    public GameObject templateFriendItem;
    public GameObject templateSystemTemplate;

    /// <summary>
    /// Clones the other-player sentence template for every message and hangs it under the content
    /// table. A null message is ignored.
    /// </summary>
    private void createNewMsgItem(DHSocialDataController.ChatMsg pInfo)
    {
        if (pInfo == null)
        {
            return;
        }

        var obj = Instantiate(templateSentenceOther) as GameObject;
        obj.SetActive(true);
        var item = obj.GetComponent<DHChatMsgItemCtr>();
        // currentDetailCount is both the row's data index and its name, so callers set it to the
        // first message index they build; it then advances by one per row.
        item.setInfo(pInfo, currentDetailCount);
        obj.transform.parent = tableOfContent.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.name = currentDetailCount + (string.Empty);
        currentInstanceChatMsgItems.Add(item);
        DHUtils.removeWidgetAt<UIPanel>(obj);
        // With sorted false, the table keeps the rows in the order they were added.
        tableOfContent.sorted = false;
        tableOfContent.Reposition();
        currentDetailCount++;
        checkIfNeedScrollToBottom();
    }

    /// <summary>
    /// Waits two frames before refreshing the scroll bars, then one more before the scroll check,
    /// so the check sees bars updated for the newly added row.
    /// </summary>
    private IEnumerator delayCheckIfNeedScrollToBottom()
    {
        yield return null;
        yield return null;
        draggablePanelOfContent.UpdateScrollbars(true);
        yield return null;
        checkIfNeedScrollToBottom();
    }

    /// <summary>
    /// Scrolls to the end only while auto-scroll is allowed and at least five rows have been
    /// counted; a recent drag turns auto-scroll off for three seconds.
    /// </summary>
    private void checkIfNeedScrollToBottom()
    {
        if (isNeedAutoScrollDown && currentDetailCount >= 5)
        {
            if (tweenScrollbar == null)
            {
                // The first call creates the tween with UITweener.Begin and a half-second
                // duration. Later calls reuse it, restarting from the current scroll value towards
                // 1.1.
                tweenScrollbar = UITweener.Begin<DHTweenScrollbar>(scrollBarOfPanel.gameObject, 0.5f);
            }
            else
            {
                tweenScrollbar.from = scrollBarOfPanel.scrollValue;
                tweenScrollbar.to = 1.1f;
                tweenScrollbar.Reset();
                tweenScrollbar.enabled = true;
            }
        }
    }

    /// <summary>
    /// A null pInfo builds an empty placeholder row with relation 0, used for padding. Rows are
    /// indexed and named by m_CurrentInstanceIndex, which refreshPrivatePage resets to 0 before
    /// building.
    /// </summary>
    private void createPrivateItem(DHSocialDataController.ChatMsg pInfo, int pNewCount)
    {
        var obj = Instantiate(templateUserLine) as GameObject;
        obj.SetActive(true);
        var item = obj.GetComponent<DHChatPrivateItemCtr>();
        var friend = pInfo != null ? DHSocialDataController.instance.getFriendInfoByCID(pInfo.msg.characterShow.cid) : null;
        item.setInfo(pInfo != null ? pInfo.msg : null, (friend != null ? friend.relation : 0), pNewCount,
            m_CurrentInstanceIndex);
        allPrivateItems.Add(item);
        obj.transform.parent = tableOfContent.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.name = string.Empty + m_CurrentInstanceIndex;
        m_CurrentInstanceIndex++;
        obj.AddComponent<UIDragPanelContents>();
        DHUtils.removeWidgetAt<UIPanel>(obj);
    }

    /// <summary>
    /// The hashtable's "type" entry must hold a boxed int, since the unboxing cast throws for any
    /// other type. A null table asks the creator for type 0 with no data, which refreshSystemPage
    /// uses as filler. A row the creator cannot build is skipped without advancing
    /// currentDetailCount.
    /// </summary>
    private void createSystemItem(Hashtable pInfoTable)
    {
        var obj = DHChatSystemCreator.create(pInfoTable != null ? (int)pInfoTable["type"] : 0, pInfoTable);
        if (obj == null)
        {
            return;
        }

        obj.transform.parent = tableOfContent.transform;
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.name = string.Empty + currentDetailCount;
        obj.AddComponent<UIDragPanelContents>();
        DHUtils.removeWidgetAt<UIPanel>(obj);
        // Unlike chat rows, system rows are sorted by their names, which come from
        // currentDetailCount.
        tableOfContent.sorted = true;
        tableOfContent.Reposition();
        currentDetailCount++;
    }


    /// <summary>
    /// Destroys every friend icon at once with DestroyImmediate and stops the picker helper, so no
    /// rebind can reach a destroyed icon.
    /// </summary>
    private void clearFriendsObjects()
    {
        for (var i = 0; i < allFriendsObjects.Count; i++)
        {
            DestroyImmediate(allFriendsObjects[i].IGetGameObject());
        }

        allFriendsObjects.Clear();
        StartRunningDynamicPrivateList(false);
    }

    /// <summary>
    /// Besides destroying the rows, this empties the grouped conversations, so refreshPrivatePage
    /// regroups from the store every time.
    /// </summary>
    private void clearPrivateItems()
    {
        for (var i = 0; i < allPrivateItems.Count; i++)
        {
            if (allPrivateItems[i] != null && allPrivateItems[i].IGetGameObject() != null)
            {
                DestroyImmediate(allPrivateItems[i].IGetGameObject());
            }
        }

        allPrivateDetails.Clear();
        allPrivateItems.Clear();
        StartRunningDynamicPrivatePlayers(false);
    }

    /// <summary>
    /// Rebuilds the conversation list: messages are grouped by sender cid, one row is made per
    /// conversation up to ten, the list is padded to five rows, and the helper starts.
    /// </summary>
    private void refreshPrivatePage()
    {
        clearPrivateItems();
        var index = (int)ChatType.Private;
        if (DHSocialDataController.instance.allChatDatas.ContainsKey(index))
        {
            // Each message in the private store is appended to its sender's list in store order,
            // creating the list the first time a cid appears.
            for (var i = 0; i < DHSocialDataController.instance.allChatDatas[index].Count; i++)
            {
                var cid = DHSocialDataController.instance.allChatDatas[index][i].msg.characterShow.cid;
                if (!allPrivateDetails.ContainsKey(cid))
                {
                    var items = new List<DHSocialDataController.ChatMsg>();
                    allPrivateDetails.Add(cid, items);
                }

                allPrivateDetails[cid].Add(DHSocialDataController.instance.allChatDatas[index][i]);
            }
        }

        m_CurrentInstanceIndex = 0;
        var enumerator = allPrivateDetails.GetEnumerator();
        while (enumerator.MoveNext())
        {
            // The check caps real rows at ten, indices 0 to 9; no rows are created here for
            // conversations past that.
            if (m_CurrentInstanceIndex > 9)
            {
                break;
            }

            var count = 0;
            DHSocialDataController.ChatMsg msg = null;
            // As in RefreshPrivatePlayersListDataDelegate, the backward scan picks the newest
            // message and counts unread ones.
            for (var j = enumerator.Current.Value.Count - 1; j >= 0; j--)
            {
                if (msg == null)
                {
                    msg = enumerator.Current.Value[j];
                }

                if (enumerator.Current.Value[j].isNew)
                {
                    count++;
                }
            }

            createPrivateItem(msg, count);
        }

        // Pads the list to five rows; two conversations give three empty rows, and five or more
        // add none.
        for (var i = allPrivateItems.Count; i < 5; i++)
        {
            createPrivateItem(null, 0);
        }

        tableOfContent.sorted = true;
        tableOfContent.Reposition();
        draggablePanelOfContent.ResetPosition();
        StartRunningDynamicPrivatePlayers(true);
    }

    /// <summary>
    /// Rebuilds a channel page from the store. Every message goes into currentChatMsgList, but rows
    /// are only created for the last ten.
    /// </summary>
    private void refreshPage(ChatType pType)
    {
        clearAllCurrentItemsAtTable();
        // The type-effect flag is off while old messages are replayed as rows, and is set again
        // once they are built.
        isAutoTypeEffect = false;
        currentChatMsgList.Clear();
        var index = (int)pType;
        if (DHSocialDataController.instance.allChatDatas.ContainsKey(index))
        {
            for (var i = 0; i < DHSocialDataController.instance.allChatDatas[index].Count; i++)
            {
                currentChatMsgList.Add(DHSocialDataController.instance.allChatDatas[index][i]);
            }
        }

        // Starts ten messages before the end. For example, 25 stored messages give a start of 15,
        // rows 15 to 24 are built, and currentDetailCount ends at 25; 4 messages start at 0.
        currentDetailCount = currentChatMsgList.Count >= 10 ? currentChatMsgList.Count - 10 : 0;
        for (var i = currentDetailCount; i < currentChatMsgList.Count; i++)
        {
            createNewMsgItem(currentChatMsgList[i]);
        }

        // With more than five rows, the scroll bar is set to its end value of 1.
        if (currentInstanceChatMsgItems.Count > 5)
        {
            scrollBarOfPanel.scrollValue = 1f;
        }

        isAutoTypeEffect = true;
        StartRunningDynamicCommonChat(true);
    }

    /// <summary>
    /// Shows one conversation: it regroups the private store by cid and then builds the last ten
    /// messages with the given cid, as refreshPage does.
    /// </summary>
    private void refreshPrivateDetail(long pCid)
    {
        clearAllCurrentItemsAtTable();
        isAutoTypeEffect = false;
        currentChatMsgList.Clear();
        // clearAllCurrentItemsAtTable has just emptied allPrivateDetails, so this regrouping runs
        // on every call.
        if (allPrivateDetails.Count == 0)
        {
            var index = (int)ChatType.Private;
            if (DHSocialDataController.instance.allChatDatas.ContainsKey(index))
            {
                for (var i = 0; i < DHSocialDataController.instance.allChatDatas[index].Count; i++)
                {
                    var cid = DHSocialDataController.instance.allChatDatas[index][i].msg.characterShow.cid;
                    if (!allPrivateDetails.ContainsKey(cid))
                    {
                        var items = new List<DHSocialDataController.ChatMsg>();
                        allPrivateDetails.Add(cid, items);
                    }

                    allPrivateDetails[cid].Add(DHSocialDataController.instance.allChatDatas[index][i]);
                }
            }
        }

        // An unknown cid leaves the message list empty, so no rows are created.
        if (allPrivateDetails.ContainsKey(pCid))
        {
            for (var i = 0; i < allPrivateDetails[pCid].Count; i++)
            {
                currentChatMsgList.Add(allPrivateDetails[pCid][i]);
            }
        }

        currentDetailCount = currentChatMsgList.Count >= 10 ? currentChatMsgList.Count - 10 : 0;
        for (var i = currentDetailCount; i < currentChatMsgList.Count; i++)
        {
            createNewMsgItem(currentChatMsgList[i]);
        }

        if (currentInstanceChatMsgItems.Count > 5)
        {
            scrollBarOfPanel.scrollValue = 1f;
        }

        isAutoTypeEffect = true;
        StartRunningDynamicCommonChat(true);
    }

    /// <summary>
    /// Rebuilds the system page only while it is the current page. Entries with process 0 come
    /// first in stored order, the rest follow in reverse order, and the page is padded to six rows.
    /// </summary>
    private void refreshSystemPage()
    {
        if (currentType != ChatType.System)
        {
            return;
        }

        clearAllCurrentItemsAtTable();
        currentDetailCount = 0;
        // Holds entries whose process is not 0, so they can be added after all process-0 entries.
        var step2 = new List<Hashtable>();
        for (var i = 0; i < DHSocialDataController.instance.allSystemMsg.Count; i++)
        {
            if ((int)DHSocialDataController.instance.allSystemMsg[i]["process"] == 0)
            {
                createSystemItem(DHSocialDataController.instance.allSystemMsg[i]);
            }
            else
            {
                step2.Add(DHSocialDataController.instance.allSystemMsg[i]);
            }
        }

        // The reverse loop places the newest of these non-zero entries first; for example, stored
        // order x, y, z gives z, y, x.
        for (var i = step2.Count - 1; i >= 0; i--)
        {
            createSystemItem(step2[i]);
        }

        // Pads with filler rows up to six. For example, two process-0 entries plus three others
        // give five rows and one filler.
        for (var i = currentDetailCount; i < 6; i++)
        {
            createSystemItem(null);
        }

        draggablePanelOfContent.ResetPosition();
    }

    /// <summary>
    /// Clears the chat table for any page: it destroys the rows, empties the conversation and
    /// message lists and stops both table helpers. The friend picker sits under tableOfFriends and
    /// is left alone.
    /// </summary>
    private void clearAllCurrentItemsAtTable()
    {
        // Every child of the table carrying DHChatItemMark is destroyed, whichever page built it.
        var children = tableOfContent.GetComponentsInChildren<DHChatItemMark>();
        for (var i = 0; i < children.Length; i++)
        {
            children[i].gameObject.SetActive(false);
            DestroyImmediate(children[i].gameObject);
        }

        allPrivateDetails.Clear();
        allPrivateItems.Clear();
        StartRunningDynamicPrivatePlayers(false);
        currentChatMsgList.Clear();
        currentInstanceChatMsgItems.Clear();
        StartRunningDynamicCommonChat(false);
    }

    /// <summary>
    /// Ordinals serve as the wire type in ChatSend and ChatStatus, the key into allChatDatas and
    /// the index into objectsOfNewFlag. WorldHelp (6) is only sent by CallSOS and becomes World
    /// when received.
    /// </summary>
    public enum ChatType
    {
        World,
        Private,
        Trade,
        Team,
        Guild,
        System,
        WorldHelp,
        MAX
    }

    /// <summary>
    /// Set in Start, so it is null until the component has started.
    /// </summary>
    public static DHChatWindowController instance;
    public Transform root;
    public UITable tableOfContent;
    public UIDraggablePanel draggablePanelOfContent;
    public UIScrollBar scrollBarOfPanel;
    public Transform panelOfCommon;
    public Transform panelOfItems;
    public Transform panelOfAddNewPrivate;
    public UIInput input;
    public Transform panelOfCommonInput;
    public Transform rootOfContent;
    public Collider colliderOfDragContent;
    /// <summary>
    /// The page type messages are sent to and matched against. It is set through CurrentType by the
    /// tab handlers and open methods, and directly in OnOpenWithPrivateDetail.
    /// </summary>
    private ChatType currentType;
    /// <summary>
    /// True while a single conversation is shown instead of the conversation list;
    /// OpenPrivateDetail sets it and Open clears it when it shows the list.
    /// </summary>
    private bool isOpenPrivateDetail;
    private Cmd.CharacterShow currentPrivateCharacterShow;
    /// <summary>
    /// Sender cid mapped to that sender's private messages in store order; filled by
    /// refreshPrivatePage and refreshPrivateDetail and emptied on every clear.
    /// </summary>
    private Dictionary<long, List<DHSocialDataController.ChatMsg>> allPrivateDetails;
    private List<IDynamicDraggableItem> allPrivateItems;
    /// <summary>
    /// Shared counter for naming and indexing both conversation rows and friend icons; each builder
    /// resets it to 0 before use.
    /// </summary>
    private int m_CurrentInstanceIndex;

    private DHTweenScrollbar tweenScrollbar;
    private bool isAutoTypeEffect;
    private List<IDynamicDraggableItem> currentInstanceChatMsgItems;
    private List<DHSocialDataController.ChatMsg> currentChatMsgList;
    /// <summary>
    /// Index of the next chat or system row to create; refreshPage starts it ten messages before
    /// the end.
    /// </summary>
    private int currentDetailCount;
    /// <summary>
    /// Realtime of the last accepted World or Guild send, used for the three-second gap.
    /// </summary>
    private float preSendTime;
    private List<IDynamicDraggableItem> allFriendsObjects;
    public GameObject buttonOfOpenAddPrivate;
    public UITable tableOfFriends;
    public UIDraggablePanel draggablePanelOfFriends;
    public Transform transOfDynamicFriendPosition;
    public Transform transOfDynamicPrivateListPosition;
    /// <summary>
    /// Set by OnOpenWithPrivateDetail and OnOpenWithUnionChat, and cleared by OnClosed; while set,
    /// OnPrivateActive does not rebuild the private list.
    /// </summary>
    private bool isOpenWithCustom;
    /// <summary>
    /// Turned off by a drag and back on three seconds later, or at once by any input edit.
    /// </summary>
    private bool isNeedAutoScrollDown;

    /// <summary>
    /// Lays out the content area for the requested page and rebuilds it. It does nothing while the
    /// window is closed, and it always clears the table and unticks both pickers first.
    /// </summary>
    private void Open(ChatType pType)
    {
        if (root.gameObject.activeSelf == false)
        {
            return;
        }

        clearAllCurrentItemsAtTable();
        closeEmojiQuickWord();
        if (pType == ChatType.Private)
        {
            panelOfCommonInput.gameObject.SetActive(false);
            buttonOfOpenAddPrivate.SetActive(true);
            isOpenPrivateDetail = false;
            // Each page sets its own content root y offset and clip height: -76 and 470 for the
            // private list, -30 and 563 for System, and 0 and 500 for the rest. Only the fourth
            // clipRange component changes.
            rootOfContent.localPosition = new Vector3(0f, -76f, 0f);
            draggablePanelOfContent.panel.clipRange = new Vector4(draggablePanelOfContent.panel.clipRange.x,
                draggablePanelOfContent.panel.clipRange.y,
                draggablePanelOfContent.panel.clipRange.z,
                470f);
            refreshPrivatePage();
        }
        else if (pType == ChatType.System)
        {
            rootOfContent.localPosition = new Vector3(0f, -30f, 0f);
            draggablePanelOfContent.panel.clipRange = new Vector4(draggablePanelOfContent.panel.clipRange.x,
                draggablePanelOfContent.panel.clipRange.y,
                draggablePanelOfContent.panel.clipRange.z,
                563f);
            panelOfCommonInput.gameObject.SetActive(false);
            buttonOfOpenAddPrivate.SetActive(false);
            refreshSystemPage();
            // This clears the unread count of currentType, which equals pType here, because every
            // caller in this class sets CurrentType first or passes CurrentType itself.
            DHSocialDataController.instance.clearChatDataCountByType(currentType);
            CheckAllNewState();
        }
        else
        {
            rootOfContent.localPosition = new Vector3(0f, 0f, 0f);
            draggablePanelOfContent.panel.clipRange = new Vector4(draggablePanelOfContent.panel.clipRange.x,
                draggablePanelOfContent.panel.clipRange.y,
                draggablePanelOfContent.panel.clipRange.z,
                500f);
            panelOfCommonInput.gameObject.SetActive(true);
            buttonOfOpenAddPrivate.SetActive(false);
            refreshPage(pType);
            DHSocialDataController.instance.clearChatDataCountByType(currentType);
            CheckAllNewState();
        }
    }

    /// <summary>
    /// Closes the window: it empties the input and preview, unticks the pickers, ends custom-open
    /// mode, destroys the rows, hides the root and restores the previous bag window state. It does
    /// nothing if the window is already closed.
    /// </summary>
    private void OnClosed()
    {
        if (root.gameObject.activeSelf == false)
        {
            return;
        }

        input.text = string.Empty;
        inputShowLabel.text = string.Empty;
        closeEmojiQuickWord();
        isOpenWithCustom = false;
        clearAllCurrentItemsAtTable();
        root.gameObject.SetActive(false);
        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_BAG_CHAT);
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.m_staBagPreInWitchWindow;
        DHBattleMainPanel.instance.CheckMainCameraState();
    }

    /// <summary>
    /// Shows the friend picker. Its data is requested from the server on first use or when the
    /// store says online data is stale, and a waiting window covers the request; otherwise the
    /// cached friends are shown at once.
    /// </summary>
    private void OnOpenAddPrivate()
    {
        if (panelOfAddNewPrivate.gameObject.activeSelf == false)
        {
            panelOfAddNewPrivate.gameObject.SetActive(true);
        }

        if (DHSocialDataController.instance.IsFirstTime)
        {
            var pInfo = new Cmd.AttentionGetlist();
            pInfo.target = 0;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_ATTENTION_GETLIST, pInfo);
            DHUtils.OpenHalfWaitingWindow(null);
        }
        else if (DHSocialDataController.instance.IsFirstTime == false)
        {
            if (DHSocialDataController.instance.checkIfNeedtoRefresh(DHSocialDataController.DATA_REFRESH_TYPE
                .SOCIAL_ONLINES) == false)
            {
                refreshAddNewPrivatePage();
            }
            else
            {
                var pInfo = new Cmd.AttentionGetlist();
                pInfo.target = 0;
                DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_ATTENTION_GETLIST, pInfo);
                DHUtils.OpenHalfWaitingWindow(null);
            }
        }
    }

    /// <summary>
    /// Refills the friend picker from the store, but only while it is visible. Only online friends
    /// are kept, up to ten icons are built, and the list is padded to five.
    /// </summary>
    private void refreshAddNewPrivatePage()
    {
        if (panelOfAddNewPrivate.gameObject.activeSelf)
        {
            clearFriendsObjects();
            currentFriendsData.Clear();
            m_CurrentInstanceIndex = 0;

            var items = DHSocialDataController.instance.allFriends.GetEnumerator();
            while (items.MoveNext())
            {
                // offline == 0 marks a friend as online; everyone else is left out.
                if (items.Current.Value.offline == 0)
                    currentFriendsData.Add(items.Current.Value);
            }

            for (var i = 0; i < currentFriendsData.Count; i++)
            {
                if (m_CurrentInstanceIndex > 9)
                {
                    break;
                }

                createFriendIcon(currentFriendsData[i]);
            }

            // Pads to five icons with empty entries; for example, three online friends give two
            // placeholders.
            for (var i = currentFriendsData.Count; i < 5; i++)
            {
                createEmptyIcon(i - 5);
            }

            tableOfFriends.sorted = true;
            tableOfFriends.Reposition();
            draggablePanelOfFriends.ResetPosition();
            StartRunningDynamicPrivateList(true);
        }
    }

    /// <summary>
    /// Builds one friend icon under the friend table at z -10 and adds it to the pooled list used
    /// by the picker helper.
    /// </summary>
    private void createFriendIcon(Cmd.CharAttention pInfo)
    {
        var obj = Instantiate(templateFriendItem) as GameObject;
        obj.SetActive(true);
        var item = obj.GetComponent<DHSocialItemIconController>();
        item.createWithFriend(pInfo, m_CurrentInstanceIndex);
        allFriendsObjects.Add(item);
        obj.transform.parent = tableOfFriends.transform;
        obj.transform.localPosition = new Vector3(0f, 0f, -10f);
        obj.transform.localScale = Vector3.one;
        obj.name = string.Empty + m_CurrentInstanceIndex;
        m_CurrentInstanceIndex++;
        obj.AddComponent<UIDragPanelContents>();
        DHUtils.removeWidgetAt<UIPanel>(obj);
    }

    /// <summary>
    /// Builds a placeholder icon through createWithOnline with no data, so the padding uses the
    /// same template and pool as real friends.
    /// </summary>
    private void createEmptyIcon(int pCID)
    {
        var obj = Instantiate(templateFriendItem) as GameObject;
        obj.SetActive(true);
        var item = obj.GetComponent<DHSocialItemIconController>();
        item.createWithOnline(null, m_CurrentInstanceIndex);
        allFriendsObjects.Add(item);
        obj.transform.parent = tableOfFriends.transform;
        obj.transform.localPosition = new Vector3(0f, 0f, -10f);
        obj.transform.localScale = Vector3.one;
        obj.name = string.Empty + m_CurrentInstanceIndex;
        m_CurrentInstanceIndex++;
        obj.AddComponent<UIDragPanelContents>();
        DHUtils.removeWidgetAt<UIPanel>(obj);
    }

    /// <summary>
    /// Acts only when the Private tab becomes checked. It skips the rebuild while a custom open is
    /// running, or while the add-private button is visible, which Open shows along with the
    /// conversation list.
    /// </summary>
    private void OnPrivateActive(bool isActive)
    {
        if (isActive)
        {
            CurrentType = ChatType.Private;
            if (isOpenWithCustom)
            {
                return;
            }

            if (buttonOfOpenAddPrivate.gameObject.activeSelf)
            {
                return;
            }

            Open(ChatType.Private);
        }
    }

    /// <summary>
    /// Goes back to the conversation list, unless the add-private button is visible, which means
    /// the list is already shown.
    /// </summary>
    private void OnPrivateRoot()
    {
        if (buttonOfOpenAddPrivate.gameObject.activeSelf)
        {
            return;
        }

        Open(ChatType.Private);
    }

    /// <summary>
    /// Tab handlers react only to a checkbox becoming checked; the previous page is torn down
    /// inside Open.
    /// </summary>
    private void OnWorldActive(bool isActive)
    {
        if (isActive)
        {
            CurrentType = ChatType.World;
            Open(ChatType.World);
        }
    }

    private void OnTradeActive(bool isActive)
    {
    }

    private void OnTeamActive(bool isActive)
    {
        if (isActive)
        {
            CurrentType = ChatType.Team;
            Open(ChatType.Team);
        }
    }

    private void OnGuildActive(bool isActive)
    {
        if (isActive)
        {
            CurrentType = ChatType.Guild;
            Open(ChatType.Guild);
        }
    }

    private void OnSystemActive(bool isActive)
    {
        if (isActive)
        {
            CurrentType = ChatType.System;
            Open(ChatType.System);
        }
    }

    /// <summary>
    /// Closes the friend picker after destroying its icons and stopping its helper.
    /// </summary>
    private void OnCloseAddPrivate()
    {
        clearFriendsObjects();
        panelOfAddNewPrivate.gameObject.SetActive(false);
    }

    /// <summary>
    /// Switches the private tab into single-conversation mode. It closes the picker, clears that
    /// sender's unread count, uses the common chat layout with input shown, and builds the
    /// conversation's rows.
    /// </summary>
    public void OpenPrivateDetail(Cmd.CharacterShow pInfo)
    {
        isOpenPrivateDetail = true;
        currentPrivateCharacterShow = pInfo;
        OnCloseAddPrivate();
        DHSocialDataController.instance.clearChatDataCountByTypeWithCid(ChatType.Private, pInfo.cid);
        CheckAllNewState();
        rootOfContent.localPosition = new Vector3(0f, 0f, 0f);
        draggablePanelOfContent.panel.clipRange = new Vector4(draggablePanelOfContent.panel.clipRange.x,
            draggablePanelOfContent.panel.clipRange.y,
            draggablePanelOfContent.panel.clipRange.z,
            500f);
        buttonOfOpenAddPrivate.SetActive(false);
        panelOfCommonInput.gameObject.SetActive(true);
        refreshPrivateDetail(pInfo.cid);
    }

    private DHSocialStallItemSlot showStallItemSlot;
    public GameObject panelOfBuyItemConfim;
    public UILabel labelOfBuyItemCount;
    public UILabel labelOfBuyItemUnitPrice;
    public UILabel labelOfBuyItemTotalPrice;
    [HideInInspector]
    public long curwannaBuyItemCid;

    /// <summary>
    /// Fills the purchase panel from the stall slot. The unit price is price divided by amount; for
    /// example, price 300 and amount 3 show 100.
    /// </summary>
    public void OpenBuyItemConfimWindow()
    {
        panelOfBuyItemConfim.SetActive(true);
        labelOfBuyItemCount.text = showStallItemSlot.Item.m_bagItem.amount + (string.Empty);
        labelOfBuyItemUnitPrice.text = showStallItemSlot.Item.m_bagItem.price/showStallItemSlot.Item.m_bagItem.amount +
                                       (string.Empty);
        labelOfBuyItemTotalPrice.text = showStallItemSlot.Item.m_bagItem.price + (string.Empty);
    }

    /// <summary>
    /// Stops early if the bag-full or not-enough-gold tips open. Otherwise it sends the purchase
    /// and shows a waiting window.
    /// </summary>
    private void OnBuyItemConfim()
    {
        if (DHBagUtils.OpenBagIsFullTip())
        {
            return;
        }

        if (DHBagUtils.OpenGoldNotEnoughTip(showStallItemSlot.Item.m_bagItem.price,
            showStallItemSlot.Item.m_bagItem.priceType))
        {
            return;
        }

        // The request is filled from the slot before OnBuyItemCancle clears it, since after the
        // clear there would be nothing to read.
        var pInfo = new Cmd.StallBuyItem();
        pInfo.cid = curwannaBuyItemCid;
        pInfo.price = showStallItemSlot.Item.m_bagItem.price;
        pInfo.priceType = showStallItemSlot.Item.m_bagItem.priceType;
        pInfo.serId = showStallItemSlot.Item.m_bagItem.ser_id;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_REQ_VIEW_ITEM, pInfo);
        DHUtils.OpenHalfWaitingWindow(null);
        OnBuyItemCancle();
    }

    private void OnBuyItemCancle()
    {
        showStallItemSlot.Clear();
        panelOfBuyItemConfim.SetActive(false);
    }

    /// <summary>
    /// Each drag turns auto-scroll off and restarts its three-second timer, so continuous dragging
    /// keeps pushing the re-enable back.
    /// </summary>
    private void dragOfContent(GameObject go, Vector2 delta)
    {
        isNeedAutoScrollDown = false;
        DHMain.m_timerManager.StopTimer(resetAutoScrolling);
        DHMain.m_timerManager.StartTimer(resetAutoScrolling, 3f);
    }

    private void resetAutoScrolling()
    {
        isNeedAutoScrollDown = true;
    }

    /// <summary>
    /// Any edit re-enables auto-scroll. The preview shows the emoji-processed text followed by a |
    /// caret; empty text shows just the caret.
    /// </summary>
    private void inputTextUpdated(string pText)
    {
        resetAutoScrolling();
        inputShowLabel.text = EmojiManager.processText(pText) + "|";
        if (string.IsNullOrEmpty(pText))
        {
            inputShowLabel.text = "|";
        }
    }

    /// <summary>
    /// Opens the window straight into a conversation with one player. The tab setup matches
    /// OnOpened: Trade disabled, the Team tab enabled only outside town, and the Guild tab enabled
    /// and its status sent only when the player has a guild.
    /// </summary>
    public void OnOpenWithPrivateDetail(Cmd.CharacterShow pInfo)
    {
        isOpenWithCustom = true;
        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_CHAT);
        setBagInwhitchWindow();
        root.gameObject.SetActive(true);
        CheckAllNewState();
        DisableTradeChannel();
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            cbOfTaps[3].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
            cbOfTaps[0].isChecked = true;
            CurrentType = ChatType.Private;
        }
        else
        {
            cbOfTaps[3].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[3].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            cbOfTaps[3].isChecked = true;
            CurrentType = ChatType.Team;
        }

        if (DHMain.playerFunction.GuildInfo == null || DHMain.playerFunction.GuildInfo.guildId == 0)
        {
            cbOfTaps[4].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
        }
        else
        {
            cbOfTaps[4].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[4].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            var o = new Cmd.ChatStatus();
            o.status = 1;
            o.type = 4;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, o);
        }

        // Whatever tab the scene branch chose, the Private tab and type are forced here before the
        // conversation opens.
        cbOfTaps[0].isChecked = true;
        currentType = ChatType.Private;
        OpenPrivateDetail(pInfo);
    }

    /// <summary>
    /// Opens the window on the Guild page; it is ignored if the window is already open. A player
    /// without a guild gets the window closed again at once.
    /// </summary>
    public void OnOpenWithUnionChat()
    {
        if (root.gameObject.activeSelf)
        {
            return;
        }

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_CHAT);
        setBagInwhitchWindow();
        root.gameObject.SetActive(true);
        CheckAllNewState();
        DisableTradeChannel();
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            cbOfTaps[3].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
            cbOfTaps[0].isChecked = true;
            CurrentType = ChatType.Private;
        }
        else
        {
            cbOfTaps[3].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[3].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            cbOfTaps[3].isChecked = true;
            CurrentType = ChatType.Team;
        }

        if (DHMain.playerFunction.GuildInfo == null || DHMain.playerFunction.GuildInfo.guildId == 0)
        {
            cbOfTaps[4].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
            OnClosed();
        }
        else
        {
            cbOfTaps[4].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[4].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            var pInfo = new Cmd.ChatStatus();
            pInfo.status = 1;
            pInfo.type = 4;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, pInfo);
            // The custom-open flag is set before the Guild tab is checked one frame later;
            // OnClosed clears it.
            isOpenWithCustom = true;
            StartCoroutine(OpenGuildPage());
        }
    }

    /// <summary>
    /// Checks the Guild tab one frame after the window is activated.
    /// </summary>
    private IEnumerator OpenGuildPage()
    {
        yield return null;
        cbOfTaps[4].isChecked = true;
    }

    /// <summary>
    /// Opens the window on the System page, with the same tab setup as OnOpenWithUnionChat; it is
    /// ignored if the window is already open.
    /// </summary>
    public void OnOpenWithSystem()
    {
        if (root.gameObject.activeSelf)
        {
            return;
        }

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_CHAT);
        setBagInwhitchWindow();
        root.gameObject.SetActive(true);
        CheckAllNewState();
        DisableTradeChannel();
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            cbOfTaps[3].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
            cbOfTaps[0].isChecked = true;
            CurrentType = ChatType.Private;
        }
        else
        {
            cbOfTaps[3].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[3].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            cbOfTaps[3].isChecked = true;
            CurrentType = ChatType.Team;
        }

        if (DHMain.playerFunction.GuildInfo == null || DHMain.playerFunction.GuildInfo.guildId == 0)
        {
            cbOfTaps[4].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
            OnClosed();
        }
        else
        {
            cbOfTaps[4].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[4].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            isOpenWithCustom = true;
            StartCoroutine(OpenSystemPage());
        }
    }

    /// <summary>
    /// Every open method greys out the Trade tab and disables its collider, so it cannot be
    /// clicked.
    /// </summary>
    private void DisableTradeChannel()
    {
        cbOfTaps[2].collider.enabled = false;
        DHUtils.setColorWidgetsInChildren(cbOfTaps[2].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
    }

    /// <summary>
    /// Checks the System tab one frame after the window is activated.
    /// </summary>
    private IEnumerator OpenSystemPage()
    {
        yield return null;
        cbOfTaps[5].isChecked = true;
    }

    public ChatType CurrentType
    {
        get { return currentType; }
        set { currentType = value; }
    }

    private void activePagePrivate()
    {
    }

    /// <summary>
    /// Handles an incoming chat message while the window is open. A message for the current
    /// non-private channel becomes a row. In a private conversation, only messages from that player
    /// are added. On the conversation list, the list is rebuilt. Messages for any other channel
    /// only update that channel's badge.
    /// </summary>
    private void addNewMsg(Cmd.ChatReceive pInfo)
    {
        if (!root.gameObject.activeSelf || pInfo.characterShow == null)
        {
            return;
        }

        if (pInfo.type == (int)currentType)
        {
            if (currentType != ChatType.Private)
            {
                var msg = new DHSocialDataController.ChatMsg();
                msg.isMy = pInfo.characterShow.cid == DHMain.playerFunction.cid;
                msg.msg = pInfo;
                // Rows are created only while fewer than ten exist; later messages just join
                // currentChatMsgList, which the common-chat helper's callbacks read.
                if (currentInstanceChatMsgItems.Count < 10)
                {
                    createNewMsgItem(msg);
                }

                currentChatMsgList.Add(msg);
                StartCoroutine("delayCheckIfNeedScrollToBottom");
                // The channel is on screen, so its unread count is cleared at once.
                DHSocialDataController.instance.clearChatDataCountByType(currentType);
                return;
            }

            if (currentType == ChatType.Private)
            {
                if (isOpenPrivateDetail)
                {
                    if (currentPrivateCharacterShow.cid == pInfo.characterShow.cid)
                    {
                        var msg2 = new DHSocialDataController.ChatMsg();
                        msg2.isMy = pInfo.characterShow.teamId == DHMain.playerFunction.cid;
                        msg2.msg = pInfo;
                        if (currentInstanceChatMsgItems.Count < 10)
                        {
                            createNewMsgItem(msg2);
                        }

                        currentChatMsgList.Add(msg2);
                        StartCoroutine("delayCheckIfNeedScrollToBottom");

                        // Unread messages from the open conversation's player are cleared, and the
                        // badges are recomputed.
                        DHSocialDataController.instance.clearChatDataCountByTypeWithCid(ChatType.Private,
                            currentPrivateCharacterShow.cid);
                        CheckAllNewState();
                        return;
                    }

                    // A message from a different player while one conversation is open only
                    // refreshes the badges.
                    CheckAllNewState();
                    return;
                }

                CheckAllNewState();
                // On the conversation list, the whole list is rebuilt so the sender's row shows
                // the new message and count.
                refreshPrivatePage();
                return;
            }
        }
        else
        {
            // For example, a World message (type 0) arriving while Team is shown updates the World
            // badge from the store's count.
            var tp = castChatType(pInfo.type);
            setNewCountOfType(tp, DHSocialDataController.instance.getChatDataCountByType(tp));
        }
    }

    /// <summary>
    /// Loaded in Start from PlayerPrefs and saved by OnBlockHelpActivate; read by
    /// executeNewMsgForPrompt through blockWorldHelp.
    /// </summary>
    private bool mBlockWorldHelp;

    public bool blockWorldHelp
    {
        get { return mBlockWorldHelp; }
    }

    public UICheckbox checkboxWorldHelp;

    /// <summary>
    /// Realtime of the last SOS sent; CallSOS compares against it, and the buy-help reply sets it
    /// to -1.
    /// </summary>
    private float mPreSOSTime;

    /// <summary>
    /// Sends an SOS world-help message and returns true, but only in battle and at least 15 seconds
    /// after the previous one; otherwise it returns false without sending.
    /// </summary>
    public bool CallSOS()
    {
        if (DHMain.currentSceneType != DHSceneType.eBattle)
        {
            return false;
        }

        // For example, after an SOS at 100.0 s, a call at 110.0 s is refused and one at 115.0 s is
        // sent.
        if (Time.realtimeSinceStartup - mPreSOSTime < 15f)
        {
            return false;
        }

        mPreSOSTime = Time.realtimeSinceStartup;
        var info = new Cmd.ChatSend();
        // The text is the [SOS] tag, the radar map's scene name or else the current scene's name,
        // and the localized difficulty in brackets.
        info.msg = "[SOS] " + (DHRadarMap.Self != null ? DHRadarMap.Self.m_sceneName.text : DHMain.currentScene.SceneName) +
                   "[" + Localization.GetValue("DIFFICULTY_" + DHMain.roomDefficulty) + "]";
        info.type = (int)ChatType.WorldHelp;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_REQ_SEND_MSG, info);
        return true;
    }

    /// <summary>
    /// Price from a refused help request, kept while the purchase query is open.
    /// </summary>
    private Cmd.Price priceOfBuyHelpCount;
    private int currentHelpCount;
    /// <summary>
    /// Purchase amount, reset to 10 by the constructor and by each refused help reply.
    /// </summary>
    private int currentBuyHelpCount;

    /// <summary>
    /// Sent when the purchase query is confirmed. The reply in NetWorkMsgProc closes this waiting
    /// window and, on success, resends the SOS.
    /// </summary>
    private void OnConfirmBuyHelpCount()
    {
        DHUtils.OpenHalfWaitingWindow(string.Empty);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_REQ_BUY_HELP_COUNT, 0);
    }

    /// <summary>
    /// Sends the typed message to the current channel, or to the open conversation's player, and
    /// then empties the input and preview.
    /// </summary>
    private void OnSubmit()
    {
        string content = input.text;
        // Text made only of symbols, or empty text, is discarded and the input cleared without
        // sending.
        if (string.IsNullOrEmpty(DHUtils.RemoveAllSymbols(content)))
        {
            this.input.text = string.Empty;
            return;
        }

        if (currentType == ChatType.World || currentType == ChatType.Guild)
        {
            // World and Guild sends need three seconds between them; for example, a send at 10.0 s
            // blocks another until 13.0 s. Other channels are not limited.
            if (Time.realtimeSinceStartup - preSendTime < 3f)
            {
                DHUtils.showHallWarning(transform.parent, new Vector3(0f, 0f, -100f),
                    Localization.instance.Get("Chat_Send_Time_Error"),
                    Color.black,
                    2f);
                return;
            }

            preSendTime = Time.realtimeSinceStartup;
        }

        if (DHUtils.CheckIfSOSContent(content))
        {
            // A typed [SOS] tag becomes plain SOS, so only CallSOS produces the tagged form that
            // the prompt code replaces.
            content = content.Replace("[SOS]", "SOS");
        }

        // Only single-conversation mode sends with destCid. On the private list without a
        // conversation, the message goes out as type Private with no target.
        if (currentType == ChatType.Private && isOpenPrivateDetail)
        {
            var info = new Cmd.ChatSend();
            info.destCid = currentPrivateCharacterShow.cid;
            info.msg = content;
            info.type = (int)ChatType.Private;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_REQ_SEND_MSG, info);
        }
        else
        {
            var info = new Cmd.ChatSend();
            info.msg = content;
            info.type = (int)currentType;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_REQ_SEND_MSG, info);
        }

        input.text = string.Empty;
        inputShowLabel.text = string.Empty;
    }

    /// <summary>
    /// Opens the window from the normal entry point: it records the window state, refreshes badges,
    /// sets up the tabs and then opens the chosen default page.
    /// </summary>
    public void OnOpened()
    {
        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_CHAT);
        setBagInwhitchWindow();
        root.gameObject.SetActive(true);
        CheckAllNewState();
        DisableTradeChannel();
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            cbOfTaps[3].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
            // In town the Team tab is disabled and World opens by default, with tab 1 checked for
            // World; elsewhere Team opens by default.
            cbOfTaps[1].isChecked = true;
            CurrentType = ChatType.World;
        }
        else
        {
            cbOfTaps[3].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[3].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[3].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            cbOfTaps[3].isChecked = true;
            CurrentType = ChatType.Team;
        }

        if (DHMain.playerFunction.GuildInfo == null || DHMain.playerFunction.GuildInfo.guildId == 0)
        {
            cbOfTaps[4].collider.enabled = false;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(0.5f, 0.5f, 0.5f, 1f));
        }
        else
        {
            cbOfTaps[4].collider.enabled = true;
            DHUtils.setColorWidgetsInChildren(cbOfTaps[4].gameObject, new Color(1f, 1f, 1f, 1f));
            DHUtils.setColorWidgetsInChildren<UILabel>(cbOfTaps[4].gameObject,
                DHUtils.parColorFromInt255(new Vector4(231f, 175f, 108f, 255f)));
            // Status 1 is reported for type 4, Guild, only when the player belongs to a guild.
            var pInfo = new Cmd.ChatStatus();
            pInfo.status = 1;
            pInfo.type = 4;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_MSG_CHAT_RSP_STATUS, pInfo);
        }

        Open(CurrentType);
    }

    /// <summary>
    /// Saves the setting as 1 or 0 under the same PlayerPrefs key that Start reads.
    /// </summary>
    private void OnBlockHelpActivate(bool isActive)
    {
        mBlockWorldHelp = isActive;
        PlayerPrefs.SetInt("CHAT_BLOCK_WORLD_HELP", isActive ? 1 : 0);
    }
}
