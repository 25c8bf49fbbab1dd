/*
 * Turns social and battle events into timed popup notices on an NGUI panel: friend requests, trade
 * and guild requests, guild messages, battle invites, PK results, kick votes, AI cool-down offers
 * and several announcement or countdown boxes. Each popup is a clone of templateSelectedMsg placed
 * under the template's parent at its own z offset. It is configured through DHSocialPopupItemCtr
 * with the names of this class's button handlers, and paired with a DHMain.m_timerManager timer
 * that closes it or moves on. Queued kinds keep a capped list plus a current entry and object, and
 * their showNew… method serves as both timer callback and button follow-up: it stops its own
 * timer, destroys the current popup and pops the next entry. Messenger listeners registered in
 * OnEnable feed four queues, public delegate… methods feed the rest, and OnLevelWasLoaded tears
 * most popups down when a scene loads.
 */
using System;
using System.Collections.Generic;
using DHScripts;
using UnityEngine;

/// <summary>
/// Start publishes this component through the static instance field. Every popup it spawns is a
/// sibling of templateSelectedMsg, so that template must be assigned before any show method runs.
/// </summary>
public class DHSocialPopupWindowCtr : MonoBehaviour
{
    /// <summary>
    /// Lifetime in seconds of the kick-vote popup; it is cast to int for the on-screen countdown
    /// and passed unchanged to the auto-cancel timer.
    /// </summary>
    const float _BATTLE_KICK_OBJECT_NOTICE_TIME = 10;
    const float _AI_COOL_OBJECT_NOTICE_TIME = 10;
    /// <summary>
    /// Price sent with the AI cool-down purchase, and the amount checked against the player's funds
    /// before anything is sent.
    /// </summary>
    const int _AI_COOL_MONEY = 100;
    /// <summary>
    /// Non-null while a kick-vote popup exists; delegateShowBattleNotice refuses a second vote
    /// until Unity reports this object destroyed.
    /// </summary>
    GameObject curBattleKickNotifyObject;

    /// <summary>
    /// Character whose kick is being voted on; its cid is copied into the BattleReplyKick sent by
    /// both answers.
    /// </summary>
    Cmd.CharacterShow curBattleKickChar;

    GameObject curAICoolNoticeObject;

    /// <summary>
    /// Animation spawned beside the hook button when the AI cool-down purchase is sent;
    /// delegateConsumePrice destroys it when the matching response arrives.
    /// </summary>
    GameObject aiCoolAnimObj;
    const float _TEAM_MISSION_OBJECT_NOTICE_TIME = 10;

    GameObject curTeamMissionNoticeObject;

    /// <summary>
    /// Queue caps. The friend, guild-apply and guild-message queues evict their last entry to make
    /// room, while the trade queue drops the incoming notice instead.
    /// </summary>
    const int MAX_MSG_BY_ADD_FRIENDS = 5;
    const int MAX_MSG_BY_TRADE_NOTICE = 5;
    const int MAX_MSG_BY_UNION_APPLY_NOTICE = 5;
    const int MAX_MSG_BY_UNION_COMMON_NOTICE = 5;

    /// <summary>
    /// Seconds each popup of a queued kind stays before its timer advances to the next entry; trade
    /// uses only the time left since arrival, see showNewTradeRequest.
    /// </summary>
    const float _ADD_FRIEND_VALID = 10;
    const float _TRADE_VALID = 15;
    const float _UNION_APPLY_VALID = 10;
    const float _UNION_MSG_VALID = 5;
    /// <summary>
    /// Seconds the half-waiting window stays open after the user joins a battle invite.
    /// </summary>
    const float _BATTLE_INVITE_WAITING_TIME = 5;

    /// <summary>
    /// Shows the kick vote only in a battle scene, only for a non-null character, and only when no
    /// kick popup exists. The timer calls cancleBattleKickNotice after 10 seconds, so a vote left
    /// unanswered is sent as a refusal (agree = 0).
    /// </summary>
    public void delegateShowBattleNotice(Cmd.CharacterShow pCs)
    {
        if (curBattleKickNotifyObject != null)
            return;
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        if (pCs == null)
            return;
        curBattleKickChar = pCs;

        // Same clone-and-place steps as CreateMsgItem, here at z -200.
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, -200);
        curBattleKickNotifyObject = msgObject;

        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        // Handler names are passed as strings and match methods of this class. Renaming one of
        // those methods breaks the button without a compile error.
        ctr.setBattleKickFriendRequest(pCs.name, (int)_BATTLE_KICK_OBJECT_NOTICE_TIME, this.gameObject, "confimBattleKickNotice", "cancleBattleKickNotice");

