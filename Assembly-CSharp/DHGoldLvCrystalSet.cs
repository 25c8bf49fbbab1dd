/*
 * Keeps the currency and level labels of a HUD in step with DHPlayer. On every LateUpdate, and
 * again in OnEnable, UpdateValue asks checkIfNeedtoRefresh whether any cached value differs from
 * the player's current one. A change resets a frame counter, and the labels are then rewritten and
 * the panel refreshed for ten updates. Gold, friendship and stone amounts of 10000 or more are
 * shown in units of ten thousand with a localized suffix.
 */
using UnityEngine;

public class DHGoldLvCrystalSet : MonoBehaviour {

    public UILabel mGoldLabel;
    public UILabel mCrystalLabel;
    public UILabel mLvLabel;
    public UILabel mBoundCrystalLabel;
    public UILabel mFriendShipLabel;
    public UILabel mStoneLabel;
    public bool mShowLvLabel = true;
    private UIPanel m_panel;
    /// <summary>
    /// Created on first access, so a UIPanel always exists for UpdateValue's Refresh call.
    /// </summary>
    public UIPanel panel
    {
        get
        {
            if (m_panel == null)
            {
                m_panel = NGUITools.CreateUIPanel(gameObject);
            }
            return m_panel;
        }
    }

    /// <summary>
    /// Starts at -1 so the very first check sees a difference; the other caches start at 0 and rely
    /// on speDelayNeed starting at 0 instead.
    /// </summary>
    private long m_preGold = -1;
    private long m_preCrys;
    private int m_preLv;
    private UIAnchor[] anchors;

    void Start()
    {
        mLvLabel.gameObject.SetActive(mShowLvLabel);

         // When the level label is hidden, the gold sprite's anchor is switched off and the sprite
         // is pinned to its parent's origin.
         if (mShowLvLabel == false && m_goldSpriteAnchor != null)
         {
            m_goldSpriteAnchor.enabled = false;
            m_goldSpriteAnchor.transform.localPosition = Vector3.zero;
         }
    }

    public void OnEnable() {
        UpdateValue();

        // Every child UIAnchor is re-enabled each time the object is shown, so anchoring is
        // applied again after reactivation.
        anchors = gameObject.GetComponentsInChildren<UIAnchor>();
        if (anchors != null) {
            foreach (UIAnchor anchor in anchors) {
                anchor.enabled = true;
            }
        }
    }

    /// <summary>
    /// Each cache is updated as it is compared, so one call catches every change, and the next call
    /// returns false unless something changed again.
    /// </summary>
    bool checkIfNeedtoRefresh()
    {
        bool res = false;
        if (m_preGold != DHPlayer.GetGoldAmount())
        {
            res = true;
            m_preGold = DHPlayer.GetGoldAmount();
        }
        if (m_preCrys != DHPlayer.GetCrystalAmount())
        {
            res = true;
            m_preCrys = DHPlayer.GetCrystalAmount();
        }
        if (m_preLv != DHPlayer.GetLvEx())
        {
            res = true;
            m_preLv = DHPlayer.GetLvEx();
        }
        if (mPreBoundCrystal != (long)DHPlayer.GetBoundCrystalAmount())
        {
            res = true;
            mPreBoundCrystal = DHPlayer.GetBoundCrystalAmount();
        }
        if (m_preFriendShip != DHPlayer.GetFriendShipAmount())
        {
	        res = true;
	        m_preFriendShip = DHPlayer.GetFriendShipAmount();
        }
        if (m_preStone != DHPlayer.GetStoneAmount())
        {
            res = true;
            m_preStone = DHPlayer.GetStoneAmount();
        }

        if (res)
        {
            // Resetting the counter makes UpdateValue rewrite the labels for ten updates in a row:
            // the frame with the change counts as 1, the counter then rises to 10, and rewriting
            // stops.
            speDelayNeed = 0;
        }
        return res;
    }

    int speDelayNeed = 0;
    long mPreBoundCrystal;
    int m_preFriendShip;
    int m_preStone;

    void UpdateValue()
    {
        if (checkIfNeedtoRefresh() || speDelayNeed < 10)
        {
            speDelayNeed ++;
            if (DHPlayer.GetGoldAmount() >= 10000)
            {
                // Integer division drops the remainder, so 25999 gold shows as 2 followed by the
                // suffix.
                mGoldLabel.text = string.Format("{0}{1}", DHPlayer.GetGoldAmount() / 10000, Localization.GetValue("WORLDBOSS_NUM_WAN"));
            }
            else
            {
                mGoldLabel.text = DHPlayer.GetGoldAmount() + "";
            }
            mCrystalLabel.text = DHPlayer.GetCrystalAmount() + "";
            mLvLabel.text = "Lv." + DHPlayer.GetLvEx();
            mBoundCrystalLabel.text = DHPlayer.GetBoundCrystalAmount() + "";
            if (null != mFriendShipLabel)
            {
                if (DHPlayer.GetFriendShipAmount() >= 10000)
                {
                    mFriendShipLabel.text = string.Format("{0}{1}", DHPlayer.GetFriendShipAmount() / 10000, Localization.GetValue("WORLDBOSS_NUM_WAN"));
                }
                else
                {
                    mFriendShipLabel.text = DHPlayer.GetFriendShipAmount() + "";
                }
            }
            // Unity's implicit bool check is used here, so a destroyed label is skipped as well as
            // a null one.
            if (mStoneLabel)
            {
                if (DHPlayer.GetStoneAmount() >= 10000)
                {
                    mStoneLabel.text = string.Format("{0}{1}", DHPlayer.GetStoneAmount() / 10000, Localization.GetValue("WORLDBOSS_NUM_WAN"));
                }
                else
                {
                    mStoneLabel.text = DHPlayer.GetStoneAmount() + "";
                }
            }

            panel.Refresh();
        }
    }


    public UIAnchor m_goldSpriteAnchor;

    void LateUpdate() {
        UpdateValue();
    }
}
