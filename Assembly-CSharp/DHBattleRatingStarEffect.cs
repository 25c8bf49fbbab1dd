/*
 * Shows one rating star whose sprite is chosen by its position index. ShowStarEffect sets the star
 * up at once: status 1 uses the lit sprite, any other status uses the _disable variant, and the
 * extra effect and scale tween are off. Once a positive delay has passed, Update switches to the
 * lit sprite and starts the effect, tween and sound. For status 2 it also writes a completion
 * message into the label handed over by the dialog.
 */
using UnityEngine;
using DHScripts;

public class DHBattleRatingStarEffect : MonoBehaviour {

    public UISprite mStarSprite;
    public GameObject mNewEffect;
    public TweenScale mScaleSrc;
    [HideInInspector] public UILabel mContentLabel;

    private int mStarStatus;
    private float mTimer;
    private float mDelay;
    private int mIndex = -1;

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="starStatus">星星状态:1:get 2:noGet</param>
    /// <param name="index">位置</param>
    /// <param name="delay">延时</param>
    public void ShowStarEffect(int starStatus, int index, float delay = 0)
    {
        mStarStatus = starStatus;
        mIndex = index;
        mDelay = delay;
        string spriteName = GetSpriteName(index);
        // Example: index 3 with status 2 gives common_star_big_fullhp_disable.
        if (mStarStatus != 1)
        {
            spriteName += "_disable";
        }
        mStarSprite.spriteName = spriteName;
        mStarSprite.enabled = true;
        mStarSprite.MakePixelPerfect();
        mNewEffect.SetActive(false);
        mScaleSrc.enabled = false;
    }

    /// <summary>
    /// An index outside 0-3 returns an empty name, so the sprite name becomes empty, or just
    /// _disable.
    /// </summary>
    private string GetSpriteName(int index)
    {
        string starSpriteName = string.Empty;
        switch (index)
        {
            case 0:
                starSpriteName = "common_star_big_solo";
                break;
            case 1:
                starSpriteName = "common_star_big_timeless";
                break;
            case 2:
                starSpriteName = "common_star_big_team";
                break;
            case 3:
                starSpriteName = "common_star_big_fullhp";
                break;
            default:
                break;
        }
        return starSpriteName;
    }

    private void Update()
    {
        // A delay of 0 skips this block entirely, so stars shown without a delay never reveal.
        // mTimer stops growing once it reaches mDelay, so the reveal runs only once.
        if (mDelay > 0 && mTimer < mDelay)
        {
            mTimer += Time.deltaTime;
            if (mTimer >= mDelay)
            {
                mStarSprite.spriteName = GetSpriteName(mIndex);
                mStarSprite.depth = 10;
                mNewEffect.SetActive(true);
                mScaleSrc.enabled = true;
                DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eStarGot, 0.2f);
                if (mStarStatus == 2 &&
                    mContentLabel != null)
                {
                    string content = string.Empty;
                    // Index 0 uses RATING_SINGLE_PASS, 1 uses RATING_NOTIME_PASS, 2 uses
                    // RATING_TEAM_PASS and 3 uses RATING_NOHIT_PASS. Any other index sets the
                    // label to an empty string.
                    switch (mIndex)
                    {
                        case 0:
                            content = string.Format(Localization.GetValue("RATING_NOTIFY_COMPLETE"), 
                                                    Localization.GetValue("RATING_SINGLE_PASS"));
                            break;
                        case 2:
                            content = string.Format(Localization.GetValue("RATING_NOTIFY_COMPLETE"), 
                                                    Localization.GetValue("RATING_TEAM_PASS"));
                            break;
                        case 1:
                            content = string.Format(Localization.GetValue("RATING_NOTIFY_COMPLETE"), 
                                                    Localization.GetValue("RATING_NOTIME_PASS"));
                            break;
                        case 3:
                            content = string.Format(Localization.GetValue("RATING_NOTIFY_COMPLETE"), 
                                                    Localization.GetValue("RATING_NOHIT_PASS"));
                            break;
                        default:
                            break;
                    }
                    mContentLabel.text = content;
                }
            }
        }
    }
}
