/*
 * Shows the tower's HP as "current/max" from values sent with the "TowerUpdateUp" message; the
 * label is cleared and the counters reset to zero while the component is disabled.
 */
using UnityEngine;

/* DHBattleTowerDefendHp.cs
 * 守塔玩法显示塔防小塔的血量
 */

public class DHBattleTowerDefendHp : MonoBehaviour
{
    public UILabel mHpLabel;
    [HideInInspector]
    public int mMaxHp = 0;
    public int mCurrHp = 0;
    float mDuration = 0;

    void OnEnable()
    {
        Messenger.AddListener<int>("TowerUpdateUp", UpdateHp);
        mHpLabel.text = string.Empty;
    }

    void OnDisable()
    {
        mHpLabel.text = string.Empty;
        mMaxHp = 0;
        mCurrHp = 0;
        mDuration = 0;

        Messenger.RemoveListener<int>("TowerUpdateUp", UpdateHp);
    }

    void Start()
    {

    }

    public void UpdateHp(int hp)
    {
        // mMaxHp is not set here, so other code must assign it after enabling, otherwise the label
        // reads "hp/0".
        mCurrHp = hp;

        mHpLabel.text = string.Format("{0}/{1}", mCurrHp, mMaxHp);
    }
}
