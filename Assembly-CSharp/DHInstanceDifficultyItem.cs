/*
 * When this difficulty toggle becomes active, it plays a click, stores its 1-based mDifficulty in
 * the shared DHInstanceUtils.mStaCurrDifficulty, and tells the map window that the difficulty
 * changed.
 */
using UnityEngine;

/// <summary>
/// 副本难度选择项
/// </summary>
public class DHInstanceDifficultyItem : MonoBehaviour
{
    public UISprite mBgSprite;
    public UISprite mCheckSprite;
    public int mDifficulty = 1;

    // Use this for initialization
    void Start()
    {

    }

    void OnActivate(bool active)
    {
        if (active)
        {
            DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eClick1);
            DHInstanceUtils.mStaCurrDifficulty = mDifficulty;
            InstanceMapWindowMain.changeDifficulty();
        }
    }
}
