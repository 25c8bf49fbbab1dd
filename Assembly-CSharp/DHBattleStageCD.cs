/*
 * Counts down mCdTime seconds, measured from when the component was last enabled, into a localized
 * minutes/seconds label. It broadcasts the end messages once the count is used up. Clearing on
 * disable means each enable starts a fresh count.
 */
using UnityEngine;

public class DHBattleStageCD : MonoBehaviour
{
    public UILabel mTimeLabel;
    [HideInInspector]
    public int mCdTime;
    private float mDuration;

    private void Start()
    {
    }

    void OnEnable()
    {
        mTimeLabel.text = string.Empty;
    }

    void OnDisable()
    {
        mTimeLabel.text = string.Empty;
        mCdTime = 0;
        mDuration = 0f;
    }

    void Update()
    {
        mDuration += Time.deltaTime;
        if (mCdTime > 0)
        {
            // Example: mCdTime 125 after 5.3 s gives 120, shown as 2 and 0. mCdTime only becomes 0
            // once realSecond goes negative, and the broadcast then happens once, since later
            // frames skip this block.
            int realSecond = mCdTime - (int)mDuration;
            if (realSecond < 0)
            {
                mCdTime = 0;
                realSecond = 0;
            }
            int hour = realSecond / 3600;
            int minute = (realSecond - hour * 3600) / 60;
            int second = (realSecond - hour * 3600) % 60;
            mTimeLabel.text = string.Format(Localization.GetValue("LEFT_TIME"), minute, second);
            if (mCdTime == 0)
            {
                Messenger.Broadcast("StageCdEnd");
                //公会boss倒计时结束也OK
                Messenger.Broadcast("GuildBossChallengeEnd");
            }
        }
    }
}
