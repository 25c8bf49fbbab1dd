/*
 * Shows the recharge panel: up to eight recharge offers, up to four reward slots and a button to
 * claim either the first-recharge reward or the daily recharge reward. SetInfo fills the offers
 * and then hands the reward to SetRewardInfo, which sets mCurrReward and mState and decides how
 * the button looks. A click on the button calls RecvReward, which sends the request that matches
 * DHMain.m_firstPayStatus. NetworkMsgProc handles the reply, but only while the panel is enabled,
 * because OnEnable and OnDisable add and remove the listener. On success it shows the claimed
 * reward in the window's review panel.
 */
using UnityEngine;
using Behave.Runtime;

public class DHRechargePanel : MonoBehaviour
{
    // 奖励控件
    public DHRewardViewSlot mSlotCS1;
    public DHRewardViewSlot mSlotCS2;
    public DHRewardViewSlot mSlotCS3;
    public DHRewardViewSlot mSlotCS4;

    // 首次充值label
    public UILabel mRewardTitleLabel;

    // 充值项
    public DHRechargeItem mItemCS1;
    public DHRechargeItem mItemCS2;
    public DHRechargeItem mItemCS3;
    public DHRechargeItem mItemCS4;
    public DHRechargeItem mItemCS5;
    public DHRechargeItem mItemCS6;
    public DHRechargeItem mItemCS7;
    public DHRechargeItem mItemCS8;

    // 领取按钮
    public GameObject mReceiveBtn;
    public UILabel mRecvBtnLabel;
    public GameObject mGetRewardTip;

    // 首次充值奖励信息
    private Cmd.RewardInfo mCurrReward;
    // 充值奖励的状态
    private int mState;

    // 窗口管理类
    private DHRechargeWindow mWindowCS;

    // Use this for initialization
    void Start()
    {
        // The button sends the "RecvReward" message to this object, so renaming RecvReward breaks
        // the button.
        DHUtils.SetUIButtonMessageCB(gameObject, mReceiveBtn, "RecvReward");
        DHUtils.SetButtonSoundName(mReceiveBtn, "click1");

        // Searches the children of the root for the window component, which is used later to reach
        // mRewardTipPanel-like review panel mRewardReviewPanelCS; it stays null if no such
        // component exists under the same root.
        mWindowCS = transform.root.GetComponentInChildren<DHRechargeWindow>();

    }

    void OnEnable()
    {
        // The listener exists only while the panel is enabled, so a reply that arrives while it is
        // disabled is never handled and the half waiting window stays open.
        Messenger.AddListener<MsgNode>("Network", new Callback<MsgNode>(NetworkMsgProc));
    }

    void OnDisable()
    {
        // A new delegate that wraps the same method on the same instance compares equal, so this
        // removes the one added in OnEnable.
        Messenger.RemoveListener<MsgNode>("Network", new Callback<MsgNode>(NetworkMsgProc));
    }

    // 领取首次充值
    void RecvReward()
    {
        // The waiting window opened here is closed by NetworkMsgProc when either reply arrives.
        DHUtils.OpenHalfWaitingWindow();
        mGetRewardTip.SetActive(false);

        // Status 1 claims the first-recharge reward; any other status, including 2, claims the
        // daily recharge reward with a payload of 0.
        if (DHMain.m_firstPayStatus == 1)
        {
            Cmd.HallRecvFirstRechargeReward userinfo = new Cmd.HallRecvFirstRechargeReward();
            DHMain.App.SendNetworkMsg<Cmd.HallRecvFirstRechargeReward>(MsgNode.E_CMD.E_LC_MSG_HALL_RECV_FIRST_PAY_REWARD, userinfo);
        }
        else
        {
            DHMain.App.SendNetworkMsg<int>(MsgNode.E_CMD.E_LC_MSG_RECV_DAY_RECHARGE_REWARD, 0);
        }
    }

    public void SetInfo(Cmd.SystemRechargeInfo info)
    {
        // Counts offers so that the nth offer goes to the nth item control.
        int itemCount = 0;
        // 设置充值奖励描述文本
        if (DHMain.m_firstPayStatus == 2)
        {
            // Status 2 uses a local title instead of the server's title; this is the same status
            // that keeps the claim tip hidden in SetRewardInfo.
            mRewardTitleLabel.text = Localization.GetValue("DAY_FIRST_RECHARGE");
        }
        else
        {
            mRewardTitleLabel.text = info.rechargeReward.title;
        }

        // 激活充值项
        mItemCS1.gameObject.SetActive(false);
        mItemCS2.gameObject.SetActive(false);
        mItemCS3.gameObject.SetActive(false);
        mItemCS4.gameObject.SetActive(false);
        mItemCS5.gameObject.SetActive(false);
        mItemCS6.gameObject.SetActive(false);
        mItemCS7.gameObject.SetActive(false);
        mItemCS8.gameObject.SetActive(false);
        // Only the first eight offers get a control; the ninth and later ones fall through to the
        // default case and are not shown.
        foreach (Cmd.SystemRechargeInfo.Recharge item in info.rechargeArr)
        {
            itemCount++;
            switch (itemCount)
            {
                case 1:
                    mItemCS1.SetInfo(item);
                    mItemCS1.gameObject.SetActive(true);
                    break;
                case 2:
                    mItemCS2.SetInfo(item);
                    mItemCS2.gameObject.SetActive(true);
                    break;
                case 3:
                    mItemCS3.SetInfo(item);
                    mItemCS3.gameObject.SetActive(true);
                    break;
                case 4:
                    mItemCS4.SetInfo(item);
                    mItemCS4.gameObject.SetActive(true);
                    break;
                case 5:
                    mItemCS5.SetInfo(item);
                    mItemCS5.gameObject.SetActive(true);
                    break;
                case 6:
                    mItemCS6.SetInfo(item);
                    mItemCS6.gameObject.SetActive(true);
                    break;
                case 7:
                    mItemCS7.SetInfo(item);
                    mItemCS7.gameObject.SetActive(true);
                    break;
                case 8:
                    mItemCS8.SetInfo(item);
                    mItemCS8.gameObject.SetActive(true);
                    break;
                default :
                    break;
            }
        }
        
        // 设置首充奖励信息
        SetRewardInfo(info.rechargeReward);
    }