        DHMain.m_timerManager.StartTimer(cancleBattleKickNotice, _BATTLE_KICK_OBJECT_NOTICE_TIME);
    }

    /// <summary>
    /// Votes agree = 1 for the stored character, then removes the popup and its timer.
    /// </summary>
    void confimBattleKickNotice()
    {
        if (curBattleKickChar != null)
        {
            Cmd.BattleReplyKick req = new Cmd.BattleReplyKick();
            req.cid = curBattleKickChar.cid;
            req.agree = 1;
            DHMain.App.SendNetworkMsg<Cmd.BattleReplyKick>(MsgNode.E_CMD.BATTLE_REPLY_KICK, req);
        }
        DestoryBattleKickNotice();
    }

    void cancleBattleKickNotice()
    {
        if (curBattleKickChar != null)
        {
            Cmd.BattleReplyKick req = new Cmd.BattleReplyKick();
            req.cid = curBattleKickChar.cid;
            req.agree = 0;
            DHMain.App.SendNetworkMsg<Cmd.BattleReplyKick>(MsgNode.E_CMD.BATTLE_REPLY_KICK, req);
        }
        DestoryBattleKickNotice();
    }

    /// <summary>
    /// The timer is stopped first so the auto-cancel cannot send a second reply after the user has
    /// answered. Destroy takes effect at the end of the frame; after that, the Unity null check on
    /// curBattleKickNotifyObject lets a new vote open.
    /// </summary>
    void DestoryBattleKickNotice()
    {
        DHMain.m_timerManager.StopTimer(cancleBattleKickNotice);
        Destroy(curBattleKickNotifyObject);
    }

    /// <summary>
    /// Same single-instance and battle-scene guards as the kick vote, placed at z -150. If the user
    /// does nothing, the timer closes the offer after 10 seconds without sending any request.
    /// </summary>
    public void delegateShowAiCoolNotice()
    {
        if (curAICoolNoticeObject != null)
            return;
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, -150);
        curAICoolNoticeObject = msgObject;

        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setBattleAICoolRequest(_AI_COOL_MONEY, (int)_AI_COOL_OBJECT_NOTICE_TIME, this.gameObject, "confimBattleAiCool", "cancleBattleAiCool");

        DHMain.m_timerManager.StartTimer(cancleBattleAiCool, _AI_COOL_OBJECT_NOTICE_TIME);
    }

    /// <summary>
    /// It spends only when DHBagUtils.OpenGoldNotEnoughTip(_AI_COOL_MONEY, 1) returns false: it
    /// spawns the animation, sends a SystemConsumePrice of 100 with eventId 17 and priceType 1, and
    /// subscribes delegateConsumePrice for the answer. Both branches end in cancleBattleAiCool,
    /// which closes the offer.
    /// </summary>
    void confimBattleAiCool()
    {
        if (!DHBagUtils.OpenGoldNotEnoughTip(_AI_COOL_MONEY, 1))
        {
            aiCoolAnimObj = Instantiate(Resources.Load("Prefabs/ui/other/Anim")) as GameObject;
            aiCoolAnimObj.transform.parent = DHBattleHookBtn.Self.transform.parent;
            aiCoolAnimObj.transform.localScale = Vector3.one;
            // After parenting to the button's parent, the world position is copied from the hook
            // button with z one unit smaller.
            aiCoolAnimObj.transform.position = new Vector3(DHBattleHookBtn.Self.transform.position.x, DHBattleHookBtn.Self.transform.position.y, DHBattleHookBtn.Self.transform.position.z - 1);

            Cmd.SystemConsumePrice req = new Cmd.SystemConsumePrice();
            req.eventId = 17;
            req.price = _AI_COOL_MONEY;
            req.priceType = 1;
            DHMain.App.SendNetworkMsg<Cmd.SystemConsumePrice>(MsgNode.E_CMD.SYSTEM_CONSUME_PRICE_REQ, req);

            // delegateConsumePrice unsubscribes itself, so each purchase adds one listener that
            // handles one response.
            Messenger.AddListener<Cmd.SystemRspForConsumePrice>("DELEGATE_NAME_CONSUME_PRICE_RESULT", delegateConsumePrice);

            cancleBattleAiCool();
        }
        else
            cancleBattleAiCool();
    }

    /// <summary>
    /// Shared close path for the timer, both offer buttons, the confirm handler and scene loads. It
    /// stops the timer so a manual close does not leave the timer pending.
    /// </summary>
    void cancleBattleAiCool()
    {
        DHMain.m_timerManager.StopTimer(cancleBattleAiCool);
        Destroy(curAICoolNoticeObject);
    }

    /// <summary>
    /// The listener is removed before the eventId check, so the first response on this channel ends
    /// the subscription whatever its eventId. Only eventId 17 goes on to remove the animation and
    /// report.
    /// </summary>
    void delegateConsumePrice(Cmd.SystemRspForConsumePrice instance)
    {
        Messenger.RemoveListener<Cmd.SystemRspForConsumePrice>("DELEGATE_NAME_CONSUME_PRICE_RESULT", delegateConsumePrice);

        if (instance.eventId != 17)
            return;

        if (aiCoolAnimObj != null)
            Destroy(aiCoolAnimObj);

        // Every branch here reports through a broadcast or a fade-out popup. Code 266 broadcasts
        // DELEGATE_NAME_CUSTOM_COOL_DOWN_AI, code 233 shows the text keyed "233", and any other
        // code or a null msg shows AI_ONHOOK_VALID_COOL_Fail.
        if (instance.msg != null)
        {
            if (instance.msg.code == 266)//调用过于频繁
            {
                Messenger.Broadcast("DELEGATE_NAME_CUSTOM_COOL_DOWN_AI");
            }
            else if (instance.msg.code == 233)
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("233"));
            }
            else
            {
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("AI_ONHOOK_VALID_COOL_Fail"));
            }
        }
        else
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("AI_ONHOOK_VALID_COOL_Fail"));
        }
    }

    /// <summary>
    /// Battle-only, single-instance notice at z -160 (-200 + 40) with a single handler. The timer
    /// and that handler both end in cancleTeamMissionNotify.
    /// </summary>
    public void delegateShowTeamMissionNotice()
    {
        if (curTeamMissionNoticeObject != null)
            return;
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, -200 + 40);
        curTeamMissionNoticeObject = msgObject;

        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setTeamMissionNotice((int)_TEAM_MISSION_OBJECT_NOTICE_TIME, this.gameObject, "cancleTeamMissionNotify");

        DHMain.m_timerManager.StartTimer(cancleTeamMissionNotify, _TEAM_MISSION_OBJECT_NOTICE_TIME);
    }

    /// <summary>
    /// DestroyImmediate plus clearing the field lets a new team-mission notice open within the same
    /// frame.
    /// </summary>
    void cancleTeamMissionNotify()
    {
        if (curTeamMissionNoticeObject != null)
            DestroyImmediate(curTeamMissionNoticeObject);
        curTeamMissionNoticeObject = null;
    }

    /// <summary>
    /// Set in Start; other code reaches this component through it.
    /// </summary>
    public static DHSocialPopupWindowCtr instance;
    /// <summary>
    /// Pending entries for each queued kind. Index 0 is always the next one shown.
    /// </summary>
    List<Cmd.AttentionMessageByAddFriend> allAttentionMsgByAddFriends = new List<Cmd.AttentionMessageByAddFriend>();
    List<Cmd.TradeLaunchNotice> allTradeLanuchNotices = new List<Cmd.TradeLaunchNotice>();
    /// <summary>
    /// Arrival time (Time.realtimeSinceStartup) per trade sender cid, at most one per cid. It is
    /// used to shorten or skip stale trade requests and to spot repeat requests from a sender still
    /// queued.
    /// </summary>
    Dictionary<long, float> allTradeLanuchNoticesTimes = new Dictionary<long, float>();
    List<Cmd.CharacterShow> allUnionAppliers = new List<Cmd.CharacterShow>();
    List<Cmd.GuildMsgRsp> allUnionMsgRsp = new List<Cmd.GuildMsgRsp>();

    /// <summary>
    /// Hidden prototype popup; every notice is a clone of it, parented to the same parent.
    /// </summary>
    public GameObject templateSelectedMsg;

    /// <summary>
    /// Entry on screen and its popup object for friend requests; the same pairing follows for
    /// trades, guild applicants and guild messages. A null object is how the enqueue methods decide
    /// to show a new entry at once.
    /// </summary>
    Cmd.AttentionMessageByAddFriend curAttentionMsgByAddFriend;
    GameObject curAttentionMsgObject;

    Cmd.TradeLaunchNotice curTradeLanuchNotice;
    GameObject curTradeLanuchObject;

    Cmd.CharacterShow curUnionApplier;
    GameObject curUnionApplyNoticeObject;

    Cmd.GuildMsgRsp curMsgRsp;
    GameObject curUnionCommonNoticeObject;

    Cmd.BattleInviteInfo curBattleInviteInfo;
    GameObject curBattleInviteNoticeObject;
    /// <summary>
    /// An invite older than this many whole seconds, counted from its sender's latest invite, is
    /// discarded without being shown.
    /// </summary>
    const float _BATTLE_INVITE_VALID = 20;
    List<Cmd.BattleInviteInfo> allBattleInviteInfos = new List<Cmd.BattleInviteInfo>();
    /// <summary>
    /// Latest invite time per sender cid. A repeat invite overwrites it, and entries are never
    /// removed here, so every queued invite has a time when showNewBattleInviteInfo looks it up.
    /// </summary>
    Dictionary<long, float> allBattleInviteValidTimes = new Dictionary<long, float>();
    const float _PK_NOTIFY_VALID = 10;
    /// <summary>
    /// PK result waiting or on screen. The next field holds the cid of the result last shown (0 for
    /// none), and showPKNotifyResult compares the two to tell a fresh result from the timer
    /// expiring on the same one.
    /// </summary>
    Cmd.NotifyPkResult curNotifyPkResult;
    long m_CurShowNotifyPkResultCid;
    GameObject curPKResultNoticeObject;

    GameObject curBossroomEnterNotifyObject;

    GameObject curEnterBattleNotEnoughAcPointObject;

    GameObject curStallSomeoneBuyNotifyObj;

    GameObject curPortalCountDown;

    GameObject curFriendShipFullNotifyObject;
    /// <summary>
    /// cid of the player named in the friendship-full popup; confimFriendShipAndIntoBattle invites
    /// this cid.
    /// </summary>
    long currentHelpFriendShipCid = 0;

    GameObject curHeroBattleBeginNotifyObject;

    GameObject curWorldBossBeginNotifyObject;

    /// <summary>
    /// Hides the template so only clones are visible, then publishes this component.
    /// </summary>
    void Start()
    {
        NGUITools.SetActive(templateSelectedMsg, false);
        instance = this;
    }

    /// <summary>
    /// Feeds a sample method-1 request through executeMsgByAddFriend to exercise the friend queue
    /// path.
    /// </summary>
    void test()
    {
        Cmd.AttentionMessageByAddFriend info = new Cmd.AttentionMessageByAddFriend();
        info.name = "hhh";
        info.cid = 0;
        info.method = 1;
        executeMsgByAddFriend(info);
    }

    /// <summary>
    /// Subscribes the four queue feeders and marks each event name permanent with Messenger.
    /// OnDisable removes the same four handlers, so the two lists must be kept in step.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<Cmd.AttentionMessageByAddFriend>("DelegateNewFriendAdded", executeMsgByAddFriend);
        Messenger.MarkAsPermanent("DelegateNewFriendAdded");

        Messenger.AddListener<Cmd.TradeLaunchNotice>("DelegateTradeLanuchNotice", delegateTradeLanuchNotice);
        Messenger.MarkAsPermanent("DelegateTradeLanuchNotice");

        Messenger.AddListener<Cmd.GuildMemberReturn>("DelegateNewUnionApplierNotice", delegateNewUnionApplierNotice);
        Messenger.MarkAsPermanent("DelegateNewUnionApplierNotice");

        Messenger.AddListener<Cmd.GuildMsgRsp>("DelegateRspCommonMsg", delegateNewUnionCommonMsg);
        Messenger.MarkAsPermanent("DelegateRspCommonMsg");

    }

    void OnDisable()
    {
        Messenger.RemoveListener<Cmd.AttentionMessageByAddFriend>("DelegateNewFriendAdded", executeMsgByAddFriend);

        Messenger.RemoveListener<Cmd.TradeLaunchNotice>("DelegateTradeLanuchNotice", delegateTradeLanuchNotice);

        Messenger.RemoveListener<Cmd.GuildMemberReturn>("DelegateNewUnionApplierNotice", delegateNewUnionApplierNotice);

        Messenger.RemoveListener<Cmd.GuildMsgRsp>("DelegateRspCommonMsg", delegateNewUnionCommonMsg);
    }

    /// <summary>
    /// On any scene load, this clears invites, friend requests and trades, and closes the AI offer,
    /// team-mission, friendship, hero-battle and world-boss popups. Guild queues, PK results, kick
    /// votes and the countdown, stall and portal popups are left as they are.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        clearAllBattleInvite();
        clearAllFriendRequest();
        clearAllTradeNotice();
        cancleBattleAiCool();
        cancleTeamMissionNotify();
        cancleFriendShipNotify();
        cancleHeroBattleBeginNotify();
        cancleWorldBossBeginNotity();
    }

    /// <summary>
    /// Clones the template under its parent at local z, writes the clone into refObj and returns
    /// its DHSocialPopupItemCtr, so callers pass in the field that tracks that popup. It does not
    /// destroy whatever refObj held before; callers close the old popup first.
    /// </summary>
    public DHSocialPopupItemCtr CreateMsgItem(ref GameObject refObj, float z)
    {
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, z);
        refObj = msgObject;
        return msgObject.GetComponent<DHSocialPopupItemCtr>();
    }

    #region 只提醒用弹出对话框
    /// <summary>
    /// Serves as both the timer callback and the button follow-up for friend requests. It always
    /// stops its timer, closes the current popup and clears the current entry, so every call moves
    /// on; outside town it stops there and leaves the queue untouched. Otherwise it pops index 0
    /// and shows it for _ADD_FRIEND_VALID seconds, after which the timer calls it again for the
    /// next entry.
    /// </summary>
    void showNewAttentionMsg()
    {
        // Stopping first means a button press does not leave the earlier timer pending alongside
        // the one started below.
        DHMain.m_timerManager.StopTimer(showNewAttentionMsg);
        if (curAttentionMsgObject != null)
            DestroyImmediate(curAttentionMsgObject);
        curAttentionMsgObject = null;
        curAttentionMsgByAddFriend = null;
        if (DHMain.currentSceneType != DHSceneType.eTown)
            return;
        if (allAttentionMsgByAddFriends.Count <= 0)
            return;
        curAttentionMsgByAddFriend = allAttentionMsgByAddFriends[0];
        allAttentionMsgByAddFriends.RemoveAt(0);
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, -40);
        curAttentionMsgObject = msgObject;
        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setAddFriendRequest(curAttentionMsgByAddFriend.name, this.gameObject, "confirmAddFriend", "cancleAddFriend");
        //默认两个询问框之间隔10秒的时间,需要保证在滚动的时候展示
        DHMain.m_timerManager.StartTimer(showNewAttentionMsg, _ADD_FRIEND_VALID);
    }

    /// <summary>
    /// Same advance pattern, but this one also waits while the bag is in trade-window mode. A
    /// notice's countdown is whatever remains of _TRADE_VALID since it arrived: queued at realtime
    /// 100 and reached at 106, the delay is 6, so the popup and timer get (int)(15 - 6) = 9
    /// seconds. At 15 or more the notice is dropped, and the method reschedules itself in 0.1
    /// seconds to try the next one.
    /// </summary>
    void showNewTradeRequest()
    {
        DHMain.m_timerManager.StopTimer(showNewTradeRequest);
        if (curTradeLanuchObject != null) 
            DestroyImmediate(curTradeLanuchObject);
        curTradeLanuchObject = null;
        curTradeLanuchNotice = null;
        // The scene and trade-mode checks come after the close, so leaving town hides the popup
        // but keeps the queued notices.
        if (DHMain.currentSceneType != DHSceneType.eTown)
            return;
        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_TRADE)
            return;
        if (allTradeLanuchNotices.Count <= 0)
            return;
        curTradeLanuchNotice = allTradeLanuchNotices[0];
        allTradeLanuchNotices.RemoveAt(0);
        // The time entry is removed together with the list entry, so a later notice from the same
        // cid is queued as new instead of only refreshing a time.
        float startTime = allTradeLanuchNoticesTimes[curTradeLanuchNotice.characterShow.cid];
        allTradeLanuchNoticesTimes.Remove(curTradeLanuchNotice.characterShow.cid);
        float delayTime = Time.realtimeSinceStartup - startTime;
        if (delayTime >= _TRADE_VALID)
        {
            DHMain.m_timerManager.StartTimer(showNewTradeRequest, 0.1f);
            return;
        }
        int tempValid = (int)(_TRADE_VALID - delayTime);
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, -2000 + 990);
        curTradeLanuchObject = msgObject;
        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setAddTradeRequest(tempValid, curTradeLanuchNotice.characterShow.name, this.gameObject, "confimTradeRequest", "cancleTradeRequest");
        DHMain.m_timerManager.StartTimer(showNewTradeRequest, tempValid);
    }

    /// <summary>
    /// Same advance pattern for guild applicants, placed at z 0 and shown for _UNION_APPLY_VALID
    /// seconds, in town only.
    /// </summary>
    void showNewUnionApplyRequest()
    {
        DHMain.m_timerManager.StopTimer(showNewUnionApplyRequest);
        if (curUnionApplyNoticeObject != null) 
            DestroyImmediate(curUnionApplyNoticeObject);
        curUnionApplyNoticeObject = null;
        curUnionApplier = null;
        if (DHMain.currentSceneType != DHSceneType.eTown)
            return;
        if (allUnionAppliers.Count <= 0)
            return;
        curUnionApplier = allUnionAppliers[0];
        allUnionAppliers.RemoveAt(0);
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = Vector3.zero;
        curUnionApplyNoticeObject = msgObject;
        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setNoticeUnionApplierRequest(curUnionApplier.name, this.gameObject, "confirmAgreeUnionApplier", "cancleAgreeUnionApplier");
        DHMain.m_timerManager.StartTimer(showNewUnionApplyRequest, _UNION_APPLY_VALID);
    }

    /// <summary>
    /// There is no scene check here, so guild messages show in any scene, each for _UNION_MSG_VALID
    /// seconds. curUnionCommonNoticeObject alone decides whether a new message shows at once.
    /// </summary>
    void showUnionCommonMsg()
    {
        DHMain.m_timerManager.StopTimer(showUnionCommonMsg);
        if (curUnionCommonNoticeObject != null)
        {
            DestroyImmediate(curUnionCommonNoticeObject);
            curUnionCommonNoticeObject = null;
        }
        if (allUnionMsgRsp.Count <= 0)
            return;
        curMsgRsp = allUnionMsgRsp[0];
        allUnionMsgRsp.RemoveAt(0);
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = Vector3.zero;
        curUnionCommonNoticeObject = msgObject;
        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setCommonUnionNotice(curMsgRsp.msg.msg, this.gameObject, "CommfirmUnionMsg", "CancleUnionMsg");
        DHMain.m_timerManager.StartTimer(showUnionCommonMsg, _UNION_MSG_VALID);
    }

    /// <summary>
    /// Both buttons only advance to the next guild message.
    /// </summary>
    void CommfirmUnionMsg()
    {
        showUnionCommonMsg();
    }

    void CancleUnionMsg()
    {
        showUnionCommonMsg();
    }

    /// <summary>
    /// Any open query window is closed first, since wannaConfimBattleInvite may have opened one for
    /// the invite being replaced. The rest follows the same stop, close and pop pattern, town only.
    /// </summary>
    public void showNewBattleInviteInfo()
    {
        DHUtils.CloseQueryWindow();
        DHMain.m_timerManager.StopTimer(showNewBattleInviteInfo);
        if (curBattleInviteNoticeObject != null)
            DestroyImmediate(curBattleInviteNoticeObject);
        curBattleInviteNoticeObject = null;
        curBattleInviteInfo = null;
        if (DHMain.currentSceneType != DHSceneType.eTown)
            return;
        int delayTime = 0;
        // Pops invites until one is young enough, with ages truncated to whole seconds. For
        // example, an invite stamped at 50.0 and reached at 71.5 has delay 21 > 20 and is
        // discarded; reached at 70.9, the delay is 20, which passes, and the popup gets 20 - 20 =
        // 0 seconds.
        do
        {
            delayTime = 0;
            if (allBattleInviteInfos.Count <= 0)
                return;
            curBattleInviteInfo = allBattleInviteInfos[0];
            allBattleInviteInfos.RemoveAt(0);
            delayTime = (int)(Time.realtimeSinceStartup - allBattleInviteValidTimes[curBattleInviteInfo.characterShow.cid]);
        }
        while (delayTime > _BATTLE_INVITE_VALID);//过期时间20秒
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        // z -1020 (-2000 + 980).
        msgObject.transform.localPosition = new Vector3(0, 0, -2000 + 980);
        curBattleInviteNoticeObject = msgObject;
        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        // The countdown and the timer both use the remaining whole seconds, 20 - delay.
        ctr.setBattleInviteRequest(curBattleInviteInfo.characterShow.name, curBattleInviteInfo.instanceName, (int)_BATTLE_INVITE_VALID - delayTime, this.gameObject, "wannaConfimBattleInvite", "cancleBattleInvite");
        DHMain.m_timerManager.StartTimer(showNewBattleInviteInfo, _BATTLE_INVITE_VALID - delayTime);
    }

    /// <summary>
    /// The PK popup is tracked by cid rather than by a queue. For example, a result from cid 7
    /// arrives while the tracker is 0, so it is shown and the tracker becomes 7. When the 10-second
    /// timer calls back with the same result still set, the cids match, so both are reset and the
    /// popup stays closed. A new result from the same cid while the tracker still holds 7 takes
    /// that same early return.
    /// </summary>
    public void showPKNotifyResult()
    {
        DHMain.m_timerManager.StopTimer(showPKNotifyResult);
        if (curPKResultNoticeObject != null)
            DestroyImmediate(curPKResultNoticeObject);
        curPKResultNoticeObject = null;
        if (DHMain.currentSceneType != DHSceneType.eTown)
            return;
        if (curNotifyPkResult == null)
            return;
        if (curNotifyPkResult.characterShow.cid == m_CurShowNotifyPkResultCid)
        {
            curNotifyPkResult = null;
            m_CurShowNotifyPkResultCid = 0;
            return;
        }
        m_CurShowNotifyPkResultCid = curNotifyPkResult.characterShow.cid;
        GameObject msgObject = Instantiate(templateSelectedMsg) as GameObject;
        NGUITools.SetActive(msgObject, true);
        msgObject.transform.parent = templateSelectedMsg.transform.parent;
        msgObject.transform.localScale = Vector3.one;
        msgObject.transform.localPosition = new Vector3(0, 0, -2000 + 1000);
        curPKResultNoticeObject = msgObject;
        DHSocialPopupItemCtr ctr = msgObject.GetComponent<DHSocialPopupItemCtr>();
        ctr.setPKNotify(curNotifyPkResult, (int)_PK_NOTIFY_VALID, this.gameObject, "confimPKNotify", "canclePKNotify");
        DHMain.m_timerManager.StartTimer(showPKNotifyResult, _PK_NOTIFY_VALID);
    }
    #endregion

    /// <summary>
    /// If the sender's notice is on screen, advancing replaces it; its time entry was already
    /// removed when it was shown. Otherwise the first queued notice with that cid is removed along
    /// with its time entry, and only one match is removed.
    /// </summary>
    public void removeTradeNotice(long pCid)
    {
        if (curTradeLanuchNotice != null && curTradeLanuchNotice.characterShow.cid == pCid)
            showNewTradeRequest();
        else
        {
            for (int i = 0; i < allTradeLanuchNotices.Count; i++)
            {
                if (allTradeLanuchNotices[i].characterShow.cid == pCid)
                {
                    allTradeLanuchNotices.RemoveAt(i);
                    if (allTradeLanuchNoticesTimes.ContainsKey(pCid))
                        allTradeLanuchNoticesTimes.Remove(pCid);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same rule for friend requests: advance if the sender is on screen, else remove the first
    /// queued match.
    /// </summary>
    public void removeFriendRequest(long pCid)
    {
        if (curAttentionMsgByAddFriend != null && curAttentionMsgByAddFriend.cid == pCid)
            showNewAttentionMsg();
        else
        {
            for (int i = 0; i < allAttentionMsgByAddFriends.Count; i++)
            {
                if (allAttentionMsgByAddFriends[i].cid == pCid)
                {
                    allAttentionMsgByAddFriends.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same rule for guild applicants.
    /// </summary>
    public void removeUnionApplier(long pCid)
    {
        if (curUnionApplier != null && curUnionApplier.cid == pCid)
            showNewUnionApplyRequest();
        else
        {
            for (int i = 0; i < allUnionAppliers.Count; i++)
            {
                if (allUnionAppliers[i].cid == pCid)
                {
                    allUnionAppliers.RemoveAt(i);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// allBattleInviteValidTimes is kept, so a later invite from the same cid overwrites its old
    /// time instead of adding a new one.
    /// </summary>
    public void clearAllBattleInvite()
    {//改变场景时清除所有战斗邀请
        DHMain.m_timerManager.StopTimer(showNewBattleInviteInfo);
        if (curBattleInviteNoticeObject != null)
            DestroyImmediate(curBattleInviteNoticeObject);
        curBattleInviteNoticeObject = null;
        curBattleInviteInfo = null;
        allBattleInviteInfos.Clear();
    }

    /// <summary>
    /// Destroy defers removal to the end of the frame and leaves curTradeLanuchObject set. The
    /// Unity null check on that field reports null once the destroy completes, which lets the next
    /// notice open.
    /// </summary>
    void clearAllTradeNotice()
    {
        DHMain.m_timerManager.StopTimer(showNewTradeRequest);
        if (curTradeLanuchObject != null)
            Destroy(curTradeLanuchObject);
        curTradeLanuchNotice = null;
        allTradeLanuchNotices.Clear();
        allTradeLanuchNoticesTimes.Clear();
    }

    void clearAllFriendRequest()
    {
        DHMain.m_timerManager.StopTimer(showNewAttentionMsg);
        if (curAttentionMsgObject != null)
            DestroyImmediate(curAttentionMsgObject);
        curAttentionMsgObject = null;
        curAttentionMsgByAddFriend = null;
        allAttentionMsgByAddFriends.Clear();
    }

    void clearAllUnionAppliers()
    {
        DHMain.m_timerManager.StopTimer(showNewUnionApplyRequest);
        if (curUnionApplyNoticeObject != null)
            DestroyImmediate(curUnionApplyNoticeObject);
        curUnionApplyNoticeObject = null;
        curUnionApplier = null;
        allUnionAppliers.Clear();
    }

    //区分加好友申请和相互是好友的说明
    public void executeMsgByAddFriend(Cmd.AttentionMessageByAddFriend pInfo)
    {
        // Only method 1 from a player who is not yet a friend is queued. Method 1 from an existing
        // friend, and any other method, only post the Chat_System_Both_Friend_Notice prompt with
        // the sender's name.
        if (pInfo.method == 1)
        {
            if (DHSocialDataController.instance.allFriends.ContainsKey(pInfo.cid))//作为朋友做单独提示的情况已经处理
            {
                DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("Chat_System_Both_Friend_Notice"), pInfo.name));
                return;
            }
        }
        else
        {
            DHMain.m_promptManager.AddPrompt(string.Format(Localization.GetValue("Chat_System_Both_Friend_Notice"), pInfo.name));
            return;
        }
        // Eviction, add and Reverse work together like this: with [A, B] queued, adding C gives
        // [A, B, C], and Reverse makes it [C, B, A], so C shows next. Adding D then gives [D, A,
        // B, C]. At five entries the last one is dropped before adding, so the list never exceeds
        // five.
        if (allAttentionMsgByAddFriends.Count >= MAX_MSG_BY_ADD_FRIENDS)//超出数量的通知顶出
            allAttentionMsgByAddFriends.RemoveAt(allAttentionMsgByAddFriends.Count - 1);
        allAttentionMsgByAddFriends.Add(pInfo);
        allAttentionMsgByAddFriends.Reverse();
        // The request is shown at once when nothing is on screen, though outside town it stays
        // queued. When a popup is already showing, the request is also logged as a system message.
        if (curAttentionMsgByAddFriend == null)
            showNewAttentionMsg();
        else
            DHSocialDataController.instance.addSystemMsg_NewFriendRequest(pInfo.cid, pInfo.name);
    }

    /// <summary>
    /// Every notice is logged as a system message first, even when the popup path then drops it:
    /// while the bag is in trade mode, when five are already queued, or when the sender is already
    /// queued.
    /// </summary>
    void delegateTradeLanuchNotice(Cmd.TradeLaunchNotice pInfo)
    {
        DHSocialDataController.instance.addSystemMsg_NewTradeRequest(pInfo.characterShow.cid, pInfo.characterShow.name);
        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_TRADE)
            return;
        if (allTradeLanuchNotices.Count >= MAX_MSG_BY_TRADE_NOTICE)
            return;
        // A repeat request from a sender already queued only refreshes that entry's arrival time.
        if (allTradeLanuchNoticesTimes.ContainsKey(pInfo.characterShow.cid))
        {
            allTradeLanuchNoticesTimes[pInfo.characterShow.cid] = Time.realtimeSinceStartup;
            return;
        }
        allTradeLanuchNotices.Add(pInfo);
        allTradeLanuchNoticesTimes.Add(pInfo.characterShow.cid, Time.realtimeSinceStartup);
        // Reverse brings the new notice to index 0. Its time entry is added in the same step, so
        // the lookup in showNewTradeRequest finds it.
        allTradeLanuchNotices.Reverse();
        if (curTradeLanuchObject == null)
            showNewTradeRequest();
    }

    /// <summary>
    /// Logged as a system message with a trailing 0, then queued with the same evict-add-Reverse
    /// pattern as friend requests; only the CharacterShow is kept.
    /// </summary>
    void delegateNewUnionApplierNotice(Cmd.GuildMemberReturn pInfo)
    {
        DHSocialDataController.instance.addSystemMsg_NewUnionApplier(pInfo.characterShow.cid, pInfo.characterShow.name, 0);
        if (allUnionAppliers.Count >= MAX_MSG_BY_UNION_APPLY_NOTICE)//超出数量的通知顶出
            allUnionAppliers.RemoveAt(allUnionAppliers.Count - 1);
        allUnionAppliers.Add(pInfo.characterShow);
        allUnionAppliers.Reverse();
        if (curUnionApplyNoticeObject == null)
            showNewUnionApplyRequest();
    }

    /// <summary>
    /// Null responses are ignored; otherwise the same five-entry evict-add-Reverse queue applies.
    /// </summary>
    void delegateNewUnionCommonMsg(Cmd.GuildMsgRsp info)
    {
        if (info != null)
        {
            if (allUnionMsgRsp.Count >= MAX_MSG_BY_UNION_COMMON_NOTICE)//超出数量的通知顶出
                allUnionMsgRsp.RemoveAt(allUnionMsgRsp.Count - 1);
            allUnionMsgRsp.Add(info);
            allUnionMsgRsp.Reverse();
            if (curUnionCommonNoticeObject == null)
                showUnionCommonMsg();
        }
    }


    /// <summary>
    /// Town only. This list has no cap and no per-sender dedupe: two invites from one cid both stay
    /// queued but share a single refreshed time.
    /// </summary>
    public void delegateNewBattleInviteInfo(Cmd.BattleInviteInfo pInfo)
    {
        if (DHMain.currentSceneType != DHSceneType.eTown)
            return;
        allBattleInviteInfos.Add(pInfo);
        allBattleInviteInfos.Reverse();
        if (allBattleInviteValidTimes.ContainsKey(pInfo.characterShow.cid))
            allBattleInviteValidTimes[pInfo.characterShow.cid] = Time.realtimeSinceStartup;
        else
            allBattleInviteValidTimes.Add(pInfo.characterShow.cid, Time.realtimeSinceStartup);
        if (curBattleInviteNoticeObject == null)
            showNewBattleInviteInfo();
    }

    /// <summary>
    /// A new result replaces any waiting one and is shown immediately through showPKNotifyResult.
    /// </summary>
    public void delegateNewPKNotifyComed(Cmd.NotifyPkResult pInfo)
    {
        if (DHMain.currentSceneType != DHSceneType.eTown || pInfo == null)
            return;
        curNotifyPkResult = pInfo;
        showPKNotifyResult();
    }

    /// <summary>
    /// Battle only. Any previous countdown popup and its timer are removed before a new one is
    /// made, so repeated calls restart the countdown. There are no buttons, and after remainTime
    /// seconds timeoutBossroomEnterNotify removes the popup.
    /// </summary>
    public void delegateCountdownNotifyWithoutConfirm(int remainTime, string content)
    {
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        DHMain.m_timerManager.StopTimer(timeoutBossroomEnterNotify);
        if (curBossroomEnterNotifyObject != null)
            DestroyImmediate(curBossroomEnterNotifyObject);
        curBossroomEnterNotifyObject = null;
        DHSocialPopupItemCtr ctr = CreateMsgItem(ref curBossroomEnterNotifyObject, -190);
        ctr.setCountdownNotify(remainTime, this.gameObject, content, null, null);
        DHMain.m_timerManager.StartTimer(timeoutBossroomEnterNotify, remainTime);
    }

    /// <summary>
    /// Stops the pending timer and closes the countdown at once.
    /// </summary>
    public void cancelCountdownNotifyWithoutConfirm()
    {
        DHMain.m_timerManager.StopTimer(timeoutBossroomEnterNotify);
        timeoutBossroomEnterNotify();
    }

    /// <summary>
    /// Battle only, and it replaces any previous popup of this kind. It reuses the 10-second
    /// _PK_NOTIFY_VALID, and the cancel button and the timer share
    /// timeoutEnterBattleNotEnoughAcPoint.
    /// </summary>
    public void delegateEnterBattleNotEnoughAcPointConfirm()
    {
        if (DHMain.currentSceneType != DHSceneType.eBattle)
            return;
        DHMain.m_timerManager.StopTimer(timeoutEnterBattleNotEnoughAcPoint);
        if (curEnterBattleNotEnoughAcPointObject != null)
            DestroyImmediate(curEnterBattleNotEnoughAcPointObject);
        curEnterBattleNotEnoughAcPointObject = null;
        DHSocialPopupItemCtr ctr = CreateMsgItem(ref curEnterBattleNotEnoughAcPointObject, -190);
        ctr.setEnterBattleNotEnoughAcPoint((int)_PK_NOTIFY_VALID, this.gameObject, "confimBuyAcPoint", "timeoutEnterBattleNotEnoughAcPoint");
        DHMain.m_timerManager.StartTimer(timeoutEnterBattleNotEnoughAcPoint, _PK_NOTIFY_VALID);
    }

    /// <summary>
    /// Works in any scene. The stop-and-cancel pair clears the previous notice before CreateMsgItem
    /// overwrites the field, so back-to-back sales show only the latest, for a full 10 seconds.
    /// </summary>
    public void delegateStallSomeoneBuyNotify(string content)
    {
        DHMain.m_timerManager.StopTimer(cancleStallSomeoneBuyNotify);
        cancleStallSomeoneBuyNotify();
        CreateMsgItem(ref curStallSomeoneBuyNotifyObj, -20).setStallSomeoneBuyItem(content, (int)_PK_NOTIFY_VALID, this.gameObject, "cancleStallSomeoneBuyNotify");
        DHMain.m_timerManager.StartTimer(cancleStallSomeoneBuyNotify, _PK_NOTIFY_VALID);
    }

    //上古印记
    public void delegateFriendShipFullNotify(string content, long cid)
    {
        // Closing the previous popup first also resets DHLivenessWindow.ClickHelpOtherButton if
        // one was open. The cid is stored before the popup is built so the confirm button invites
        // the right player.
        DHMain.m_timerManager.StopTimer(cancleFriendShipNotify);
        cancleFriendShipNotify();
        currentHelpFriendShipCid = cid;
        CreateMsgItem(ref curFriendShipFullNotifyObject, -1015).setFriendShipFull(content, (int)_PK_NOTIFY_VALID, this.gameObject, "confimFriendShipAndIntoBattle", "cancleFriendShipNotify");
        DHMain.m_timerManager.StartTimer(cancleFriendShipNotify, _PK_NOTIFY_VALID);
    }

    /// <summary>
    /// No timer is started for the portal popup, and scene loads leave it open. It is replaced on
    /// each call and closed here only through cancelPortalCountDown or portalLifeTimeEnd.
    /// </summary>
    public void delegatePortalCountDown(int lifeTime)
    {
        if (curPortalCountDown != null)
            DestroyImmediate(curPortalCountDown);
        DHSocialPopupItemCtr ctr = CreateMsgItem(ref curPortalCountDown, -190);
        ctr.setCountdownNotify(lifeTime, this.gameObject, Localization.GetValue("PORTAL_COUNT_DOWN"), null, "cancelPortalCountDown");
    }

    /// <summary>
    /// Replaces any previous announcement and shows the new one for 10 seconds at z -1020. The
    /// world-boss method below follows the same steps.
    /// </summary>
    public void delegateHeroBattleBeginNotify(string content)
    {
        DHMain.m_timerManager.StopTimer(cancleHeroBattleBeginNotify);
        cancleHeroBattleBeginNotify();
        CreateMsgItem(ref curHeroBattleBeginNotifyObject, -1020).setHeroBattleBeginNotify(content, (int)_PK_NOTIFY_VALID,
                                                                                                            this.gameObject, "confimHeroBattleBegin", "cancleHeroBattleBeginNotify");
        DHMain.m_timerManager.StartTimer(cancleHeroBattleBeginNotify, _PK_NOTIFY_VALID);
    }

    public void delegateWorldBossBeginNotify(string content)
    {
        DHMain.m_timerManager.StopTimer(cancleWorldBossBeginNotity);
        cancleWorldBossBeginNotity();
        CreateMsgItem(ref curWorldBossBeginNotifyObject, -1020).setWorldBossBeginNotify(content, (int)_PK_NOTIFY_VALID,
                                                                                                            this.gameObject, "confimWorldBossBegin", "cancleWorldBossBeginNotity");
        DHMain.m_timerManager.StartTimer(cancleWorldBossBeginNotity, _PK_NOTIFY_VALID);
    }

    public void cancelPortalCountDown()
    {
        portalLifeTimeEnd();
    }

    #region 确认按钮相应
    /// <summary>
    /// Needs a DHSocialSelectionWindowController in the scene. Without one nothing is sent and the
    /// request is not marked complete, but the popup still advances.
    /// </summary>
    void confirmAddFriend()
    {
        if (curAttentionMsgByAddFriend == null)
            return;
        DHSocialSelectionWindowController window = FindObjectOfType(typeof(DHSocialSelectionWindowController)) as DHSocialSelectionWindowController;
        if (window != null)
        {
            Cmd.CharAttention tempAttention = new Cmd.CharAttention();
            tempAttention.cid = curAttentionMsgByAddFriend.cid;
            window.setCurrentAttention(tempAttention);
            window.OnAddFriend();
            DHSocialDataController.instance.completeSystemMsg_NewFriendRequest(DHSocialDataController.MSG_PROCESS.CONFIM, curAttentionMsgByAddFriend.cid);
        }
        showNewAttentionMsg();
    }

    /// <summary>
    /// Marks the request cancelled in the system-message log before advancing.
    /// </summary>
    void cancleAddFriend()
    {
        if (curAttentionMsgByAddFriend != null)
            DHSocialDataController.instance.completeSystemMsg_NewFriendRequest(DHSocialDataController.MSG_PROCESS.CANCLE, curAttentionMsgByAddFriend.cid);
        showNewAttentionMsg();
    }
    /// <summary>
    /// Reads curTradeLanuchNotice without a null check, so it depends on being called only while a
    /// trade popup is current. After accepting, every other queued request and its time is
    /// discarded and the popup is destroyed, but the timer started in showNewTradeRequest keeps
    /// running; when it fires, the emptied queue makes that call only reset the current fields.
    /// </summary>
    void confimTradeRequest()//可以同意了就不用再发起邀请了,算作收到你的邀请了
    {
        DHSocialDataController.instance.completeSystemMsg_TradeRequest(DHSocialDataController.MSG_PROCESS.CONFIM, curTradeLanuchNotice.characterShow.cid);
        Cmd.TradeConfirm req = new Cmd.TradeConfirm();
        req.cid = curTradeLanuchNotice.characterShow.cid;
        req.result = 1;
        DHMain.App.SendNetworkMsg<Cmd.TradeConfirm>(MsgNode.E_CMD.TRADE_RESULT_CONFIRM, req);
        DHUtils.OpenHalfWaitingWindow(null);
        allTradeLanuchNotices.Clear();//如果已经同意了其他的请求都是无效的
        allTradeLanuchNoticesTimes.Clear();
        if (curTradeLanuchObject != null)
            Destroy(curTradeLanuchObject.gameObject);
    }

    /// <summary>
    /// Sends a refusal (result 0) and then advances to the next request; accepting instead empties
    /// the queue.
    /// </summary>
    void cancleTradeRequest()//拒绝后展示其他的
    {
        DHSocialDataController.instance.completeSystemMsg_TradeRequest(DHSocialDataController.MSG_PROCESS.CANCLE, curTradeLanuchNotice.characterShow.cid);
        Cmd.TradeConfirm req = new Cmd.TradeConfirm();
        req.cid = curTradeLanuchNotice.characterShow.cid;
        req.result = 0;
        DHMain.App.SendNetworkMsg<Cmd.TradeConfirm>(MsgNode.E_CMD.TRADE_RESULT_CONFIRM, req);
        showNewTradeRequest();
    }
    /// <summary>
    /// Accepts with type 1 and marks the applicant confirmed. This handler and the one below both
    /// read curUnionApplier without a null check.
    /// </summary>
    void confirmAgreeUnionApplier()
    {
        Cmd.GuildAddMemberAgree info = new Cmd.GuildAddMemberAgree();
        info.cid = curUnionApplier.cid;
        info.type = 1;
        DHMain.App.SendNetworkMsg<Cmd.GuildAddMemberAgree>(MsgNode.E_CMD.UNION_JOIN_ACK_APPROVED, info);
        DHSocialDataController.instance.completeSystemMsg_NewUnionApplier(DHSocialDataController.MSG_PROCESS.CONFIM, curUnionApplier.cid);
        showNewUnionApplyRequest();
    }

    void cancleAgreeUnionApplier()
    {
        DHSocialDataController.instance.completeSystemMsg_NewUnionApplier(DHSocialDataController.MSG_PROCESS.CANCLE, curUnionApplier.cid);
        showNewUnionApplyRequest();
    }

    //如果花钱就先询问一下钱是否足够
    void wannaConfimBattleInvite()
    {
        // A priced invite opens a query window whose confirm calls confimBattleInvite by name;
        // priceType 0 is shown as GOLD and anything else as CRYSTAL. The invite's own timer keeps
        // running meanwhile.
        if (curBattleInviteInfo.price != null)
        {
            string content = string.Format(Localization.GetValue("Battle_Invite_Confim_Money_Tip"),
                                           curBattleInviteInfo.instanceName,
                                           curBattleInviteInfo.price.price,
                                           curBattleInviteInfo.price.priceType == 0 ? Localization.GetValue("GOLD") : Localization.GetValue("CRYSTAL")
                                           );
            DHUtils.OpenQueryWindow(this.gameObject, "confimBattleInvite", string.Empty, content, false);
        }
        else
            confimBattleInvite();
    }

    /// <summary>
    /// A portal invite must pass DHPortal.CheckIfCanEnterPortal; otherwise nothing is sent and the
    /// invite stays on screen. Accepting sends BattleJoinAgree with the inviter's cid, opens a
    /// 5-second waiting window and moves to the next invite.
    /// </summary>
    void confimBattleInvite()
    {
        if (curBattleInviteInfo == null)
            return;
        if (curBattleInviteInfo.portal != null)
        {
            if (!DHPortal.CheckIfCanEnterPortal(curBattleInviteInfo.portal))
                return;
        }
        Cmd.BattleJoinAgree req = new Cmd.BattleJoinAgree();
        req.cid = curBattleInviteInfo.characterShow.cid;
        DHMain.App.SendNetworkMsg<Cmd.BattleJoinAgree>(MsgNode.E_CMD.BATTLE_JOIN_AGREE, req);
        DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, _BATTLE_INVITE_WAITING_TIME);
        showNewBattleInviteInfo();
    }

    void cancleBattleInvite()
    {
        showNewBattleInviteInfo();
    }

    /// <summary>
    /// Starts the PK with the result's cid through DHJJCWindowCtrl.Self, then clears the result so
    /// the follow-up call only closes the popup.
    /// </summary>
    void confimPKNotify()
    {
        DHJJCWindowCtrl.Self.ReadyPKWithCid(curNotifyPkResult.characterShow.cid);
        curNotifyPkResult = null;
        showPKNotifyResult();
    }

    void canclePKNotify()
    {
        curNotifyPkResult = null;
        showPKNotifyResult();
    }

    /// <summary>
    /// Shared close for the countdown timer and for cancelCountdownNotifyWithoutConfirm.
    /// </summary>
    void timeoutBossroomEnterNotify()
    {
        if (curBossroomEnterNotifyObject != null)
            DestroyImmediate(curBossroomEnterNotifyObject);
        curBossroomEnterNotifyObject = null;
    }

    /// <summary>
    /// Closes the popup and stops its timer before requesting the action-point purchase.
    /// </summary>
    void confimBuyAcPoint()
    {
        DHMain.m_timerManager.StopTimer(timeoutEnterBattleNotEnoughAcPoint);
        timeoutEnterBattleNotEnoughAcPoint();
        DHMain.playerFunction.ActionPointCostReq();
    }

    void timeoutEnterBattleNotEnoughAcPoint()
    {
        if (curEnterBattleNotEnoughAcPointObject != null)
            DestroyImmediate(curEnterBattleNotEnoughAcPointObject);
        curEnterBattleNotEnoughAcPointObject = null;
    }

    void cancleStallSomeoneBuyNotify()
    {
        if (curStallSomeoneBuyNotifyObj != null)
            DestroyImmediate(curStallSomeoneBuyNotifyObj);
        curStallSomeoneBuyNotifyObj = null;
    }

    /// <summary>
    /// Sets the selection window's CurAttention to the stored cid, sends BattleInviteToJoin and
    /// opens a 15-second waiting window. The popup itself is left for its timer or its cancel
    /// button to close.
    /// </summary>
    void confimFriendShipAndIntoBattle()
    {
        Cmd.CharAttention tempAttention = new Cmd.CharAttention();
        tempAttention.cid = currentHelpFriendShipCid;
        DHSocialSelectionWindowController.instance.CurAttention = tempAttention;

        Cmd.BattleInviteToJoin req = new Cmd.BattleInviteToJoin();
        req.cid = currentHelpFriendShipCid;
        DHMain.App.SendNetworkMsg<Cmd.BattleInviteToJoin>(MsgNode.E_CMD.BATTLE_INVITE_TO_JOIN, req);
        DHUtils.OpenHalfWaitingWindow(string.Empty, null, null, 15);
    }

    /// <summary>
    /// The liveness flag is reset only when a popup was actually open, while the field is cleared
    /// either way.
    /// </summary>
    void cancleFriendShipNotify()
    {
        if (curFriendShipFullNotifyObject != null)
        {
            DestroyImmediate(curFriendShipFullNotifyObject);
            DHLivenessWindow.ClickHelpOtherButton = false;
        }
        curFriendShipFullNotifyObject = null;
    }

    /// <summary>
    /// Opens the hero-battle window only in town and only when it exists, and closes the
    /// announcement in every case.
    /// </summary>
    void confimHeroBattleBegin()
    {
        if (DHHeroBattleWindowCtrl.Self != null && DHMain.currentSceneType == DHSceneType.eTown)
            DHHeroBattleWindowCtrl.Self.OnOpen();
        cancleHeroBattleBeginNotify();
    }

    void cancleHeroBattleBeginNotify()
    {
        if (curHeroBattleBeginNotifyObject != null)
            DestroyImmediate(curHeroBattleBeginNotifyObject);
        curHeroBattleBeginNotifyObject = null;
    }

    /// <summary>
    /// Closes the portal countdown; scene loads do not call this.
    /// </summary>
    void portalLifeTimeEnd()
    {
        if (curPortalCountDown != null)
            DestroyImmediate(curPortalCountDown);
        curPortalCountDown = null;
    }

    void cancleWorldBossBeginNotity()
    {
        if (curWorldBossBeginNotifyObject != null)
            DestroyImmediate(curWorldBossBeginNotifyObject);
        curWorldBossBeginNotifyObject = null;
    }

    /// <summary>
    /// Opens the world-boss UI only in town and only when it exists, and closes the announcement in
    /// every case.
    /// </summary>
    void confimWorldBossBegin()
    {
        if (DHWorldBossData.Instance.ui != null && DHMain.currentSceneType == DHSceneType.eTown)
            DHWorldBossData.Instance.ui.OnOpen();
        cancleWorldBossBeginNotity();
    }
    #endregion
}
