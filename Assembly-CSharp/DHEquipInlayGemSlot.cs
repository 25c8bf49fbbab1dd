/*
 * Equipment socket on the inlay screen. It accepts gems only from bag gem slots
 * (E_SLOT_TYPE_BAG_GEM) and a double-click empties it; each change reruns the inlay preview
 * through GenGemSlots.
 */
using UnityEngine;

class DHEquipInlayGemSlot : DHUIItemSlot
{
    protected override DHBaseItem observedItem
    {
        get { return null; }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        if (null != slot && null != slot.Item && slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG_GEM)
        {
            // The gem is copied in and its amount hidden. The source bag slot is not cleared here.
            CreateIconSetEx(slot.Item.m_bagItem);
            HideAmountLabel(true);
            GenGemSlots();
            return true;
        }
        return false;
    }

    //卸载宝石
    public override void DoubleClickHandler()
    {
        if (Item != null)
        {
            Clear();
            GenGemSlots();
        }
    }

    private void GenGemSlots()
    {
        DHEquipmentInlayPanel.PreInlayEq();
    }
}
