/*
 * Equipment slot that takes only pets. A dropped pet sends an equip request for this slot's part
 * from the source slot's index, and any other item gets a popup and is refused, though a null slot
 * returns true. Double-clicking a filled slot in the character bag window sends an equip request
 * with index 0 unless OpenBagIsFullTip reports true.
 */
using UnityEngine;

public class DHPetSlotItem : DHUIItemSlot
{	
	protected override DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (!DHBagUtils.IsPet(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("EQUIP_TIP_UNPET"));
                return false;
            }

            DHBagNetworkUtils.EquipItem(null, m_part, slot.m_slotIndex);
        }
        return true;
    }

    public override void DoubleClickHandler()
    {
        if (!IsEmpty())
        {
            HallWindowMain.E_BagWindow bagWindow = HallWindowMain.m_staBagInWitchWindow;
            switch (bagWindow)
            {
                case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                    {
                        if (!DHBagUtils.OpenBagIsFullTip())
                        {
                            DHBagNetworkUtils.EquipItem(null, Item.m_bagItem.part, 0);
                        }
                    }
                    break;
            }

        }
    }

}
