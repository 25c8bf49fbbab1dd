/*
 * Implements one slot of the inherit window, acting as the source when mInheritFrom is true and as
 * the target otherwise. Replace checks a dropped slot against the window's other slot. When the
 * drop is accepted, GenImprSlot reloads the item by serial id from the equipment or bag list,
 * marks it in use, shows its icon, greys the original and asks DHInheritWindow for a preview.
 * Refresh repeats that reload for the item already held, and RemoveInherit and DoubleClickHandler
 * empty the slot and hand control back to the window's ClearSlot. Highlight broadcasts are handled
 * only while the slot is enabled.
 */
using UnityEngine;


public class DHInheritSlotItem : DHUIItemSlot
{
    /// <summary>
    /// Storage type of the held item: the dragged slot's type cast to int, compared against
    /// DHPlayer.ItemStorageType in Refresh and passed with the window's network requests.
    /// </summary>
    public int mStorageType = 0;

    public bool mIsMaxLv = false;

    /// <summary>
    /// Picks the acceptance and highlight rules, and whether previews and clears go through the
    /// source or the target path of DHInheritWindow.
    /// </summary>
    public bool mInheritFrom = true;

    override protected DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }
    void OnEnable()
    {
        Messenger.AddListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    /// <summary>
    /// Only equipment slots are considered. Turning a highlight on is skipped when the item could
    /// not go here: the source needs strength_lv above 0 and the target needs 0 or less, while
    /// turning it off always applies. Example: a strength_lv 2 item lights the source slot but not
    /// the target.
    /// </summary>
    void ActiveFgSprite(DHUIItemSlot slot, bool isHilited)
    {
        if (DHBagUtils.IsEquipment(slot))
        {
            if (isHilited)
            {
                if (mInheritFrom)
                {
                    if (slot.Item.m_bagItem.strength_lv <= 0)
                    {//if equipment is not strengthened, do not hilite
                        return;
                    }
                }
                else//to
                {
                    if (slot.Item.m_bagItem.strength_lv > 0)
                    {//if equipment is already strengthened, do not hilite
                        return;
                    }
                }
            }

            fg.enabled = isHilited;
        }
    }

    /// <summary>
    /// Does nothing when there is no icon set; otherwise it releases the held item's greying and
    /// in-use flag before the slot is cleared, so refilling never leaves the old item reserved.
    /// </summary>
    private void Reset()
    {
        mIsMaxLv = false;
        if (m_IconSet != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", this.Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            this.Clear();
        }

    }

    /// <summary>
    /// With onlyRemove true the window is not notified; ClearSlot uses this when it empties the
    /// target itself, so ClearSlot is not entered again.
    /// </summary>
    public void RemoveInherit(bool onlyRemove = false)
    {
        Messenger.Broadcast<long, bool>("GreyIconSet", this.GetItemSerId(), false);
        this.Clear();
        if (!onlyRemove)
        {
            DHInheritWindow.Self.ClearSlot(mInheritFrom);
        }
    }

    /// <summary>
    /// Precondition: the dragged slot is an equipment or bag slot, since the item is looked up in
    /// the matching list by serial id.
    /// </summary>
    private void GenImprSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            // The previous item is released first, before the new one is marked in use.
            this.Reset();
            BagItemEx bagItem = null;
            if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT)
            {
                bagItem = DHMain.playerFunction.EquipListFindItemById(slot.GetItemSerId());
            }
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
            {
                bagItem = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
            }
            bagItem.isInUsed = true;
            this.CreateIconSetEx(bagItem);
            // Stored so Refresh can look the item up in the same list later.
            mStorageType = (int)slot.m_eSlotType;
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.GetItemSerId(), true);
            if (mInheritFrom)
            {
                DHInheritWindow.PreFromItemEx(slot);
            }
            else
            {
                DHInheritWindow.PreToItemEx(slot);
            }
        }
    }

    public void Refresh()
    {
        if (!this.IsEmpty())
        {
            // The id is captured before Reset, which clears the slot.
            long serId = this.GetItemSerId();
            this.Reset();
            BagItemEx bagItem = null;
            if (this.mStorageType == (int)DHPlayer.ItemStorageType.EQ)
            {
                Debug.Log("[Refresh] EQ this.GetItemSerId() = " + serId);
                bagItem = DHMain.playerFunction.EquipListFindItemById(serId);
            }
            else if (this.mStorageType == (int)DHPlayer.ItemStorageType.BAG)
            {
                Debug.Log("[Refresh] BAG this.GetItemSerId() = " + serId);
                bagItem = DHMain.playerFunction.BagListFindItemById(serId);
            }
            bagItem.isInUsed = true;
            this.CreateIconSetEx(bagItem);
            // The id is read back from the icon set just created.
            Messenger.Broadcast<long, bool>("GreyIconSet", this.GetItemSerId(), true);
            if (mInheritFrom)
            {
                DHInheritWindow.PreFromItemEx(this);
            }
            else
            {
                DHInheritWindow.PreToItemEx(this);
            }
        }
    }

    /// <summary>
    /// Returns false when the drop is rejected (after a prompt where a rule fails) or holds the
    /// same item. Returns true on success and also when slot is null or another inherit slot, where
    /// nothing changes; the window clears its price display on every true result.
    /// </summary>
    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null && slot.m_eSlotType != DHUIItemSlot.SlotType.E_SLOT_TYPE_INHERIT)
        {
            if (IsSameItem(slot))
            {
                return false;
            }

            if (!DHBagUtils.IsEquipment(slot))
            {
                DHNewPrompt.AddPrompt(Localization.instance.Get("IMPR_TIP_UNEQUIPMENT"));
                return false;
            }

            if (DHBagUtils.ItemIsUnidentified(slot.Item.m_bagItem.attr))
            {
                DHNewPrompt.AddPrompt(Localization.instance.Get("IMPR_TIP_UNIDENTIFY_ITEM"));
                return false;
            }

            if (mInheritFrom)
            {
                // The source must already be strengthened; an item with strength_lv 0 gets prompt
                // "146" and is refused.
                if (slot.Item.m_bagItem.strength_lv <= 0)
                {
                    DHNewPrompt.AddPrompt(Localization.instance.Get("146"));
                    return false;
                }

                // If the target is filled, part and professionLimit must match it.
                if (!DHInheritWindow.Self.toSlot.IsEmpty())
                {
                    if (DHInheritWindow.Self.toSlot.Item.m_bagItem.part != slot.Item.m_bagItem.part
                        || DHInheritWindow.Self.toSlot.Item.m_bagItem.professionLimit != slot.Item.m_bagItem.professionLimit)
                    {
                        DHNewPrompt.AddPrompt(Localization.instance.Get("147"));
                        return false;
                    }
                }
            }
            else//to
            {
                if (slot.Item.m_bagItem.strength_lv > 0)
                {
                    DHNewPrompt.AddPrompt(Localization.instance.Get("147"));
                    return false;
                }

                // A target is accepted only once a source is in place.
                if (DHInheritWindow.Self.fromSlot.IsEmpty())
                {
                    DHNewPrompt.AddPrompt(Localization.instance.Get("INHERIT_ERROR_NOT_EXIST_FROM"));
                    return false;
                }

                if (!DHInheritWindow.Self.fromSlot.IsEmpty())
                {
                    if (DHInheritWindow.Self.fromSlot.Item.m_bagItem.part != slot.Item.m_bagItem.part
                        || DHInheritWindow.Self.fromSlot.Item.m_bagItem.professionLimit != slot.Item.m_bagItem.professionLimit)
                    {
                        DHNewPrompt.AddPrompt(Localization.instance.Get("147"));
                        return false;
                    }
                }
            }

            GenImprSlot(slot);

        }
        return true;
    }

    public override void DoubleClickHandler()
    {
        if (!IsEmpty())
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", GetItemSerId(), false);
            Item.m_bagItem.isInUsed = false;
            this.Clear();
            // Self may be null when the window is gone; the slot is still cleared.
            if (DHInheritWindow.Self != null)
            {
                DHInheritWindow.Self.ClearSlot(mInheritFrom);
            }
        }
    }

}
