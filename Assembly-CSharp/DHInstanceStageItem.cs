/*
 * One stage button on the instance map. A locked stage shows its lock sprite and ignores clicks.
 * An unlocked stage starts battle through DHInstanceUtils.EnterStage. SetStars rebuilds the row of
 * star sprites from a list of status values.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHInstanceStageItem : MonoBehaviour
{
    public GameObject mStageBtnObj;

    public UISprite mCoverSprte;

    public GameObject mLockSpriteObj;

    public UILabel mTitleLabel;

    public UILabel mDescLabel;

    public int mStageId;

    public bool mIsLock;

    public UISprite mTimeBgSprite;

    public UILabel mTimeLabel;

    public UIAtlas mStarAtlas;

    public GameObject m_bossMark;

    public UISprite m_lockMask;

    private List<UISprite> mStarsSpriteList = new List<UISprite>();

    private Vector3 mFirstStarPosition = new Vector3(-69f, -70f, 0f);

    private float mOffsetX = 45f;

    private void Start()
    {
        // mIsLock is read only here, so it must be set before Start runs for the lock sprite to
        // match.
        mLockSpriteObj.SetActive(mIsLock);
        DHUtils.SetUIButtonMessageCB(base.gameObject, mStageBtnObj, "EnterStage");
    }

    public void ShowLockMask(bool show)
    {
        m_lockMask.enabled = show;
    }

    private void EnterStage()
    {
        if (!mIsLock)
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1, 0f);
            DHInstanceUtils.EnterStage(mStageId);
        }
    }

    /// <summary>
    /// Destroys the stars from the previous call, then adds one sprite per entry. The index chooses
    /// the star type, and any value other than 1 adds the disabled suffix.
    /// </summary>
    public void SetStars(List<int> starStatus)
    {
        foreach (UISprite mStarsSprite in mStarsSpriteList)
        {
            if (mStarsSprite != null)
            {
                Object.Destroy(mStarsSprite.gameObject);
            }
        }
        mStarsSpriteList.Clear();
        if (starStatus == null)
        {
            return;
        }
        for (int i = 0; i < starStatus.Count; i++)
        {
            string spriteName = string.Empty;
            switch (i)
            {
                case 0:
                    spriteName = "common_star_mid_solo";
                    break;
                case 1:
                    spriteName = "common_star_mid_timeless";
                    break;
                case 2:
                    spriteName = "common_star_mid_team";
                    break;
                case 3:
                    spriteName = "common_star_mid_fullhp";
                    break;
            }
            if (starStatus[i] != 1)
            {
                spriteName += "_disable";
            }
            UISprite starSprite = NGUITools.AddSprite(base.gameObject, mStarAtlas, spriteName);
            // Stars start at x = -69 and each one sits 45 units to the right of the one before;
            // for example, index 2 sits at x = 21.
            starSprite.transform.localPosition = mFirstStarPosition + new Vector3((float)i * mOffsetX, 0f, 0f);
            starSprite.transform.localEulerAngles = Vector3.zero;
            starSprite.MakePixelPerfect();
            mStarsSpriteList.Add(starSprite);
        }
    }

    public void ShowBossMark(bool show)
    {
        m_bossMark.SetActive(show);
    }
}
