/*
 * Shows an egg's remaining time in a slot as two-digit hours and minutes by polling the item's
 * countdown once a second while enabled. At zero it flags the egg hatchable, stops polling and
 * broadcasts the serial id on UpdateItemSlot, keeping the object alive.
 */
using UnityEngine;
public class DHPetEggSlotCD : MonoBehaviour
{
	public UILabel mCdLabel;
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
                int hour = mEggItem.countDown / (60 * 60);
                int min = (mEggItem.countDown - hour * 60 * 60) / 60;
                // Seconds are dropped, so 3725 shows 01:02, and anything under a minute reads
                // 00:01, so a running countdown never shows zero. Only one-digit parts are padded.
                if (mEggItem.countDown >= 60)
                {
                    string strMin = min.ToString();
                    string strHour = hour.ToString();

                    if (strMin.Length == 1)
                    {
                        strMin = "0" + strMin;
                    }
                    if (strHour.Length == 1)
                    {
                        strHour = "0" + strHour;
                    }
                    mCdLabel.text = strHour + ":" + strMin;
                }
                else
                {
                    mCdLabel.text = "00:01";
                }
            }
            else
            {
                mEggItem.canHatch = true;
                CancelInvoke("UpdateEggCD");
                Messenger.Broadcast<long>("UpdateItemSlot", mEggItem.ser_id);
            }
        }
    }
	
}
