/*
 * Implements one gem socket of the inlay window. Replace accepts a bag gem when the socket holds
 * no item with serial id 0 and DHInlayWindow reports enough gems. GenGemSlot then reserves and
 * greys the bag item, shows it, broadcasts the socket's attributes and reruns the inlay preview.
 * DoubleClickHandler undoes this for sockets holding a positive id, and other slot types dropped
 * here are accepted without change.
 */
using UnityEngine;

public class DHInlayGemSlotItem : DHUIItemSlot
{
    override protected DHBaseItem observedItem
    { 
        get 
        { 
            return null; 
        } 
    }

    /// <summary>
    /// Releases the held item's greying and in-use flag before refilling; the step is skipped when
    /// there is no icon set.
    /// </summary>
    void Reset()
    {
        if (m_IconSet != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", this.Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            this.Clear();
        }
    }

    private void GenGemSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            this.Reset();
            BagItemEx bagItem = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
            bagItem.isInUsed = true;
            this.CreateIconSetEx(bagItem);
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, true);
            Messenger.Broadcast<BagItemEx, int>("UpdateInlayGemSocketAttr", Item.m_bagItem, m_slotIndex);
            DHInlayWindow.PreInlayEqEx();
        }
    }

    /// <summary>
    /// Fills the socket from an item directly; an id of 0 also sets m_lock.
    /// </summary>
    private void GenGemSlot(BagItemEx bagItem)
    {
        if (bagItem != null)
        {
            this.Reset();
            if (bagItem.ser_id == 0) // 空的插槽
            {
                m_lock = true;
            }
            this.CreateIconSetEx(bagItem);
        }
    }

    /// <summary>
    /// True when the held item's ser_id is 0, the case GenGemSlot(BagItemEx) locks; Replace refuses
    /// drops onto such a socket.
    /// </summary>
    private bool HadInlayGem()
    {
        if (Item != null && Item.m_bagItem.ser_id == 0)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Shows the in-use sprite at 80 by 80 using round_mask; nothing happens without an icon set.
    /// </summary>
    public void GreyIconSet()
    {
        DHBagItemIconSet iconSet = GetIconSetCS();
        if (iconSet != null)
        {
            iconSet.m_inUsedSprite.gameObject.SetActive(true);
            iconSet.m_inUsedSprite.transform.localScale = new Vector3(80, 80, 1);
            iconSet.m_inUsedSprite.spriteName = "round_mask";
           
        }
    }


    /// <summary>
    /// True for an empty socket or a positive id; a socket holding id 0 returns false.
    /// </summary>
    public bool CanInlayGem()
    {
        if (IsEmpty() || GetItemSerId() > 0)
        {
            return true;
        }

        return false;
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (slot.m_eSlotType == SlotType.E_SLOT_TYPE_BAG)
            {
                if (!DHBagUtils.IsGem(slot))
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_UNGEM"));
                    return false;
                }

                if (HadInlayGem())
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_HAD_INLAY_GEM_SOCKET"));
                    return false;
                }

                if (!DHInlayWindow.IsGemAmountEnough(slot))
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_GEM_NOT_ENOUGH"));
                    return false;
                }
                GenGemSlot(slot);
            }
        }
        return true;
    }

    public override void DoubleClickHandler()
    {

        if (!IsEmpty() && GetItemSerId() > 0)
        {
            // The bag item stays greyed and reserved when IsSameGemInOtherSlotEx reports true; the
            // socket is cleared either way.
            if (!DHInlayWindow.IsSameGemInOtherSlotEx(this))
            {
                Messenger.Broadcast<long, bool>("GreyIconSet", GetItemSerId(), false);
                Item.m_bagItem.isInUsed = false;
            }
            this.Clear();
            // A null item tells listeners that the socket at m_slotIndex is now empty.
            Messenger.Broadcast<BagItemEx, int>("UpdateInlayGemSocketAttr", null, m_slotIndex);
            DHInlayWindow.PreInlayEqEx();
         
        }
    }

}
