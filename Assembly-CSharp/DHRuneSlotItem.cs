/*
 * Rune slot tagged with a color type that accepts only runes whose part equals its m_part, then
 * requests equipping them. GenEqSlot places a copy of a dragged item's icon here, marks the item
 * in use and greys its source, and Reset undoes this for the item held before. Double-click sends
 * an equip request with index 0 in the character bag window when the bag isn't full.
 */
using UnityEngine;
using Cmd;
public class DHRuneSlotItem : DHUIItemSlot
{
	
	public enum RuneType
	{
		E_TYPE_NONE = 0,
		E_TYPE_RED,
		E_TYPE_BLUE,
		E_TYPE_YELLOW,
		E_TYPE_GREEN,
		E_TYPE_MAX
	}
	
	public int mStorageType;
	public RuneType mRuneType;
	
	protected override DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }
	
	private void Reset()
	{
		// A present icon set means the slot holds an item whose in-use mark and grey source must
		// be released.
		if(m_IconSet != null)
		{
			Messenger.Broadcast<long, bool>("GreyIconSet",Item.m_bagItem.ser_id, false);
			Item.m_bagItem.isInUsed = false; 
			Clear();
		}	
	}
	
	private void GenEqSlot(DHUIItemSlot slot)
	{
		if(slot.Item != null)
		{	
			// The previous item is released first, so its source icon is restored before the new
			// one is greyed.
			Reset();

			BagItemEx temp = null;
			// The item is looked up again by serial id in the list that matches the source slot
			// type.
			if(slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT)
			{
				temp = DHMain.playerFunction.EquipListFindItemById(slot.GetItemSerId());
			}
			else if(slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
			{
				temp = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
			}
			temp.isInUsed = true; 
			CreateIconSetEx(temp, false);
			mStorageType = (int) slot.m_eSlotType;
			Messenger.Broadcast<long, bool>("GreyIconSet",slot.Item.m_bagItem.ser_id,true);
		
			Messenger.Broadcast("UpdateInlayGemSlots");
		}
	}
	
	
	public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
			if (!DHBagUtils.IsRune(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("EQUIP_TIP_UNRUNE"));
                return false;
            }
			
			if(m_part != slot.GetItemPart())
			{
				DHUtils.OpenPopupWindow(Localization.instance.Get("EQUIP_TIP_UNSAME_RUNE"));
					return false;
			}

            DHBagNetworkUtils.EquipItem(null, slot.GetItemPart(), slot.m_slotIndex);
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
