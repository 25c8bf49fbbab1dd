/*
 * Runs the in-game main panel. In Awake it builds the standing windows under itself. It opens each
 * feature window from a function-button type or a Messenger event, and shows a chat button that
 * follows the touched NPC or player. Many features open in two steps: a Pre or Req method shows a
 * waiting window and sends a network request, and a public Show or Enter method builds the window
 * from the reply. Opened windows are tracked in m_CurrentOpenedWindows, where the record methods
 * reorder them by local z and keep the shared HallWindowMain.m_staBagInWitchWindow state on the
 * topmost one. Closing starts IEBackToBattleUI, and each Show method stops it first so the pending
 * reset cannot overwrite the new window's state.
 */
using System.Collections;
using System.Collections.Generic;
using Cmd;
using UnityEngine;

/// <summary>
/// One live panel is reachable through the static instance field. Every window it creates is
/// parented under its own transform and ordered in depth by local z, so a smaller z appears in
/// front.
/// </summary>
public class DHBattleMainPanel : MonoBehaviour {

    private const int combatPowerEnterLordLand = 30000;
    /// <summary>
    /// Set in Awake and cleared in OnDestroy. The static chat button methods and several Show
    /// methods go through it, so it is null before Awake and after the panel is destroyed.
    /// </summary>
    public static DHBattleMainPanel instance;
    /// <summary>
    /// Inspector prefab references. Awake clones several of them and keeps only each clone's
    /// controller, so these fields still point at the prefabs afterwards.
    /// </summary>
    public GameObject charWindow;
    /// <summary>
    /// Replaced in Awake by a hidden clone loaded from Resources. That one clone serves the
    /// character, salvage, inherit, refining, clean-attribute, storage, store, improvement,
    /// synthesis and inlay views, which differ only in the type passed to SwitchWindow.
    /// </summary>
    public GameObject bagWindow;
    public GameObject guildWindow;
    public GameObject worldWindow;
    public GameObject storeWindow;
    public GameObject charInfoWindow;
    public GameObject chatWindow;
    public GameObject socialWindow;
    public GameObject socialSelectionWindow;
    public GameObject socialPopupWindow;
    public GameObject socialTradeWindow;
    public GameObject SocialFriendsWindow;
    /// <summary>
    /// Typed as UnityEngine.Object and cast after Instantiate. It is cloned only while the static
    /// stallWindowCtr is still null.
    /// </summary>
    public UnityEngine.Object stallWindowPrefab;
    public GameObject forgeWindow;
    public GameObject inlayWindow;
    public GameObject improveWindow;
    public GameObject jjcWindowPrefab;
    public GameObject rankWindowPrefab;
    public GameObject activityWindowPrefab;
    /// <summary>
    /// Replaced in Awake by a hidden clone at z -1000, which ShowPlayerDetailWindow fills and
    /// activates.
    /// </summary>
    public GameObject playerAttrDetailWindow;
    /// <summary>
    /// Rebuilt by CreateRechargeWindow every time the recharge or VIP view is shown, and cleared by
    /// DestroyRechargeWindow.
    /// </summary>
    public GameObject rechargeWindow;
    public GameObject heroBattleWindowPrefab;
    /// <summary>
    /// Created on first use by ShowLivenessWindow. It is destroyed by CloseLivenessWIndow, or by
    /// BackToBattleUI because its m_windowCloseDestroy entry is set true.
    /// </summary>
    public GameObject livenessWindow;
    public GameObject worldBossPrefab;
    /// <summary>
    /// May already be assigned in the Inspector. Awake clones worldBossPrefab only when this is
    /// null, and hides the clone's root.
    /// </summary>
    public DHWorldBossWindow worldBossWindowCtrl;
    /// <summary>
    /// Replaced in Awake by a hidden clone, which GetRebornQueryWindow shows and returns.
    /// </summary>
    public GameObject rebornWindow;

    /// <summary>
    /// Function button whose window waits until the player reaches the bound NPC; eNone means
    /// nothing is pending. ClickBtn sets it, Update watches it during navigation, and OpenWindowReq
    /// clears it.
    /// </summary>
    private DHScripts.FuncBtnType m_currFuncBtnType = DHScripts.FuncBtnType.eNone;
    /// <summary>
    /// NPC bound to each function-button type, indexed by the enum value. A null slot means
    /// ClickBtn opens the window at once without walking.
    /// </summary>
    private DHNpc[] funcBtns = new DHNpc[(int)DHScripts.FuncBtnType.eCount];
    /// <summary>
    /// Gate for ClickBtn: OnEnable sets it true and OnDisable sets it false.
    /// </summary>
    public bool m_funcBtnActive = false;
    /// <summary>
    /// Created anew on each visit by CreateSystemSettingWindow and removed by
    /// DestroySystemSettingWindow.
    /// </summary>
    public GameObject mSystemSettingWindow;
    public GameObject mRewardWindow;

    [HideInInspector]
    public GameObject mRechargeActivityWindow;
    public GameObject m_equipmentWindow;
    /// <summary>
    /// Replaced in Awake by the TipsPanel clone, which stays active at z -1030 so it sits in front
    /// of every other window built here.
    /// </summary>
    public GameObject mTipPanel;
    public GameObject m_towerOfBabel;
    /// <summary>
    /// Types of opened windows, oldest first, with the most recently raised last.
    /// RecordCurrentIntoWindowType appends a type or moves it to the end.
    /// RecordCurrentCloseWindowType drops closed or hidden types and raises the new last one.
    /// </summary>
    List<HallWindowMain.E_BagWindow> m_CurrentOpenedWindows = new List<HallWindowMain.E_BagWindow>();
    private GameObject m_guildWindow;

    public GameObject mStageCdTime;
    public GameObject mTowerDefendHp;
    public GameObject mInfinityLevel;
    public GameObject mTowerDefendPg;
    /// <summary>
    /// The talk button and the unread-count badge over it. amountObjectOfTalk must be assigned,
    /// because setChatAmount uses it without a null check.
    /// </summary>
    public GameObject buttonOfTalk;
    public GameObject amountObjectOfTalk;
    /// <summary>
    /// Latest unread chat count written by CheckingAmount.
    /// </summary>
    private int m_CurrentAmountOfTalk = 0;
    /// <summary>
    /// Both UI parts are fetched lazily from the badge's children the first time setChatAmount
    /// needs them.
    /// </summary>
    private UILabel labelOfAmountTalk;
    private UISprite spriteOfAmountTalkBg;

    /// <summary>
    /// Replaced in Awake by a talkBtn clone parented to DHMain.m_mainObject, not to this panel.
    /// OnDestroy therefore has to destroy it explicitly.
    /// </summary>
    public GameObject npcChatBtn;
    Transform npcChatBtnTrans = null;
    UISprite npcChatBtnSprite = null;
    /// <summary>
    /// Working position and scale, reused each frame. The sign of the x scale mirrors the button
    /// toward the touched character's side. npcChatBtnOriScale keeps the prefab scale these values
    /// are derived from.
    /// </summary>
    Vector3 npcChatBtnPos;
    Vector3 npcChatBtnOriScale;
    Vector3 npcChatBtnScale;

    /// <summary>
    /// Character whose chat button is shown. The touch delegates set it and the exit delegates
    /// clear it.
    /// </summary>
    private DHCharacter currentTouchChar;

    /// <summary>
    /// Window that BackToBattleUI hides or destroys. Only the bag-based views, the skill window and
    /// the liveness window assign it.
    /// </summary>
    GameObject currObject;

    /// <summary>
    /// Current exchange window clone, owned here and destroyed by DestroyExchangeWindow.
    /// </summary>
    private GameObject m_exchangeWindow;
    private GameObject mPetWindow;

    private DHSocialWindowController socialWindowController;
    private DHSocialSelectionWindowController socialSelectionWindowCtr;
    private DHCharInfoWindowController charInfoWindowCtr;
    private DHSocialTradeWindowCtr tradeWindowCtr;
    public static DHStallWindowController stallWindowCtr = null;
    private DHChatWindowController chatWindowCtr;
    private DHFriendsWindow friendsWindowCtrl;
    public DHJJCWindowCtrl jjcWindowCtrl;
    private DHActivityCtrl activityCtrl;
    private DHRankWindow rankWindowCtrl;
    private DHHeroBattleWindowCtrl heroBattleWindowCtrl;
    private DHLivenessWindow livenessWindowCtrl;


    private DHTutorialTipsManager tutorialTipsManager;

    /// <summary>
    /// Custom id saved by PreShowExchangeWindow and handed to the exchange window when the reply
    /// arrives. It is -1 when no id was given and after a cancel.
    /// </summary>
    private int m_customOpenExchangeWindowId = -1;

    [HideInInspector]
    public List<int> mStarStatusList = null;

    /// <summary>
    /// Per-window-type flag, shared by all instances, telling BackToBattleUI to destroy currObject
    /// instead of hiding it. It is indexed by HallWindowMain.m_staBagInWitchWindow, so that state
    /// must stay below E_BAG_MAX when BackToBattleUI runs. Only the E_LIVENESS entry is set in this
    /// class.
    /// </summary>
    public static bool[] m_windowCloseDestroy = new bool[(int)HallWindowMain.E_BagWindow.E_BAG_MAX];

    /// <summary>
    /// True while UnloadAssetsCoroutine is waiting, so DelayUnloadAssets runs at most one unload at
    /// a time.
    /// </summary>
    bool m_waitForUnload = false;

    /// <summary>
    /// PreShowRechargeWindow sets it true and PreShowVipWindow sets it false. It is the only thing
    /// that differs between those two requests, since both send the same recharge query.
    /// </summary>
    public static bool mStaIsEnterRechargeWindow = true;
    /// <summary>
    /// Chooses the reward window panel when the reply reaches EnterRewardWindow: true after the
    /// eFollis button, false after eGift.
    /// </summary>
    private bool m_enterFollis = false;

    /// <summary>
    /// m_exchangeMode is true from PreShowExchangeWindow until the exchange window is destroyed or
    /// the wait is cancelled. m_cancelExchangeByUser is set true only by the waiting window's
    /// cancel callback.
    /// </summary>
    public bool m_exchangeMode = false;
    public bool m_cancelExchangeByUser = false;

    /// <summary>
    /// Last tower result. SetTowerResult stores it, ShowTowerResult displays it, and
    /// ClearTowerResult forgets it.
    /// </summary>
    private babelResultInfo m_towerResult = null;

    /// <summary>
    /// Lord land clone and its controller. OpenLordLand reuses them while both are set.
    /// </summary>
    private GameObject LordLandWindow;
    public DHLandLordWindow LandLordWindowCs = null;
    public DHGuildWindowMain GuildWindowMainCs = null;

    #region MonoBehaviour
    /// <summary>
    /// Drops any pending function-button window and re-enables ClickBtn, then subscribes the
    /// Messenger handlers. Each AddListener here has a matching RemoveListener in OnDisable, so
    /// disabling and re-enabling the panel does not stack handlers.
    /// </summary>
    void OnEnable()
    {
        m_currFuncBtnType = DHScripts.FuncBtnType.eNone;
        m_funcBtnActive = true;
		
		Messenger.AddListener<bool, CharAttention>("DelegateShowOtherCharacter", delegateShowOtherCharacter);
        Messenger.AddListener("DelegateCloseShowOtherCharacter", delegateCloseShowOtherCharacter);
        Messenger.MarkAsPermanent("DelegateShowOtherCharacter");
        Messenger.MarkAsPermanent("DelegateCloseShowOtherCharacter");

        Messenger.AddListener<DHCharacter>("DelegateTouchNpc", delegateTouchNpc);
        Messenger.MarkAsPermanent("DelegateTouchNpc");

        Messenger.AddListener<DHCharacter>("DelegateTouchOtherPlayer", delegateTouchOtherPlayer);
        Messenger.MarkAsPermanent("DelegateTouchOtherPlayer");

        Messenger.AddListener<DHCharacter>("DelegateExitTouchNpc", delegateExitTouchNpc);
        Messenger.MarkAsPermanent("DelegateExitTouchNpc");

        Messenger.AddListener("DelegateExitTouchOtherPlayer", delegateExitTouchOtherPlayer);
        Messenger.MarkAsPermanent("DelegateExitTouchOtherPlayer");

        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", BackToBattleUI);
        Messenger.MarkAsPermanent("DELEGATE_NAME_CLOSE_ALL_WINDOW");

        Messenger.AddListener<PNPC>("OpenStoreWindow", ShowStoreBagWindow);
        Messenger.MarkAsPermanent("OpenStoreWindow");

        Messenger.AddListener<DHSSHelpDescPanel.Type>("OpenHelpDescPanel", EnterHelpPanel);
        Messenger.MarkAsPermanent("OpenHelpDescPanel");

        Messenger.AddListener("ShowRechargeWindow", PreShowRechargeWindow);
        Messenger.MarkAsPermanent("ShowRechargeWindow");

        Messenger.AddListener("ShowSkillWindow", ShowSkillWindowReq);
        Messenger.MarkAsPermanent("ShowSkillWindow");

        Messenger.AddListener("ShowRefiningWindow", ShowRefiningWindow);
        Messenger.MarkAsPermanent("ShowRefiningWindow");

        // Shows the talk sprite again after OnDisable hid it. Awake has already run by the first
        // OnEnable, so the sprite is null only when the talkBtn prefab did not load.
        if(npcChatBtnSprite!=null)
        {
            npcChatBtnSprite.enabled = true;
        }
        // Stopping by name first leaves a single CheckingAmount loop. The string form of
        // StartCoroutine is what lets StopCoroutine find it by name.
        StopCoroutine("CheckingAmount");
        StartCoroutine("CheckingAmount");
    }

