/*
 * Shows one star-threshold reward and lets the player claim it. The claim request is sent to the
 * server and this item is kept in a static field. Later, ShowGet uses that field to show the
 * reward panel and mark the item as claimed.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHInstanceRewardItem : MonoBehaviour
{
    public DHUIBagSlot mSlot;

    public UILabel mStarReqLabel;

    public UIImageButton mGetBtn;

    public DHRewardedReviewPanel mRewardReviewPanel;

    public UISpriteAnimation m_aniSprite;

    public UISprite m_gotMarkSprite;

    public UISprite m_starSprite;

    private Cmd.SenceRewardsInfo mRewardInfo;

    private static DHInstanceRewardItem mCurrItem;

    /// <summary>
    /// Picks one of three looks. Suppose the reward needs 6 stars and the previous reward needed 3.
    /// With 7 stars the label shows "6". With 5 stars it shows "5/6". With 2 stars it shows "6" in
    /// grey with a disabled star.
    /// </summary>
    public void SetInfo(Cmd.SenceRewardsInfo rewardInfo, int currStars, int lastStarReq)
    {
        mRewardInfo = rewardInfo;
        if (rewardInfo != null)
        {
            int stars = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mCurrSenceInfo.stars;
            mSlot.gameObject.SetActive(true);
            mSlot.CreateIconSetEx(new BagItemEx(rewardInfo.rewardItem), true);
            m_gotMarkSprite.enabled = rewardInfo.isGot == 1;
            // The animation, and with it the click collider, is on only when the reward is earned
            // but not yet claimed.
            ShowAni(currStars >= rewardInfo.reqStars && rewardInfo.isGot == 0);
            if (currStars >= rewardInfo.reqStars)
            {
                mStarReqLabel.text = rewardInfo.reqStars.ToString();
                m_starSprite.spriteName = "common_star_mid";
            }
            else if (currStars > lastStarReq)
            {
                mStarReqLabel.text = currStars + "/" + rewardInfo.reqStars;
                m_starSprite.spriteName = "common_star_mid";
            }
            else
            {
                mStarReqLabel.text = "[A8A8A8]" + rewardInfo.reqStars;
                m_starSprite.spriteName = "common_star_mid_disable";
            }
        }
        else
        {
            mSlot.gameObject.SetActive(false);
            m_gotMarkSprite.enabled = false;
            ShowAni(false);
        }
    }

    private void OnGet()
    {
        if (mRewardInfo == null)
        {
            return;
        }
        if (mRewardInfo.isGot == 0)
        {
            DHUtils.OpenHalfWaitingWindow(null);
            // Remembered statically so ShowGet can find the item whose request is pending; a
            // second request replaces the first.
            mCurrItem = this;
            Cmd.BattleReqRewardsInSence battleReqRewardsInSence = new Cmd.BattleReqRewardsInSence();
            battleReqRewardsInSence.gateId = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mCurrSenceInfo.gateId;
            // The server is told which reward is being claimed by the gate id together with the
            // reward's star requirement.
            battleReqRewardsInSence.stars = mRewardInfo.reqStars;
            DHMain.App.SendNetworkMsg(MsgNode.E_CMD.E_BATTLE_REQ_REWARDS_IN_SENCE, battleReqRewardsInSence);
        }
    }

    public void ShowRewardPanel()
    {
        if (mRewardInfo != null && mRewardInfo.rewardItem != null && mRewardReviewPanel != null)
        {
            List<Cmd.BagItem> list = new List<Cmd.BagItem>();
            list.Add(mRewardInfo.rewardItem);
            mRewardReviewPanel.gameObject.SetActive(true);
            mRewardReviewPanel.Show(list, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
        }
        // Marks the reward claimed locally and disables its button without waiting for a fresh
        // reward list.
        mRewardInfo.isGot = 1;
        m_gotMarkSprite.enabled = true;
        DHUtils.SetUIImageButtonUsable(mGetBtn.gameObject, false);
    }

    public static void ShowGet()
    {
        if (mCurrItem == null)
        {
            return;
        }
        mCurrItem.ShowRewardPanel();
        mCurrItem.ShowAni(false);
    }

    /// <summary>
    /// Turns the collider on and off together with the animation, so the item can be clicked only
    /// while the animation shows.
    /// </summary>
    public void ShowAni(bool show)
    {
        m_aniSprite.gameObject.SetActive(show);
        collider.enabled = show;
    }
}
