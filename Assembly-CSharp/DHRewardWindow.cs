/*
 * Runs a reward window with seven tabs, the panel that reviews claimed rewards and one slot of the
 * salvage screen. The window keeps itself in a static reference so that static callers can switch
 * tabs, and it sends claim and info requests through DHMain.App.SendNetworkMsg. Static flags
 * decide whether opening a tab sends a new info request, and OnDisable clears them. The review
 * panel builds one prefab per reward item inside a grid and clears them on every show and on
 * disable. The salvage slot checks a dragged item, greys its source icon while it sits in the
 * slot, and clears it again on Reset or double click.
 */
using System.Collections.Generic;
using System;
using UnityEngine;



/// <summary>
/// 奖励领取界面
/// </summary>
public class DHRewardWindow : MonoBehaviour
{
    public const string CST_DLG_CLOSE_REVIEW_PANEL = "CloseReviewPanel";
    public const string CST_DLG_CLOSE_ALL_PANEL = "CloseAllPanel";
    public const int mMaxItemsOfPage = 3;
    public const int mItemHeight = 174;
    public const int mClipHeight = 520;

    public enum NormalRewardType
    {
        E_TYPE_NONE = 0,
        E_TYPE_LOGIN = 1,
        E_TYPE_RANK = 2,
        E_TYPE_PVP = 3,
        E_TYPE_GUILD = 4,
        E_TYPE_INVITE = 5,

        E_TYPE_MAX
    }

    public enum RechargeRewardType
    {
        E_TYPE_NONE = 0,
        E_TYPE_DISPOSABLE = 1,  //	限时充值
        E_TYPE_ETERNALLY = 2,  //	永久充值

        E_TYPE_MAX
    }

    public enum SpecialRewardState
    {
        /// <summary>
        /// Claimed is -1, so the three states are ordered: negative for already claimed, 0 for not
        /// yet claimable, 1 for claimable now.
        /// </summary>
        E_STATE_RECEIVED	= -1,	//	已领取
        E_STATE_UNRECEIVABLE	= 0,	//	不能领取
        E_STATE_RECEIVABLE	= 1,	//	可领取
    }

    public enum SpecialRewardType
    {
        E_TYPE_NONE         =   0,
        E_TYPE_VIP          =   1,  //	vip
        E_TYPE_GROW_UP      =   2,  //	成长基金
        E_TYPE_RECHARGE     =   3,  //	充值奖励
        E_TYPE_LOGIN        =   4,  //	登录奖励
        E_TYPE_ACTIVITY     =   5,  //	活动奖励
        E_TYPE_PVP          =   6,  //	PVP排行榜
        E_TYPE_GUILD        =   7,  //	公会排行榜
        E_TYPE_RANK         =   8,  //	段位排行榜
        E_TYPE_RECHARGE_ACTIVITY    =   9,  //  充值活动
        E_TYPE_MAX
    }

    public enum WindowType
    {
        E_TYPE_NONE             =  0,
        E_TYPE_LOGIN            =  1,
        E_TYPE_ACTIVITY         =  2,
        E_TYPE_GROW_UP          =  3,
        E_TYPE_VIP              =  4,
        E_TYPE_RECHARGE         =  5,
        E_TYPE_GIFT             =  6,
        E_TYPE_INVITE           =  7,

        E_TYPE_MAX
    }

    public GameObject mLoginRewardPanel;
    public GameObject mActivityRewardPanel;
    public GameObject mGrowUpRewardPanel;
    public GameObject mVipRewardPanel;
    public GameObject mRechargeRewardPanel;
    public GameObject mGiftRewardPanel;
    public GameObject m_inviteRewardPanel;
    public GameObject mRewardedReviewPanel;
    public UICheckbox mLoginCheckBoxCS;
    public GameObject mCloseBtn;

