/*
 * Checkbox handler that stores its state in a static flag and broadcasts it as
 * "HideAutoSupplyMoney".
 */
using UnityEngine;

public class DHImprAutoAddStone : MonoBehaviour
{
    public static bool mStaIsAutoSupply = false;

    void OnActivate(bool active)
    {
        mStaIsAutoSupply = active;
        Messenger.Broadcast<bool>("HideAutoSupplyMoney",active);
    }
}