    // 设置充值奖励信息
    void SetRewardInfo(Cmd.RewardInfo rechargeReward)
    {
        // Slots are hidden before the null check, so a null reward leaves all four hidden while
        // mState keeps its previous value.
        mSlotCS1.gameObject.SetActive(false);
        mSlotCS2.gameObject.SetActive(false);
        mSlotCS3.gameObject.SetActive(false);
        mSlotCS4.gameObject.SetActive(false);

        // Kept so the reply handler can show the reward that was claimed.
        mCurrReward = rechargeReward;

        if (rechargeReward != null)
        {
            int i = 0;
            // 获取当前奖励的状态 1可领 0不可 -1领取过 
            mState = rechargeReward.state;
            mGetRewardTip.SetActive(false);
            // The button is reset to usable with the claim label first, and each state below
            // overrides only what it changes.
            DHUtils.SetUIImageButtonUsable(mReceiveBtn, true);
            mRecvBtnLabel.text = Localization.GetValue("RECEIVE_REWARD_1");

            if (mState == 0)
            {
                DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
            }
            else if (mState == -1)
            {
                DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
                mRecvBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
            }
            else
            {
                // Any state other than 0 or -1 counts as claimable; the tip appears unless the
                // status is 2.
                if (DHMain.m_firstPayStatus != 2)
                {
                    mGetRewardTip.SetActive(true);
                }
            }

            // 填充奖励物品
            for (int j = 0; j < rechargeReward.itemArr.Count; j++)
            {
                Cmd.RewardInfo.RewardItem item = rechargeReward.itemArr[j];
                i++;
                switch (i)
                {
                    case 1:
                        mSlotCS1.gameObject.SetActive(true);
                        mSlotCS1.GenSlot(item);
                        break;
                    case 2:
                        mSlotCS2.gameObject.SetActive(true);
                        mSlotCS2.GenSlot(item);
                        break;
                    case 3:
                        mSlotCS3.gameObject.SetActive(true);
                        mSlotCS3.GenSlot(item);
                        break;
                    case 4:
                        mSlotCS4.gameObject.SetActive(true);
                        mSlotCS4.GenSlot(item);
                        break;
                    default:
                        break;
                }

                if (i > 4)
                {
                    break;
                }
            }
        }

    }

    // 网络消息处理
	void NetworkMsgProc(MsgNode node)
    {
        // Only the two reward replies are handled; every other network message falls through to
        // the default case.
        MsgNode.E_CMD msgType = (MsgNode.E_CMD)node.msgType;
        switch (msgType)
        {
            // Code 267 is the one case taken as a successful claim; any other code only shows the
            // server's message text.
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_FIRST_PAY_REWARD:
                DHUtils.CloseHalfWaitingWindow();
                Cmd.HallRspForRecvFirstRechargeReward msgHallRspForRecvFirstRechargeReward = new Cmd.HallRspForRecvFirstRechargeReward();
                DHAppManager.ProtoBufDeserialize(msgHallRspForRecvFirstRechargeReward, node.msg);
                // When msg is null there is no text to show, so a missing status block only closes
                // the waiting window.
                if (msgHallRspForRecvFirstRechargeReward.msg != null && msgHallRspForRecvFirstRechargeReward.msg.code == 267)
                {
                    // 设置为不可点击
                    DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
                    mRecvBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
                    // 弹出物品界面
                    mWindowCS.mRewardReviewPanelCS.Show(mCurrReward, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));

                }
                else if (msgHallRspForRecvFirstRechargeReward.msg != null)
                {
                    DHUtils.CreateFadeOutPopupWindow(msgHallRspForRecvFirstRechargeReward.msg.msg);
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_RECV_DAY_RECHARGE_REWARD_RSP:
                DHUtils.CloseHalfWaitingWindow();
                Cmd.ReceiveDayRechargeRewardRsp msgReceiveDayRechargeRewardRsp = new Cmd.ReceiveDayRechargeRewardRsp();
                DHAppManager.ProtoBufDeserialize(msgReceiveDayRechargeRewardRsp, node.msg);
                if (msgReceiveDayRechargeRewardRsp.msg != null && msgReceiveDayRechargeRewardRsp.msg.code == 267)
                {
                    // The old reward is saved before SetRewardInfo replaces mCurrReward, so the
                    // popup shows what was just claimed and not the next reward.
                    Cmd.RewardInfo receivedReward = mCurrReward;
                    // A reply that carries a reward refreshes the slots and button from it;
                    // without one, the button is simply disabled and marked as received.
                    if (msgReceiveDayRechargeRewardRsp.rechargeReward != null)
                    {
                        SetRewardInfo(msgReceiveDayRechargeRewardRsp.rechargeReward);
                    }
                    else
                    {
                        // 设置为不可点击
                        DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);

                        mRecvBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
                    }

                    // 弹出物品界面
                    mWindowCS.mRewardReviewPanelCS.Show(receivedReward, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));

                }
                else if (msgReceiveDayRechargeRewardRsp.msg != null)
                {
                    DHUtils.CreateFadeOutPopupWindow(msgReceiveDayRechargeRewardRsp.msg.msg);
                }
                break;
            default:
                break;
        }
    }
}
