/*
 * Shows one VIP level's privilege text and up to six reward slots, and lets the player claim that
 * reward. SetInfo copies the state, the required total and the reward identifiers from the Vip
 * entry and sets the button. A click goes through RecvReward and sends a request only when the
 * stored state is 1. The request is handed to the DHRechargeVipPanel under the same root, which
 * receives this item itself.
 */
using UnityEngine;

public class DHRechargeVipItem : MonoBehaviour
{
    public UILabel mIntroLabel;
    public UILabel mIntroVipValueLabel;
    public UILabel mRewardVipValueLabel;

    public DHRewardViewSlot mSlotCS1;
    public DHRewardViewSlot mSlotCS2;
    public DHRewardViewSlot mSlotCS3;
    public DHRewardViewSlot mSlotCS4;
    public DHRewardViewSlot mSlotCS5;
    public DHRewardViewSlot mSlotCS6;

    public GameObject mReceiveBtn;
    public UILabel mRecvBtnLabel;

    [HideInInspector]
    public int mIndex;

    /// <summary>
    /// Copied from the Vip entry's reward in SetInfo; public so that code holding this item can
    /// read them.
    /// </summary>
    [HideInInspector]
    public int mRewardId;
    [HideInInspector]
    public int mTypeValue;
    [HideInInspector]
    public int mRewardType;

    // 1可领 0不可领 -1已领
    private int mState;

    // 需要的总水晶数目
    private long mNeededCrystal;

    // 窗口管理类
    private DHRechargeWindow mWindowCS;

    // VIP面板
    private DHRechargeVipPanel mVipPanelCS;

    [HideInInspector]
    public Cmd.RewardInfo mRewardInfo;

    // Use this for initialization
    void Start() {

        // The button sends the "RecvReward" message to this object, so the method name must match.
        DHUtils.SetUIButtonMessageCB(gameObject, mReceiveBtn, "RecvReward");
        DHUtils.SetButtonSoundName(mReceiveBtn, "click1");

        mWindowCS = transform.root.GetComponentInChildren<DHRechargeWindow>();

        mVipPanelCS = transform.root.GetComponentInChildren<DHRechargeVipPanel>();
    }

    void RecvReward()
    {
        // Only state 1 leads to a request; states 0 and -1 do nothing on click.
        if (mState == 0)
        {
        }
        else if (mState == 1)
        {
            SendRecvMsg();
        }
        else
        {
           
        }
    }

    void SendRecvMsg()
    {
        
        // Passes this item, so the panel gets access to its public reward fields.
        mVipPanelCS.RecvReward(this);
    }

    void OpenRechargePanel()
    {
        mWindowCS.ShowRechargePanel();
    }

    public void SetInfo(Cmd.SystemRechargeInfo.Vip vip)
    {
        // A null Vip leaves every label, slot and field as it was.
        if (vip != null)
        {
            mRewardInfo = vip.vipReward;
            //设置特权描述文本
            mIntroLabel.text = vip.privilege;
            //设置领取按钮文本
            mRecvBtnLabel.text = Localization.GetValue("RECEIVE_REWARD_1");
            // 设置vip等级
            mIntroVipValueLabel.text = mRewardVipValueLabel.text = vip.vipLv.ToString();

            mSlotCS1.gameObject.SetActive(false);
            mSlotCS2.gameObject.SetActive(false);
            mSlotCS3.gameObject.SetActive(false);
            mSlotCS4.gameObject.SetActive(false);
            mSlotCS5.gameObject.SetActive(false);
            mSlotCS6.gameObject.SetActive(false);
            if (vip.vipReward != null)
            {
                int i = 0;
                // 获取当前奖励的状态 1可领 0不可领 -1已领
                mState = vip.vipReward.state;
                // 保存当前VIP需要的水晶数
                mNeededCrystal = vip.needTotalMoney;
                // 保存奖励Id
                mRewardId = vip.vipReward.rewardId;
                // 保存常规数值
                mTypeValue = vip.vipReward.typeValue;
                // 保存奖励类型
                mRewardType = vip.vipReward.rewardType;

                // States -1 and 0 both disable the button and differ only in the label; state 1
                // changes neither.
                if (mState == -1)
                {
                    DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
                    mRecvBtnLabel.text = Localization.GetValue("HAVE_RECEIVED_REWARD");
                }
                else if (mState == 0)
                {
                    DHUtils.SetUIImageButtonUsable(mReceiveBtn, false);
                    mRecvBtnLabel.text = Localization.GetValue("RECEIVE_REWARD_1");
                }


                // 填充奖励物品
                for (int j = 0; j < vip.vipReward.itemArr.Count; j++)
                {
                    Cmd.RewardInfo.RewardItem item = vip.vipReward.itemArr[j];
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
                        case 5:
                            mSlotCS5.gameObject.SetActive(true);
                            mSlotCS5.GenSlot(item);
                            break;
                        case 6:
                            mSlotCS6.gameObject.SetActive(true);
                            mSlotCS6.GenSlot(item);
                            break;
                        default:
                            break;
                    }

                    if (i > 6)
                    {
                        break;
                    }
                }
            }


        }
    }
}
