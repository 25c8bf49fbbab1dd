/*
 * Builds the invite page from server replies and holds the reward pages. While enabled it listens
 * for network messages, but only acts on them when the reward window's current tab is the invite
 * tab. The invite-info reply fills the share fields and labels, then rebuilds the reward pages.
 * Each rebuild creates page grids, slot items and page indicators from templates, and three lists
 * own them so they can be destroyed before the next build. Pages and indicators are named by their
 * 1-based position, which lets the drag-finished callback match the centred page to its indicator.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Invite page: friend code entry, inviter names, share data and a paged grid of invite rewards,
/// four per page.
/// </summary>
public class DHRewardInvitePanel : MonoBehaviour 
{
    /// <summary>
    /// Horizontal distance between the four slot centres on a page, used in createInviteItem.
    /// </summary>
    private const float CST_ITEM_GAP_X = 177; //奖励槽的间隔距离

	public GameObject m_inviteMePanel;
	public GameObject m_inviteSuccPanel;
	public UILabel m_giftContentLabel1;
		
	public UILabel m_giftContentLabel2;
	public UILabel m_whoInviteMeLabel;
	public UILabel m_myInviteContentLabel1;
	public UILabel m_myInviteContentLabel2;
	public UILabel m_myInviteContentLabel3;
	public UILabel m_myInviteCodeLabel;
	public UILabel m_inviteFriendNumberLabel;
    public GameObject m_slotTemplete;//单个槽模板
    public GameObject m_pageTemplete;//分页指示器模板
    public GameObject m_gridTemplete;//每页的分页模板
    public UIGrid m_slotsPanel; //槽父类
    public UIInput m_inviteInput;
    public UIGrid m_pageIndexGrid;//分页指示器
    public UICenterOnChild m_centerCS;//中心判定
    public UIImageButton m_facebookShareBtn;
	bool m_inviteRewardRecived;
    /// <summary>
    /// Static so the share text survives the panel being recreated; they stay empty until the first
    /// 5749 reply.
    /// </summary>
    static string m_facebookContent = string.Empty;//面板内容
    static string m_facebookURL = string.Empty;//文件下载路径
    static string m_facebookIconURL = string.Empty;//图标下载路径
    static string m_facebookTitle = string.Empty;//图标标题
    static string m_facebookCaption = string.Empty;//图标说明
    /// <summary>
    /// These three lists own every object the panel instantiates for the reward pages;
    /// ClearRewardSlots destroys each entry and empties the lists. Indicator k (1-based) sits at
    /// m_pageIndexList[k-1].
    /// </summary>
    List<Transform> m_pageGridList = new List<Transform>(); //游离的分页
	List<DHRewardInviteSlotItem> m_itemList = new List<DHRewardInviteSlotItem>();//游离的槽
	List<UICheckbox> m_pageIndexList = new List<UICheckbox>();//游离的指示器
    bool m_shareBtnIsShow = true;//分享按钮显示

	void Awake()
	{
        // Awake runs before the first OnEnable, so the flag is set before OnEnable reads it.
        m_shareBtnIsShow = true;
	}

	void OnEnable()
	{
        // The listener is paired with RemoveListener in OnDisable, so a hidden panel receives no
        // replies. Both calls pass the same method so the removal matches.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        // The share button is enabled on each enable from m_shareBtnIsShow; within this class that
        // flag is only ever set true.
        m_facebookShareBtn.collider.enabled = m_shareBtnIsShow;
        m_facebookShareBtn.target.enabled = m_shareBtnIsShow;
	}

	void OnDisable()
	{
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
	}

    /// <summary>
    /// 显示奖励板块
    /// </summary>
	void Show(Cmd.ResponseInviteShareList instance)
	{
        // A null reply returns before any field is touched, so the previous share data, labels and
        // slots stay as they were.
        if (instance == null)
        {
            return;
        }
        m_facebookContent = instance.fbShareContent;
        m_facebookURL = instance.appDownUrl;
        m_facebookIconURL = instance.iconDownUrl;
        m_facebookTitle = instance.fbShareTitle;
        m_facebookCaption = instance.fbShareSubhead;

        //邀请他人的输入框显示
        ShowInviteInputBox(instance.isVaild);

		// Both gift labels show the same formatted text; the second simply copies the first.
		m_giftContentLabel1.text = string.Format(Localization.GetValue("REWARD_GIFT_CONTENT"),  instance.giftContent);
		m_giftContentLabel2.text = m_giftContentLabel1.text;

        //显示邀请我的人
        RefreshInviterName(instance.inviterName);

		m_myInviteContentLabel1.text = instance.shareRewardContent1;
		m_myInviteContentLabel2.text = instance.shareRewardContent2;
		m_myInviteContentLabel3.text = instance.shareRewardContent3;
        //我的邀请码
		m_myInviteCodeLabel.text = string.Format(Localization.GetValue("REWARD_MY_INVITE_CODE"),instance.inviteCode);
		// The format receives currentNum and maxNum in that order.
		m_inviteFriendNumberLabel.text = string.Format(Localization.GetValue("REWARD_INVITE_FRIEND_NUMBER"), instance.currentNum,instance.maxNum);
        
        //生成槽
        CreateRewardSlots(instance.reward);
	}
    /// <summary>
    /// 刷新邀请我的名字
    /// </summary>
    void RefreshInviterName(List<Cmd.InviterName> inviterName)
    {
        // The first name uses the main label format, each further name is appended with the other
        // format; an empty list leaves the label unchanged.
        if (inviterName != null && inviterName.Count > 0)
        {
            m_whoInviteMeLabel.text = string.Format(Localization.GetValue("REWARD_MY_INVITER_LABEL"), inviterName[0].inviterName);
            for (int i = 1; i < inviterName.Count; i++)
            {
                m_whoInviteMeLabel.text += string.Format(Localization.GetValue("REWARD_MY_INVITER_OTHER_LABEL"), inviterName[i].inviterName);
            }
        }
    }
    void ShowInviteInputBox(bool show)
    {
        // Exactly one of the two panels is active: true shows the code entry panel, false shows
        // the success panel.
        m_inviteSuccPanel.SetActive(!show);
        m_inviteMePanel.SetActive(show);
    }
    /// <summary>
    /// Unity's Destroy is deferred to the end of the frame, but the lists are cleared at once, so a
    /// rebuild in the same frame starts from empty lists.
    /// </summary>
    void ClearRewardSlots()
    {
        for (int i = 0; i < m_pageIndexList.Count; i++)
        {
            UnityEngine.Object.Destroy(m_pageIndexList[i].gameObject);
        }
        m_pageIndexList.Clear();

        for (int i = 0; i < m_itemList.Count; i++)
        {
            UnityEngine.Object.Destroy(m_itemList[i].gameObject);
        }
        m_itemList.Clear();
        for (int i = 0; i < m_pageGridList.Count; i++)
        {
            UnityEngine.Object.Destroy(m_pageGridList[i].gameObject);
        }
        m_pageGridList.Clear();
    }
    /// <summary>
    /// 生成奖励槽 [分页]
    /// </summary>
    void CreateRewardSlots(List<Cmd.ShareReward> rewardList)
    {
        // An empty or null list returns before clearing, so any existing pages stay on screen.
        if (rewardList == null || rewardList.Count <= 0)
        {
            return;
        }

        //先清理
        this.ClearRewardSlots();
        //开始生成奖励槽
        int TempModPageIndex = 0;
        // The first page and indicator are made before the loop. Because the list is non-empty at
        // this point, m_pageIndexList[0] exists when it is checked after the loop.
        Transform parentT = createModelPage(); //生成一个分页
        UICheckbox tempCheckBox = createModelPageIndex();
        //总共要生成多少槽，根据每页要显示的数量确定
        int totalSloteNumber = Mathf.CeilToInt(rewardList.Count / 4f) * 4;
        for (int i = 0; i < totalSloteNumber; i++)
        {
            // After four slots a new page and indicator are started. With 6 rewards, i = 4 opens
            // the page named "2".
            if (TempModPageIndex >= 4)
            {
                parentT = createModelPage();
                tempCheckBox = createModelPageIndex();
                TempModPageIndex = 0;
            }

            // Indices past the reward count get a null reward, which SetInfo turns into a hidden
            // filler slot.
            if(i < rewardList.Count)
            {
                createInviteItem(rewardList[i], parentT, TempModPageIndex);
            }
            else
            {
                createInviteItem(null, parentT, TempModPageIndex);
            }
            TempModPageIndex++;
        }
        //激活第一个按钮
        m_pageIndexList[0].isChecked = true;

        // repositionNow asks the grid to lay out its children on its next update, not immediately.
        m_pageIndexGrid.repositionNow = true;

        // Re-assigned on every rebuild, so the indicator follows the page centred after each drag.
        m_centerCS.onFinished = GridDragFinished;
        UIDraggablePanel tmpDraggablePanel = m_slotsPanel.GetComponent<UIDraggablePanel>();

        // Scrolls back to the start so the first page is shown, matching the first indicator being
        // checked.
        tmpDraggablePanel.ResetPosition();
        m_slotsPanel.repositionNow = true;
    }
    /// <summary>
    /// 拖拽结束像回弹动画结束时调用该函数
    /// </summary>
    void GridDragFinished()
    {
        if (m_centerCS.centeredObject == null)
        {
            return;
        }
        int number = 0;
        // Page names come from createModelPage as "1", "2", and so on. A centred page named "2"
        // checks m_pageIndexList[1].
        if(int.TryParse(m_centerCS.centeredObject.name, out number))
        {
            // Checks both bounds before indexing because names are parsed from objects that may
            // not be pages.
            if(number-1 < m_pageIndexList.Count && number > 0)
            {
                m_pageIndexList[number - 1].isChecked = true;
            }
        }
    }
    /// <summary>
    /// 生成一个一页中用于摆奖励槽的Grid
    /// </summary>
    Transform createModelPage()
    {
        // Reparenting a transform keeps its world transform, so local scale and position are reset
        // after the parent is set.
        GameObject modelPage = Instantiate(m_gridTemplete) as GameObject;
        modelPage.transform.parent = this.m_slotsPanel.transform;
        modelPage.transform.localScale = Vector3.one;
        modelPage.transform.localPosition = Vector3.zero;
        // The page is added before it is named, so its name equals the new count, which is its
        // 1-based page number.
        m_pageGridList.Add(modelPage.transform);
        //设置名称有利于拖动结束后确定是哪些）
        modelPage.name = m_pageGridList.Count.ToString();

        return modelPage.transform;
    }
    /// <summary>
    /// 生成一个分页指示器
    /// </summary>
    UICheckbox createModelPageIndex()
    {
        GameObject modelPageIndex = Instantiate(m_pageTemplete) as GameObject;
        modelPageIndex.transform.parent = this.m_pageIndexGrid.transform;
        modelPageIndex.transform.localScale = Vector3.one;
        modelPageIndex.transform.localPosition = Vector3.zero;
        UICheckbox mUIModelPageIndex = modelPageIndex.GetComponent<UICheckbox>();
        // The same pattern applies to indicators: the name is the 1-based position, matching the
        // page of the same number.
        m_pageIndexList.Add(mUIModelPageIndex);
        //设置名称有利于拖动结束后确定是哪些）
        modelPageIndex.name = m_pageIndexList.Count.ToString();

        return mUIModelPageIndex;
    }
    DHRewardInviteSlotItem createInviteItem(Cmd.ShareReward reward, Transform parentT, int index)
    {
        GameObject tempItem = Instantiate(m_slotTemplete) as GameObject;
        DHRewardInviteSlotItem item = tempItem.GetComponent<DHRewardInviteSlotItem>();
        if (item != null)
        {
            // SetInfo runs before parenting. With a null reward it hides the background, button,
            // labels and icon.
            item.SetInfo(reward);

            tempItem.transform.parent = parentT;
            // Centers four slots per page: index 0..3 gives x of −265.5, −88.5, 88.5, 265.5 with a
            // gap of 177.
            tempItem.transform.localPosition = new Vector3(CST_ITEM_GAP_X * (index - 1.5f), 0.0f, 0.0f);
            tempItem.transform.localScale = Vector3.one;
            m_itemList.Add(item);

            //设置名称有利于拖动结束后确定是哪些）
            tempItem.name = m_itemList.Count.ToString();

            DHUtils.removeWidgetAt<UIPanel>(tempItem);
        }
        return item;
    }

	private void OnGet()
	{
		// Codes shorter than 19 characters are rejected locally without a request.
		if (string.IsNullOrEmpty(m_inviteInput.text) || m_inviteInput.text.Length < 19)
		{
            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("REWARD_INPUT_HINT"));
			return;
		}		

		// The waiting window opened here is closed when the 5743 reply is handled in
		// NetworkMsgProc.
		DHUtils.OpenHalfWaitingWindow();
		
		Cmd.RequestInviteCode inviteCode = new Cmd.RequestInviteCode();
		inviteCode.inviteCode = m_inviteInput.text;
        DHMain.App.SendNetworkMsg<Cmd.RequestInviteCode>(MsgNode.E_CMD.E_LH_MSG_HALL_REQUEST_FOR_HALL_REQUEST_INVITE_CODE_5742, inviteCode);
		
	}

	private void OnFacebook()
	{
        //分享板块
        OP_ADBaseRechargeMgr.ShareToFaceBook(m_facebookURL, m_facebookTitle, m_facebookCaption, m_facebookIconURL, m_facebookContent);
	}

	private void NetworkMsgProc(MsgNode node)
	{
		// The window check comes before the switch, so when another tab is current even the
		// waiting window is left open.
		MsgNode.E_CMD msgId = (MsgNode.E_CMD)node.msgType;

		if (DHRewardWindow.mCurrWindow != DHRewardWindow.WindowType.E_TYPE_INVITE)
		{
			return;
		}

		// 消息分发
		switch (msgId)
		{
            // Invite info reply: it marks the info as received on DHRewardWindow, deserializes the
            // reply and passes it to Show, which fills the whole page.
            case MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_GET_INVITE_INFO_5749:
					DHUtils.CloseHalfWaitingWindow();
					DHRewardWindow.mStaHadGotInviteRewardInfo = true;
               Cmd.ResponseInviteShareList obj1 = new Cmd.ResponseInviteShareList();
					DHAppManager.ProtoBufDeserialize(obj1, node.msg);
					Show(obj1);
					break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INPUT_INVITE_CODE_5743:
					DHUtils.CloseHalfWaitingWindow();
               Cmd.ResponseInviteCode obj2 = new Cmd.ResponseInviteCode();
						DHAppManager.ProtoBufDeserialize(obj2, node.msg);
                        // If the reply has no message, nothing is shown and the entry panel is
                        // left unchanged, although the waiting window has already been closed.
                        if (obj2.message != null)
                        {
							// Code 1103 is success: hides the entry box and shows the inviter; the
							// server message is shown for any code.
							if(obj2.message.code == 1103)	//输入邀请码成功。
							//隐藏输入邀请码的界面
							{
								// The reply's isVaild value decides which panel stays visible, as
								// in Show.
								ShowInviteInputBox(obj2.isVaild);
                                RefreshInviterName(obj2.inviterName);
							}
                            DHUtils.CreateFadeOutPopupWindow(obj2.message.msg);
                        }
						break;
			// Reply to the slot's claim request 5744. It shows the popup, updates the player data,
			// then rebuilds the slots from the returned list. An empty list keeps the old slots,
			// because CreateRewardSlots returns before clearing.
			case MsgNode.E_CMD.E_LC_MSG_HALL_REWARD_RSP_FOR_INVITE_REWARD_5745:
						DHUtils.CloseHalfWaitingWindow();
               Cmd.ResponseShareReward obj3 = new Cmd.ResponseShareReward();
						DHAppManager.ProtoBufDeserialize(obj3, node.msg);

                        if (obj3.msg != null)
                        {
                            DHUtils.CreateFadeOutPopupWindow(obj3.msg.msg);
						}
						DHMain.playerFunction.UpdatePlayerData(obj3.player);
                        //刷新奖励(该界面中的奖励)
						CreateRewardSlots(obj3.reward);

				break;
			default:
					break;
		}
	}
}