    /// <summary>
    /// Undoes OnEnable: removes every listener it added, drops the pending function button, blocks
    /// ClickBtn, hides the talk sprite and stops the unread-count poll.
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener<bool, CharAttention>("DelegateShowOtherCharacter", delegateShowOtherCharacter);
        Messenger.RemoveListener("DelegateCloseShowOtherCharacter", delegateCloseShowOtherCharacter);

        Messenger.RemoveListener<DHCharacter>("DelegateTouchNpc", delegateTouchNpc);
        Messenger.RemoveListener<DHCharacter>("DelegateExitTouchNpc", delegateExitTouchNpc);

        Messenger.RemoveListener<DHCharacter>("DelegateTouchOtherPlayer", delegateTouchOtherPlayer);
        Messenger.RemoveListener("DelegateExitTouchOtherPlayer", delegateExitTouchOtherPlayer);

        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", BackToBattleUI);

        Messenger.RemoveListener<PNPC>("OpenStoreWindow", ShowStoreBagWindow);
        Messenger.RemoveListener<DHSSHelpDescPanel.Type>("OpenHelpDescPanel", EnterHelpPanel);
        Messenger.RemoveListener("ShowRechargeWindow", PreShowRechargeWindow);
        Messenger.RemoveListener("ShowSkillWindow", ShowSkillWindowReq);
        Messenger.RemoveListener("ShowRefiningWindow", ShowRefiningWindow);

        m_currFuncBtnType = DHScripts.FuncBtnType.eNone;
        m_funcBtnActive = false;
        if(npcChatBtnSprite != null) 
	{
            npcChatBtnSprite.enabled = false;
        }
        StopCoroutine("CheckingAmount");

