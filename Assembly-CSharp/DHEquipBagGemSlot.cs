/*
 * Gem slot in the bag area of the inlay screen. Dropping a filled socket slot
 * (E_SLOT_TYPE_INLAY_GEM_NEW) on it, or replacing it with one, empties that socket. A double-click
 * copies this slot's gem into the first empty socket. Every path then calls
 * DHEquipmentInlayPanel.PreInlayEq.
 */
using UnityEngine;

class DHEquipBagGemSlot : DHUIItemSlot
{
    protected override DHBaseItem observedItem
    {
        get { return null; }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        // Returning true means the drop was handled even though this bag slot's own content stays
        // unchanged.
        if (null != slot && null != slot.Item && slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INLAY_GEM_NEW)
        {
            // 将宝石从装备宝石槽拖到背包宝石槽 直接扔掉
            slot.Clear();
            DHEquipmentInlayPanel.PreInlayEq();
            return true;
        }
        return false;
    }

    void OnDrop(GameObject go)
    {
        // The drop is acted on only when the slot is unlocked, replaceable and in long-press mode.
        if (!m_lock && !mCannotReplace && null != go)
        {
            if (longPressMode)
            {
                DHUIItemSlot origSlot = (DHUIItemSlot)go.GetComponent("DHUIItemSlot");
                if (null != origSlot && !origSlot.IsEmpty() && origSlot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INLAY_GEM_NEW)
                {
                    // 将宝石从装备宝石槽拖到背包宝石槽 直接扔掉
                    origSlot.Clear();
                    DHEquipmentInlayPanel.PreInlayEq();
                }
            }
        }
    }

    public override void DoubleClickHandler()
    {
        // GetEmptyGemSlot returns null when no inlay panel is active or every socket is filled,
        // and then the double-click does nothing.
        DHEquipInlayGemSlot emptySlot = DHEquipmentInlayPanel.GetEmptyGemSlot();
        if (null != emptySlot)
        {
            emptySlot.CreateIconSetEx(Item.m_bagItem);
            DHEquipmentInlayPanel.PreInlayEq();
        }
    }
}
