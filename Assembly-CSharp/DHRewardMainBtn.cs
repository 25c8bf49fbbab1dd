/*
 * Once per second, sums the player's activity, grow-up, login, recharge and VIP reward counters,
 * plus the new amount from DHFollisCtrl when it exists. The total is shown on the badge, which is
 * hidden at zero or below.
 */
using UnityEngine;

public class DHRewardMainBtn : MonoBehaviour {
    public GameObject       mAmountSet;
    public UILabel          mAmountLabel;   

    float               m_timer;

    void OnEnable() {
        // Starting at one second makes the first Update after enabling refresh at once.
        m_timer     =   1.0f;
    }

	void Update () {
        m_timer     +=  Time.deltaTime;

        if (m_timer < 1.0f) {
            return;
        }
        m_timer     -=  1.0f;
        if (null != DHMain.playerFunction) {
            int     total   =   DHMain.playerFunction.mRewardCounter.activity + DHMain.playerFunction.mRewardCounter.growUp +
                                DHMain.playerFunction.mRewardCounter.login + DHMain.playerFunction.mRewardCounter.recharge +
                                DHMain.playerFunction.mRewardCounter.vip;

            total           +=  (null != DHFollisCtrl.Self ? DHFollisCtrl.Self.totalNewAmount : 0);

            if (total <= 0) {
                mAmountSet.SetActive(false);
            } else {
                mAmountSet.SetActive(true);
                mAmountLabel.text   =   total.ToString();
            }
        }
	}
}
