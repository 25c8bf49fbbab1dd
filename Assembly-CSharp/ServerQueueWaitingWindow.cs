/*
 * Shows a login queue window whose queue length and wait intervals are drawn at random, not read
 * from a server. Start picks a queue size and an interval, then schedules EnterFakeServer and a
 * once-per-second UpdateText. Each EnterFakeServer call removes one player and reschedules itself.
 * When the queue is empty it destroys the window and logs into the selected game server. Close
 * cancels every pending Invoke, so neither loop keeps running after a cancel.
 */
using UnityEngine;

public class ServerQueueWaitingWindow : MonoBehaviour
{
    public delegate void OnCancel();
    public UILabel mTipLabel;
    public GameObject buttonCancle;
    float mRunningTime;
    [HideInInspector]
    public float mCancelBtnDelayAppearTime;
    public OnCancel mOnCancel;
    public delegate void OnTimeOutCallback();
    public OnTimeOutCallback mOnTimeOut;
    [HideInInspector]
    public bool mCanDestory = true;
    
    /// <summary>
    /// Players ahead in the queue; Start replaces it with a value from 80 to 109, because integer
    /// Random.Range excludes the maximum.
    /// </summary>
    int mCurrQueuePlayer = 10;
    float mGapTime = 15;
    float mMinTime = 20;
   	float mMaxTime = 25;
    int mMinPlayers = 80;
    int mMaxPlayers = 110;
    int mTotalTime = 60*60;

    void Start()
    {
        mCancelBtnDelayAppearTime = 0.0f;

        //默认显示关半窗口的按钮
        buttonCancle.SetActive(true);
        UIButtonMessage btnCancel = buttonCancle.GetComponent<UIButtonMessage>();
        DHUtils.SetButtonSoundName(buttonCancle, "click2");
        if (btnCancel != null && btnCancel.target == null) //说明是通过脚本生成的
            DHUtils.SetUIButtonMessageCB(this.gameObject, buttonCancle, "Close");

        mCurrQueuePlayer = UnityEngine.Random.Range(mMinPlayers,mMaxPlayers);
        mGapTime = UnityEngine.Random.Range(mMinTime, mMaxTime);
        Invoke("EnterFakeServer", mGapTime);
        InvokeRepeating("UpdateText", 0f, 1f); 
        // Estimated seconds left: 20.5 s per player times 90 players truncates to 1845, shown as 0
        // hours, 30 minutes, 45 seconds.
        mTotalTime = (int)(mGapTime * mCurrQueuePlayer);
        UpdateText();
    }

    void UpdateText()
    {
        if (mTotalTime > 0)
        {
            int hour = mTotalTime / (60 * 60);
            int min = (mTotalTime - hour * 60 * 60) / 60;
            int sec = (mTotalTime - hour * 60 * 60) % 60;

            mTipLabel.text = string.Format(Localization.GetValue("SEVER_QUEUE_TIP"), mCurrQueuePlayer, hour, min, sec); 
            mTotalTime--;
        }
        else
        {
            CancelInvoke("UpdateText");
        }
    }

    void EnterFakeServer()
    {
        mCurrQueuePlayer--;
        if (mCurrQueuePlayer <= 0)
        {
            GameObject.Destroy(this.gameObject);
            DHMain.App.LoginCurrGameSelectedGameServer();
            DHUtils.OpenHalfWaitingWindow();
        }
        else
        {
            // The new gap is drawn between mMinTime and the previous gap, so intervals can only
            // stay the same or shrink toward 20 s, and the estimate rebuilt from it drops by more
            // than the one-second ticks.
            mGapTime = UnityEngine.Random.Range(mMinTime, mGapTime);
            mTotalTime = (int)(mCurrQueuePlayer * mGapTime);
            Invoke("EnterFakeServer", mGapTime);
        }
    }

    void Close()
    {
        if (mOnCancel != null)
            mOnCancel();
        CancelInvoke();
        if (mCanDestory)
            GameObject.Destroy(this.gameObject);
        else
            gameObject.SetActive(false);
    }
}