    /// <summary>
    /// While one of these flags is false, the matching Get...RewardInfo call sends a request.
    /// OnDisable sets all three back to false, so the next opening of the window asks the server
    /// again.
    /// </summary>
    public static bool mStaHadGotGrowUpRewardInfo;
    public static bool mStaHadGotRechargeRewardInfo;
    public static bool mStaHadGotInviteRewardInfo;
    /// <summary>
    /// Set by _ActivePanel to the tab that is showing.
    /// </summary>
    public static WindowType mCurrWindow;
    public static DHRewardedReviewPanel mRewardReviewPanelCS;

    /// <summary>
    /// Set in Awake and cleared in OnDestroy; the static ActivePanel does nothing while it is null.
    /// </summary>
    private static DHRewardWindow mSelf = null;

    public GameObject mRewardMainPanel;
    public GameObject mFollisMainPanel;
    public UICheckbox mRewardTabCheckBoxCS;
    public UICheckbox mFollisTabCheckBoxCS;
	public UILabel lb_checkbox_title;
    public GameObject cdkeyCheckBox;
	public UILabel mTitleLabel;
	public UISprite mTitleSprite;
	public UICheckbox mInviteCB;

	/// <summary>
	/// Makes the reward content visible and the follis content hidden, with the checkbox caption
	/// and header title both taken from the "REWARD" key and the matching icon.
	/// </summary>
	public void ShowRewardPanel()
	{
		mRewardTabCheckBoxCS.isChecked = true;
        lb_checkbox_title.text = Localization.GetValue("REWARD");
        mRewardMainPanel.SetActive(true);
        mFollisMainPanel.SetActive(false);
		mTitleLabel.text = Localization.GetValue("REWARD");
		mTitleSprite.spriteName = "reward_icon";
	}
	/// <summary>
	/// Mirror of ShowRewardPanel: follis content shown, reward content hidden, and the captions and
	/// icon set for follis.
	/// </summary>
	public void ShowFollisPanel()
	{
		mRewardTabCheckBoxCS.isChecked = true;
        lb_checkbox_title.text = Localization.GetValue("FOLLIS_COMMON_TITLE");
        mRewardMainPanel.SetActive(false);
        mFollisMainPanel.SetActive(true);
		mTitleLabel.text = Localization.GetValue("FOLLIS_COMMON_TITLE");
		mTitleSprite.spriteName = "follis_icon";
	}

    private void Awake()
    {
        // Must run before any tab switch, because ActivePanel reaches the instance only through
        // mSelf.
        mSelf = this;

        // The close button sends the "CloseWindow" message to this object, which runs the private
        // CloseWindow below.
        DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtn, "CloseWindow");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");

