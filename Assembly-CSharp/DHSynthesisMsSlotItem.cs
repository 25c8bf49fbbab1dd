/*
 * Holds the magic stone for equipment synthesis. Replace accepts only a bag slot, and only after a
 * plan exists and the stone matches it. GenGemSlot then marks the bag item in use, builds the
 * icon, shows the count as "n/1" and greys the source icon. Reset and DoubleClickHandler release
 * the item and un-grey its source.
 */
using UnityEngine;

public class DHSynthesisMsSlotItem : DHUIItemSlot
{
    public int mAmount = 0;

    protected override DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }

    public void Reset()
    {
        if (m_IconSet != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            Clear();
            mAmount = 0;
        }
    }

    public void GenGemSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            Reset();
            BagItemEx tmpItem = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
            tmpItem.isInUsed = true;
            CreateIconSetEx(tmpItem, false);
            // The count is shown against one required, so a stack of 3 reads "3/1".
            SetAmountLabelText(string.Format("{0}/1", tmpItem.amount));
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, true);
        }
    }

    /// <summary>
    /// Overload for a bag item passed in directly; unlike the slot overload, it sets no in-use flag
    /// and sends no grey-out broadcast.
    /// </summary>
    public void GenGemSlot(BagItemEx bagItem)
    {
        Reset();
        CreateIconSetEx(bagItem, false);
        SetAmountLabelText(string.Format("{0}/1", bagItem.amount));
    }

    public void UpdateAmount()
    {
        if (Item != null)
        {
            mAmount = Item.m_bagItem.amount;
            if (mAmount > 0)
            {
                SetAmountLabelText(string.Format("{0}/1", Item.m_bagItem.amount));
            }
            else
            {
                Reset();
            }
        }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            // Only items dragged from the bag are taken. The plan and match checks come before the
            // magic-stone check, so a non-stone is reported by whichever check fails first.
            if (IsSameItem(slot) || slot.m_eSlotType != SlotType.E_SLOT_TYPE_BAG)
            {
                return false;
            }
            if (!DHSynthesisEquipmentPanel.PlanIsExistEx())
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_HINTS_ADD_PLAN_FIRST"));
                return false;
            }
            if (!DHSynthesisEquipmentPanel.MagicStoneIsMatchEx(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_HINTS_MAGIC_STONE_NOT_MATCH"));
                return false;
            }
            if (!DHBagUtils.IsMagicStone(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_HINTS_NOT_MAGIC_STONE"));
                return false;
            }
            GenGemSlot(slot);
        }
        return true;
    }

    public override void DoubleClickHandler()
    {
        if (!IsEmpty())
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", GetItemSerId(), false);
            Item.m_bagItem.isInUsed = false;
            Clear();
        }
    }
}
