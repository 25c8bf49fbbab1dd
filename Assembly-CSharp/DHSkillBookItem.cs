/*
 * Shows the skill book a skill needs, as an icon and an owned/needed count, or clears both when no
 * book is given.
 */
using UnityEngine;

public class DHSkillBookItem : MonoBehaviour {
    public DHUIBagSlot m_slot;
    public UILabel m_ownAndNeed;

    public void setInfo(Cmd.BagItem pInfo) {
        if (pInfo != null)
        {
            int nTotalNum = 0;
            int nNeedNum = 0;

            nTotalNum = int.Parse(string.Format("{0}", DHBagUtils.GetItemTotalInBag(pInfo.part, pInfo.iconId)));
            nNeedNum = pInfo.amount;

            m_slot.gameObject.SetActive(true);
            m_slot.CreateIconSetEx(new BagItemEx(pInfo), true);
   
            // The owned count turns red when it is short. For example, owning 2 of 5 needed shows
            // "[FF0000]2[-]/5", and owning 5 or more shows plain text.
            if(nTotalNum < nNeedNum)
            {
                m_ownAndNeed.text = string.Format("[FF0000]{0}[-]/{1}", DHBagUtils.GetItemTotalInBag(pInfo.part, pInfo.iconId), pInfo.amount);
            }
            else
            {
                m_ownAndNeed.text = string.Format("{0}/{1}", DHBagUtils.GetItemTotalInBag(pInfo.part, pInfo.iconId), pInfo.amount);
            }

        }
        else
        {
            m_slot.gameObject.SetActive(false);
            m_ownAndNeed.text = string.Empty;
        }
    }
}