        mRewardReviewPanelCS = mRewardedReviewPanel.GetComponent<DHRewardedReviewPanel>();
    }

    private void OnEnable()
    {
        if(cdkeyCheckBox != null)
        cdkeyCheckBox.SetActive(DHAppManager.mStaDisableRecharge==2?false:true);
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.E_REWARD;
        // Each opening starts with the login checkbox checked, whatever tab was showing before.
        mLoginCheckBoxCS.isChecked = true;
        // A global close-all broadcast also reaches CloseWindow. OnDisable removes a new delegate
        // of the same method, and C# delegate equality matches it to this one.
        Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(CloseWindow));
    }

    /// <summary>
    /// Takes the server's normal-reward list, sets the visibility of the invite checkbox from it,
    /// and then passes the same info to the login and activity panels, even when info is null.
    /// </summary>
    public void SetNormalRewardInfo(Cmd.HallRspForGetNormalRewardInfo info)
    {
        #region invite receive button state
        if (info != null && info.infoArr != null && info.infoArr.Count > 0)
        {
            for (int i = 0; i < info.infoArr.Count; ++i)
            {
                // The scan stops at the first null entry, so any invite entry after it is ignored.
                if (info.infoArr[i] == null) break;

                if (info.infoArr[i].rewardType == (int)NormalRewardType.E_TYPE_INVITE)
                {
                    // The invite checkbox is visible only when its state is 1. If the list has no
                    // invite entry, the checkbox keeps its current visibility.
                    mInviteCB.gameObject.SetActive(info.infoArr[i].state == 1);
                    break;
                }
            }
        }
        #endregion
        DHRewardLoginPanel.Show(info);
        DHRewardActivityPanel.Show(info);
    }

    private void OnDisable()
    {
        HallWindowMain.m_staBagInWitchWindow = HallWindowMain.E_BagWindow.HALL;
        mStaHadGotGrowUpRewardInfo = false;
        mStaHadGotRechargeRewardInfo = false;
        mStaHadGotInviteRewardInfo = false;
        Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(CloseWindow));
    }

    /// <summary>
    /// Broadcasts close messages first so that open child panels and tips are closed before the
    /// window itself is recorded and destroyed.
    /// </summary>
    private void CloseWindow()
    {
        Messenger.Broadcast(CST_DLG_CLOSE_ALL_PANEL);
        Messenger.Broadcast("HideTipControl");
        Messenger.Broadcast(CST_DLG_CLOSE_REVIEW_PANEL);

		DHBattleMainPanel.instance.RecordCurrentCloseWindowType(HallWindowMain.E_BagWindow.E_REWARD);
        DHBattleMainPanel.instance.DestroyRewardWindow();
    }

    private void OnDestroy()
    {
        mSelf = null;
        mRewardReviewPanelCS = null;
    }

    /// <summary>
    /// When active is true, closes any open review panel, turns on exactly one of the seven tab
    /// panels and turns off the other six. It records the tab in mCurrWindow. A false value, or a
    /// type without a case, only skips this work.
    /// </summary>
    private void _ActivePanel(DHRewardPanelCheckBox.Type type, bool active)
    {
        if (active)
        {
            // 关闭领取奖励面板
            Messenger.Broadcast(CST_DLG_CLOSE_REVIEW_PANEL);
            switch (type)
            {
            case DHRewardPanelCheckBox.Type.E_TYPE_LOGIN:
                {
                    mLoginRewardPanel.SetActive(true);
                    mActivityRewardPanel.SetActive(false);
                    mGrowUpRewardPanel.SetActive(false);
                    mVipRewardPanel.SetActive(false);
                    mRechargeRewardPanel.SetActive(false);
                    mGiftRewardPanel.SetActive(false);
                    m_inviteRewardPanel.SetActive(false);
                    mCurrWindow = WindowType.E_TYPE_LOGIN;
                }
                break;

            case DHRewardPanelCheckBox.Type.E_TYPE_ACTIVITY:
                {
                    mLoginRewardPanel.SetActive(false);
                    mActivityRewardPanel.SetActive(true);
                    mGrowUpRewardPanel.SetActive(false);
                    mVipRewardPanel.SetActive(false);
                    mRechargeRewardPanel.SetActive(false);
                    mGiftRewardPanel.SetActive(false);
                    m_inviteRewardPanel.SetActive(false);
                    mCurrWindow = WindowType.E_TYPE_ACTIVITY;
                }
                break;

            case DHRewardPanelCheckBox.Type.E_TYPE_GROW_UP:
                {
                    mLoginRewardPanel.SetActive(false);
                    mActivityRewardPanel.SetActive(false);
                    mGrowUpRewardPanel.SetActive(true);
                    mVipRewardPanel.SetActive(false);
                    mRechargeRewardPanel.SetActive(false);
                    mGiftRewardPanel.SetActive(false);
                    m_inviteRewardPanel.SetActive(false);
                    mCurrWindow = WindowType.E_TYPE_GROW_UP;

                    // GetGrowUpRewardInfo returns true only when it sent a request. For example,
                    // on the first switch after the window opens the flag is false, so the request
                    // goes out and a half waiting window opens.
                    if (GetGrowUpRewardInfo())
                    {
                        DHUtils.OpenHalfWaitingWindow(null);
                    }
                }
                break;

            case DHRewardPanelCheckBox.Type.E_TYPE_VIP:
                {
                    mLoginRewardPanel.SetActive(false);
                    mActivityRewardPanel.SetActive(false);
                    mGrowUpRewardPanel.SetActive(false);
                    mVipRewardPanel.SetActive(true);
                    mRechargeRewardPanel.SetActive(false);
                    mGiftRewardPanel.SetActive(false);
                    m_inviteRewardPanel.SetActive(false);
                    mCurrWindow = WindowType.E_TYPE_VIP;

                    // The VIP tab sends the same grow-up info request as the grow-up tab and opens
                    // the waiting window under the same condition.
                    if (GetGrowUpRewardInfo())
                    {
                        DHUtils.OpenHalfWaitingWindow(null);
                    }
                }
                break;

            case DHRewardPanelCheckBox.Type.E_TYPE_RECHARGE:
                {
                    mLoginRewardPanel.SetActive(false);
                    mActivityRewardPanel.SetActive(false);
                    mGrowUpRewardPanel.SetActive(false);
                    mVipRewardPanel.SetActive(false);
                    mRechargeRewardPanel.SetActive(true);
                    mGiftRewardPanel.SetActive(false);
                    m_inviteRewardPanel.SetActive(false);
                    mCurrWindow = WindowType.E_TYPE_RECHARGE;
                }
                break;

            case DHRewardPanelCheckBox.Type.E_TYPE_GIFT:
                {
                    mLoginRewardPanel.SetActive(false);
                    mActivityRewardPanel.SetActive(false);
                    mGrowUpRewardPanel.SetActive(false);
                    mVipRewardPanel.SetActive(false);
                    mRechargeRewardPanel.SetActive(false);
                    mGiftRewardPanel.SetActive(true);
                    m_inviteRewardPanel.SetActive(false);
                    mCurrWindow = WindowType.E_TYPE_GIFT;
                }
                break;

            case DHRewardPanelCheckBox.Type.E_TYPE_INVITE:
                {
                    mLoginRewardPanel.SetActive(false);
                    mActivityRewardPanel.SetActive(false);
                    mGrowUpRewardPanel.SetActive(false);
                    mVipRewardPanel.SetActive(false);
                    mRechargeRewardPanel.SetActive(false);
                    mGiftRewardPanel.SetActive(false);
                    m_inviteRewardPanel.SetActive(true);
                    mCurrWindow = WindowType.E_TYPE_INVITE;

                    // Invite data comes from a separate share-list request, guarded by its own
                    // flag.
                    if (GetInviteRewardInfo())
                    {
                        DHUtils.OpenHalfWaitingWindow(null);
                    }
                }
                break;

            default:
                break;
            }
        }
    }

    /// <summary>
    /// Static entry point for callers that hold no window reference. It does nothing when no window
    /// instance exists.
    /// </summary>
    public static void ActivePanel(DHRewardPanelCheckBox.Type type, bool active)
    {
        if (mSelf != null)
        {
            mSelf._ActivePanel(type, active);
        }
    }

    /// <summary>
    /// Sends a claim for one normal reward. The enum goes to the server as its integer value, for
    /// example E_TYPE_PVP as 3.
    /// </summary>
    public static void ReceiveNormalReward(NormalRewardType rewardType, int typeValue)
    {
        Cmd.HallRecvNormalReward reqInfo = new Cmd.HallRecvNormalReward();
        reqInfo.rewardType = (int)rewardType;
        reqInfo.typeValue = typeValue;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.NTH_HALL_RECEIVE_NORMAL_REWARD, reqInfo);
    }

    /// <summary>
    /// Returns true after sending the info request, and false without sending anything when the
    /// flag says the info is already held. Callers use the result to decide whether to open a
    /// waiting window.
    /// </summary>
    public static bool GetGrowUpRewardInfo()
    {
        if (!mStaHadGotGrowUpRewardInfo)
        {
            Cmd.HallGetGrowUpRewardInfo reqInfo = new Cmd.HallGetGrowUpRewardInfo();
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.NTH_HALL_GET_GROW_UP_REWARD_INFO, reqInfo);

            return true;
        }
        else
        {
            return false;
        }
    }

    /// <summary>
    /// Same pattern as GetGrowUpRewardInfo, guarded by mStaHadGotRechargeRewardInfo.
    /// </summary>
    public static bool GetRechargeRewardInfo()
    {
        if (!mStaHadGotRechargeRewardInfo)
        {
            Cmd.HallGetRechargeRewardInfo reqInfo = new Cmd.HallGetRechargeRewardInfo();
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.NTH_HALL_GET_RECHARGE_REWARD_INFO, reqInfo);
            return true;
        }
        else
        {
            return false;
        }
    }
    
    public static bool GetInviteRewardInfo()
    {
        if (!mStaHadGotInviteRewardInfo)
        {
            // The request carries a fixed channel id string as written here.
            Cmd.RequestInviteShareList req_info = new Cmd.RequestInviteShareList();
            req_info.channelId = "gv_ad_google";
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.GET_INVITE_SHARE_LIST_C, req_info);

            return true;
        }

        return false;
    }

    public static void ReceiveGrowUpReward(int rewardType, int typeValue)
    {
        Cmd.HallRecvGrowUpReward reqInfo = new Cmd.HallRecvGrowUpReward();
        reqInfo.rewardType = rewardType;
        reqInfo.typeValue = typeValue;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.NTH_HALL_RECEIVE_GROW_UP_REWARD, reqInfo);
    }

    public static void ReceiveRechargeReward(int rewardId)
    {
        Cmd.HallRecvRechargeReward reqInfo = new Cmd.HallRecvRechargeReward();
        reqInfo.rewardId = rewardId;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.NTH_HALL_RECEIVE_RECHARGE_REWARD, reqInfo);
    }

    /// <summary>
    /// Sends the entered CDKey string unchanged to the server for exchange.
    /// </summary>
    public static void ExchangeReward(string key)
    {
        Cmd.HallExchangeReward reqInfo = new Cmd.HallExchangeReward();
        reqInfo.cdKey = key;
        DHMain.App.SendNetworkMsg(MsgNode.E_CMD.NTH_HALL_EXCHANGE__REWARD, reqInfo); 
    }

    /// <summary>
    /// Shows the review panel object; the item list passed in is not read here.
    /// </summary>
    public void ShowNormalRewardedReviewPanel(List<Cmd.RewardInfo.RewardItem> itemArr)
    {
        mRewardedReviewPanel.SetActive(true);
    }
}

