/*
 * On click, the arrow tells the VIP panel found under the same root to move left or right,
 * depending on mIsLeft.
 */
using UnityEngine;
using Behave.Runtime;

public class DHRechargeVipArrow : MonoBehaviour
{
    public bool mIsLeft = false;
    DHRechargeVipPanel mVipPanelCS;

    // Use this for initialization
    void Start()
    {
        mVipPanelCS = transform.root.GetComponentInChildren<DHRechargeVipPanel>();
    }

    void OnClick()
    {
        if (mIsLeft)
        {
            mVipPanelCS.OnMoveLeft();
        }
        else
        {
            mVipPanelCS.OnMoveRight();
        }
    }
}