        // Clearing all stored chat data means the badge reads zero once polling resumes after
        // re-enabling.
        if(DHSocialDataController.instance != null)
            DHSocialDataController.instance.allChatDatas.Clear();
    }

	// Use this for initialization
	void Awake () {

        // Clones each standing window prefab under this panel once, keeps its controller and gives
        // it a fixed local z. A controller field that is already set is left untouched.
        if (socialWindowController == null)
        {
            GameObject socialWindowObj = (GameObject)Instantiate(socialWindow);
            socialWindowObj.transform.parent = transform;
            // Local z orders these windows in depth: -15 here, -50 for chat, -100 for the bag,
            // -200 for friends, -1000 for player details and -1030 for tips. The record methods
            // later move windows to -200 or to 1000.
            socialWindowObj.transform.localPosition = new Vector3(0.0f, 0.0f, -15.0f);
            socialWindowObj.transform.localScale = Vector3.one;
            socialWindowController = socialWindowObj.GetComponent<DHSocialWindowController>();
        }

        if (socialSelectionWindowCtr == null)
        {
            GameObject selectionWindow = (GameObject)Instantiate(socialSelectionWindow);
            selectionWindow.transform.parent = transform;
            // The selection window and the character info window sit side by side at x +480 and x
            // -480.
            selectionWindow.transform.localPosition = new Vector3(480.0f, 0.0f, 0.0f);
            selectionWindow.transform.localScale = Vector3.one;
            socialSelectionWindowCtr = selectionWindow.GetComponent<DHSocialSelectionWindowController>();
        }

        if (charInfoWindowCtr == null)
        {
            GameObject charInfo = (GameObject)Instantiate(charInfoWindow);
            charInfo.transform.parent = transform;
            charInfo.transform.localPosition = new Vector3(-480.0f, 0.0f, 0.0f);
            charInfo.transform.localScale = Vector3.one;
            charInfoWindowCtr = charInfo.GetComponent<DHCharInfoWindowController>();
        }

        if (tradeWindowCtr == null)
        {
            GameObject tradeWindow = (GameObject)Instantiate(socialTradeWindow);
            tradeWindow.transform.parent = transform;
            tradeWindow.transform.localPosition = Vector3.zero;
            tradeWindow.transform.localScale = Vector3.one;
            tradeWindowCtr = tradeWindow.GetComponent<DHSocialTradeWindowCtr>();
        }

        // The popup clone is parented and scaled, but no reference to it is kept.
        if (socialPopupWindow != null)
        {
            GameObject popup = (GameObject)GameObject.Instantiate(socialPopupWindow);
            popup.transform.parent = transform;
            popup.transform.localPosition = Vector3.zero;
            popup.transform.localScale = Vector3.one;
        }

        // Loaded from Resources rather than taken from the Inspector, so whatever bagWindow held
        // before is replaced by this hidden clone.
        bagWindow = (GameObject)Instantiate(Resources.Load("prefabs/ui/window/BagWindowPanel"));
        
        if (bagWindow != null)
        {
            bagWindow.transform.parent = this.transform;
            bagWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -100.0f);
            bagWindow.transform.localScale = Vector3.one;
            bagWindow.SetActive(false);
        }

        // stallWindowCtr is static, so a controller left by an earlier panel is reused. Only a
        // fresh clone gets both of its roots hidden here.
        if( null == stallWindowCtr )
        {
            GameObject obj  = Instantiate( stallWindowPrefab ) as GameObject;
            obj.transform.parent    = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale    = Vector3.one;
            stallWindowCtr  = obj.GetComponent<DHStallWindowController>();

            stallWindowCtr.root.gameObject.SetActive(false);
            stallWindowCtr.rootOfPut.gameObject.SetActive(false);
        }

        if(chatWindowCtr == null)
        {
            GameObject chat = (GameObject)Instantiate(chatWindow);
            chat.transform.parent = transform;
            chat.transform.localPosition = new Vector3(0.0f, 0.0f, -50.0f);
            chat.transform.localScale = Vector3.one;
            chatWindowCtr = chat.GetComponent<DHChatWindowController>();
        }

        if (friendsWindowCtrl == null)
        {
            GameObject friendObj = (GameObject)Instantiate(SocialFriendsWindow);
            friendObj.transform.parent = transform;
            friendObj.transform.localPosition = new Vector3(0.0f, 0.0f, -200.0f);
            friendObj.transform.localScale = Vector3.one;
            friendsWindowCtrl = friendObj.GetComponent<DHFriendsWindow>();
        }

        if (jjcWindowCtrl == null)
        {
            GameObject obj = (GameObject)Instantiate(jjcWindowPrefab);
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            jjcWindowCtrl = obj.GetComponent<DHJJCWindowCtrl>();

        }

        if (rankWindowCtrl == null)
        {
            GameObject obj = (GameObject)Instantiate(rankWindowPrefab);
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            rankWindowCtrl = obj.GetComponent<DHRankWindow>();

        }

        if (activityCtrl == null)
        {
            GameObject obj = (GameObject)Instantiate(activityWindowPrefab);
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            activityCtrl = obj.GetComponent<DHActivityCtrl>();
        }

        if(worldBossWindowCtrl == null)
        {
            GameObject obj = (GameObject)Instantiate(worldBossPrefab);
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            worldBossWindowCtrl = obj.GetComponent<DHWorldBossWindow>();
            worldBossWindowCtrl.root.gameObject.SetActive(false);
        }

        if (heroBattleWindowCtrl == null)
        {
            GameObject obj = (GameObject)Instantiate(heroBattleWindowPrefab);
            obj.transform.parent = transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            heroBattleWindowCtrl = obj.GetComponent<DHHeroBattleWindowCtrl>();
        }

		// instance is assigned after the standing windows exist and before the Resources windows
		// below. The Show methods call instance.RecordCurrentIntoWindowType, so they rely on Awake
		// having run.
		instance = this;

        // The tips panel is named and left active, unlike the other Resources windows here, which
        // start hidden.
        mTipPanel = (GameObject)Instantiate(Resources.Load("prefabs/ui/window/TipsPanel"));
        if (mTipPanel != null)
        {
            mTipPanel.name = "TipsPanel";
            mTipPanel.transform.parent = transform;
            mTipPanel.transform.localPosition = new Vector3(0.0f, 0.0f, -1030.0f);
            mTipPanel.transform.localScale = Vector3.one;
            mTipPanel.SetActive(true);
        }

        playerAttrDetailWindow = (GameObject)Instantiate(Resources.Load("prefabs/ui/window/PlayerAttrDetailWindow"));

        if (playerAttrDetailWindow != null)
        {
            playerAttrDetailWindow.transform.parent = transform;
            playerAttrDetailWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -1000.0f);
            playerAttrDetailWindow.transform.localScale = Vector3.one;
            playerAttrDetailWindow.SetActive(false);
        }

        rebornWindow = (GameObject)Instantiate(Resources.Load("prefabs/CommonUI/RebornQueryWindow"));
        if (rebornWindow != null)
        {
            rebornWindow.transform.parent = transform;
            rebornWindow.transform.localPosition = new Vector3(0.0f , 0.0f , -2.0f);
            rebornWindow.transform.localScale = Vector3.one;
            rebornWindow.SetActive(false);
        }

        if (DHDialogPanel.Self == null)
        {
            var dummy = new List<Talk>();
            DHDialogPanel.openTaskDialog(dummy, false);
        }


        // The talk button starts hidden. Its prefab local scale is saved so the touch handlers can
        // mirror and enlarge it from a fixed base.
        npcChatBtn = (GameObject)Instantiate(Resources.Load("prefabs/CommonUI/talkBtn"));
        if (npcChatBtn != null)
        {
            npcChatBtn.transform.parent = DHMain.m_mainObject.transform;
            npcChatBtnTrans = npcChatBtn.transform;
            npcChatBtnOriScale = npcChatBtnTrans.localScale;
            npcChatBtnScale = npcChatBtnOriScale;
            npcChatBtnSprite = npcChatBtn.GetComponent<UISprite>();
            npcChatBtn.SetActive(false);
        }

        // Adds the tutorial tips component to this object only if it is not already held.
        if(tutorialTipsManager == null)
        {
            tutorialTipsManager = gameObject.AddComponent<DHTutorialTipsManager>();
        }
	}

    /// <summary>
    /// Start runs after the first OnEnable. It hides the badge with a zero count and restarts the
    /// poll by name, so still only one loop runs.
    /// </summary>
    void Start()
    {
        setChatAmount(0);
        StopCoroutine("CheckingAmount");
        StartCoroutine("CheckingAmount");
    }

    /// <summary>
    /// The talk button lives under DHMain.m_mainObject, so it would outlive the panel unless
    /// destroyed here. Clearing instance keeps the static chat button methods and
    /// UnactiveNpcChatBtn from reaching a destroyed panel.
    /// </summary>
    void OnDestroy()
    {
        // For effect of chat window
        if (npcChatBtn != null)
        {
            GameObject.Destroy(npcChatBtn);
        }
        npcChatBtnTrans = null;
        npcChatBtnSprite = null;

        instance = null;
    }

    #endregion
    /// <summary>
    /// Compares squared distances to avoid a square root. The limit is 1.6 squared, 2.56: an NPC
    /// 1.5 units away gives 2.25 and is in range, while one 1.7 away gives 2.89 and is not. Returns
    /// false when there is no player. The transform parameter hides the component's own transform.
    /// </summary>
    private bool NpcInRange(Transform transform)
    {
        if (DHMain.playerFunction == null)
        {
            return false;
        }

        float distSQ = (DHMain.playerFunction.transform.position - transform.position).sqrMagnitude;

        const float kInDistance = 1.6f * 1.6f;

        if (distSQ <= kInDistance)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Ignored while ClickBtn is blocked, when there is no player, and for eNone, eCount or
    /// out-of-range types. If no NPC is bound, or the bound NPC already touches the player, the
    /// window opens now. Otherwise the type is remembered and the player walks to the NPC, and
    /// Update opens the window once the NPC reports the touch.
    /// </summary>
    public void ClickBtn(DHScripts.FuncBtnType type)
    {
        if (m_funcBtnActive == false || DHMain.playerFunction == null || type <= DHScripts.FuncBtnType.eNone || type >= DHScripts.FuncBtnType.eCount)
        {
            return;
        }

        DHNpc npc = null;
        if ((int)type < funcBtns.Length)
        {
            npc = funcBtns[(int)type];
        }

        m_currFuncBtnType = type;

        if (npc == null || npc.IsTouchPlayer)
        {
            OpenWindowReq();
        }
        else
        {
            // Clearing the task target cid and scene makes this a plain walk to the NPC.
            // IsTaskNavi true is what lets Update keep checking the pending button.
            DHMain.playerFunction.IsTaskNavi = true;
            DHMain.playerFunction.m_taskTargetCid = -1;
            DHMain.playerFunction.m_taskTargetScene = -1;
            DHMain.playerFunction.moveToPosition(npc.transform.position, false, false);
        }
    }

    /// <summary>
    /// Stops joystick movement and navigation so the player does not keep walking behind the
    /// window. Clearing the pending type afterwards stops Update from opening it again on the next
    /// frame.
    /// </summary>
    private void OpenWindowReq()
    {
        DHMain.playerFunction.StopMoveByJoystick();
        DHMain.playerFunction.IsTaskNavi = false;
        OpenWindowByBtnType(m_currFuncBtnType);
        m_currFuncBtnType = DHScripts.FuncBtnType.eNone;
    }

    /// <summary>
    /// Maps each button type to its opener. Some types build their window at once from local state.
    /// Others, such as gift, recharge, exchange, tower, guild, carnival, email, VIP, world map,
    /// skill, storage and lord land, only send a request, and the window is built when the reply
    /// reaches a public Show, Enter or Open method. Types without a case, including eNone, do
    /// nothing.
    /// </summary>
    public void OpenWindowByBtnType(DHScripts.FuncBtnType type)
    {
        switch (type)
        {
            case DHScripts.FuncBtnType.eBag:
                ShowCharacterBagWindow();
                break;
            case DHScripts.FuncBtnType.eStorage:
                ShowStorageReq();
                break;
            case DHScripts.FuncBtnType.eStore:
                ShowStoreBagWindow();
                break;
            case DHScripts.FuncBtnType.eSkill:
                ShowSkillWindowReq();
                break;
            case DHScripts.FuncBtnType.eImprove:
                ShowImprovementBagWindow();
                break;
            case DHScripts.FuncBtnType.eForge:
                ShowSynthesisBagWindow();
                // The synthesis hint count on QueryWithCheckBoxWindow is reset after the synthesis
                // view is shown.
                QueryWithCheckBoxWindow.mSynthesisHints = 0;
                break;
            case DHScripts.FuncBtnType.eInlay:
                ShowInlayBagWindow();
                break;
            case DHScripts.FuncBtnType.ePve:
                EnterWorldMap();
                break;
            case DHScripts.FuncBtnType.eSocial:
                ShowSocialWindow();
                break;
            case DHScripts.FuncBtnType.ePk:
                ShowJJCWindow();
                break;
            case DHScripts.FuncBtnType.eStall:
                ShowStallWindow();
                break;
            case DHScripts.FuncBtnType.eActivity:
                ShowActivityWindow();
                break;
            case DHScripts.FuncBtnType.eGift:
                // eGift and eFollis share one reward request. m_enterFollis is set before the
                // request so that EnterRewardWindow later picks the matching panel.
                m_enterFollis = false;
                PreEnterRewardWindow();
                break;
            case DHScripts.FuncBtnType.eRecharge:
                PreShowRechargeWindow();
                break;
            case DHScripts.FuncBtnType.eChat:
                ShowChatWindow();
                break;
            case DHScripts.FuncBtnType.eRank:
                ShowRankWindow();
                break;
            case DHScripts.FuncBtnType.eSalvage:
                ShowSalvageBagWindow();
                break;
            case DHScripts.FuncBtnType.eExchange:
                PreShowExchangeWindow();
                break;
            case DHScripts.FuncBtnType.eInherit:
                ShowInheritWindow();
                break;
            case DHScripts.FuncBtnType.eFollis:
                m_enterFollis = true;
                PreEnterRewardWindow();
                break;
            case DHScripts.FuncBtnType.eHeroBattle:
                ShowHeroBattleWindow();
                break;
			case DHScripts.FuncBtnType.eLiveness:
				ShowLivenessWindow();
				break;
            case DHScripts.FuncBtnType.eRefining:
                ShowRefiningWindow();
                break;
            case DHScripts.FuncBtnType.eCleanAttr:
                ShowCleanAttrWindow();
                break;
            case DHScripts.FuncBtnType.eBoss:
                ShowWorldBossWindow();
                break;
            case DHScripts.FuncBtnType.eVip:
                PreShowVipWindow();
                break;
            case DHScripts.FuncBtnType.eRechargeActivity:
                CreateRechargeActivityWindow();
                break;
            case DHScripts.FuncBtnType.eSetting:
                EnterSystemSettingWindow();
                break;
            case DHScripts.FuncBtnType.eTowerOfBabel:
                PreShowTowerOfBabel();
                break;
            case DHScripts.FuncBtnType.eGuild:
                PreShowGuildWindow();
                break;
            case DHScripts.FuncBtnType.eLordLand:
                PreOpenLordLandWindow();
                break;
            case DHScripts.FuncBtnType.eCarnival:
                CreateCarnivalWindowReq();
                break;
            case DHScripts.FuncBtnType.eArtifact:
                ShowArtifactWindow();
                break;
            case DHScripts.FuncBtnType.eMozun:
                ShowMagicWindow();
                break;
            case DHScripts.FuncBtnType.eEmail:
                ShowEmailWindow();
                break;
        }
    }

    /// <summary>
    /// The type arrives as an int and must lie strictly between eNone and eCount; other values are
    /// ignored. Passing a null npc unbinds the slot, after which ClickBtn opens the window without
    /// walking.
    /// </summary>
    public void SetNpcToFuncBtn(DHNpc npc, int type)
    {
        if (type <= (int)DHScripts.FuncBtnType.eNone || type >= (int)DHScripts.FuncBtnType.eCount)
        {
            return;
        }

        funcBtns[type] = npc;
    }

    /// <summary>
    /// Each frame does two jobs: it keeps a visible chat button beside the touched character, and
    /// it finishes a pending function-button walk.
    /// </summary>
    void Update()
    {
        if (currentTouchChar != null && npcChatBtn != null && npcChatBtn.activeSelf == true)
        {
            // dir is +1 when the character is right of the player and -1 otherwise. With the
            // character at x 5 and the player at x 3, the button goes to x 5.5 with a positive x
            // scale. With the player at x 7, it goes to x 4.5 and is mirrored.
            float dir = currentTouchChar.T_transform.position.x > DHMain.playerFunction.T_transform.position.x ? 1.0f : -1.0f;

            npcChatBtnPos.x = currentTouchChar.T_transform.position.x + dir * 0.5f;
            npcChatBtnPos.z = currentTouchChar.T_transform.position.z;
            npcChatBtnScale.x = npcChatBtnOriScale.x * dir;

            // Only NPCs in a battle scene get the 1.6 enlargement here. With a prefab scale of
            // (1,1), that gives an x scale of 1.6 or -1.6 and a y scale of 1.6.
            if (DHMain.currentSceneType == DHSceneType.eBattle && currentTouchChar.type == DHScripts.DH_CHAR_TYPE.kTypeNPC)
            {
                npcChatBtnScale.x *= 1.6f;
                npcChatBtnScale.y = npcChatBtnOriScale.y * 1.6f;
            }

            // The y of npcChatBtnPos is left as the last touch handler set it, so only x and z
            // track the character.
            npcChatBtnTrans.position = npcChatBtnPos;
            npcChatBtnTrans.localScale = npcChatBtnScale;
        }

        // The rest runs only while IsTaskNavi is true, as it is during the walk ClickBtn starts,
        // and only with a valid pending type.
        if (DHMain.playerFunction == null || DHMain.playerFunction.IsTaskNavi == false)
        {
            return;
        }

        if (m_currFuncBtnType <= DHScripts.FuncBtnType.eNone || m_currFuncBtnType >= DHScripts.FuncBtnType.eCount)
        {
            return;
        }

        DHNpc npcBtn = funcBtns[(int)m_currFuncBtnType];

        // Opens the window as soon as the NPC touches the player, or when the binding has gone. If
        // the player has stopped without arriving, the walk is issued again with the same cleared
        // task target.
        if (npcBtn == null || npcBtn.IsTouchPlayer)
        {
            OpenWindowReq();
        }
        else if (DHMain.playerFunction.MoveType == DHScripts.DH_MOVE_TYPE.kMoveNone)
        {
            DHMain.playerFunction.IsTaskNavi = true;
            DHMain.playerFunction.m_taskTargetCid = -1;
            DHMain.playerFunction.m_taskTargetScene = -1;
            DHMain.playerFunction.moveToPosition(npcBtn.transform.position, false, false);
        }
    }

    /// <summary>
    /// Sets the window state to the scene's base value, HALL in town or E_BAG_BATTLE in battle.
    /// This happens only when the scene's main camera is disabled and the social, selection, info,
    /// trade, stall and chat roots are all inactive. The state is left alone while the character
    /// bag is open, or when any of those controllers is missing.
    /// </summary>
    public void CheckMainCameraState()
    {
        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_CHARACTER)
        {
            return;
        }
        if (DHMain.currentSceneType == DHSceneType.eTown)
        {
            if (HallWindowMain.mStaHallWindowSelf != null && HallWindowMain.hallMainCamera != null
                && HallWindowMain.hallMainCamera.enabled == false 
                && socialWindowController != null && socialSelectionWindowCtr != null
                && charInfoWindowCtr != null && tradeWindowCtr != null
                && stallWindowCtr != null && chatWindowCtr != null
                && socialWindowController.rootOfWindow.gameObject.activeSelf == false
                && socialSelectionWindowCtr.root.gameObject.activeSelf == false
                && charInfoWindowCtr.root.gameObject.activeSelf == false
                && tradeWindowCtr.root.gameObject.activeSelf == false
                && stallWindowCtr.root.gameObject.activeSelf == false
                && chatWindowCtr.root.gameObject.activeSelf == false)
            {
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
            }
        }
        else if (DHMain.currentSceneType == DHSceneType.eBattle)
        {
            // In battle the camera must exist and be disabled; an enabled camera ends the check at
            // once.
            if (BattleWindowMain.battleMainCamera == null || BattleWindowMain.battleMainCamera == null
                || BattleWindowMain.battleMainCamera.enabled == true)
            {
                return;
            }

            if (socialWindowController != null && socialSelectionWindowCtr != null
                && charInfoWindowCtr != null && tradeWindowCtr != null
                && stallWindowCtr != null && chatWindowCtr != null
                && socialWindowController.rootOfWindow.gameObject.activeSelf == false
                && socialSelectionWindowCtr.root.gameObject.activeSelf == false
                && charInfoWindowCtr.root.gameObject.activeSelf == false
                && tradeWindowCtr.root.gameObject.activeSelf == false
                && stallWindowCtr.root.gameObject.activeSelf == false
                && chatWindowCtr.root.gameObject.activeSelf == false)
            {
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_BATTLE;
            }
        }
    }

    #region Windows

    #region Character + Store Windows
    /// <summary>
    /// Opens the shared bag on its character view, if DHTaskManager allows it in battle. The
    /// bag-based methods below follow the same pattern: stop the pending reset, switch the view,
    /// refresh the title icons, show the bag and record the type so it is raised to the front.
    /// </summary>
    public void ShowCharacterBagWindow()
    {
        if(!DHTaskManager.CheckCharacterBagWindowOpenAtBattle())
        {
            return;
        }
        
        if (bagWindow != null)
        {
            // Stops a reset started by BackToBattleUI or CloseLivenessWIndow. Left running, it
            // would overwrite the new window's state during the next three frames.
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_CHARACTER);
            DHOtherPanelControl.SwitchTitleIconSetEx();
            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_CHARACTER);
            DHUIBagPanel bp = bagWindowCtrl.gameObject.GetComponentInChildren<DHUIBagPanel>();
        }
        // currObject is assigned even when bagWindow is null, and BackToBattleUI then has nothing
        // to close.
        currObject = bagWindow;
    }

    public void ShowSalvageBagWindow()
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_SALVAGE);
            DHOtherPanelControl.SwitchTitleIconSetEx();

            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_SALVAGE);
        }
        currObject = bagWindow;
    }

    public void ShowInheritWindow()
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_INHERIT);
            DHOtherPanelControl.SwitchTitleIconSetEx();

            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_INHERIT);
        }
        currObject = bagWindow;
    }

    public void ShowRefiningWindow()
    {
        ShowRefiningWindow(null);
    }

    /// <summary>
    /// Given a slot, also puts that item into the refining sub window. The parameterless overload
    /// and the ShowRefiningWindow Messenger event pass null.
    /// </summary>
    public void ShowRefiningWindow(DHUIItemSlot slot)
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_REFINING);
            DHOtherPanelControl.SwitchTitleIconSetEx();
            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_REFINING);

            if (slot != null)
            {
                DHRefiningWindow window = bagWindowCtrl.mRefiningSubWindow.GetComponent<DHRefiningWindow>();
                window.GenSalvageSlot(slot, false);
            }
        }
        currObject = bagWindow;
    }

    public void ShowCleanAttrWindow()
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_CLEAN_ATTR);
            DHOtherPanelControl.SwitchTitleIconSetEx();

            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_CLEAN_ATTR);
        }
        currObject = bagWindow;
    }

    /// <summary>
    /// Only asks HallWindowMain for storage. ShowStorageBagWindow is the method that shows the bag
    /// on its storage view.
    /// </summary>
    public void ShowStorageReq()
    {
        HallWindowMain.EnterStorageWindowReq();   
    }

    /// <summary>
    /// Unlike the other bag views, this one does not refresh the title icons. It reports entry into
    /// storage to the tutorial tips manager.
    /// </summary>
    public void ShowStorageBagWindow()
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_STORAGE);
            bagWindow.SetActive(true);

            DHUIStoragePanel sp = bagWindow.GetComponentInChildren<DHUIStoragePanel>();
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_STORAGE);
            DHUIBagPanel bp = bagWindowCtrl.gameObject.GetComponentInChildren<DHUIBagPanel>();

            DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.Storage);
            
        }
        currObject = bagWindow;
    }

    public void ShowStoreBagWindow()
    {
        ShowStoreBagWindow(null);
    }

    /// <summary>
    /// Fills the store from the NPC's item array when there is one, and otherwise refreshes it with
    /// no argument. This overload also handles the OpenStoreWindow Messenger event, which may pass
    /// a null PNPC.
    /// </summary>
    public void ShowStoreBagWindow(PNPC pnpc)
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_STORE);
            DHOtherPanelControl.SwitchTitleIconSetEx();
            bagWindow.SetActive(true);
            
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_STORE);

            DHUIStoreClass bp = bagWindowCtrl.gameObject.GetComponentInChildren<DHUIStoreClass>();

            // The store component is looked up among the bag's children, so the refresh relies on
            // the store view holding a DHUIStoreClass.
            if( pnpc != null && pnpc.itemArr != null )
            {
                bp.RefreshStore( pnpc.itemArr );
            }
            else
            {
                bp.RefreshStore();
            }

            // The store tutorial hint waits one frame through delayTellTutorialTipsManager, so it
            // runs after the view switch and refresh above.
            StartCoroutine(delayTellTutorialTipsManager());
        }
        currObject = bagWindow;
    }

    /// <summary>
    /// Waits one frame, then reports the store window to the tutorial tips manager.
    /// </summary>
    IEnumerator delayTellTutorialTipsManager()
    {
        yield return null;
        DHTutorialTipsManager.intoWindow(DHTutorialTipsManager.TType.Store);
    }

    public void ShowImprovementBagWindow()
    {
        ShowImprovementBagWindow(null);
    }

    /// <summary>
    /// Given a slot, also puts that item into the improvement window.
    /// </summary>
    public void ShowImprovementBagWindow(DHUIItemSlot slot)
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT);
            DHOtherPanelControl.SwitchTitleIconSetEx();
            bagWindow.SetActive(true);
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT);

            if (slot != null)
            {
                DHImprovementWindow window = bagWindowCtrl.mImprovementWindow.GetComponent<DHImprovementWindow>();
                window.GenImprSlot(slot);
            }

        }
        currObject = bagWindow;
    }

    public void ShowSynthesisBagWindow()
    {
        ShowSynthesisBagWindow(null);
    }

    /// <summary>
    /// Starts on the equipment tab. For a given slot it then picks the gem or equipment tab and
    /// sets the matching static synthesis type. A gem slot is passed to PreSynthesis only when it
    /// holds at least 10, so 9 gems just switch the tab while 12 also start synthesis. An equipment
    /// slot is always passed on.
    /// </summary>
    public void ShowSynthesisBagWindow(DHUIItemSlot slot)
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS);
            DHOtherPanelControl.SwitchTitleIconSetEx();
            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS);

            DHSynthesisWindow window = bagWindowCtrl.mSynthesisSubWindow.GetComponent<DHSynthesisWindow>();
            window.mEqPanelCBCS.isChecked = true;

            if (slot != null)
            {
                if (DHBagUtils.IsGem(slot))
                {
                    window.mGemPanelCBCS.isChecked = true;
                    window.mEqPanelCBCS.isChecked = false;
                    DHSynthesisWindow.eSynthesisType = DHSynthesisCheckBox.Type.E_TYPE_GEM;
                    if (slot.GetItemAmount() >= 10)
                    {
                        DHSynthesisWindow.PreSynthesis(slot);
                    }
                }
                else
                {
                    window.mEqPanelCBCS.isChecked = true;
                    window.mGemPanelCBCS.isChecked = false;
                    DHSynthesisWindow.eSynthesisType = DHSynthesisCheckBox.Type.E_TYPE_EQ;
                    DHSynthesisWindow.PreSynthesis(slot);
                }
            }
        }
        currObject = bagWindow;
    }

    public void ShowInlayBagWindow()
    {
        if (bagWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            DHBagWindowMain bagWindowCtrl = bagWindow.GetComponent<DHBagWindowMain>();
            bagWindowCtrl.SwitchWindow(HallWindowMain.E_BagWindow.E_BAG_INLAY);
            DHOtherPanelControl.SwitchTitleIconSetEx();
            bagWindow.SetActive(true);
            instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_BAG_INLAY);
            // The inlay view reads its bag panel through m_bagPanel rather than from the whole bag
            // object.
            DHUIBagPanel bp = bagWindowCtrl.m_bagPanel.GetComponentInChildren<DHUIBagPanel>();
        }
        currObject = bagWindow;
    }

    #endregion

    #region Activity Window

    /// <summary>
    /// The social, chat and stall windows are standing clones from Awake. These methods cancel the
    /// pending reset and call each controller's OnOpened. Of the three, only the social one sets
    /// the window state here.
    /// </summary>
    public void ShowSocialWindow()
    {
        if (socialWindowController)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_SOCIAL;
            socialWindowController.OnOpened();
        }
    }

    public void ShowChatWindow()
    {
        if(chatWindowCtr != null)
        {
            StopCoroutine("IEBackToBattleUI");
            chatWindowCtr.OnOpened();
        }
    }

    public void ShowStallWindow()
    {
        if (stallWindowCtr != null)
        {
            StopCoroutine("IEBackToBattleUI");
            stallWindowCtr.OnOpened();
        }

    }

    public void ShowLiuTest000()
    {
        DHMagicSystem.CreatTest();
    }

    #region Artifact
    public DHArtifactWindow artifactWindowCs = null;
    public GameObject m_artifactWindow = null;
    /// <summary>
    /// Always rebuilds the artifact window. An existing clone is destroyed at once and a fresh one
    /// is loaded, so reopening starts from the prefab state, and the null check that follows then
    /// always passes.
    /// </summary>
    public void ShowArtifactWindow()
    {
        this.StopCoroutine("IEBackToBattleUI");
        if (m_artifactWindow != null)
        {
            // DestroyImmediate removes the old clone within this call, so it never coexists with
            // the new one.
            DestroyImmediate(m_artifactWindow);
            m_artifactWindow = null;
        }
        if (m_artifactWindow == null)
        {
            m_artifactWindow = Instantiate(Resources.Load("prefabs/Artifact/ArtifactWindow")) as GameObject;
            m_artifactWindow.transform.parent = this.transform;
            m_artifactWindow.transform.localPosition = Vector3.zero;
            m_artifactWindow.transform.localScale = Vector3.one;
            artifactWindowCs = m_artifactWindow.GetComponent<DHArtifactWindow>();
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_SHEN_QI; //神器类型
        }
        instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_SHEN_QI);
    }

    public DHMagicSystemWindow magicWindowCs = null;
    public GameObject m_magicWindow = null;
    /// <summary>
    /// Same rebuild-on-open pattern as the artifact window, with its own prefab, controller and
    /// E_MO_ZUN state.
    /// </summary>
    public void ShowMagicWindow()
    {
        this.StopCoroutine("IEBackToBattleUI");
        if (m_magicWindow != null)
        {
            DestroyImmediate(m_magicWindow);
            m_magicWindow = null;
        }
        if (m_magicWindow == null)
        {
            m_magicWindow = Instantiate(Resources.Load("prefabs/Artifact/MagicSystemWindow")) as GameObject;
            m_magicWindow.transform.parent = this.transform;
            m_magicWindow.transform.localPosition = Vector3.zero;
            m_magicWindow.transform.localScale = Vector3.one;
            magicWindowCs = m_magicWindow.GetComponent<DHMagicSystemWindow>();
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_MO_ZUN; //魔尊类型
        }
        instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_MO_ZUN);
    }

    /// <summary>
    /// Destroys the artifact window and removes its type from the opened list, which raises the
    /// next window. It then releases assets the clone no longer uses.
    /// </summary>
    public void DestroyArtifactWindow()
    {
        if (m_artifactWindow != null)
        {
            DestroyImmediate(m_artifactWindow);
            m_artifactWindow = null;
        }
        this.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_SHEN_QI);
        Resources.UnloadUnusedAssets();
    }

    public void DestroyMagicWindow()
    {
        if (m_magicWindow != null)
        {
            DestroyImmediate(m_magicWindow);
            m_magicWindow = null;
        }
        this.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_MO_ZUN);
        Resources.UnloadUnusedAssets();
    }
    #endregion

    public void ShowFollisWindow()
    {

    }

    #region Show Hero Battle

    /// <summary>
    /// The hero battle controller is a standing clone from Awake. This only calls its OnOpen,
    /// without stopping the reset coroutine or setting the window state.
    /// </summary>
    public void ShowHeroBattleWindow()
    {
        if(heroBattleWindowCtrl != null)
        {
            heroBattleWindowCtrl.OnOpen();
        }
    }
    #endregion
    #region Skill Tree

    /// <summary>
    /// Handles the skill list reply. Any existing skill window is destroyed first, and a new one is
    /// built only for a non-null pInfo, so a null reply closes the window without reopening it.
    /// </summary>
    public void ShowSkillWindow(HallRspForSkillList pInfo)
    {
        if (DHSkillWindowController.m_self)
        {
            Destroy(DHSkillWindowController.m_self.gameObject);
            DHSkillWindowController.m_self = null;
        }

        if (pInfo != null)
        {
            StopCoroutine("IEBackToBattleUI");
            GameObject skillWindow = (GameObject)Instantiate(Resources.Load("prefabs/SkillWindow/SkillWindow"));
            if (skillWindow != null)
            {
                skillWindow.transform.parent = this.transform;
                skillWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -2.0f);
                skillWindow.transform.localScale = Vector3.one;

                DHSkillWindowController skillWindowCtrl = skillWindow.GetComponent<DHSkillWindowController>();
                if (skillWindowCtrl != null)
                {
                    HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_BAG_SKILL;
                    skillWindowCtrl.SetSkillListData(pInfo.list, pInfo.passiveList);
                    skillWindow.SetActive(true);
                    currObject = skillWindow;

                }
            }
        }
    }

    /// <summary>
    /// Only sends the request through HallWindowMain. ShowSkillWindow builds the window from a
    /// skill list.
    /// </summary>
    public void ShowSkillWindowReq()
    {
        HallWindowMain.EnterSkillWindowReq();
    }
    #endregion

    #region Equipment

    /// <summary>
    /// Builds the equipment window at z -60, makes it the current state and raises it.
    /// </summary>
    private void CreateEquipmentWindow()
    {
        m_equipmentWindow = (GameObject)Instantiate(Resources.Load("Prefabs/ui/window/EquipmentWindow"));

        if (m_equipmentWindow != null)
        {
            m_equipmentWindow.transform.parent = transform;
            m_equipmentWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
            m_equipmentWindow.transform.localScale = Vector3.one;
            m_equipmentWindow.SetActive(true);
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_EQUIPMENT;
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_EQUIPMENT);
        }
    }

    /// <summary>
    /// Destroys the equipment window, removes its type from the opened list so the next window is
    /// raised, and unloads unused assets.
    /// </summary>
    public void DestroyEquipmentWindow()
    {
        if (m_equipmentWindow != null)
        {
            DestroyImmediate(m_equipmentWindow);
            m_equipmentWindow = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_EQUIPMENT);

        Resources.UnloadUnusedAssets();
    }

    private void PreEnterEquipmentWindow()
    {
        DHUtils.OpenHalfWaitingWindow(null);
    }

    /// <summary>
    /// Builds the window and calls OnOpen(1) on its controller. The prefab must load, because the
    /// result is used without a null check.
    /// </summary>
    public void EnterEquipmentWindow()
    {
        CreateEquipmentWindow();

        DHEquipmentMainWindow eqMainWindowCtrl = m_equipmentWindow.GetComponent<DHEquipmentMainWindow>();
        eqMainWindowCtrl.OnOpen(1);
    }

    #endregion

    #region JJC

    /// <summary>
    /// Sets the window state and opens the standing clone. The rank and activity methods below do
    /// the same with their own controllers.
    /// </summary>
    public void ShowJJCWindow()
    {
        if (jjcWindowCtrl != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_JJC;
            jjcWindowCtrl.OnOpen();
        }
    }

    #endregion

    #region Guild

    /// <summary>
    /// Only reopens an existing guild window through DHGuildWindowMain.Self, and does nothing when
    /// no guild window exists.
    /// </summary>
    public void ShowGuildWindow()
    {
        if (m_guildWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_GUILD;
            DHGuildWindowMain.Self.OpenGuild();
        }
    }

    #endregion

    #region Email

    /// <summary>
    /// Creates the email window only if none exists yet, then shows a waiting window and requests
    /// the mail list.
    /// </summary>
    public void ShowEmailWindow()
    {
        if (DHEmailWindow.Self == null)
        {
            GameObject email = (GameObject)Instantiate(Resources.Load("Prefabs/Email/EmailWindow"));
            email.transform.parent = transform;
            email.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
            email.transform.localScale = Vector3.one;
        }
        DHUtils.OpenHalfWaitingWindow();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_LC_MSG_EMAIL_LIST, 0);
    }

    #endregion

    #region Rank

    public void ShowRankWindow()
    {
        if (rankWindowCtrl != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_RANK;
            rankWindowCtrl.OnOpen();
        }
    }

    #endregion

    #region Activity

    public void ShowActivityWindow()
    {
        if (activityCtrl != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_Activity;
            activityCtrl.OnOpen();
        }
    }

    #endregion

    #region Exchange

    /// <summary>
    /// Cancel callback of the exchange waiting window: records the cancel, leaves exchange mode and
    /// forgets the custom id.
    /// </summary>
    private void CancelExchangeWindowReq()
    {
        m_cancelExchangeByUser = true;
        m_exchangeMode = false;
        m_customOpenExchangeWindowId = -1;
    }

    /// <summary>
    /// Does nothing while an exchange window exists. Otherwise it saves the custom id, enters
    /// exchange mode and sends the list request behind a waiting window the user can cancel.
    /// ShowExchangeWindow handles the reply.
    /// </summary>
    public void PreShowExchangeWindow(int customId = -1)
    {
        if (DHExchangeCtrl.Self != null)
        {
            return;
        }
        m_customOpenExchangeWindowId = customId;
        m_cancelExchangeByUser = false;
        m_exchangeMode = true;
        DHUtils.OpenHalfWaitingWindow(null, CancelExchangeWindowReq);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdRqestExchangeList, 0);
    }

    /// <summary>
    /// Handles the exchange list reply. It closes the waiting window, replaces any open exchange
    /// window and builds a new one at z -200, passing the custom id saved by PreShowExchangeWindow.
    /// It returns at once once the panel has been destroyed, since OnDestroy clears instance.
    /// </summary>
    public void ShowExchangeWindow(RspActivityInfo pInfo)
    {
        if (instance == null)
        {
            return;
        }
        DHUtils.CloseHalfWaitingWindow();
        if (DHExchangeCtrl.Self != null)
        {
            DestroyExchangeWindow();
        }

        StopCoroutine("IEBackToBattleUI");
        GameObject toCreate = (GameObject)Instantiate(Resources.Load("prefabs/ui/window/ExchangeWindow"));
        if (toCreate != null)
        {
            toCreate.transform.parent = this.transform;
            toCreate.transform.localPosition = new Vector3(0.0f, 0.0f, -200.0f);
            toCreate.transform.localScale = Vector3.one;
            toCreate.SetActive(true);
            
            DHExchangeCtrl exWindowCtrl = toCreate.GetComponent<DHExchangeCtrl>();
            if (exWindowCtrl != null)
            {
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_EXCHANGE;
                instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_EXCHANGE);
                exWindowCtrl.OnOpen(pInfo, m_customOpenExchangeWindowId);
            }

            m_exchangeWindow = toCreate;
        }
    }

    /// <summary>
    /// Destroys the exchange window and leaves exchange mode. It asks listeners to close the review
    /// panel and hide tips, then drops the type from the opened list, which raises the next window.
    /// </summary>
    public void DestroyExchangeWindow()
    {
        if (m_exchangeWindow != null)
        {
            DestroyImmediate(m_exchangeWindow);
            m_exchangeWindow = null;
        }
        m_exchangeMode = false;
        Messenger.Broadcast("CloseReviewPanel");
        Messenger.Broadcast("HideTipControl");
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_EXCHANGE);
        Resources.UnloadUnusedAssets();
    }

    #endregion

    #region Other Player Detail Attribute

    /// <summary>
    /// Fills the detail panel from a live character; the overload below fills it from a character
    /// show and combat attributes. Nothing happens when the window or any input is null.
    /// </summary>
    public void ShowPlayerDetailWindow(DHCharacter character)
    {
        if (playerAttrDetailWindow != null && character != null)
        {
            DHPlayerAttrDetailPanel panel = playerAttrDetailWindow.GetComponent<DHPlayerAttrDetailPanel>();
            panel.mCurrCharacter.SetInfo(character);
            playerAttrDetailWindow.SetActive(true);
        }
    }

    public void ShowPlayerDetailWindow(CharacterShow characterShow, CombatAttr combatAttr)
    {
        if (playerAttrDetailWindow != null && characterShow != null && combatAttr != null)
        {
            DHPlayerAttrDetailPanel panel = playerAttrDetailWindow.GetComponent<DHPlayerAttrDetailPanel>();
            panel.mCurrCharacter.SetInfo(characterShow, combatAttr);
            playerAttrDetailWindow.SetActive(true);
        }
    }

    #endregion

    #region Recharge

    /// <summary>
    /// Handler of the ShowRechargeWindow Messenger event. When the disable-recharge flag is 1, it
    /// shows a localized notice instead of sending anything.
    /// </summary>
    private void PreShowRechargeWindow()
    {
        mStaIsEnterRechargeWindow = true;
        if (DHAppManager.mStaDisableRecharge == 1)
        {
            DHUtils.OpenCommonDialog(Localization.GetValue("TIP"), Localization.GetValue("RECHARGE_DISABLE"));
            return;
        }
        DHUtils.OpenHalfWaitingWindow(null);
        HallGetNormalRewardInfo sendInfo = new HallGetNormalRewardInfo();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdQueryRechargeInfo, sendInfo);

    }

    /// <summary>
    /// Builds a fresh recharge window, makes it the current state and raises it, then fills it and
    /// shows the recharge panel. ShowVipWindow does the same but shows the VIP panel.
    /// </summary>
    public void ShowRechargeWindow(SystemRechargeInfo info)
    {
        CreateRechargeWindow();
        if (rechargeWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_RECHARGE;
            rechargeWindow.SetActive(true);
            DHRechargeWindow recWindowCtrl = rechargeWindow.GetComponent<DHRechargeWindow>();
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_RECHARGE);
            recWindowCtrl.SetInfo(info);
            recWindowCtrl.ShowRechargePanel();
        }
    }

    /// <summary>
    /// Loads a new clone at z -1000 on every call and stores it in rechargeWindow.
    /// </summary>
    private void CreateRechargeWindow()
    {
        rechargeWindow = (GameObject)Instantiate(Resources.Load("prefabs/Recharge/NewRechargeWindow"));
        if (rechargeWindow != null)
        {
            rechargeWindow.transform.parent = this.transform;
            rechargeWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -1000.0f);
            rechargeWindow.transform.localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Unlike the other Destroy methods, this one does not touch the opened-window list. It unloads
    /// assets only when there was a window to destroy.
    /// </summary>
    public void DestroyRechargeWindow()
    {
        if (rechargeWindow != null)
        {
            DestroyImmediate(rechargeWindow);
            rechargeWindow = null;
            Resources.UnloadUnusedAssets();
        }
    }

    private void PreShowVipWindow()
    {
        mStaIsEnterRechargeWindow = false;
        if (DHAppManager.mStaDisableRecharge == 1)
        {
            DHUtils.OpenCommonDialog(Localization.GetValue("TIP"), Localization.GetValue("RECHARGE_DISABLE"));
            return;
        }
        DHUtils.OpenHalfWaitingWindow(null);
        HallGetNormalRewardInfo sendInfo = new HallGetNormalRewardInfo();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdQueryRechargeInfo, sendInfo);
    }

    public void ShowVipWindow(SystemRechargeInfo info)
    {
        CreateRechargeWindow();
        if (rechargeWindow != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_RECHARGE;
            rechargeWindow.SetActive(true);
            DHRechargeWindow recWindowCtrl = rechargeWindow.GetComponent<DHRechargeWindow>();
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_RECHARGE);
            recWindowCtrl.SetInfo(info);
            recWindowCtrl.ShowVipPanel();
        }
    }

    #endregion

    #region Tower Of Babel

    /// <summary>
    /// Only requests the tower info. ShowTowerOfBabel builds the window from the reply.
    /// </summary>
    public void PreShowTowerOfBabel()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdRequestTowerOfBabelInfo, 0);
    }

    /// <summary>
    /// Handles the tower info reply: builds the window, sets and records its state, then passes the
    /// info to its controller.
    /// </summary>
    public void ShowTowerOfBabel(RspTowerOfBabelInfo info)
    {
        DHTowerOfBabelMain towerCtrl = CreateTowerOfBabel();
        if (towerCtrl != null)
        {
            StopCoroutine("IEBackToBattleUI");
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_TOWER;
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_TOWER);
            towerCtrl.SetInfo(info);
        }
    }

    /// <summary>
    /// Returns the window's controller, or null when the prefab did not load, in which case
    /// ShowTowerOfBabel does nothing more.
    /// </summary>
    private DHTowerOfBabelMain CreateTowerOfBabel()
    {
        m_towerOfBabel = (GameObject)Instantiate(Resources.Load("Prefabs/ui/window/TowerOfBabel"));
        if (m_towerOfBabel != null)
        {
            m_towerOfBabel.transform.parent = transform;
            m_towerOfBabel.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
            m_towerOfBabel.transform.localScale = Vector3.one;
            m_towerOfBabel.SetActive(true);
            return m_towerOfBabel.GetComponent<DHTowerOfBabelMain>();
        }
        return null;
    }

    /// <summary>
    /// Destroys the tower window, removes its type from the opened list and unloads unused assets.
    /// </summary>
    public void DestroyTowerOfBabel()
    {
        if (m_towerOfBabel != null)
        {
            DestroyImmediate(m_towerOfBabel);
            m_towerOfBabel = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_TOWER);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Stores the result and shows the dialog only when result is above zero. A zero or negative
    /// result stays stored for a later ShowTowerResult call.
    /// </summary>
    public void SetTowerResult(babelResultInfo info)
    {
        m_towerResult = info;
        if (info.result > 0)
        {
            ShowTowerResult();
        }
    }

    /// <summary>
    /// Builds the result dialog at z -500 from the stored result. It returns false when nothing is
    /// stored or the prefab lacks its controller, and true when shown. The stored result is kept
    /// after showing.
    /// </summary>
    public bool ShowTowerResult()
    {
        if (m_towerResult == null)
        {
            return false;
        }
        GameObject prefab = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/TowerChanllengeResult"));
        DHTowerChanllengeResult resultCtrl = prefab.GetComponent<DHTowerChanllengeResult>();
        if (resultCtrl != null)
        {
            prefab.transform.parent = transform;
            prefab.transform.localPosition = new Vector3(0.0f, 0.0f, -500.0f);
            prefab.transform.localScale = Vector3.one;
            resultCtrl.SetInfo(m_towerResult);
            prefab.SetActive(true);
            return true;
        }
        return false;
    }

    public void ClearTowerResult()
    {
        m_towerResult = null;
    }

    #endregion

    #region Guild Window

    /// <summary>
    /// If a guild window exists with its root hidden, it is shown again without a request.
    /// Otherwise a waiting window opens and the request depends on membership: the player's own
    /// guild when in one, the guild list when not.
    /// </summary>
    private void PreShowGuildWindow()
    {
        Debug.LogError("PreShowGuildWindow");
        if (m_guildWindow != null)
        {
            DHGuildWindowMain guildWindowCs = m_guildWindow.GetComponent<DHGuildWindowMain>();
            if (!guildWindowCs.root.activeSelf)
            {
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_GUILD;
                guildWindowCs.root.SetActive(true);
                return;
            }
        }

        DHUtils.OpenHalfWaitingWindow();

        if (DHPlayer.HasGuild())
        {
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdGuildMyGuildReq, 0);
        }
        else
        {
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdGuildGetListReq, 0);
        }
    }

    /// <summary>
    /// Handles the guild list reply, creating the window on first use. The list goes to the static
    /// DHGuildWindowMain.ShowGuildList whenever a window exists.
    /// </summary>
    public void ShowGuildWindow(GuildListRsp listData)
    {
        if (m_guildWindow == null)
        {
            DHGuildWindowMain outputWindow = CreateGuildWindow();

            if (outputWindow != null)
            {
                StopCoroutine("IEBackToBattleUI");
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_GUILD;
                RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_GUILD);
            }
        }

        if (m_guildWindow != null)
        {
            DHGuildWindowMain.ShowGuildList(listData);
        }
    }

    /// <summary>
    /// Same flow as the list overload, but passes the player's own guild info.
    /// </summary>
    public void ShowGuildWindow(GuildBaseInfoRsp guildInfo)
    {
        if (m_guildWindow == null)
        {
            DHGuildWindowMain outputWindow = CreateGuildWindow();

            if (outputWindow != null)
            {
                StopCoroutine("IEBackToBattleUI");
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_GUILD;
                RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_GUILD);
            }
        }

        if (m_guildWindow != null)
        {
            DHGuildWindowMain.ShowGuildInfo(guildInfo);
        }
    }

    /// <summary>
    /// Stores the clone in m_guildWindow and returns its controller, or null when the prefab did
    /// not load.
    /// </summary>
    private DHGuildWindowMain CreateGuildWindow()
    {
        m_guildWindow = (GameObject)Instantiate(Resources.Load("Prefabs/Guild/GuildWindow"));
        if (m_guildWindow != null)
        {
            m_guildWindow.transform.parent = transform;
            m_guildWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
            m_guildWindow.transform.localScale = Vector3.one;
            m_guildWindow.SetActive(true);
            return m_guildWindow.GetComponent<DHGuildWindowMain>();
        }
        return null;
    }

    /// <summary>
    /// Destroys the guild window, removes its type from the opened list and unloads unused assets.
    /// </summary>
    public void DestroyGuildWindow()
    {
        if (m_guildWindow != null)
        {
            DestroyImmediate(m_guildWindow);
            m_guildWindow = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_GUILD);
        Resources.UnloadUnusedAssets();
    }

    #endregion

    #region Liveness

    /// <summary>
    /// Creates the liveness window on first use or reactivates the existing one. It then records
    /// the window and marks its type for destroy-on-close, so BackToBattleUI destroys it instead of
    /// hiding it.
    /// </summary>
    public void ShowLivenessWindow()
    {
        StopCoroutine("IEBackToBattleUI");
        if (livenessWindow == null)
        {
            livenessWindow = (GameObject)Instantiate(Resources.Load("Prefabs/LivenessWindow/LivenessWindow"));
            if (livenessWindow != null)
            {
                livenessWindow.transform.parent = transform;
                livenessWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -20.0f);
                livenessWindow.transform.localScale = Vector3.one;
                livenessWindowCtrl = livenessWindow.GetComponent<DHLivenessWindow>();
            }
        }
        else
        {
            livenessWindow.SetActive(true);
        }

        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_LIVENESS;

        instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_LIVENESS);
        m_windowCloseDestroy[(int)HallWindowMain.E_BagWindow.E_LIVENESS] = true;
        currObject = livenessWindow;
    }

    #endregion

    #region World Boss

    /// <summary>
    /// Opens the standing world boss clone after cancelling the pending reset.
    /// </summary>
    public void ShowWorldBossWindow()
    {
        if(worldBossWindowCtrl != null)
        {
            StopCoroutine("IEBackToBattleUI");

            worldBossWindowCtrl.OnOpen();
        }
    }

    #endregion

    #region LivenessOld
    /// <summary>
    /// Clears currObject if it points at the liveness window, destroys the window, closes whatever
    /// type the state currently holds, ends tutorial tips and starts the reset coroutine.
    /// </summary>
    public void CloseLivenessWIndow()
    {
        if (currObject == livenessWindow)
        {
            currObject = null;
        }
        if (livenessWindow != null)
        {
            Destroy(livenessWindow);
            livenessWindow = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.m_staBagInWitchWindow);
        DHTutorialTipsManager.exit();
        StartCoroutine("IEBackToBattleUI");
    }
    #endregion

    /// <summary>
    /// Shows the reborn query window and returns it. Returns null if its prefab did not load in
    /// Awake.
    /// </summary>
    public GameObject GetRebornQueryWindow()
    {
        if (rebornWindow != null)
        {
            rebornWindow.SetActive(true);
        }
        return rebornWindow;
    }

    /// <summary>
    /// Handler of the close-all Messenger event. It hides or destroys currObject according to
    /// m_windowCloseDestroy for the current state, removes that type from the opened list, sets the
    /// state to HALL, ends tutorial tips and starts the reset coroutine.
    /// </summary>
    public void BackToBattleUI()
    {
        bool needToDestroy = m_windowCloseDestroy[(int)HallWindowMain.m_staBagInWitchWindow];
        if (needToDestroy)
        {
            if (currObject != null)
            {
                Destroy(currObject);
            }
        }
        else
        {
            if (currObject != null)
            {
                currObject.SetActive(false);
            }
        }
        // A coroutine started inside RecordCurrentCloseWindowType runs its first step immediately.
        // The HALL assignment below therefore overrides that step at once.
        RecordCurrentCloseWindowType(HallWindowMain.m_staBagInWitchWindow);

        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;

        DHTutorialTipsManager.exit();

        StartCoroutine("IEBackToBattleUI");
    }

    /// <summary>
    /// Sets the state to DHUtils.GetBagWindowDefault on each of the next three frames, overriding
    /// other changes in between. Every Show method stops it by name so that its own state survives.
    /// </summary>
    IEnumerator IEBackToBattleUI()
    {
        yield return null;

        HallWindowMain.m_staBagInWitchWindow = DHUtils.GetBagWindowDefault();

        yield return null;

        HallWindowMain.m_staBagInWitchWindow = DHUtils.GetBagWindowDefault();
        yield return null;

        HallWindowMain.m_staBagInWitchWindow = DHUtils.GetBagWindowDefault();
    }
    #endregion
    #endregion

    #region social
    /// <summary>
    /// Opens the character info window and the selection window for another character. The
    /// isMyFriend flag is not read here.
    /// </summary>
    private void delegateShowOtherCharacter(bool isMyFriend, CharAttention pInfo)
    {
        charInfoWindowCtr.OnOpened(pInfo.cid, true);
        socialSelectionWindowCtr.OnOpened(pInfo);
    }

    private void delegateCloseShowOtherCharacter()
    {
        charInfoWindowCtr.OnClosed();
        socialSelectionWindowCtr.OnClosed();
    }

    /// <summary>
    /// Polls the unread chat count every 0.6 seconds while the component is enabled and shows it on
    /// the badge. Ticks without a DHSocialDataController.instance are skipped.
    /// </summary>
    IEnumerator CheckingAmount()
    {
        while (enabled)
        {
            if(DHSocialDataController.instance != null)
            {
                int amount = DHSocialDataController.instance.getAllChatDataCount();
                m_CurrentAmountOfTalk = amount;
                setChatAmount(amount);
            }

            yield return new WaitForSeconds(0.6f);
        }
    }

    /// <summary>
    /// Shows the badge for a positive count, with the number up to 99 and an ellipsis above: 5
    /// shows 5 and 150 shows an ellipsis. Zero or a negative count hides the badge. The background
    /// sprite name is set only when the sprite is first fetched.
    /// </summary>
    private void setChatAmount(int amount)
    {
        if (labelOfAmountTalk == null)
        {
            labelOfAmountTalk = amountObjectOfTalk.GetComponentInChildren<UILabel>();
        }

        if (amount > 0)
        {
            amountObjectOfTalk.SetActive(true);
            labelOfAmountTalk.text = (amount > 99) ? "..." : amount + string.Empty;
            if (spriteOfAmountTalkBg == null)
            {
                spriteOfAmountTalkBg = amountObjectOfTalk.GetComponentInChildren<UISprite>();
                if (spriteOfAmountTalkBg != null)
                {
                    spriteOfAmountTalkBg.spriteName = "new_items_num_bg";
                }
            }
        }
        else
        {
            amountObjectOfTalk.SetActive(false);
        }
    }
    #endregion


    #region SYSTEM SETTING

    /// <summary>
    /// Builds a new settings window at z -1000 and shows it.
    /// </summary>
    private void CreateSystemSettingWindow()
    {
        mSystemSettingWindow = (GameObject)Instantiate(Resources.Load("prefabs/ui/window/SystemSetting"));
        if (mSystemSettingWindow != null)
        {
            mSystemSettingWindow.transform.parent = transform;
            mSystemSettingWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -1000.0f);
            mSystemSettingWindow.transform.localScale = Vector3.one;
            mSystemSettingWindow.SetActive(true);
        }
    }

    /// <summary>
    /// Uses deferred Destroy and does not touch the opened-window list or unload assets.
    /// </summary>
    public void DestroySystemSettingWindow()
    {
        if (mSystemSettingWindow != null)
        {
            Destroy(mSystemSettingWindow);
            mSystemSettingWindow = null;
        }
    }

    /// <summary>
    /// Sets the state first, then builds the settings window and raises it.
    /// </summary>
    private void EnterSystemSettingWindow()
    {
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_SYSTEM_SETTING;
        CreateSystemSettingWindow();
        RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_SYSTEM_SETTING);
    }

    /// <summary>
    /// Handler of the OpenHelpDescPanel event. It hides tips, opens settings the same way and jumps
    /// to the help panel of the given type.
    /// </summary>
    private void EnterHelpPanel(DHSSHelpDescPanel.Type type)
    {
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_SYSTEM_SETTING;
        Messenger.Broadcast("HideTipControl");
        CreateSystemSettingWindow();
        RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_SYSTEM_SETTING);
        DHSystemSettingWindow systemSettingWindowCtrl = mSystemSettingWindow.GetComponent<DHSystemSettingWindow>();
        systemSettingWindowCtrl.OpenHelpPanelByType(type);
    }

    #endregion


    #region Reward

    /// <summary>
    /// Builds a new reward window at z -60. The reward window is never recorded in the opened list.
    /// </summary>
    private void CreateRewardWindow()
    {
        mRewardWindow = (GameObject)Instantiate(Resources.Load("prefabs/ui/window/RewardWindow"));
        if (mRewardWindow != null)
        {
            mRewardWindow.transform.parent = transform;
            mRewardWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
            mRewardWindow.transform.localScale = Vector3.one;
            mRewardWindow.SetActive(true);
        }
    }

    /// <summary>
    /// Destroys the reward window and unloads assets without touching the opened-window list.
    /// </summary>
    public void DestroyRewardWindow()
    {
        if (mRewardWindow != null)
        {
            DestroyImmediate(mRewardWindow);
            mRewardWindow = null;
        }

        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// The one request shared by the gift and eFollis buttons.
    /// </summary>
    private void PreEnterRewardWindow()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        HallGetNormalRewardInfo sendInfo = new HallGetNormalRewardInfo();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdGetNormalRewardInfo, sendInfo);
    }

    /// <summary>
    /// Handles the reward reply: builds a new reward window, shows the panel chosen by
    /// m_enterFollis, then passes the reward info.
    /// </summary>
    public void EnterRewardWindow(HallRspForGetNormalRewardInfo info)
    {
        CreateRewardWindow();

        DHRewardWindow rewardWindowCtrl = mRewardWindow.GetComponent<DHRewardWindow>();
        if (m_enterFollis)
            rewardWindowCtrl.ShowFollisPanel();
        else
            rewardWindowCtrl.ShowRewardPanel();
        rewardWindowCtrl.SetNormalRewardInfo(info);
    }
    #endregion


    #region Land Lord Window
    public void PreOpenLordLandWindow()
    {
        HallWindowMain.EnterLordLandReq();
    }

    /// <summary>
    /// Handles the lord land reply. An existing window is shown again and refreshed without
    /// touching the state or the opened list. Otherwise a new window is built at z -70, filled,
    /// shown, set as the state and recorded.
    /// </summary>
    public void OpenLordLand(TerritoryBattleResp info)
    {
        if (LordLandWindow != null && LandLordWindowCs != null)
        {
            LandLordWindowCs.root.SetActive(true);
            LandLordWindowCs.SetLandLordInitInfo(info);
        }
        else
        {
            LordLandWindow = (GameObject)Instantiate(Resources.Load("Prefabs/LandLord/LandLord"));
            if (LordLandWindow != null)
            {
                LordLandWindow.transform.parent = transform;
                LordLandWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -70f);
                LordLandWindow.transform.localScale = Vector3.one;
                LandLordWindowCs = LordLandWindow.GetComponent<DHLandLordWindow>();

                LandLordWindowCs.SetLandLordInitInfo(info);
                LordLandWindow.SetActive(true);
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_LORDLAND;
                RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_LORDLAND);
            }
        }
    }

    /// <summary>
    /// Destroy is deferred, so the clone lasts until the end of the frame. Both references are
    /// cleared now, so OpenLordLand builds a new window next time.
    /// </summary>
    public void DestroyLordLand()
    {
        if (LordLandWindow != null)
        {
            Destroy(LordLandWindow);
            LandLordWindowCs = null;
            LordLandWindow = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_LORDLAND);
        Resources.UnloadUnusedAssets();
    }
    #endregion


    /// <summary>
    /// Builds the pet window, makes it the current state and raises it. DestroyPetWindow undoes all
    /// three steps.
    /// </summary>
    private void CreatePetWindow()
    {
        mPetWindow = (GameObject)Instantiate(Resources.Load("Prefabs/ui/window/PetWindow"));
        if (mPetWindow != null)
        {
            mPetWindow.transform.parent = transform;
            mPetWindow.transform.localPosition = Vector3.zero;
            mPetWindow.transform.localScale = Vector3.one;
            mPetWindow.SetActive(true);
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_PET;
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_PET);
        }
    }

    private void DestroyPetWindow()
    {
        if (mPetWindow != null)
        {
            DestroyImmediate(mPetWindow);
            mPetWindow = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_PET);
        Resources.UnloadUnusedAssets();
    }

    private void PreEnterPetWindow()
    {
    }


    private void EnterPetWindow()
    {
    }

    #region Recharge Activity

    /// <summary>
    /// Opened directly by the eRechargeActivity button, without a request. Each call loads a new
    /// clone at z -60.
    /// </summary>
    private void CreateRechargeActivityWindow()
    {
        mRechargeActivityWindow = (GameObject)Instantiate(Resources.Load("prefabs/Recharge/RechargeActivityWindow"));
        if (mRechargeActivityWindow != null)
        {
            mRechargeActivityWindow.transform.parent = transform;
            mRechargeActivityWindow.transform.localPosition = new Vector3(0.0f, 0.0f, -60.0f);
            mRechargeActivityWindow.transform.localScale = Vector3.one;
            mRechargeActivityWindow.SetActive(true);
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_RECHARGE_ACTIVITY;
            RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_RECHARGE_ACTIVITY);
        }
    }

    public void DestroyRechargeActivityWindow()
    {
        if (mRechargeActivityWindow != null)
        {
            DestroyImmediate(mRechargeActivityWindow);
            mRechargeActivityWindow = null;
        }
        RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_RECHARGE_ACTIVITY);
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Sends the same reward query as PreEnterRewardWindow.
    /// </summary>
    private void PreEnterRechargeActivityWindow()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        HallGetNormalRewardInfo sendInfo = new HallGetNormalRewardInfo();
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdGetNormalRewardInfo, sendInfo);
    }

    /// <summary>
    /// Builds a new recharge activity window and passes the info. The prefab must load, because its
    /// controller is read without a null check.
    /// </summary>
    public void EnterRechargeActivityWindow(RechargeAcitivityData info)
    {
        CreateRechargeActivityWindow();

        DHRechargeActivityWindow rechargeWindowCtrl = mRechargeActivityWindow.GetComponent<DHRechargeActivityWindow>();
        rechargeWindowCtrl.SetInfo(info);
    }
    #endregion

    #region Carnival Activity
    /// <summary>
    /// Only sends the carnival request behind a waiting window; no carnival window is built in this
    /// class.
    /// </summary>
    private void CreateCarnivalWindowReq()
    {
        DHUtils.OpenHalfWaitingWindow(null);
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.eCmdRequestCarnivalActivity, 0);
    }
    #endregion

    #region UIPanelEvent

    /// <summary>
    /// Shows the chat button beside a touched NPC unless it is task-special, places it as Update
    /// does and sets HallUserController.isNPCTalking. The height comes from the character
    /// controller, or 2 when there is none. Unlike Update, the battle enlargement here applies to
    /// any character passed in.
    /// </summary>
    private void delegateTouchNpc(DHCharacter pNpc)
    {
        if (pNpc != null && !pNpc.IsTaskSpec)
        {
            currentTouchChar = pNpc;
            if (npcChatBtn != null)
            {
                npcChatBtn.SetActive(true);
            }

            if (currentTouchChar != null)
            {
                float dir = currentTouchChar.T_transform.position.x > DHMain.playerFunction.T_transform.position.x ? 1.0f : -1.0f;

                npcChatBtnPos.x = currentTouchChar.T_transform.position.x + dir * 0.5f;
                npcChatBtnPos.z = currentTouchChar.T_transform.position.z;
                npcChatBtnPos.y = currentTouchChar.Controller == null ? 2f : currentTouchChar.Controller.height;
                npcChatBtnScale.x = npcChatBtnOriScale.x * dir;

                if (DHMain.currentSceneType == DHSceneType.eBattle)
                {
                    npcChatBtnScale.x *= 1.6f;
                    npcChatBtnScale.y = npcChatBtnOriScale.y * 1.6f;
                }
            }

            if (npcChatBtnTrans != null)
            {
                // This handler sets localPosition and localScale, while Update writes position
                // each frame.
                npcChatBtnTrans.localPosition = npcChatBtnPos;
                npcChatBtnTrans.localScale = npcChatBtnScale;
            }

            HallUserController.isNPCTalking = true;
        }
    }

    /// <summary>
    /// Ignores exits from anything other than the current character, so leaving an old NPC after
    /// touching a new one keeps the new button.
    /// </summary>
    private void delegateExitTouchNpc(DHCharacter pNpc)
    {
        if (currentTouchChar == pNpc)
        {

            currentTouchChar = null;
            if (npcChatBtn != null)
            {
                npcChatBtn.SetActive(false);
            }

            HallUserController.isNPCTalking = false;
        }
    }

    /// <summary>
    /// Reacts only when the touched player changes. Placement matches delegateTouchNpc but without
    /// the battle enlargement, and isNPCTalking is not set. A null pChar clears the current
    /// character but leaves the button's visibility as it was.
    /// </summary>
    private void delegateTouchOtherPlayer(DHCharacter pChar)
    {
        if (pChar != currentTouchChar)
        {
            currentTouchChar = pChar;

            if (currentTouchChar != null)
            {
                float dir = currentTouchChar.T_transform.position.x > DHMain.playerFunction.T_transform.position.x ? 1.0f : -1.0f;

                npcChatBtnPos.x = currentTouchChar.T_transform.position.x + dir * 0.5f;
                npcChatBtnPos.z = currentTouchChar.T_transform.position.z;
                npcChatBtnPos.y = currentTouchChar.Controller == null ? 2f : currentTouchChar.Controller.height;
                npcChatBtnScale.x = npcChatBtnOriScale.x * dir;

                if (npcChatBtn != null)
                {
                    npcChatBtn.SetActive(true);
                }
            }

            if (npcChatBtnTrans != null)
            {
                npcChatBtnTrans.localPosition = npcChatBtnPos;
                npcChatBtnTrans.localScale = npcChatBtnScale;
            }
        }
    }

    /// <summary>
    /// Clears the touched character and hides the button, whatever was touched.
    /// </summary>
    private void delegateExitTouchOtherPlayer()
    {
        currentTouchChar = null;
        if (npcChatBtn != null)
        {
            npcChatBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Returns the touched character only when its runtime type is exactly DHNpc. A DHNpc subclass
    /// or another player gives null.
    /// </summary>
    public DHNpc CurrentTouchNpc
    {
        get
        {
            if (currentTouchChar != null && currentTouchChar.GetType() == typeof(DHNpc))
            {
                return (DHNpc)currentTouchChar;
            }
            else
            {
                return null;
            }
        }
    }

    public void OnNpcChat()
    {
        if (currentTouchChar != null)
        {
            currentTouchChar.OnChat();
        }
    }

    //聊天按钮触发的事件
    public static void ChatBtnPressed()
    {
        // Swaps in the highlighted sprite while the button is held.
        if (instance != null && instance.npcChatBtnSprite != null)
        {
            instance.npcChatBtnSprite.spriteName = "talk_hl";
        }
    }

    /// <summary>
    /// Restores the normal sprite on release. Only when the click counted does it play the click
    /// sound and start the chat with the touched character.
    /// </summary>
    public static void ChatBtnClicked(bool effective)
    {
        if (instance != null && instance.npcChatBtnSprite != null)
        {
            instance.npcChatBtnSprite.spriteName = "talk";

            if (effective)
            {
                DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1);
                instance.OnNpcChat();
            }
        }
    }

    /// <summary>
    /// Plays the transfer sound and requests the world map. OpenWorldMapWindow shows it when the
    /// reply arrives.
    /// </summary>
    private void EnterWorldMap()
    {
        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eTransfer);
        InstanceMapWindowMain.OpenWorldMapReq();
    }

    public void OpenWorldMapWindow(BattleWorldRatingInfo worldInfo)
    {
        InstanceMapWindowMain.OpenWorldMapWindow(worldInfo);

        //每次打开世界界面，就停止趋向计时
        StopCoroutine("IEBackToBattleUI");
    }

    #endregion

    /// <summary>
    /// Subscribes TaskFinish for the next task completion.
    /// </summary>
    public void AddListenerForTaskFinish()
    {
        Messenger.AddListener<int, DHTaskManager.DHTaskProcess>("DelegateFinishTask", TaskFinish);
    }

    /// <summary>
    /// Shows the pending rating panel, then unsubscribes, so the handler runs once per
    /// AddListenerForTaskFinish.
    /// </summary>
    private void TaskFinish(int pTid, DHTaskManager.DHTaskProcess pState)
    {
        ShowRatingResultPanel();
        Messenger.RemoveListener<int, DHTaskManager.DHTaskProcess>("DelegateFinishTask", TaskFinish);
    }

    /// <summary>
    /// Drops pending stars, unsubscribes and closes an open rating dialog.
    /// </summary>
    public void ClearRatingResult()
    {
        mStarStatusList = null;
        Messenger.RemoveListener<int, DHTaskManager.DHTaskProcess>("DelegateFinishTask", TaskFinish);
        if (DHBattleRatingResultDialog.mSelf != null)
        {
            DHBattleRatingResultDialog.mSelf.CloseResultPanel();
        }
    }

    /// <summary>
    /// Builds the rating dialog only when mStarStatusList has at least one entry. It clears the
    /// list afterwards even if the prefab or its controller was missing, so each result is shown at
    /// most once.
    /// </summary>
    public void ShowRatingResultPanel()
    {
        if (mStarStatusList == null || mStarStatusList.Count <= 0)
        {
            return;
        }
        GameObject prefab = (GameObject)Instantiate(Resources.Load("Prefabs/ui/other/RatingResultDialog"));
        if (prefab != null)
        {
            DHBattleRatingResultDialog dialog = prefab.GetComponent<DHBattleRatingResultDialog>();
            if (dialog != null)
            {
                prefab.transform.localEulerAngles = Vector3.zero;
                dialog.mStarStatusList = mStarStatusList;
                prefab.SetActive(true);
            }
        }
        mStarStatusList = null;
    }
    //副本过关触发的按钮关闭回调接口
    public static void UnactiveNpcChatBtn() 
    {
        // Hides the button only. currentTouchChar stays set until an exit delegate clears it, so
        // Update resumes placing the button if it is shown again.
        if (instance != null && instance.npcChatBtn != null)
        {
            instance.npcChatBtn.SetActive(false);
        }
    }

    /// <summary>
    /// Moves pType to the end of the list, drops hidden windows, pushes other visible windows back
    /// and raises pType. Example: with [E_BAG_STORE, E_RANK], opening E_EXCHANGE gives
    /// [E_BAG_STORE, E_RANK, E_EXCHANGE]. If the rank root is hidden, E_RANK is removed; the bag
    /// moves to z 1000 and the exchange window to -200.
    /// </summary>
    public void RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow pType)
    {
        if (m_CurrentOpenedWindows.Contains(pType))
        {
            m_CurrentOpenedWindows.Remove(pType);
            m_CurrentOpenedWindows.Add(pType);
        }
        else
        {
            m_CurrentOpenedWindows.Add(pType);
        }

        // An inactive root means the window was hidden elsewhere, so its type is dropped. Active
        // ones are pushed to z 1000. Types without a root case, such as E_GUILD, E_TOWER or
        // E_EQUIPMENT, are neither dropped nor pushed.
        List<HallWindowMain.E_BagWindow> unactiveTypeList = new List<HallWindowMain.E_BagWindow>();
        for (int i = 0; i < m_CurrentOpenedWindows.Count; ++i)
        {
            if (m_CurrentOpenedWindows[i] != pType)
            {
                Transform root = FindWindowsRootByType(m_CurrentOpenedWindows[i]);
                if (root != null && root.gameObject.activeSelf == false)
                {
                    unactiveTypeList.Add(m_CurrentOpenedWindows[i]);
                }
                else if (root != null && root.gameObject.activeSelf == true)
                {
                    Transform window = FindWindowByType(m_CurrentOpenedWindows[i]);
                    if (window != null)
                    {
                        window.localPosition = new Vector3(window.localPosition.x, window.localPosition.y, 1000.0f);
                    }
                }
            }
        }

        for (int i = 0; i < unactiveTypeList.Count; ++i)
        {
            if (m_CurrentOpenedWindows.Contains(unactiveTypeList[i]))
            {
                m_CurrentOpenedWindows.Remove(unactiveTypeList[i]);
            }
        }

        // Raising comes last because several types share bagWindow. Opening E_BAG_SALVAGE while
        // E_BAG_STORE is listed first pushes bagWindow to z 1000, and this step brings it back to
        // -200.
        Transform waitForRaiseTransform = FindWindowByType(pType);
        if (waitForRaiseTransform != null)
        {
            waitForRaiseTransform.localPosition = new Vector3(waitForRaiseTransform.localPosition.x, waitForRaiseTransform.localPosition.y, -200.0f);
        }
    }

    /// <summary>
    /// A type that was never recorded only sets the state to HALL. Otherwise the closed type and
    /// any type whose root is now hidden are removed, and still-visible windows are pushed to z
    /// 1000. The newest remaining window with a transform is raised to -200 and becomes the state
    /// through DelayResetWindowType. With none left, the state falls back to
    /// DHUtils.GetBagWindowDefault.
    /// </summary>
    public void RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow pType)
    {
        if (m_CurrentOpenedWindows.Contains(pType) == false)
        {
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
            return;
        }

        List<HallWindowMain.E_BagWindow> unactiveTypeList = new List<HallWindowMain.E_BagWindow>();
        unactiveTypeList.Add(pType);
        for (int i = 0; i < m_CurrentOpenedWindows.Count; ++i)
        {
            Transform root = FindWindowsRootByType(m_CurrentOpenedWindows[i]);
            if (root != null && root.gameObject.activeSelf == false)
            {
                unactiveTypeList.Add(m_CurrentOpenedWindows[i]);
            }
            else if (root != null && root.gameObject.activeSelf == true)
            {
                Transform window = FindWindowByType(m_CurrentOpenedWindows[i]);
                if (window != null)
                {
                    window.localPosition = new Vector3(window.localPosition.x, window.localPosition.y, 1000.0f);
                }
            }
        }

        for (int i = 0; i < unactiveTypeList.Count; ++i)
        {
            if (m_CurrentOpenedWindows.Contains(unactiveTypeList[i]))
            {
                m_CurrentOpenedWindows.Remove(unactiveTypeList[i]);
            }
        }

        // Walking from the end picks the most recently raised window. For example, with [E_RANK,
        // E_EXCHANGE] left after closing E_TOWER, E_EXCHANGE is raised.
        for (int i = m_CurrentOpenedWindows.Count - 1; i >= 0; --i)
        {
            Transform window = FindWindowByType(m_CurrentOpenedWindows[i]);
            if (window != null)
            {
                window.localPosition = new Vector3(window.localPosition.x, window.localPosition.y, -200.0f);

                StartCoroutine(DelayResetWindowType(m_CurrentOpenedWindows[i]));
                return;
            }
        }
        HallWindowMain.m_staBagInWitchWindow = DHUtils.GetBagWindowDefault();
    }


    /// <summary>
    /// Sets the state and broadcasts the popup event with the window's transform at once, then does
    /// both again one frame later.
    /// </summary>
    IEnumerator DelayResetWindowType(HallWindowMain.E_BagWindow pType)
    {
        HallWindowMain.m_staBagInWitchWindow = pType;
        Transform window = FindWindowByType(pType);
        /*
         * 调用这个代理的窗口，会重新设置HallWindowMain.m_staBagInWitchWindow;
         * DESC:可能是一个DHPangHandle.Popup的代理
         * 可能有些奇怪，但确实如果只设置HallWindowMain.m_staBagInWitchWindow，那么有些界面会有菜单焦点问题。
         */
        Messenger.Broadcast<Transform>("DELEGATE_NAME_POPUP_WINDOW", window);
        yield return null;
        HallWindowMain.m_staBagInWitchWindow = pType;
        Messenger.Broadcast<Transform>("DELEGATE_NAME_POPUP_WINDOW", window);
    }


    /// <summary>
    /// Returns the object whose active flag tells whether a window type is still open; all
    /// bag-based types share bagWindow. Types without a case return null, which the record methods
    /// treat as neither open nor hidden.
    /// </summary>
    private Transform FindWindowsRootByType(HallWindowMain.E_BagWindow pType)
    {
        switch (pType)
        {
            case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                return bagWindow != null ? bagWindow.transform : null;
            case HallWindowMain.E_BagWindow.E_BAG_TRADE:
                return tradeWindowCtr != null ? tradeWindowCtr.root : null;
            case HallWindowMain.E_BagWindow.E_BAG_SOCIAL:
                return socialWindowController != null ? socialWindowController.rootOfWindow : null;
            case HallWindowMain.E_BagWindow.E_BAG_STALL:
                return stallWindowCtr != null ? stallWindowCtr.root : null;
            case HallWindowMain.E_BagWindow.E_BAG_CHAT:
                return chatWindowCtr != null ? chatWindowCtr.root : null;
            case HallWindowMain.E_BagWindow.E_JJC:
                return (jjcWindowCtrl != null ? jjcWindowCtrl.root : null);
            case HallWindowMain.E_BagWindow.E_OtherDetail:
                return (socialSelectionWindowCtr != null ? socialSelectionWindowCtr.root : null);
            case HallWindowMain.E_BagWindow.E_RANK:
                return (rankWindowCtrl != null ? rankWindowCtrl.root : null);
            case HallWindowMain.E_BagWindow.E_Activity:
                return (activityCtrl != null ? activityCtrl.root : null);
            case HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_INLAY:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_STORE:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_STORAGE:
                return (bagWindow != null ? bagWindow.transform : null);

            case HallWindowMain.E_BagWindow.E_SYSTEM_SETTING:
                return (mSystemSettingWindow != null ? mSystemSettingWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_RECHARGE:
                return (rechargeWindow != null ? rechargeWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_SALVAGE:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_INHERIT:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_REFINING:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_CLEAN_ATTR:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_LIVENESS:
                return (livenessWindow != null ? livenessWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_WORLDBOSS:
                return (worldBossWindowCtrl != null ? worldBossWindowCtrl.root.transform : null);
            case HallWindowMain.E_BagWindow.E_HERO_BATTLE:
                return (heroBattleWindowCtrl != null ? heroBattleWindowCtrl.m_rootPanel.transform : null);
            case HallWindowMain.E_BagWindow.E_RECHARGE_ACTIVITY:
                return (mRechargeActivityWindow != null ? mRechargeActivityWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_EXCHANGE:
                return (m_exchangeWindow != null ? m_exchangeWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_SHEN_QI:
                return (artifactWindowCs != null ? artifactWindowCs.root.transform : null);
            case HallWindowMain.E_BagWindow.E_MO_ZUN:
                return (magicWindowCs != null ? magicWindowCs.root.transform : null);
            default:
                return null;
        }
    }

    /// <summary>
    /// Returns the transform whose local z the record methods change. This is mostly the
    /// controller's own transform rather than its root, but E_HERO_BATTLE uses the same root panel
    /// as FindWindowsRootByType.
    /// </summary>
    private Transform FindWindowByType(HallWindowMain.E_BagWindow pType)
    {
        switch (pType)
        {
            case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                return bagWindow != null ? bagWindow.transform : null;
            case HallWindowMain.E_BagWindow.E_BAG_TRADE:
                return tradeWindowCtr != null ? tradeWindowCtr.transform : null;
            case HallWindowMain.E_BagWindow.E_BAG_SOCIAL:
                return socialWindowController != null ? socialWindowController.transform : null;
            case HallWindowMain.E_BagWindow.E_BAG_STALL:
                return stallWindowCtr != null ? stallWindowCtr.transform : null;
            case HallWindowMain.E_BagWindow.E_BAG_CHAT:
                return chatWindowCtr != null ? chatWindowCtr.transform : null;
            case HallWindowMain.E_BagWindow.E_JJC:
                return (jjcWindowCtrl != null ? jjcWindowCtrl.transform : null);
            case HallWindowMain.E_BagWindow.E_OtherDetail:
                return (socialSelectionWindowCtr != null ? socialSelectionWindowCtr.transform : null);
            case HallWindowMain.E_BagWindow.E_RANK:
                return (rankWindowCtrl != null ? rankWindowCtrl.transform : null);
            case HallWindowMain.E_BagWindow.E_Activity:
                return (activityCtrl != null ? activityCtrl.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_INLAY:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_STORE:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_STORAGE:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_SYSTEM_SETTING:
                return (mSystemSettingWindow != null ? mSystemSettingWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_RECHARGE:
                return (rechargeWindow != null ? rechargeWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_SALVAGE:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_BAG_INHERIT:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_REFINING:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_CLEAN_ATTR:
                return (bagWindow != null ? bagWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_LIVENESS:
                return (livenessWindow != null ? livenessWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_WORLDBOSS:
                return (worldBossWindowCtrl != null ? worldBossWindowCtrl.transform : null);
            case HallWindowMain.E_BagWindow.E_HERO_BATTLE:
                return (heroBattleWindowCtrl != null ? heroBattleWindowCtrl.m_rootPanel.transform : null);
            case HallWindowMain.E_BagWindow.E_RECHARGE_ACTIVITY:
                return (mRechargeActivityWindow != null ? mRechargeActivityWindow.transform : null);
            case HallWindowMain.E_BagWindow.E_EXCHANGE:
                return (m_exchangeWindow != null ? m_exchangeWindow.transform : null);

            case HallWindowMain.E_BagWindow.E_SHEN_QI:
                return (artifactWindowCs != null ? artifactWindowCs.transform : null);
            case HallWindowMain.E_BagWindow.E_MO_ZUN:
                return (magicWindowCs != null ? magicWindowCs.transform : null);
                
            default:
                return null;
        }
    }

    /// <summary>
    /// Starts an unload only when none is pending, so a burst of calls produces one unload.
    /// </summary>
    private void DelayUnloadAssets()
    {
        if (!m_waitForUnload)
            StartCoroutine(UnloadAssetsCoroutine());
    }

    /// <summary>
    /// Keeps the flag set through a half-second wait and the whole Resources.UnloadUnusedAssets
    /// operation, then clears it.
    /// </summary>
    IEnumerator UnloadAssetsCoroutine()
    {
        m_waitForUnload = true;
        yield return new WaitForSeconds(0.5f);
        yield return Resources.UnloadUnusedAssets();
        m_waitForUnload = false;
    }
}
