/*
 * Tab toggle for one reward category. Every frame it shows that category's counter from the
 * player's reward counters on a badge, hiding the badge when the count is zero or less. When the
 * toggle is activated, it asks the reward window to show that category's panel.
 */
using UnityEngine;

public class DHRewardPanelCheckBox : MonoBehaviour {
    public enum Type {
        E_TYPE_NONE             =   0,
        E_TYPE_LOGIN            =   1,      //登陆
        E_TYPE_ACTIVITY         =   2,      //活动
        E_TYPE_GROW_UP          =   3,      //成长
        E_TYPE_VIP              =   4,      //VIP
        E_TYPE_RECHARGE         =   5,      //充值
        E_TYPE_GIFT             =   6,      //礼包
        E_TYPE_INVITE           =   7,      //邀请
        E_TYPE_MAX,
    }

    /// <summary>
    /// Category this tab represents. NONE, GIFT and MAX have no case in Update, so their badge is
    /// never changed.
    /// </summary>
    public Type     mType;
    public GameObject       mAmountSet;
    public UILabel          mRewardAmount;

	// Use this for initialization
	void Start () {
        // Assigns the click sound to this tab's button.
        DHUtils.SetButtonSoundName(gameObject, "click1");
    }

    void Update() {
        // Runs every frame and does nothing until the player function data exists.
        if (null != DHMain.playerFunction) {
            switch (mType) {
                case Type.E_TYPE_LOGIN:
                    // Each case reads a different counter but follows the same rule: a count above
                    // zero shows the number, otherwise the badge is hidden.
                    if (DHMain.playerFunction.mRewardCounter.login > 0) {
                        mAmountSet.SetActive(true);
                        mRewardAmount.text  =   DHMain.playerFunction.mRewardCounter.login.ToString();
                    } else {
                        mAmountSet.SetActive(false);
                    }
                    break;
                case Type.E_TYPE_ACTIVITY:
                    if (DHMain.playerFunction.mRewardCounter.activity > 0) {
                        mAmountSet.SetActive(true);
                        mRewardAmount.text  =   DHMain.playerFunction.mRewardCounter.activity.ToString();
                    } else {
                        mAmountSet.SetActive(false);
                    }
                    break;
                case Type.E_TYPE_GROW_UP:
                    if (DHMain.playerFunction.mRewardCounter.growUp > 0) {
                        mAmountSet.SetActive(true);
                        mRewardAmount.text  =   DHMain.playerFunction.mRewardCounter.growUp.ToString();
                    } else {
                        mAmountSet.SetActive(false);
                    }
                    break;
                case Type.E_TYPE_VIP:
                    if (DHMain.playerFunction.mRewardCounter.vip > 0) {
                        mAmountSet.SetActive(true);
                        mRewardAmount.text  =   DHMain.playerFunction.mRewardCounter.vip.ToString();
                    } else {
                        mAmountSet.SetActive(false);
                    }
                    break;
                case Type.E_TYPE_RECHARGE:
                    if (DHMain.playerFunction.mRewardCounter.recharge > 0) {
                        mAmountSet.SetActive(true);
                        mRewardAmount.text  =   DHMain.playerFunction.mRewardCounter.recharge.ToString();
                    } else {
                        mAmountSet.SetActive(false);
                    }
                    break;
                case Type.E_TYPE_INVITE:
                    if (DHMain.playerFunction.mRewardCounter.invite > 0) {
                        mAmountSet.SetActive(true);
                        mRewardAmount.text  =   DHMain.playerFunction.mRewardCounter.invite.ToString();
                    } else {
                        mAmountSet.SetActive(false);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Only activation is forwarded to DHRewardWindow.ActivePanel with this tab's category; turning
    /// the toggle off calls nothing.
    /// </summary>
    void OnActivate(bool acitve) {
        if (acitve) {
            DHRewardWindow.ActivePanel(mType, acitve);
        }
    }
}
