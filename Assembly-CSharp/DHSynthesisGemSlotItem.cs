/*
 * Holds the gem chosen for synthesis. Replace accepts a dragged gem only if it is a gem, below max
 * level and stacked at least four. GenGemSlot then clears the slot, marks the bag item in use,
 * builds its icon, greys the source icon by broadcast and sends a lock request. Reset and
 * DoubleClickHandler undo this by un-greying the icon, clearing the in-use flag and the slot, and
 * broadcasting a text reset.
 */
using UnityEngine;

public class DHSynthesisGemSlotItem : DHUIItemSlot
{
    public int mAmount = 0;

    protected override DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }

    public DHSynthesisGemSlotItem()
    {
        m_lock = true;
        m_eSlotType = SlotType.E_SLOT_TYPE_SYNTHESIS_GEM;
    }

    void OnEnable()
    {
        // Subscribed in OnEnable and removed in OnDisable, so a disabled slot does not react to
        // highlight broadcasts.
        Messenger.AddListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    private void ActiveFgSprite(DHUIItemSlot slot, bool isHilited)
    {
        // Reacts to any broadcast slot that holds a gem, not only this one, and the foreground
        // follows isHilited.
        if (DHBagUtils.IsGem(slot))
        {
            fg.enabled = isHilited;
        }
    }

    public void Reset()
    {
        if (m_IconSet != null)
        {
            // The source icon is un-greyed before Clear, while the item's serial id can still be
            // read.
            Messenger.Broadcast<long, bool>("GreyIconSet", Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            Clear();
            mAmount = 0;
            Messenger.Broadcast("ClearImprAllTexts");
        }
    }

    public void ShowIconSet()
    {
        if (m_IconSet != null)
        {
            m_IconSet.SetActive(true);
        }
    }

    private bool CanMerge(DHUIItemSlot slot)
    {
        if (Item == null)
        {
            return true;
        }
        if (Item.m_bagItem.amount < 99)
        {
            return true;
        }
        return false;
    }

    private void GenGemSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            // Reset runs first so the gem held before is un-greyed and released before the new one
            // takes its place.
            Reset();
            BagItemEx tmpItem = DHMain.playerFunction.BagListFindItemById(slot.Item.m_bagItem.ser_id);
            tmpItem.isInUsed = true;
            CreateIconSetEx(tmpItem, false);
            UpdateAmount();
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, true);
            //请求上架返回前锁定宝石
            DHBagNetworkUtils.PreSynthesisGem(Item.m_bagItem.ser_id);
        }
    }

    public void UpdateAmount()
    {
        if (Item != null)
        {
            mAmount = Item.m_bagItem.amount;
            if (mAmount > 0)
            {
                UpdateAmountText();
            }
            else
            {
                // A count of zero, for example once the stack is used up, empties the slot.
                Reset();
            }
        }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            // Returning false rejects the drop. The checks run in order and only the first failing
            // one shows a popup; a null slot returns true with no change.
            if (IsSameItem(slot))
            {
                return false;
            }
            if (!DHBagUtils.IsGem(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_UNGEM"));
                return false;
            }
            if (DHBagUtils.IsMaxGem(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_GEM_MAX_LV"));
                return false;
            }
            if (slot.GetItemAmount() < 4) // 强制要求宝石个数为4
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_GEM_AMOUNT_NOT_ENOUGH"));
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
            Messenger.Broadcast("ClearImprAllTexts");
            // Unlike Reset, this also refreshes the synthesis button state and leaves mAmount as
            // it was.
            Messenger.Broadcast("UpdateSynthesisGemButtonStatus");
        }
    }
}