/// <summary>
/// 领取奖励回顾
/// </summary>
public class DHRewardedReviewPanel : MonoBehaviour
{
    public UILabel mTitleLabel;
    public UILabel mDescLabel;
    public GameObject mReceiveBtnSet;
    public GameObject mViewBtnSet;
    public GameObject mConfirmBtn;
    public GameObject mCancelBtn;
    public GameObject mViewBtn;
    public GameObject mReceiveBtn;
    public GameObject mCloseBtn;
    public GameObject mDragPanel;
    public GameObject mShowPanel;
    public DHRewardWindow.NormalRewardType mRewardType = DHRewardWindow.NormalRewardType.E_TYPE_NONE;

    private UIGrid mGridCS;
    /// <summary>
    /// Holds every item prefab created by Show so that ClearAllDynamicGoList can destroy them all.
    /// </summary>
    private List<GameObject> mDynamicGoList = new List<GameObject>();
    private static DHRewardedReviewPanel mSelf;
    /// <summary>
    /// Drag panel position captured in Awake; each Show puts the panel back there so the list
    /// starts from its first scroll position.
    /// </summary>
    private Vector3 mOrgPos = Vector3.zero;

    private void OnEnable()
    {
        // Registered only while enabled, so a close broadcast reaches only review panels that are
        // active.
        Messenger.AddListener(DHRewardWindow.CST_DLG_CLOSE_REVIEW_PANEL, ClosePanel);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener(DHRewardWindow.CST_DLG_CLOSE_REVIEW_PANEL, ClosePanel);
        // Destroys created items when the panel is disabled, so the next show starts from an empty
        // grid.
        ClearAllDynamicGoList();
    }

