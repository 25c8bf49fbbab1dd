/*
 * Drives the activity window. It fetches the activity list from the server, caches it for 30
 * seconds, and builds pages of six checkbox buttons from templates. Each button is wired to a page
 * controller chosen by activity type. OnOpen either sends CMD_REQ_ACTIVITY_INFO or reuses the
 * cached list; the reply comes back through executeData(RspActivityInfo), which rebuilds the
 * buttons, and checking a button calls that page's OnActived. Per-activity page replies are stored
 * in a hashtable keyed by type plus id, with their own timestamps, but only when CurrentActInfo
 * has the matching type. Result handlers show popups or reward panels, then update the bag and
 * player and usually request the list again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class DHActivityCtrl : MonoBehaviour
{
    /// <summary>
    /// Enum values equal the server's activityType numbers, so comparisons cast the enum to int.
    /// </summary>
    public enum MODEL
    {
        NONE = 0,
        WorldBoss = 5996,
        LUCK_CARD = 8500, 
        HOLIDAY = 8540,
        MINE = 8580,
        Battle = 8620,
        HoreBattle = 8700,
    }

    /// <summary>
    /// Lifetime in seconds, measured with Time.realtimeSinceStartup. It applies both to the cached
    /// activity list and to each page's cached data.
    /// </summary>
    private const float _MAX_PAGE_DATA_TIME_VALID = 30f; 

    public Transform            root;                   //model的对象
    public Transform            rootOfPages;            //左侧界面

    public DHRewardedReviewPanel    rewardReviewPanel;  //通用的领奖展示面板

    public UILabel              m_titleLabel;           //标题文本对象
    public UISprite             m_icon;                 //Icon图片精灵

    /// <summary>
    /// Filled lazily on first read of allPageCtrls and reused after that.
    /// </summary>
    private IActPageCtrl[]      m_allPageCtrls;
    /// <summary>
    /// Set at the end of RefreshModelsByInfo and cleared in ClearAllModels. It gates the page-index
    /// sync done in Update.
    /// </summary>
    private bool                isModelReady;

    /// <summary>
    /// Every page-specific executeData stores its data under this activity's key. It must therefore
    /// point at the matching activity type before that reply arrives; otherwise the reply is only
    /// logged.
    /// </summary>
    private Cmd.RspActivityInfo.ActivityInfo        m_CurrentActInfo;               //当前的活动数据

    /// <summary>
    /// True from OnCloseWhenIntoBattle until the next OnOpen. It lets OnLevelWasLoaded reopen the
    /// window and makes OnOpen take its restore branch.
    /// </summary>
    private bool                m_IsClosedWhenIntoBattle = false;                   //记录是否进入战斗时关闭掉
    /// <summary>
    /// OnOpen restores the transform to this value after the battle close pushed it away on z.
    /// </summary>
    private Vector3             m_DefaultLocalPosition      = Vector3.zero;         //当前本地坐标
    /// <summary>
    /// Preferred button for the next build. RefreshModelsByInfo selects the first button of this
    /// type; NONE means the first button overall.
    /// </summary>
    private MODEL               m_Custom_Open_Mode          = MODEL.NONE;
    /// <summary>
    /// -1 accepts any activity id of the custom type; any other value must equal the activityId
    /// exactly.
    /// </summary>
    private int                 m_Custom_Open_Id            = -1;
    /// <summary>
    /// When true, RefreshModelsByInfo keeps only type 8540 buttons; when false it drops that type
    /// along with WorldBoss and HoreBattle.
    /// </summary>
    private bool                m_isExchangeMode            = false;                //兑换码模式
    /// <summary>
    /// Key is the same string used in m_PageTable. Clearing this dictionary on close makes all
    /// cached page data count as stale while the data itself stays in m_PageTable.
    /// </summary>
    private Dictionary<string, float>  m_PageDataTime       = new Dictionary<string, float>();  //页的数据超时时间
    /// <summary>
    /// Values are different reply types per activity, so GetPageData has to cast to the type the
    /// caller expects.
    /// </summary>
    private Hashtable           m_PageTable = new Hashtable();                                  //每个页的数据集合，key是type+id，value是Proto数据

    /// <summary>
    /// Starts negative so no real time value counts as fresh. CheckIfModelsDataValid also fails
    /// while m_ModelsData is null.
    /// </summary>
    private float               m_ModelsDataTime = -100f;                                           //models的数据超时时间
    private Cmd.RspActivityInfo m_ModelsData;                                                       //models的数据

    /// <summary>
    /// Static, so it stays set across scene loads after handBattleResult enters the portal.
    /// </summary>
    public static bool mHaveEnterActivityBattle = false;                                            //进入活动战斗（组队副本）

    /// <summary>
    /// handBattleAward shows this list in the reward panel and then sets it to null.
    /// </summary>
    public List<Cmd.BagItem> battleAwardList;                                                       //活动战斗（组队副本）领奖临时保存的数组，因为掉落会发送多个结算奖励，得等全部发完再领奖

    private bool mIsGetFestivalData = false;                                                        //判断获取节日数据


    public Transform                rootOfCheckboxModels;          //模板克隆的对象根结点
    public Transform                rootOfCheckboxDisable;         //灰色的不可打开会占的空间（用来做滚动的）

    public GameObject               templateModelCheckbox;         //模板克隆用
    public GameObject               templateModelPageGrid;         //模板克隆用
    public GameObject               templateModelPageIndex;        //模板克隆用

    /// <summary>
    /// Holds both real buttons and the empty padding buttons, in build order. Indexes here are what
    /// curSelectedModelBtnIndex and the arrow handlers use.
    /// </summary>
    private List<DHActivityCheckMark>     m_allModels = new List<DHActivityCheckMark>();      //全部克隆的模块
    /// <summary>
    /// The grid at list index i is named i+1 when created. checkingScrollingIndex relies on that
    /// naming.
    /// </summary>
    private List<UIGrid>            m_allModelPages = new List<UIGrid>();        //全部克隆的的页数据
    /// <summary>
    /// Page-dot checkboxes, created one per page in step with m_allModelPages.
    /// </summary>
    private List<UICheckbox>        m_allModelPageIndexs = new List<UICheckbox>();


    public Transform                mb_leftArrow;           
    public Transform                mb_rightArrow;

    public UIScrollBar  mb_scrollbar;
    public UIDraggablePanel draggablePanelOfModelBtns;        //滚动区域
    public UIGrid       gridOfModelBtns;                      //排版模板
    public UIGrid       gridOfModelPageIndex;
    public UICenterOnChild centerOnModelPage;

    /// <summary>
    /// Index into m_allModels, moved by the arrow handlers and set by SelectedModel.
    /// </summary>
    private int         curSelectedModelBtnIndex;             //当前选中的icon序号

    //监听错误码获取到的时候，发送，上层收到后的删除
    public List<ActivityFlag>    removeActivities = new List<ActivityFlag>();
    /// <summary>
    /// Serializable so removeActivities shows up in the Unity inspector.
    /// </summary>
    [System.Serializable]
    public class ActivityFlag
    {
        public int activityType;
        public int activityId;
        /// <summary>
        /// Builds a flag from a type and an id, in that order.
        /// </summary>
        public static ActivityFlag create(int t, int i)
        {
            return new ActivityFlag() { activityType = t, activityId = i };
        }
    }
    #region init
    /// <summary>
    /// Assigned in Start and cleared in OnDestroy, so Self is null before Start runs. The page
    /// handlers read state through Self rather than this.
    /// </summary>
    private static DHActivityCtrl mSelf = null;
    public static DHActivityCtrl Self
    {
        get{
            return mSelf;
        }
    }
    void Start()
    {
        mSelf = this;
    }
	/// <summary>
	/// Does nothing while the window root is hidden. Once buttons are built, it keeps the page dots
	/// in step with the centered page every frame.
	/// </summary>
	void Update () 
    {
        if (!root.gameObject.activeSelf)
            return;
        if (isModelReady)
        {
            checkingScrollingIndex();
        }
    }
    /// <summary>
    /// The close-all broadcast is only heard while this component is enabled.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseWhenIntoBattle);
    }
    void OnDisable()
    {
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", OnCloseWhenIntoBattle);
    }
    void OnDestroy()
    {
        mSelf = null;
    }
    /// <summary>
    /// On returning to the town scene after a battle close, the window reopens. The coroutine waits
    /// one frame before calling OnOpen.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if (DHMain.currentSceneType == DHSceneType.eTown && m_IsClosedWhenIntoBattle)
        {
            StartCoroutine(delayOnOpen());
        }
    }
    IEnumerator delayOnOpen()
    {
        yield return null;
        OnOpen();
    }

    /// <summary>
    /// Has two paths. If the root is already visible or was closed for battle, it only restores
    /// position and window bookkeeping. Otherwise it shows the root, destroys old buttons, resets
    /// every page, then either requests the list or rebuilds from the cache.
    /// </summary>
    public void OnOpen()
    {
        if (root.gameObject.activeSelf || m_IsClosedWhenIntoBattle)
        {
            m_IsClosedWhenIntoBattle = false;
            // Undoes the z push from OnCloseWhenIntoBattle.
            transform.localPosition = m_DefaultLocalPosition;

            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.E_Activity)
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_Activity;

            DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_Activity);

            // A Battle close keeps the root active and only moves it, so its page is activated
            // again here with the stored info.
            if (m_CurrentActInfo != null && m_CurrentActInfo.activityType == (int)MODEL.Battle)
            {
                getPageBy(m_CurrentActInfo).OnActived(m_CurrentActInfo, true);
            }
            return;
        }           

        root.gameObject.SetActive(true);

        DHBattleMainPanel.instance.RecordCurrentIntoWindowType(HallWindowMain.E_BagWindow.E_Activity);

        // Buttons and pages are cleared before the list is requested. The screen stays empty until
        // the reply rebuilds it.
        ClearAllModels();
        UnAllPages();

        // A stale or missing list shows a 15-second half waiting window and sends the request. The
        // reply reaches executeData, which builds the buttons.
        if (!CheckIfModelsDataValid())
        {
            DHUtils.OpenHalfWaitingWindow(string.Empty,null,null,15f);
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_REQ_ACTIVITY_INFO, 0);
        }
        else
        {
            RefreshModelsByInfo(m_ModelsData);
        }
        
    }
    /// <summary>
    /// For example, OnOpenWithMode(MODEL.MINE) preselects the first MINE button, while
    /// OnOpenWithMode(MODEL.MINE, 5) selects only the MINE button whose activityId is 5.
    /// </summary>
    public void OnOpenWithMode(MODEL pMode, int id=-1)
    {
        m_Custom_Open_Mode = pMode;
        m_Custom_Open_Id = id;
        OnOpen();
    }
    /// <summary>
    /// Runs on the close-all broadcast and from handBattleResult. The custom mode and page
    /// timestamps are reset on every call, but the close itself happens once until OnOpen clears
    /// the flag. Battle pages are only pushed back on z with the root left active; every other type
    /// goes through a full OnClosed.
    /// </summary>
    void OnCloseWhenIntoBattle()
    {
        if (!root.gameObject.activeSelf)
            return;

        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_Activity);

        m_Custom_Open_Mode = MODEL.NONE;
        m_Custom_Open_Id = -1;
        m_isExchangeMode = false;

        // Forces every page to be treated as stale, so its data is fetched again when next shown.
        m_PageDataTime.Clear();

        // A second call while already closed for battle stops here.
        if (m_IsClosedWhenIntoBattle)
            return;

        m_IsClosedWhenIntoBattle = true;

        if (m_CurrentActInfo != null && m_CurrentActInfo.activityType == (int)MODEL.Battle)
        {
            if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
                HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;

            // Moves the window 50000 units back on z instead of deactivating it, so the Battle
            // page keeps its state.
            transform.localPosition = new Vector3(0, 0, transform.localPosition.z - 50000);

            return;
        }

        OnClosed();
    }
    /// <summary>
    /// Broadcasts the tip hide before the visibility check, so the tip hides even when the window
    /// is already closed. It then resets the custom mode, clears page timestamps, destroys the
    /// clones, resets pages and hides the root. Finally it requests the list again. With the root
    /// inactive, that reply only updates the cache and the broadcast count, because
    /// RefreshModelsByInfo returns early.
    /// </summary>
    void OnClosed()
    {
        Messenger.Broadcast("HideTipControl");

        if (!root.gameObject.activeSelf)
            return;

        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick2);

        DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_Activity);

        //close时，清掉差异变量
        m_Custom_Open_Mode = MODEL.NONE;
        m_Custom_Open_Id = -1;
        m_isExchangeMode = false;

        m_PageDataTime.Clear();

        ClearAllModels();
        UnAllPages();

        root.gameObject.SetActive(false);

        if (HallWindowMain.m_staBagInWitchWindow != HallWindowMain.E_BagWindow.HALL)
            HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;

        DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_REQ_ACTIVITY_INFO, 0);
    }
    /// <summary>
    /// Registered as onStateChangeWithObj on each real button. It forwards both checking and
    /// unchecking to the page bound to that button, together with the button's activity info.
    /// </summary>
    void OnModelActivate(GameObject go, bool isChecked)
    {
        Messenger.Broadcast("HideTipControl");

        DHActivityCheckMark scolScript = go.GetComponent<DHActivityCheckMark>();
        scolScript.page.OnActived(scolScript.activityInfo, isChecked);
    }
    void OnCloseBagItemTip()
    {
        Messenger.Broadcast("HideTipControl");
    }
    #endregion

    #region ctrl sub
    /// <summary>
    /// Collects page controllers under rootOfPages on first use. The generic
    /// GetComponentsInChildren overload skips inactive children, and the array is never rebuilt
    /// afterwards.
    /// </summary>
    private IActPageCtrl[] allPageCtrls
    {
        get
        {
            if (m_allPageCtrls == null)
            {
                m_allPageCtrls = rootOfPages.GetComponentsInChildren<IActPageCtrl>();
            }
            return m_allPageCtrls;
        }
    }

    /// <summary>
    /// Returns the first controller whose model matches. If none matches, it returns a fresh blank
    /// IActPageCtrl, so callers get an object rather than null.
    /// </summary>
    private IActPageCtrl getPageBy(MODEL pMod)
    {
        foreach(IActPageCtrl item in allPageCtrls)
        {
            if (item.model == pMod)
                return item;
        }
        return new IActPageCtrl();
    }
    /// <summary>
    /// Only LUCK_CARD, HOLIDAY, MINE and Battle map to a controller; WorldBoss, HoreBattle and any
    /// other type get a blank one.
    /// </summary>
    private IActPageCtrl getPageBy(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
        if (pInfo.activityType == (int)MODEL.LUCK_CARD)
            return getPageBy(MODEL.LUCK_CARD);
        if (pInfo.activityType == (int)MODEL.HOLIDAY)
            return getPageBy(MODEL.HOLIDAY);
        if (pInfo.activityType == (int)MODEL.MINE)
            return getPageBy(MODEL.MINE);
        if (pInfo.activityType == (int)MODEL.Battle)
            return getPageBy(MODEL.Battle);

        return new IActPageCtrl();
    }

    public Cmd.RspActivityInfo.ActivityInfo CurrentActInfo
    {
        get { return m_CurrentActInfo; }
        set { m_CurrentActInfo = value; }
    }

    /// <summary>
    /// Calls OnActived(null, false) on every found controller, which puts each page into its
    /// inactive state.
    /// </summary>
    void UnAllPages()
    {
        for (int i = 0; i < allPageCtrls.Length; i++)
        {
            allPageCtrls[i].OnActived(null, false);
        }
    }
    #endregion

    #region base data sub
    void UnReadyFromServer()
    {
        mb_leftArrow.gameObject.SetActive(false);
        mb_rightArrow.gameObject.SetActive(false);
    }
    /// <summary>
    /// Exposes the cached list as last received, even when it is older than the 30-second window.
    /// </summary>
    public Cmd.RspActivityInfo listInfo
    {
        get { return m_ModelsData; }
    }
    /// <summary>
    /// For example, if data was stored at 100.0, it is still valid at 129.9 and stale from 130.0
    /// onward.
    /// </summary>
    private bool CheckIfModelsDataValid()
    {
        if (m_ModelsData == null)
            return false;
        if (Time.realtimeSinceStartup - m_ModelsDataTime >= _MAX_PAGE_DATA_TIME_VALID)
            return false;
        
        return true;
    }
    private void refreshModelsDataTime()
    {
        m_ModelsDataTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Stores the list and its timestamp, then broadcasts the summed free-times count so other UI
    /// can show it. It then rebuilds or updates the buttons, which has no effect while the window
    /// is hidden.
    /// </summary>
    public void executeData(Cmd.RspActivityInfo pInfo)
    {
        m_ModelsData = pInfo;
        refreshModelsDataTime();
        Messenger.Broadcast<int>("DELEGATE_NAME_ACTIVITY_REFRESH_AMOUNT",CalculateFreeTimes());
        if (!mIsGetFestivalData)
            mIsGetFestivalData = true;

        RefreshModelsByInfo(pInfo);
    }

    /// <summary>
    /// 抽牌活动在活动时间表中可能有多个相同类型的活动信息对象，不能直接找到
    /// </summary>
    /// <param name="pType"></param>
    /// <returns></returns>
    public List<Cmd.RspActivityInfo.ActivityInfo> FindActivedActivitis(int pType)
    {
        List<Cmd.RspActivityInfo.ActivityInfo> result = new List<Cmd.RspActivityInfo.ActivityInfo>();

        if (m_ModelsData != null)
            for (int i = 0; m_ModelsData.activity != null && i < m_ModelsData.activity.Count; i++)
            {
                if (m_ModelsData.activity[i].activityType == pType 
                    && CheckIfActivityAtLvRange(m_ModelsData.activity[i]) //符合玩家等级
                    && m_ModelsData.activity[i].buttonStatus != 0)
                {
                    result.Add(m_ModelsData.activity[i]);
                }
            }

        return result;
    }
    /// <summary>
    /// 组队战斗活动有多个相同类型的活动信息对象，不能直接找到
    /// </summary>
    /// <param name="pType"></param>
    /// <returns></returns>
    public Cmd.RspActivityInfo.ActivityInfo FindActivedActivity(int pType)
    {
        Cmd.RspActivityInfo.ActivityInfo result = null;

        if (m_ModelsData != null)
            for (int i = 0; m_ModelsData.activity != null && i < m_ModelsData.activity.Count; i++)
            {
                if (m_ModelsData.activity[i].activityType == pType
                    && CheckIfActivityAtLvRange(m_ModelsData.activity[i]) //符合玩家等级
                    && m_ModelsData.activity[i].buttonStatus != 0)
                {
                    result = m_ModelsData.activity[i];
                    break;
                }
            }

        return result;
    }

    /// <summary>
    /// Matches on activityId / 100 using integer division, so ids 12300 to 12399 all match the
    /// prefix 123. The first pass requires the use-level range and a nonzero buttonStatus. The
    /// fallback pass only needs the show-level range and ignores buttonStatus.
    /// </summary>
    public Cmd.RspActivityInfo.ActivityInfo FindActivedActivityById(int pIdPrefix)
    {
        Cmd.RspActivityInfo.ActivityInfo result = null;
        if (m_ModelsData != null)
            for (int i = 0; m_ModelsData.activity != null && i < m_ModelsData.activity.Count; i++)
            {
                if (m_ModelsData.activity[i].activityId / 100 == pIdPrefix
                    && CheckIfActivityAtLvRange(m_ModelsData.activity[i]) 
                    && m_ModelsData.activity[i].buttonStatus != 0)
                {
                    result = m_ModelsData.activity[i];
                    break;
                }
            }
        if(result == null)
        {
            for (int i = 0; m_ModelsData != null && m_ModelsData.activity != null && i < m_ModelsData.activity.Count; i++)
            {
                if (m_ModelsData.activity[i].activityId / 100 == pIdPrefix
                   && CheckIfActivityShow(m_ModelsData.activity[i]))
                {
                    result = m_ModelsData.activity[i];
                    break;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Sums CalculateActivityNewFlag over the cached list and skips HOLIDAY, WorldBoss and
    /// HoreBattle. Because HOLIDAY is skipped, the festival branch inside CalculateActivityNewFlag
    /// does not contribute to this total.
    /// </summary>
    private int CalculateFreeTimes()
    {
        int result = 0;
        for (int i = 0; m_ModelsData != null && i < m_ModelsData.activity.Count; i++)
        {
            if (m_ModelsData.activity[i] != null 
                && m_ModelsData.activity[i].activityType != (int)MODEL.HOLIDAY
                && m_ModelsData.activity[i].activityType != (int)MODEL.WorldBoss
                && m_ModelsData.activity[i].activityType != (int)MODEL.HoreBattle)
            {
                result += CalculateActivityNewFlag(m_ModelsData.activity[i]);
            }
        }
        
        return result;
    }
    /// <summary>
    /// Gives 0 when the player is outside the use-level range. Otherwise it gives feeTimes, except
    /// for a HOLIDAY with cached page data, where the festival count replaces feeTimes. For
    /// example, feeTimes 2 with a festival count of 3 gives 3, not 5.
    /// </summary>
    public int CalculateActivityNewFlag(Cmd.RspActivityInfo.ActivityInfo pActivityInfo)
    {
        int result = 0;
        if (CheckIfActivityAtLvRange(pActivityInfo))
        {
            result += pActivityInfo.feeTimes;
            if (CheckIfContainPageData(pActivityInfo) && pActivityInfo.activityType== (int)MODEL.HOLIDAY)
            {
                Cmd.RspFestivalInfo fesInfo = GetPageData<Cmd.RspFestivalInfo>(pActivityInfo);
                 result= DHActFestivalCtrl.CalculateFestivalValidTimes(fesInfo);
            }
        }
        return result;
    }

    /// <summary>
    /// Both bounds are inclusive: with useLvMin 10 and useLvMax 20, levels 10 and 20 pass and level
    /// 21 fails.
    /// </summary>
    private bool CheckIfActivityAtLvRange(Cmd.RspActivityInfo.ActivityInfo pActivityInfo)
    {
        if (pActivityInfo == null)
            return false;
        if (DHMain.playerFunction.lv >= pActivityInfo.useLvMin
            && DHMain.playerFunction.lv <= pActivityInfo.useLvMax)
            return true;
        return false;
    }
    /// <summary>
    /// Uses the show range instead of the use range. Show decides whether a button is built; use
    /// decides whether an activity is counted or found as active.
    /// </summary>
    private bool CheckIfActivityShow(Cmd.RspActivityInfo.ActivityInfo pActivityInfo)
    {
        if (pActivityInfo == null)
            return false;
        if (DHMain.playerFunction.lv >= pActivityInfo.showLvMin
            && DHMain.playerFunction.lv <= pActivityInfo.showLvMax)
            return true;
        return false;
    }
    #endregion

    #region page sub
    private bool CheckIfContainPageData(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
        return m_PageTable.Contains(KeyOfPageData(pInfo));
    }
    /// <summary>
    /// Valid only when data is stored, a timestamp exists, and that timestamp is under 30 seconds
    /// old. Data left behind after close is therefore reported invalid until it is stored again.
    /// </summary>
    public bool CheckIfPageDataValid(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
        if (CheckIfContainPageData(pInfo))
        {
            if (m_PageDataTime.ContainsKey(KeyOfPageData(pInfo)))
            {
                if (Time.realtimeSinceStartup - m_PageDataTime[KeyOfPageData(pInfo)] >= _MAX_PAGE_DATA_TIME_VALID)
                {
                    return false;
                }
                return true;
            }
            return false;
        }
        return false;
    }
    /// <summary>
    /// Inserts the key or overwrites the existing time.
    /// </summary>
    private void refreshPageDataTime(string key,float t)
    {
        if (m_PageDataTime.ContainsKey(key))
        {
            m_PageDataTime[key] = t;
        }
        else
        {
            m_PageDataTime.Add(key, t);
        }
    }
    /// <summary>
    /// A missing key gives null from the Hashtable, which casts to null for reference types. A
    /// stored object of another type throws InvalidCastException.
    /// </summary>
    public T GetPageData<T>(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
        return (T)(m_PageTable[KeyOfPageData(pInfo)]);
    }
    /// <summary>
    /// Concatenates type and id with no separator; for example, type 8500 with id 12 gives
    /// "850012".
    /// </summary>
    private string KeyOfPageData(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
        return pInfo.activityType.ToString() + pInfo.activityId.ToString();
    }
    #endregion

    #region page sub - card
    /// <summary>
    /// Stores card data like the LUCK_CARD executeData below but does not redraw the page.
    /// </summary>
    public void refreshCardData(Cmd.RspTurnoverCardInfo pInfo)
    {
        if (Self.CurrentActInfo == null)
            return;
        if (Self.CurrentActInfo.activityType == (int)MODEL.LUCK_CARD)
        {
            if (!CheckIfContainPageData(Self.CurrentActInfo))
            {
                m_PageTable.Add(KeyOfPageData(Self.CurrentActInfo), pInfo);
            }
            else
            {
                m_PageTable[KeyOfPageData(Self.CurrentActInfo)] = pInfo;
            }
            refreshPageDataTime(KeyOfPageData(Self.CurrentActInfo), Time.realtimeSinceStartup);
        }
        else
        {
            Debug.LogWarning("wanna refresh card,but not this page.");
        }
    }
    /// <summary>
    /// Stores the card reply under the current activity and redraws the LUCK_CARD page. It is
    /// ignored with a warning if another type is current.
    /// </summary>
    public void executeData(Cmd.RspTurnoverCardInfo pInfo)
    {
        if (Self.CurrentActInfo == null)
            return;

        if (Self.CurrentActInfo.activityType == (int)MODEL.LUCK_CARD)
        {
            if (!CheckIfContainPageData(Self.CurrentActInfo))
            {
                m_PageTable.Add(KeyOfPageData(Self.CurrentActInfo), pInfo);
            }
            else
            {
                m_PageTable[KeyOfPageData(Self.CurrentActInfo)] = pInfo;
            }
            refreshPageDataTime(KeyOfPageData(Self.CurrentActInfo), Time.realtimeSinceStartup);

            Self.getPageBy(MODEL.LUCK_CARD).RefreshUI(Self.CurrentActInfo);

        }
        else
        {
            Debug.LogWarning("wanna refresh card,but not this page.");
        }
    }
    /// <summary>
    /// Each listed error code shows a popup whose localization key is the code as a string, except
    /// 288, which shows the server's own text. Any other reply is treated as success: it shows the
    /// items, updates bag and player, and requests the list again.
    /// </summary>
    public void handleCardResult(Cmd.RspExchangeInfo pAward)
    {
        bool isError = false;
        // string.Empty + 202 produces the key "202", the same form used by the string literals
        // further down.
        if (pAward.msg != null && pAward.msg.code == 202)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 202));

        }
        else if (pAward.msg != null && pAward.msg.code == 233)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 233));
        }
        else if (pAward.msg != null && pAward.msg.code == 850)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 850));
        }
        else if (pAward.msg != null && pAward.msg.code == 226)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 226));
        }
        else if (pAward.msg != null && pAward.msg.code == 276)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("276"));
        }
        else if (pAward.msg != null && pAward.msg.code == 856)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
        }
        else if (pAward.msg != null && pAward.msg.code == 857)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
        }
        else if (pAward.msg != null && pAward.msg.code == 288)//VIP等级不满足
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(pAward.msg.msg);
        }
        else if (pAward.msg != null && pAward.msg.code == 859)
        {
            isError = true;
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("859"));
        }
        else
        {
            if (pAward.item != null)
            {
                rewardReviewPanel.Show(pAward.item, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
           }
            DHMain.playerFunction.BagPlayerListUpdate(pAward.bag, pAward.player);
        
            
            // Requests the list again so counts and button states reflect the claim.
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_REQ_ACTIVITY_INFO, 0);
        }
        // Runs after both success and error. The luck card page receives null on error and the
        // reply on success.
        if (Self.CurrentActInfo != null && Self.CurrentActInfo.activityType == (int)MODEL.LUCK_CARD)
        {
            IActPageCtrl pageCtrl = Self.getPageBy(MODEL.LUCK_CARD);
            (pageCtrl as DHActLuckCardCtrl).ExecuteResult(isError ? null : pAward);
        }
    }
    #endregion

    #region page sub - holiday
    /// <summary>
    /// Stores festival data under the current activity and redraws the HOLIDAY page. It is ignored
    /// with a warning for other types.
    /// </summary>
    public void executeData(Cmd.RspFestivalInfo pInfo)
    {
        if (Self.CurrentActInfo == null)
            return;
        if (Self.CurrentActInfo.activityType == (int)MODEL.HOLIDAY)
        {
            if (!CheckIfContainPageData(Self.CurrentActInfo))
            {
                m_PageTable.Add(KeyOfPageData(Self.CurrentActInfo), pInfo);
            }
            else
            {
                m_PageTable[KeyOfPageData(Self.CurrentActInfo)] = pInfo;
            }
            refreshPageDataTime(KeyOfPageData(Self.CurrentActInfo), Time.realtimeSinceStartup);
            Self.getPageBy(MODEL.HOLIDAY).RefreshUI(Self.CurrentActInfo);

        }
        else
        {
            Debug.LogWarning("wanna refresh,but not this page.");
        }
    }
    /// <summary>
    /// The error codes map to popups as in handleCardResult. On success, the new exchangeInfo is
    /// written into the cached festival object. executeData then runs again to refresh the
    /// timestamp and redraw.
    /// </summary>
    public void handFestivalResult(Cmd.RspGetFestivalInfo pAward)
    {
        if (pAward.msg != null && pAward.msg.code == 850)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 850));

        }
        else if (pAward.msg != null && pAward.msg.code == 851)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 851));

        }
        else if (pAward.msg != null && pAward.msg.code == 226)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 226));
        }
        else if (pAward.msg != null && pAward.msg.code == 276)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("276"));
        }
        else if (pAward.msg != null && pAward.msg.code == 856)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
        }
        else if (pAward.msg != null && pAward.msg.code == 857)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
        }
        else if (pAward.msg != null && pAward.msg.code == 288)//VIP等级不满足
        {
            DHUtils.CreateFadeOutPopupWindow(pAward.msg.msg);
        }
        else if (pAward.msg != null && pAward.msg.code == 859)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("859"));
        }
            else
        {
            if (pAward.item != null)
            {
                rewardReviewPanel.Show(pAward.item, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
            }
            DHMain.playerFunction.BagPlayerListUpdate(pAward.bag, pAward.player);


            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_REQ_ACTIVITY_INFO, 0);
            if (Self.CurrentActInfo != null && Self.CurrentActInfo.activityType == (int)MODEL.HOLIDAY)
            {
                Cmd.RspFestivalInfo festivalInfo = Self.GetPageData<Cmd.RspFestivalInfo>(Self.CurrentActInfo);
                festivalInfo.exchangeInfo = pAward.exchangeInfo;
                Self.executeData(festivalInfo);
            }

        }
    }
    #endregion

    #region page sub - mine
    /// <summary>
    /// Stores mine data under the current activity and redraws the MINE page. It is ignored with a
    /// warning for other types.
    /// </summary>
    public void executeData(Cmd.RspMineInfo pInfo)
    {
        if (Self.CurrentActInfo == null)
            return;
        if (Self.CurrentActInfo.activityType == (int)MODEL.MINE)
        {
            if (!CheckIfContainPageData(Self.CurrentActInfo))
            {
                m_PageTable.Add(KeyOfPageData(Self.CurrentActInfo), pInfo);
            }
            else
            {
                m_PageTable[KeyOfPageData(Self.CurrentActInfo)] = pInfo;
            }
            refreshPageDataTime(KeyOfPageData(Self.CurrentActInfo), Time.realtimeSinceStartup);
            Self.getPageBy(MODEL.MINE).RefreshUI(Self.CurrentActInfo);
        }
        else
        {
            Debug.LogWarning("wanna refresh,but not this page.");
        }
    }
    /// <summary>
    /// Same error popups as the other handlers. On success, the mine page is refreshed from
    /// pAward.mine through executeData; unlike the card and festival paths, it does not request the
    /// list again.
    /// </summary>
    public void handMineResult(Cmd.RspMineIncomeInfo pAward)
    {
        if (pAward.msg != null && pAward.msg.code == 202)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 202));

        }
        else if (pAward.msg != null && pAward.msg.code == 233)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 233));
        }
        else if (pAward.msg != null && pAward.msg.code == 850)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 850));
        }
        else if (pAward.msg != null && pAward.msg.code == 226)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 226));
        }
        else if (pAward.msg != null && pAward.msg.code == 276)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("276"));
        }
        else if (pAward.msg != null && pAward.msg.code == 856)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
        }
        else if (pAward.msg != null && pAward.msg.code == 857)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
        }
        else if (pAward.msg != null && pAward.msg.code == 859)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("859"));
        }
        else if (pAward.msg != null && pAward.msg.code == 288)//VIP等级不满足
        {
            DHUtils.CreateFadeOutPopupWindow(pAward.msg.msg);
        }
        else
        {
            if (pAward.item != null)
            {
                rewardReviewPanel.Show(pAward.item, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
            }
            DHMain.playerFunction.BagPlayerListUpdate(pAward.bag, pAward.player);


            if (Self.CurrentActInfo != null && Self.CurrentActInfo.activityType == (int)MODEL.MINE)
            {
                if (pAward.mine != null)
                {
                    Self.executeData(pAward.mine);
                }
                else
                {
                    Debug.LogWarning("wanna refresh,but this mine in pAward is null.");
                }
            }
        }
    }
    #endregion

    #region page sub - battle
    /// <summary>
    /// Stores battle data under the current activity and redraws the Battle page. It is ignored
    /// with a warning for other types.
    /// </summary>
    public void executeData(Cmd.RspCombatActivity pInfo)
    {
        if (Self.CurrentActInfo == null)
            return;
        if (Self.CurrentActInfo.activityType == (int)MODEL.Battle)
        {
            if (!CheckIfContainPageData(Self.CurrentActInfo))
            {
                m_PageTable.Add(KeyOfPageData(Self.CurrentActInfo), pInfo);
            }
            else
            {
                m_PageTable[KeyOfPageData(Self.CurrentActInfo)] = pInfo;
            }
            refreshPageDataTime(KeyOfPageData(Self.CurrentActInfo), Time.realtimeSinceStartup);
            Self.getPageBy(MODEL.Battle).RefreshUI(Self.CurrentActInfo);
        }
        else
        {
            Debug.LogWarning("wanna refresh,but not this page.");
        }
    }
    /// <summary>
    /// Error codes show popups; 959 shows the server's text. A success without a portal also only
    /// shows a popup and returns before any update.
    /// </summary>
    public void handBattleResult(Cmd.RspApplyJoinCombat pResult)
    {
        if (pResult.msg != null && pResult.msg.code == 202)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 202));

        }
        else if (pResult.msg != null && pResult.msg.code == 233)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 233));
        }
        else if (pResult.msg != null && pResult.msg.code == 850)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 850));
        }
        else if (pResult.msg != null && pResult.msg.code == 856)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
        }
        else if (pResult.msg != null && pResult.msg.code == 857)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
        }
        else if (pResult.msg != null && pResult.msg.code == 859)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("859"));
        }
        else if (pResult.msg != null && pResult.msg.code == 959)
        {
            DHUtils.CreateFadeOutPopupWindow(pResult.msg.msg);
        }
        else
        {
            if (pResult.portal == null)
            {
                //成功报名但没有portalid
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + (pResult.msg != null ? pResult.msg.code : 856)));
                return;
            }
            // Player and bag are updated separately, each only when present, unlike the combined
            // update used elsewhere.
            if (pResult.player != null)
            {
                DHMain.playerFunction.UpdatePlayerData(pResult.player);
            }
            if (pResult.bag != null)
            {
                DHMain.playerFunction.BagListUpdate(pResult.bag);
            }
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.CMD_REQ_ACTIVITY_INFO, 0);
            
            // Closes the window for battle before entering the portal. m_IsClosedWhenIntoBattle is
            // then set, so OnLevelWasLoaded reopens the window back in town.
            OnCloseWhenIntoBattle();
            DHPortal.enterVirtualPortal(pResult.portal);

            mHaveEnterActivityBattle = true;
        }
    }
    /// <summary>
    /// On success, shows the items gathered in battleAwardList, then clears the list so they are
    /// not shown twice. If the current activity is Battle and the reply carries combat data, that
    /// data replaces the cached page data and the page is redrawn.
    /// </summary>
    public void handBattleAward(Cmd.GetCombatAwardRsp pAward)
    {
        if (pAward.msg != null && pAward.msg.code == 226)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 226)); 
        }
        else if (pAward.msg != null && pAward.msg.code == 276)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("276")); 
        }
        else if (pAward.msg != null && pAward.msg.code == 856)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856")); 
        }
        else if (pAward.msg != null && pAward.msg.code == 857)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857")); 
        }
        else if (pAward.msg != null && pAward.msg.code == 858)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("858")); 
        }
        else if (pAward.msg != null && pAward.msg.code == 288)//VIP等级不满足
        {
            DHUtils.CreateFadeOutPopupWindow(pAward.msg.msg);
        }
        else if (pAward.msg != null && pAward.msg.code == 859)
        {
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("859"));
        }
        else
        {
            if (battleAwardList != null)
            {
                rewardReviewPanel.Show(battleAwardList, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
                battleAwardList = null;
            }
            DHMain.playerFunction.BagPlayerListUpdate(pAward.bag, pAward.player);

            if (Self.CurrentActInfo.activityType == (int)MODEL.Battle)
            {
                if (pAward.combatActivity != null)
                {
                    if (!CheckIfContainPageData(Self.CurrentActInfo))
                    {
                        m_PageTable.Add(KeyOfPageData(Self.CurrentActInfo), pAward.combatActivity);
                    }
                    else
                    {
                        m_PageTable[KeyOfPageData(Self.CurrentActInfo)] = pAward.combatActivity;
                    }
                    refreshPageDataTime(KeyOfPageData(Self.CurrentActInfo), Time.realtimeSinceStartup);
                    Self.getPageBy(MODEL.Battle).RefreshUI(Self.CurrentActInfo);
                }
            }
        }
    }
    #endregion

    #region models
    public void addIntoRemove(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
    }

    private bool checkIfRemove(Cmd.RspActivityInfo.ActivityInfo pInfo)
    {
        return false;
    }

    /// <summary>
    /// Returns early when given no list or when the window is hidden. If buttons already exist, it
    /// only rebinds their activityInfo by matching type and id, so added or removed activities do
    /// not change the button set until the next full build.
    /// </summary>
    private void RefreshModelsByInfo(Cmd.RspActivityInfo pInfo)
    {
        if (pInfo == null || !root.gameObject.activeSelf)
            return;

        if (m_allModels.Count > 0)
        {
            for (int i = 0; i < pInfo.activity.Count; i++)
            {
                DHActivityCheckMark scolScript = getCheckMark(pInfo.activity[i].activityType, pInfo.activity[i].activityId);
                if (scolScript != null)
                {
                    scolScript.activityInfo = pInfo.activity[i];
                }
            }
            return;
        }

        ClearAllModels();

        #region Creating
        //克隆对象们，并且摆放整齐
        int amountInPage = 0;

        UIGrid cPage = createModelPage();
        UICheckbox cPageIndex = createModelPageIndex();

        for (int i = 0; i < pInfo.activity.Count; i++)
        {
            // Activities outside the player's show-level range get no button.
            if (DHMain.playerFunction.lv < pInfo.activity[i].showLvMin
                || DHMain.playerFunction.lv > pInfo.activity[i].showLvMax)
                continue;
            
            if(checkIfRemove(pInfo.activity[i]))
                continue;

            // && binds tighter than ||. In exchange mode only type 8540 passes; otherwise HOLIDAY,
            // WorldBoss and HoreBattle are dropped.
            if (m_isExchangeMode && pInfo.activity[i].activityType != 8540
                || (!m_isExchangeMode && (pInfo.activity[i].activityType == (int)MODEL.HOLIDAY
                    || pInfo.activity[i].activityType == (int)MODEL.WorldBoss
                    || pInfo.activity[i].activityType == (int)MODEL.HoreBattle))
            )
                continue;

            // Six buttons per page. For example, 8 visible activities give a first page of 6 and a
            // second page of 2.
            if (amountInPage >= 6)
            {
                cPage = createModelPage();
                cPageIndex = createModelPageIndex();

                amountInPage = 0;

                // The button name uses the activity's list index, so names can have gaps where
                // activities were filtered out.
                m_allModels.Add(createModelCheckbox(pInfo.activity[i], cPage.transform, i));
            }
            else
            {
                m_allModels.Add(createModelCheckbox(pInfo.activity[i], cPage.transform, i));
            }
            amountInPage++;
        }

        //补满整个页面，保证满足策划需求的滚动表现
        for (int i = amountInPage; i < 6; i++)
        {
            // Fills the last page to six with empty buttons. Their names start at activity.Count,
            // so they cannot collide with real names: with 10 activities and 2 on the last page,
            // the fillers are named 12 to 15.
            m_allModels.Add(createModelCheckbox(null, cPage.transform, pInfo.activity.Count + i));
        }

        for (int i = 0; i < m_allModelPages.Count; i++)
        {
            m_allModelPages[i].Reposition();
        }

        gridOfModelPageIndex.Reposition();
        // The dot row's x is reset to 0 and then shifted left 10 per page, so 3 pages end at x =
        // -30.
        gridOfModelPageIndex.transform.localPosition = new Vector3(0, gridOfModelPageIndex.transform.localPosition.y, gridOfModelPageIndex.transform.localPosition.z);
        gridOfModelPageIndex.transform.localPosition -= new Vector3(10 * m_allModelPageIndexs.Count, 0, 0);
        // At least one page and dot always exist, because the first pair is created before the
        // loop.
        m_allModelPageIndexs[0].isChecked = true;

        gridOfModelBtns.Reposition();
        draggablePanelOfModelBtns.ResetPosition();
        #endregion

        //根据差异数值不同，刷新出不同的效果
        if (m_Custom_Open_Mode == MODEL.NONE || m_isExchangeMode == true)
        {
            // With no preferred target, or in exchange mode, the scroll recenters on the first
            // button's page and checks the first button.
            DHUtils.PanelRecenterConst(draggablePanelOfModelBtns, m_allModels[0].transform.parent.position);
            if (m_allModels.Count > 0)
            {
                m_allModels[0].checkbox.isChecked = true;
            }
        }
        else
        {
            DHActivityCheckMark target = null;
            // The search stops at the first button with no info, which is where the padding
            // starts. With no match, nothing is checked.
            for (int i = 0; i < m_allModels.Count && m_allModels[i].activityInfo != null; i++)
            {
                if (m_allModels[i].activityInfo.activityType == (int)m_Custom_Open_Mode)
                {
                    if (m_Custom_Open_Id == -1 || m_Custom_Open_Id == m_allModels[i].activityInfo.activityId) //-1是不做判断，有id时再做判断
                    {                        
                        target = m_allModels[i];
                        break;
                    }
                }
            }
            if (target != null)
            {
                DHUtils.PanelRecenterConst(draggablePanelOfModelBtns, target.transform.parent.position);
                target.checkbox.isChecked = true;
            }
        }

        // Only now does Update start syncing the page dots.
        isModelReady = true;
    }
    /// <summary>
    /// Later checks override earlier ones. A value of 0.05 shows only the right arrow, 0.5 shows
    /// both, and 0.95 shows only the left.
    /// </summary>
    private void checkingScrolling()
    {
        if (mbScrollbarValue > 0f && mbScrollbarValue < 1f)
        {
            mb_leftArrow.gameObject.SetActive(true);
            mb_rightArrow.gameObject.SetActive(true);
        }

        if (mbScrollbarValue <= 0.1)
        {
            mb_leftArrow.gameObject.SetActive(false);
            mb_rightArrow.gameObject.SetActive(true);
        }

        if (mbScrollbarValue >= 0.9)
        {
            mb_leftArrow.gameObject.SetActive(true);
            mb_rightArrow.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Page objects are named 1, 2, 3 and so on by createModelPage, so the centered page named "2"
    /// checks dot index 1. A name that does not parse as a number is ignored.
    /// </summary>
    private void checkingScrollingIndex()
    {
        if (centerOnModelPage.centeredObject == null)
            return;
        int index = 0;
        if (int.TryParse(centerOnModelPage.centeredObject.name, out index))
        {
            if (index - 1 < m_allModelPageIndexs.Count)
                m_allModelPageIndexs[index - 1].isChecked = true;
        }
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, but the lists are emptied at once.
    /// Clearing isModelReady stops Update from touching the old dots.
    /// </summary>
    private void ClearAllModels()
    {
        for (int i = 0; i < m_allModels.Count; i++)
        {
            Destroy(m_allModels[i].gameObject);
        }
        m_allModels.Clear();

        for (int i = 0; i < m_allModelPages.Count; i++)
        {
            Destroy(m_allModelPages[i].gameObject);
        }
        m_allModelPages.Clear();

        for (int i = 0; i < m_allModelPageIndexs.Count; i++)
        {
            Destroy(m_allModelPageIndexs[i].gameObject);
        }
        m_allModelPageIndexs.Clear();

        isModelReady = false;
    }
    /// <summary>
    /// Renames every button to its list position and stores that position in Index before re-laying
    /// out the grid.
    /// </summary>
    private void SortModelBtns()
    {
        for (int i = 0; i < m_allModels.Count; i++)
        {
            m_allModels[i].gameObject.name = i + string.Empty;
            m_allModels[i].Index = i;
        }

        gridOfModelBtns.Reposition();
        draggablePanelOfModelBtns.ResetPosition();
    }

    private float mbScrollbarValue
    {
        get { return mb_scrollbar.scrollValue; }

    }

    /// <summary>
    /// Clones a page grid under rootOfCheckboxModels with unit scale and zero position. It is named
    /// by the list count after adding, so the first page is "1".
    /// </summary>
    private UIGrid createModelPage()
    {
        GameObject cloneObj = Instantiate(templateModelPageGrid) as GameObject;
        cloneObj.transform.parent = rootOfCheckboxModels;
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.localPosition = Vector3.zero;

        UIGrid grid = cloneObj.GetComponent<UIGrid>();
        m_allModelPages.Add(grid);

        cloneObj.name = m_allModelPages.Count + string.Empty;

        return grid;
    }
    /// <summary>
    /// Clones a page dot under the dot grid and names it the same way as the pages.
    /// </summary>
    private UICheckbox createModelPageIndex()
    {
        GameObject cloneObj = Instantiate(templateModelPageIndex) as GameObject;
        cloneObj.transform.parent = gridOfModelPageIndex.transform;
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.localPosition = Vector3.zero;

        UICheckbox checkbox = cloneObj.GetComponent<UICheckbox>();
        m_allModelPageIndexs.Add(checkbox);

        cloneObj.name = m_allModelPageIndexs.Count + string.Empty;

        return checkbox;
    }


    /// <summary>
    /// The name comes from pIndex. Real buttons get icons, labels, the OnModelActivate handler and
    /// a page controller; padding buttons get none of these and lose their collider so they cannot
    /// be clicked.
    /// </summary>
    private DHActivityCheckMark createModelCheckbox(Cmd.RspActivityInfo.ActivityInfo pInfo,Transform pParent,int pIndex)
    {
        GameObject cloneObj = Instantiate(templateModelCheckbox) as GameObject;
        cloneObj.transform.parent = pParent;
        cloneObj.transform.localScale = Vector3.one;
        cloneObj.transform.localPosition = Vector3.zero;
        cloneObj.name = pIndex + string.Empty;
        // With info, the Background sprite gets the unchecked icon name and the Checkmark sprite
        // gets the checked one. Without info, every sprite is disabled, which leaves an empty
        // slot.
        UISprite[] sprites = cloneObj.GetComponentsInChildren<UISprite>();
        foreach(var item in sprites)
        {
            if (pInfo != null)
            {
                if (item.name == "Background")
                {
                    item.spriteName = getModelCheckboxIconName(false, pInfo.iconId);
                    item.MarkAsChanged();
                }
                else if (item.name == "Checkmark")
                {
                    item.spriteName = getModelCheckboxIconName(true, pInfo.iconId);
                    item.MarkAsChanged();
                }
            }
            else
            {
                item.enabled = false;
            }
        }
        // Label_LV shows "Lv." plus useLvMin, for example "Lv.30"; every other label shows the
        // title. Labels on padding buttons are left as cloned.
        UILabel[] labels = cloneObj.GetComponentsInChildren<UILabel>();
        foreach(var item in labels)
        {
            if (pInfo != null)
            { 
                if(item.name=="Label_LV")
                    item.text = pInfo!=null?"Lv."+pInfo.useLvMin:string.Empty;
                else
                    item.text = pInfo != null ? pInfo.title : string.Empty;
            }
        }
        DHActivityCheckMark scolScript = cloneObj.GetComponent<DHActivityCheckMark>();
        if (pInfo != null)
        {
            scolScript.activityInfo = pInfo;
            scolScript.checkbox.onStateChangeWithObj += OnModelActivate;
            scolScript.page = getPageBy(pInfo);
        }
        else
        {
            cloneObj.collider.enabled = false;
        }

        return scolScript;
    }
    /// <summary>
    /// Linear search over the buttons by type and id; padding buttons are skipped and null means no
    /// match.
    /// </summary>
    public DHActivityCheckMark getCheckMark(int activityType,int activityId){
        for (int i = 0; i < m_allModels.Count; i++)
        {
            if (m_allModels[i].activityInfo != null 
                && m_allModels[i].activityInfo.activityType == activityType
                && m_allModels[i].activityInfo.activityId == activityId)
            {
                return m_allModels[i];
            }
        }
        return null;
    }
    /// <summary>
    /// Icon id 12 gives "12" for the unchecked sprite and "12_dj" for the checked one.
    /// </summary>
    private string getModelCheckboxIconName(bool isCheckmark, int pId)
    {
        string name = string.Empty + pId;
        return isCheckmark ? name + "_dj" : name;
    }


    /// <summary>
    /// increaseValue is the x distance from the first button to the selected one, plus 150.
    /// offsetValue is how far the panel sits from location. For example, at distance 800 and offset
    /// 0, 729.73 &lt; 950, so the panel springs left by 220.27. At distance 150 and offset 300, 450
    /// &gt; 300, so it springs right by 150.
    /// </summary>
    private void SelectedModel(int pIndex)
    {
        if (pIndex >= 0 && pIndex < m_allModels.Count)
        {
            curSelectedModelBtnIndex = pIndex;

            float location = 3.724346f;
            float boxWidth = 729.73f;
            float tempIncrease = 150f;
            float increaseValue = Mathf.Abs(m_allModels[0].transform.localPosition.x - m_allModels[curSelectedModelBtnIndex].transform.localPosition.x) + tempIncrease;            //需要滚动的位移
            float offsetValue = Mathf.Abs(draggablePanelOfModelBtns.transform.localPosition.x - location);      //滑动列表到0位置所需滚动的位移

            if (offsetValue + boxWidth < increaseValue)
            {
                SpringPanel.Begin(draggablePanelOfModelBtns.gameObject, draggablePanelOfModelBtns.transform.localPosition - new Vector3(increaseValue - boxWidth - offsetValue, 0, 0), 13f);
            }
            else if (offsetValue + tempIncrease > increaseValue)
            {
                SpringPanel.Begin(draggablePanelOfModelBtns.gameObject, draggablePanelOfModelBtns.transform.localPosition - new Vector3(increaseValue - tempIncrease - offsetValue, 0,0), 13f);
            }
        }
    }



    /// <summary>
    /// Steps selection one button left and checks it; at index 0 it does nothing.
    /// </summary>
    private void OnScrollBtnLeft()
    {
        if (curSelectedModelBtnIndex > 0)
        {
            curSelectedModelBtnIndex--;
            m_allModels[curSelectedModelBtnIndex].checkbox.isChecked = true;
        }
    }

    /// <summary>
    /// Steps selection one button right and checks it; at the last button it does nothing.
    /// </summary>
    private void OnScrollBtnRight()
    {
        if (curSelectedModelBtnIndex < m_allModels.Count - 1)
        {
            curSelectedModelBtnIndex++;
            m_allModels[curSelectedModelBtnIndex].checkbox.isChecked = true;
        }
    }
    #endregion
}
