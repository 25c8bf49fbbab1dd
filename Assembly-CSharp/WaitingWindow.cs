/*
 * Shows a blocking wait window. After mCancelBtnDelayAppearTime seconds (12 when it isn't set to a
 * positive value), it either calls the timeout callback and closes itself or reveals the cancel
 * button. The elapsed time restarts on each OnEnable, so a window hidden with SetActive(false) and
 * shown again waits the full delay once more.
 */
using UnityEngine;

public class WaitingWindow : MonoBehaviour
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

    void Start()
    {
        if (mCancelBtnDelayAppearTime <= 0)
            mCancelBtnDelayAppearTime = 12.0f;

        UIButtonMessage btnCancel = buttonCancle.GetComponent<UIButtonMessage>();
        DHUtils.SetButtonSoundName(buttonCancle, "click2");
        if (btnCancel != null && btnCancel.target == null) //说明是通过脚本生成的
            DHUtils.SetUIButtonMessageCB(this.gameObject, buttonCancle, "Close");
    }

    void OnEnable()
    {
        mRunningTime = 0f;
    }

    void Close()
    {
        if (mOnCancel != null)
            mOnCancel();
        if (mCanDestory)
            GameObject.Destroy(this.gameObject);
        else
            gameObject.SetActive(false);
    }

    void Update()
    {
        mRunningTime += Time.deltaTime;
        // With no timeout callback this branch runs every frame after the delay, setting the
        // button active again each time.
        if (mRunningTime >= mCancelBtnDelayAppearTime)
        {
            if (mOnTimeOut != null)
            {
                mOnTimeOut();
                if (mCanDestory)
                    GameObject.Destroy(this.gameObject);
                else
                    gameObject.SetActive(false);
            }
            else
            {
                buttonCancle.SetActive(true);
            }
        }
    }
}