    private void ClearAllDynamicGoList()
    {
        foreach (GameObject go in mDynamicGoList)
        {
            // DestroyImmediate removes the children at once, not at the end of the frame, so a
            // grid repositioned in the same frame no longer counts them.
            DestroyImmediate(go);
        }
        mDynamicGoList.Clear();
    }

    private void Awake()
    {
        mSelf = this;
        // Awake reads mDragPanel before anything else, so it must be assigned in the scene.
        mOrgPos = mDragPanel.transform.localPosition;

        DHUtils.SetUIButtonMessageCB(gameObject, mReceiveBtn, "ReceiveReward");
        DHUtils.SetUIButtonMessageCB(gameObject, mConfirmBtn, "ClosePanel");
        DHUtils.SetUIButtonMessageCB(gameObject, mViewBtn, "OpenBagWindow");
        DHUtils.SetUIButtonMessageCB(gameObject, mCancelBtn, "ClosePanel");
        DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtn, "ClosePanel");

        DHUtils.SetButtonSoundName(mReceiveBtn, "click1");
        DHUtils.SetButtonSoundName(mConfirmBtn, "click2");
        DHUtils.SetButtonSoundName(mViewBtn, "click1");
        DHUtils.SetButtonSoundName(mCancelBtn, "click2");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2");

