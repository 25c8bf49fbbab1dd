/*
 * Shows the player's VIP level, total recharge and progress to the next level. SetInfo stores the
 * recharge data and renders it. UpdateInfo writes a new total into the stored data and renders
 * again, so it has no effect before the first SetInfo. The progress comes from the vipArr entry
 * whose level is one above the current one; levels 10 and above show the maximum state.
 */
using UnityEngine;

public class DHRechargeUserDataPanel : MonoBehaviour
{
    // VIP级别
    public UILabel mCurrVipLvLabel;
    // 累计已充值水晶
    public UILabel mTotalCrystalLabel;
    // vip满级时不显示
    public UILabel mNeedMoreCrystalLabel;
    public UILabel mNextVipLvLabel;

    public UILabel mVipExpLabel;
    public UISlider mVipExpSlider;

    public GameObject mNextPanel; 
    public GameObject mMaxVipSprite;


    // 充值基础数据
    private Cmd.SystemRechargeInfo mRechargeInfo;
    
    //方便计算数据
    public static long mStaUserTotalRecharge = 0;
    
    // Use this for initialization
    void Start ()
    {
	}

    public void UpdateInfo(long totalMoney)
    {
        if (mRechargeInfo != null)
        {
            // Changes the stored info object itself, so anything else holding that same object
            // sees the new total.
            mRechargeInfo.totalMoney = totalMoney;
            SetInfo(mRechargeInfo);
        }
    }
	
    public void SetInfo(Cmd.SystemRechargeInfo info)
    {
        mRechargeInfo = info;
        _SetInfo(mRechargeInfo);
    }

    void _SetInfo(Cmd.SystemRechargeInfo info)
    {
        double totalRecharge = info.totalMoney;
        double needTotalNum = 0;

        // 设置当前VIP等级
        mCurrVipLvLabel.text = DHMain.playerFunction.VipLv.ToString();
        // 设置累计充值水晶
        mTotalCrystalLabel.text = info.totalMoney.ToString();
        // 设置下一级VIP等级
        mNextVipLvLabel.text = (DHMain.playerFunction.VipLv + 1).ToString();

        mStaUserTotalRecharge = info.totalMoney;
        // VIP 10时不显示
        if (DHMain.playerFunction.VipLv < 10)
        {
            mMaxVipSprite.SetActive(false);
            mNextPanel.SetActive(true);
    
            // 查找到 下一级VIP等级 的vip信息
            foreach (Cmd.SystemRechargeInfo.Vip item in info.vipArr)
            {
                if (item.vipLv == DHMain.playerFunction.VipLv + 1)
                {
                    needTotalNum = item.needTotalMoney;
                    break;
                }
            }

            // The check also keeps the ratio from dividing by zero; for a total of 300 and a need
            // of 1000 the slider is 0.3, the label reads "300/1000" and the shortfall is 700.
            if (needTotalNum > 0)
            {
                // 设置VIP经验
                mVipExpSlider.sliderValue = (float)(totalRecharge / needTotalNum);
                mVipExpLabel.text = string.Format("{0}/{1}", (int)totalRecharge, (int)needTotalNum);

                // 设置还差多少水晶VIP升级
                mNeedMoreCrystalLabel.text = (needTotalNum - totalRecharge).ToString();
            }
            else
            {
                DHUtils.OpenCommonDialog("ERROR 2010");
                mVipExpLabel.text = string.Empty;
            }
        }
        else
        {
            mMaxVipSprite.SetActive(true);
            mNextPanel.SetActive(false);
            mVipExpSlider.sliderValue = 1.0f;
            mVipExpLabel.text = string.Empty;
        }

    }
}
