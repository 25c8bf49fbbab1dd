/*
 * Fills one VIP level's card with localized privilege lines built from the Vip entry's values, and
 * records its page index.
 */
using UnityEngine;

public class DHRechargeVipLvIntroItem : MonoBehaviour
{
    public UILabel mTitleLabel;
    public UILabel mLuckyCardLabel;
    public UILabel mGoldLabel;
    public UILabel mPkTimeLabel;
    public UILabel mExApBuyTimeLabel;
    public UILabel mExApValueLabel;
    public UILabel mIdentifyScrollLabel;
    public UILabel mVipLabel;
    [HideInInspector]
    public int mIndex;

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	
	}

    public void SetInfo(Cmd.SystemRechargeInfo.Vip vip)
    {
        // Level 1 gives index 0, which matches the position of the dot that the intro panel
        // highlights for this card.
        mIndex = vip.vipLv - 1;
        mTitleLabel.text = string.Format(Localization.GetValue("RECHARGE_VIP_TITLE"), vip.vipLv);
        mLuckyCardLabel.text = string.Format(Localization.GetValue("RECHARGE_PRIVILEGE_LUCKY_CARD"), vip.freeLuckyCard);
        mPkTimeLabel.text = string.Format(Localization.GetValue("RECHARGE_PRIVILEGE_PK_TIME"), vip.freePvp);
        mExApValueLabel.text = string.Format(Localization.GetValue("RECHARGE_PRIVILEGE_RECV_VIP"), vip.vipLv);
        // The shown count is apExBuyTime minus one, so a value of 3 is shown as 2.
        mExApBuyTimeLabel.text = string.Format(Localization.GetValue("RECHARGE_PRIVILEGE_AP_BUY_TIME"), vip.apExBuyTime - 1);
        mIdentifyScrollLabel.text = string.Format(Localization.GetValue("RECHARGE_PRIVILEGE_IDENTIFY_SCROLL"), vip.loginRewardIdentifyScroll);

        // The level 1 card leaves this line empty; any other level formats it with the level
        // below, so a VIP5 card uses 4.
        if (vip.vipLv == 1)
        {
            mVipLabel.text = string.Empty;
        }
        else
        {
            mVipLabel.text = string.Format(Localization.GetValue("RECHARGE_PRIVILEGE_VIP"), vip.vipLv - 1);
        }
    }
}