        mGridCS = mDragPanel.GetComponent<UIGrid>();
    }

    private void OnDestroy()
    {
        mSelf = null;
    }

    /// <summary>
    /// Hides only mShowPanel and not this component's object, so the close listener stays
    /// registered. If the first-pay window is open, its background collider is also switched back
    /// with BgColliderFloat(false).
    /// </summary>
    public void ClosePanel()
    {
        mShowPanel.SetActive(false);
        if(DHFirstPayWindow.Self!=null&&DHFirstPayWindow.Self.IsActive)
        {
            DHFirstPayWindow.Self.BgColliderFloat(false);
        }
    }

    /// <summary>
    /// Claims the stored reward type with a type value of 1 and opens a waiting window over the
    /// screen.
    /// </summary>
    private void ReceiveReward()
    {
        DHRewardWindow.ReceiveNormalReward(mRewardType, 1);
        DHUtils.OpenHalfWaitingWindow(null);
    }

    /// <summary>
    /// Hides this panel, closes the world map and any open first-pay window, then asks the battle
    /// main panel found under the same root to show the character bag. Nothing more happens if no
    /// such panel is found.
    /// </summary>
    private void OpenBagWindow()
    {
        mShowPanel.SetActive(false);
		InstanceMapWindowMain.CloseWorldMapWindow();

        if (DHFirstPayWindow.Self != null && DHFirstPayWindow.Self.IsActive)
        {
            DHFirstPayWindow.Self.OnClose();
        }

        DHBattleMainPanel battle = transform.root.gameObject.GetComponentInChildren<DHBattleMainPanel>();
        if (battle != null)
        {
            battle.ShowCharacterBagWindow();
        }
    }

    /// <summary>
    /// Fills the panel with one view item per reward and shows it with the view buttons. The
    /// receive buttons stay hidden.
    /// </summary>
    public void Show(List<Cmd.RewardInfo.RewardItem> itemArr, DHRewardWindow.NormalRewardType rewardType, string title, string desc)
    {
        // Closes every active review panel, this one included; mShowPanel is turned back on a few
        // lines below.
        Messenger.Broadcast(DHRewardWindow.CST_DLG_CLOSE_REVIEW_PANEL);

        mRewardType = rewardType;
        mTitleLabel.text = title;
        mDescLabel.text = desc;
        mShowPanel.SetActive(true);
        ClearAllDynamicGoList();

        mReceiveBtnSet.SetActive(false);
        mViewBtnSet.SetActive(true);
        mDragPanel.transform.localPosition = mOrgPos;

        UIDraggablePanel mDragPanelCS = mDragPanel.GetComponent<UIDraggablePanel>();
        // Makes the NGUI draggable panel set its clipping again after the contents change.
        mDragPanelCS.repositionClipping = true;

        int idx = 0;    // caution: reversed order
        int count = itemArr.Count;
        // Example: for a list [a, b, c], items are created in the order c, b, a, so c becomes the
        // first child of the grid.
        for (int i = count - 1; i >= 0; --i)
        {
            Cmd.RewardInfo.RewardItem item = itemArr[i];
            GameObject itemGo = Instantiate(Resources.Load("Prefabs/Reward/RewardViewItem")) as GameObject;
            if (itemGo != null)
            {
                itemGo.transform.parent = mDragPanel.transform;
                itemGo.transform.localScale = Vector3.one;
                itemGo.transform.localPosition = new Vector3(0, 0, -1f);
                // idx is not incremented in this loop, so each created item gets the same suffix.
                itemGo.name = itemGo.name + idx;

                DHRewardViewItem item_script = itemGo.GetComponent<DHRewardViewItem>();
                if (item_script != null)
                {
                    item_script.mRewardViewSlotCS.GenSlot(item);
                }

                mDynamicGoList.Add(itemGo);
            }
        }

        // Asks the NGUI grid to lay out the new children on its next update.
        mGridCS.repositionNow = true;
    }

    /// <summary>
    /// Shows a RewardInfo without a reward type, so a later ReceiveReward would send E_TYPE_NONE.
    /// </summary>
    public void Show(Cmd.RewardInfo rewardInfo, string title, string desc)
    {
        Show(rewardInfo.itemArr, DHRewardWindow.NormalRewardType.E_TYPE_NONE, title, desc);
    }

    /// <summary>
    /// Bag-item version of Show. It returns at once on a null list, skips null entries and keeps
    /// list order. Unlike the reward version, it neither broadcasts the close message nor changes
    /// mRewardType.
    /// </summary>
    public void Show(List<Cmd.BagItem> itemArr, string title, string desc)
    {
        if (itemArr == null)
        {
            return;
        }

        mTitleLabel.text = title;
        mDescLabel.text = desc;
        mShowPanel.SetActive(true);
        ClearAllDynamicGoList();

        mReceiveBtnSet.SetActive(false);
        mViewBtnSet.SetActive(true);
        mDragPanel.transform.localPosition = mOrgPos;

        UIDraggablePanel mDragPanelCS = mDragPanel.GetComponent<UIDraggablePanel>();
        mDragPanelCS.repositionClipping = true;

        int idx = 0;
        foreach(Cmd.BagItem itemInfo in itemArr)
        {
            if (itemInfo == null)
            {
                continue;
            }
            GameObject itemGo = Instantiate(Resources.Load("Prefabs/Reward/RewardViewItem")) as GameObject;
            if (itemGo != null)
            {
                itemGo.transform.parent = mDragPanel.transform;
                itemGo.transform.localScale = Vector3.one;
                itemGo.transform.localPosition = new Vector3(0, 0, -1f);
                itemGo.name = itemGo.name + idx;

                DHRewardViewItem item_script = itemGo.GetComponent<DHRewardViewItem>();
                if (item_script != null)
                {
                    item_script.mRewardViewSlotCS.GenSlot(itemInfo);
                }

                mDynamicGoList.Add(itemGo);
            }
        }

        mGridCS.repositionNow = true;
    }
}

