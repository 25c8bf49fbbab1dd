/*
 * Fills the battle-mode panel for the scene currently chosen on the instance map window. It shows
 * the rating requirements, the total and lord clear times, the lord's stars, the luck texts for
 * the chosen difficulty, and a star progress bar with one reward item per star threshold. Both
 * public methods read the shared mCurrSenceInfo from
 * InstanceMapWindowMain.mStaInstanceMapWindowSelf, so that window must exist before they run.
 * UpdateApAndDroppingDesc sets the labels and then calls RefreshRewardsCountLabel, which destroys
 * the previous reward items and rebuilds them from the scene's reward list.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;


public class DHBattleModePanel : MonoBehaviour
{
    private void Awake()
    {
        mSelf = this;
        // The luck labels are written later only when the chosen difficulty matches a copy entry,
        // so they start empty rather than showing template text.
        mApConsumeLabel.text = string.Empty;
        mApRewardLabel.text = string.Empty;
        mDropTitleLabel.text = string.Empty;
    }

    private void OnDestroy()
    {
        mSelf = null;
    }
    
    #region structures / const

    /// <summary>
    /// Star count that the right end of the bar stands for; stars past the first reward threshold
    /// are scaled against this total.
    /// </summary>
    private const int CST_STARS_TOTAL = 108;
    /// <summary>
    /// Width of the first bar segment, which covers 0 up to the first reward's reqStars; the rest
    /// of the bar covers the remaining stars up to CST_STARS_TOTAL.
    /// </summary>
    private const float CST_STAR_BAR_SHOT_WIDTH = 67f;
    #endregion
    

    #region UI Objs and vars
    
    #region UI Objs
    public UILabel mTitleLabel;
    public UILabel mApConsumeLabel;
    public UILabel mApRewardLabel;
    public UILabel mDropTitleLabel;
    public UILabel mReqLabel1;
    public UILabel mReqLabel2;
    public UILabel mReqLabel3;
    public UILabel mReqLabel4;
    public UILabel mTotalTimesLabel;
    public UILabel mLordTimesLabel;
    public UILabel mLordStarsLabel;
    public GameObject mRewardTemplate;
    public UISprite m_starBar;
    public UISprite m_starBarBg;
    public Transform m_rewardsPanel;
    public GameObject mDescSet;
    public GameObject mBtnSet;
    #endregion

    #region instanced functions

    /// <summary>
    /// Points at the live panel between Awake and OnDestroy, and is null otherwise.
    /// </summary>
    public static DHBattleModePanel mSelf = null;
    /// <summary>
    /// Reward item objects built by RefreshRewardsCountLabel, kept so that the next refresh can
    /// destroy them.
    /// </summary>
    private List<GameObject> mRewardsItemList = new List<GameObject>();


    /// <summary>
    /// Rebuilds the requirement, time and luck labels from the current scene info. With no scene
    /// info, every time shows zero and the fourth requirement shows the fixed no-hit text.
    /// </summary>
    public void UpdateApAndDroppingDesc()
    {
        mReqLabel1.text = Localization.GetValue("RATING_SINGLE_PASS");
        mReqLabel3.text = Localization.GetValue("RATING_TEAM_PASS");

        BattleSenceInfo sceneInfo = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mCurrSenceInfo;
        if (sceneInfo != null)
        {
            int requiredMinutes, requiredSeconds;
            int totalMinutes, totalSeconds;
            // These stay zero when the gate has no lord, so the lord time label then shows 0 and
            // 0.
            int lordMinutes = 0, lordSeconds = 0;
           
            Cmd.BattleWorldRatingInfo.LordInfo lord = 
                InstanceMapWindowMain.mStaInstanceMapWindowSelf.GetLordInfoById(sceneInfo.gateId);
            // Splits seconds into whole minutes and leftover seconds, so a reqTimes of 135 gives 2
            // and 15.
            requiredMinutes = sceneInfo.reqTimes / 60;
            requiredSeconds = sceneInfo.reqTimes - 60 * requiredMinutes;

            totalMinutes = sceneInfo.totalTimes / 60;
            totalSeconds = sceneInfo.totalTimes - 60 * totalMinutes;

            if (lord != null)
            {
                lordMinutes = lord.lordTimes / 60;
                lordSeconds = lord.lordTimes - 60 * lordMinutes;

                // This is set only when a lord exists, so with scene info but no lord the label
                // keeps its earlier text.
                mLordStarsLabel.text = lord.lordStars.ToString();
            }

            string timeStr;
            // Chooses the wording: 135 s gives MIN plus SEC (2, 15), 120 s gives MINUTE alone (2),
            // and 45 s gives SEC alone (45).
            if (requiredMinutes > 0)
            {
                if (requiredSeconds != 0)
                {
                    timeStr = string.Format(Localization.GetValue("MIN"), requiredMinutes) + 
                        string.Format(Localization.GetValue("SEC"), requiredSeconds);
                } else
                {
                    timeStr = string.Format(Localization.GetValue("MINUTE"), requiredMinutes);
                }
            }
            else
            {
                timeStr = string.Format(Localization.GetValue("SEC"), requiredSeconds);
            }
            
            mReqLabel2.text = string.Format(Localization.GetValue("RATING_TIMELESS_PASS"), timeStr);

            // A positive reqHp is shown as an HP limit; zero or less means the requirement is to
            // take no hit.
            if (sceneInfo.reqHp > 0)
            {
                mReqLabel4.text = string.Format(Localization.GetValue("RATING_HPLESS_PASS"), sceneInfo.reqHp);
            }
            else
            {
                mReqLabel4.text = Localization.GetValue("RATING_NOHIT_PASS");
            }            

            mTotalTimesLabel.text = string.Format(Localization.GetValue("RATING_TOTAL_TIMES"), totalMinutes, totalSeconds);
            mLordTimesLabel.text = string.Format(Localization.GetValue("RATING_LORD_TIMES"), lordMinutes, lordSeconds);
        }
        else
        {
			// 服务器推送的战场信息还没有过来时，都显示为第一个状态
			mReqLabel2.text = string.Format(Localization.GetValue("RATING_TIMELESS_PASS"), 0, 0);
			mReqLabel4.text = Localization.GetValue("RATING_NOHIT_PASS");
			
            mTotalTimesLabel.text = string.Format(Localization.GetValue("RATING_TOTAL_TIMES"), 0, 0);
            mLordTimesLabel.text = string.Format(Localization.GetValue("RATING_LORD_TIMES"), 0, 0);
            mLordStarsLabel.text = "0";
        }
        // The star bar and reward items are refreshed every time the labels are rebuilt, including
        // when there is no scene info.
        RefreshRewardsCountLabel();
        
        if (sceneInfo != null && sceneInfo.copys != null && sceneInfo.copys.Count > 0)
        {
            // Difficulty is 1-based, so difficulty 1 reads copys[0]; values outside 1..Count leave
            // the luck labels unchanged.
            int diff = DHInstanceUtils.mStaCurrDifficulty;
            if (diff > 0 && diff <= sceneInfo.copys.Count)
            {
                mApConsumeLabel.text = sceneInfo.copys[diff - 1].luckConsume;
                mApRewardLabel.text = sceneInfo.copys[diff - 1].luckReward;
                mDropTitleLabel.text = sceneInfo.copys[diff - 1].luckDrop;
            }

        }

    }

    /// <summary>
    /// Clones the reward template under the rewards panel, resets it to the panel origin at unit
    /// scale and activates it; the caller then places it along the bar.
    /// </summary>
    private DHInstanceRewardItem CreateRewardItem(SenceRewardsInfo rewardInfo, int currStars, int lastStarReq)
    {
        GameObject itemObj = (GameObject)GameObject.Instantiate(mRewardTemplate);
        DHInstanceRewardItem item = itemObj.GetComponent<DHInstanceRewardItem>();
        // The item receives the player's current stars and the previous threshold so it can show
        // its own progress state.
        item.SetInfo(rewardInfo, currStars, lastStarReq);

        itemObj.transform.parent = m_rewardsPanel;
        itemObj.transform.localPosition = Vector3.zero;
        itemObj.transform.localScale = Vector3.one;
        itemObj.SetActive(true);

        return item;
    }

    /// <summary>
    /// Destroys every reward item from the last refresh. DestroyImmediate removes them at once, so
    /// they never overlap the new set created in the same frame.
    /// </summary>
    private void ClearAllRewardItems()
    {
        if (mRewardsItemList == null)
        {
            return;
        }
        for (int i = 0; i < mRewardsItemList.Count; ++i)
        {
            GameObject.DestroyImmediate(mRewardsItemList[i]);
        }
        mRewardsItemList.Clear();
       
     }

    #region Stars bar and reward items

    /// <summary>
    /// Sizes the star bar to the scene's star total and places one reward item per threshold along
    /// it. Both use the same two-segment mapping, so a reached reward lines up with the end of the
    /// bar: 0 up to the first reqStars fills the first 67 units, and the first reqStars up to 108
    /// fills the rest of barWidth.
    /// </summary>
    public void RefreshRewardsCountLabel()
    {
        BattleSenceInfo sceneInfo = InstanceMapWindowMain.mStaInstanceMapWindowSelf.mCurrSenceInfo;
        // Ten units are kept clear at each end of the background; leftBegin is the left edge
        // because the bar is centred. For example, a background scale of 700 gives barWidth 680
        // and leftBegin -340.
        float barWidth = m_starBarBg.transform.localScale.x - 20.0f;
        float leftBegin = barWidth / -2;

        // when there is any one reward configuration
        if (sceneInfo != null && sceneInfo.rewards != null && sceneInfo.rewards.Count > 0)
        {
            float currBarShotPosX = 1.0f;
            float mLastStarReq = sceneInfo.rewards[0].reqStars;

            // Example with a first reqStars of 4 and barWidth 680: 56 stars give 52 * 613 / 104 +
            // 67 = 373.5, while 2 stars take the else branch and give 2 * 67 / 4 = 33.5.
            if (sceneInfo.stars > mLastStarReq)
            {
                float reqStarsDiff = (float)CST_STARS_TOTAL - mLastStarReq;

                // consider the 67 is another diff: (51-3) + 67
                currBarShotPosX = (sceneInfo.stars - mLastStarReq) * (barWidth - CST_STAR_BAR_SHOT_WIDTH) / 
                    reqStarsDiff + CST_STAR_BAR_SHOT_WIDTH ;
            }
            else
            {
                currBarShotPosX = (float)sceneInfo.stars * CST_STAR_BAR_SHOT_WIDTH / mLastStarReq;
            }

            // Any width up to 1 unit counts as empty: the sprite is hidden and its scale never
            // drops below 1.
            m_starBar.enabled = currBarShotPosX > 1;
            m_starBar.transform.localScale = new Vector3(
                Mathf.Max(currBarShotPosX, 1), 
                    m_starBar.transform.localScale.y, m_starBar.transform.localScale.z);

            ClearAllRewardItems();

            int prevReqStar = 0;    // this is the prev stars, not the request stars.
            for (int i = 0; i < sceneInfo.rewards.Count; ++i)
            {
                SenceRewardsInfo rewardInfo = sceneInfo.rewards[i];

                if (rewardInfo != null)
                {

                    // prevReqStar holds the last placed reward's reqStars (0 for the first one),
                    // which gives each item the lower edge of its star range.
                    DHInstanceRewardItem item = CreateRewardItem(rewardInfo, sceneInfo.stars, prevReqStar);
                        

                    if (item != null)
                    {
                        float itemPosX = 0.0f;

                        // The first reward sits exactly at the joint between the two segments.
                        // Later rewards use the bar mapping, so a reward needing 108 stars lands
                        // at barWidth, the right edge.
                        if (i > 0)
                        {
                            float reqStarsDiff = (float)CST_STARS_TOTAL - mLastStarReq;
                            
                            // consider the 67 is another diff: (51-3) + 67
                            itemPosX = (rewardInfo.reqStars - mLastStarReq) * (barWidth - CST_STAR_BAR_SHOT_WIDTH) / 
                                reqStarsDiff + CST_STAR_BAR_SHOT_WIDTH;
                        }
                        else
                        {
                            itemPosX = CST_STAR_BAR_SHOT_WIDTH;
                        }

                        item.transform.localPosition = new Vector3(leftBegin + itemPosX, 0.0f, 0.0f);

                        mRewardsItemList.Add(item.gameObject);
                        // This advances only for items that were created, so a null reward entry
                        // does not shift the next item's previous threshold.
                        prevReqStar = rewardInfo.reqStars;
                    }
                }
            }

        } else
        {   
            // The bar is hidden when there is no scene info or the reward list is empty.
            m_starBar.enabled = false;
        }
        
    }
    #endregion

    #endregion


    #endregion

}
