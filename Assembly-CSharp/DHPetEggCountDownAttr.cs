/*
 * Shows an egg's remaining hatch time in a label by reading the item's countdown once a second
 * while enabled. At zero it marks the egg hatchable, stops polling, destroys its own object and
 * broadcasts the item's serial id.
 */
using System;

using UnityEngine;

public class DHPetEggCountDownAttr : MonoBehaviour
{
    public UILabel mCountDownLabel;
    public BagItemEx mEggItem;

    private void OnEnable()
    {
        this.InvokeRepeating("UpdateEggCD", 0.0f, 1.0f);
    }

    private void OnDisable()
    {
        this.CancelInvoke("UpdateEggCD");
    }

    private void UpdateEggCD()
    {
        if (mEggItem != null)
        {
            if (mEggItem.countDown > 0)
            {
                // Seconds split into parts, for example 3725 gives hour 1, min 2, sec 5, fed in
                // that order to the HATCH_AFFIX format.
                int hour = mEggItem.countDown / (60 * 60);
                int min = (mEggItem.countDown - hour * 60 * 60) / 60;
                int sec = (mEggItem.countDown - hour * 60 * 60) % 60;
                mCountDownLabel.text = String.Format(Localization.instance.Get("HATCH_AFFIX"), hour, min, sec);
            }
            else
            {
                mEggItem.canHatch = true;
                CancelInvoke("UpdateEggCD");
                UnityEngine.Object.DestroyObject(gameObject);
                Messenger.Broadcast<long>("UpdateItemAttrShowPanel", mEggItem.ser_id);
            }
        }
    }

}