/// <summary>
/// 资源图标界面
/// </summary>
public class DHSalvageItemSlot : DHUIItemSlot
{
    public int mStorageType;
    /// <summary>
    /// The slot reports no observed item; its contents come from GenSlot through CreateIconSetEx.
    /// </summary>
    protected override DHBaseItem observedItem { get { return null; } }

    private void OnEnable()
    {
        // Listens only while enabled for the highlight broadcast that other slots send.
        Messenger.AddListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    /// <summary>
    /// Shows or hides this slot's foreground sprite when the slot named in the broadcast holds
    /// equipment, whichever slot that is.
    /// </summary>
    private void ActiveFgSprite(DHUIItemSlot slot, bool isHilited)
    {
        if (DHBagUtils.IsEquipment(slot))
        {
            fg.enabled = isHilited;
        }
    }

    /// <summary>
    /// If an icon is shown, un-greys the source icon by serial id, marks the bag item as not in use
    /// and empties the slot. It must run before the slot's item is replaced, so the previous item
    /// is released.
    /// </summary>
    private void Reset()
    {
        if (this.m_IconSet != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            this.Clear();
        }
    }

    /// <summary>
    /// Does nothing when the source slot is empty. Otherwise it looks up the player's copy of the
    /// item by serial id, from the equipment list for equipment slots or from the bag list for bag
    /// slots. It marks that copy as in use, builds this slot's icon from it, stores the source slot
    /// type as an int, greys the source icon and reports this slot to the salvage window.
    /// </summary>
    private void GenSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            Reset();

            BagItemEx bagItem = null;
            if (slot.m_eSlotType == SlotType.E_SLOT_TYPE_EQUIPMENT)
            {
                bagItem = DHMain.playerFunction.EquipListFindItemById(slot.GetItemSerId());
            }
            else if (slot.m_eSlotType == SlotType.E_SLOT_TYPE_BAG)
            {
                bagItem = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
            }

            bagItem.isInUsed = true;

            CreateIconSetEx(bagItem, false);
            mStorageType = (int)slot.m_eSlotType;
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.GetItemSerId(), true);

