/*
 * Fills one purchase row, showing the bought time in hours and a price that is tagged red when the
 * player's crystals fall short.
 */
using UnityEngine;


public class DHHookTimePrice : MonoBehaviour
{
    public UILabel m_timeLabel;
    public UILabel m_priceLabel;


    public void SetPrice(int time, int price)
    {
        // The time is in seconds and integer division truncates it to whole hours, e.g. 7200 gives
        // 2 and 5400 gives 1.
        m_timeLabel.text = string.Format(Localization.GetValue("ADVANCE_HOOK_BUY_TIME_UNIT"), time / 3600);

        // Bound and unbound crystals are added together, so the price shows normally when their
        // sum covers it.
        if (DHPlayer.GetBoundCrystalAmount() + DHPlayer.GetCrystalAmount() >= price)
        {
            m_priceLabel.text = string.Format( "MONEY {0}", price);
        }
        else
        {
            m_priceLabel.text = string.Format("MONEY [ff0000]{0}", price); 
        }


    }
}
