/*
 * Shows the current VIP level, a fill bar and text with progress toward the next level. SetInfo
 * stores the recharge data and calls UpdateExpPanel with its total. Later calls to UpdateExpPanel
 * can pass a new total without changing the stored data, but they need SetInfo to have run first.
 * The requirement for the next level is taken from the vipArr entry one level above the current
 * one.
 */
using UnityEngine;

public class DHRechargeVipExpPanel : MonoBehaviour
{
    public UILabel mDescLabel;
    // VIP级别
    public UILabel mCurrLvLabel;
    // 累计已充值水晶
    public UILabel mExpValueLabel;
    public UISprite mExpBarSprite;

    // 充值基础数据
    private Cmd.SystemRechargeInfo mRechargeInfo;

	// Use this for initialization
	void Start ()
    {
        // 设置当前VIP等级

        if (DHMain.playerFunction.VipLv == 0)
        {
            mCurrLvLabel.text = Localization.GetValue("COMMON_NULL");
        }
        else
        {
            mCurrLvLabel.text = "VIP" + DHMain.playerFunction.VipLv;
        }
	}

    public void UpdateExpPanel(long totalMoney)
    {
        if (mRechargeInfo == null)
        {
            // Called before SetInfo; shows an error and leaves every label unchanged.
            DHUtils.OpenCommonDialog("ERROR 2011");
            return;
        }

        double totalRecharge = totalMoney;
        double needTotalNum = 0;

        // Level 0 shows a localized placeholder instead of "VIP0".
        if (DHMain.playerFunction.VipLv == 0)
        {
            mCurrLvLabel.text = Localization.GetValue("COMMON_NULL");
        }
        else
        {
            mCurrLvLabel.text = "VIP" + DHMain.playerFunction.VipLv;
        }

        if (DHMain.playerFunction.VipLv < 10)
        {
            // 查找到 下一级VIP等级 的vip信息
            foreach (Cmd.SystemRechargeInfo.Vip item in mRechargeInfo.vipArr)
            {
                if (item.vipLv == DHMain.playerFunction.VipLv + 1)
                {
                    needTotalNum = item.needTotalMoney;
                    break;
                }
            }

            // Non-zero only when the next-level entry exists; for a total of 300, a need of 1000
            // and level 3, the bar is 0.3 full, the description gets 700 and 4, and the value
            // reads "300/1000".
            if (needTotalNum > 0)
            {
                // 设置VIP经验
                
                mExpBarSprite.fillAmount = (float)(totalRecharge / needTotalNum);
                mDescLabel.text = string.Format(Localization.GetValue("RECHARGE_NEXT_LV_DESC"), (int)(needTotalNum - totalRecharge), DHMain.playerFunction.VipLv + 1);

                mExpValueLabel.text = string.Format("{0}/{1}", (int)totalRecharge, (int)needTotalNum);
            }
            else
            {
                DHUtils.OpenCommonDialog("ERROR 2010");
                mDescLabel.text = string.Empty;
                mExpValueLabel.text = string.Empty;
            }
        }
        else
        {
            // Levels 10 and above show the maximum text with a full bar.
            mDescLabel.text = Localization.GetValue("RECHARGE_VIP_LV_MAX");
            mExpBarSprite.fillAmount = 1.0f;
            mExpValueLabel.text = string.Empty;
        }
    }

    public void SetInfo(Cmd.SystemRechargeInfo info)
    {
        mRechargeInfo = info;
        UpdateExpPanel(info.totalMoney);
    }
}