            DHSalvageWindow.PreSalvageItemEx(this);
        }
    }

	/// <summary>
	/// Checks are tried in this order: same item, unidentified, not salvageable, has a gem, then
	/// the item type that needs confirmation. Each failing check returns false without changing the
	/// slot, and the last one opens a confirm dialog. A null slot returns true with no change.
	/// </summary>
	public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (IsSameItem(slot))
            {
                return false;
            }

            if (DHBagUtils.ItemIsUnidentified(slot))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_UNIDENTIFY"));
                return false;
            }

            if (!DHBagUtils.CanBeSalvaged(slot))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_FORBIDDEN"));
                return false;
            }

            if (DHBagUtils.EquipmentHasGem(slot))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_FORBIDDEN_WITH_GEM"));
                return false;
            }


            if (DHBagUtils.IsImprItemForSalvage(slot))
            {
                DHSalvageWindow.OpenConfimPutImpr(slot);
                return false;
            }
            GenSlot(slot);
        }
        return true;
    }

    /// <summary>
    /// Same checks as Replace without the confirm step, so an item that Replace sends to the
    /// confirm dialog is placed directly here.
    /// </summary>
    public bool CustomReplace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (IsSameItem(slot))
            {
                return false;
            }

            if (DHBagUtils.ItemIsUnidentified(slot))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_UNIDENTIFY"));
                return false;
            }

            if (!DHBagUtils.CanBeSalvaged(slot))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_FORBIDDEN"));
                return false;
            }

            if (DHBagUtils.EquipmentHasGem(slot))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_FORBIDDEN_WITH_GEM"));
                return false;
            }
            GenSlot(slot);
        }
        return true;
    }

    /// <summary>
    /// Double clicking a filled slot un-greys the source icon, empties this slot and broadcasts
    /// that all "Impr" texts should be cleared. It leaves the bag item's in-use mark unchanged,
    /// unlike Reset.
    /// </summary>
    public override void DoubleClickHandler()
    {
        if (!IsEmpty())
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", this.GetItemSerId(), false);
            Clear();
            Messenger.Broadcast("ClearImprAllTexts");
        }
    }
}
