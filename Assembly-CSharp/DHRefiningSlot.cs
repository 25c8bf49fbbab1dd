/*
 * Puts a bag item into a refining slot and takes it out again. Replace and CustomReplace differ
 * only in whether PreRefiningItemEx is called afterwards. A double-click undoes Put's steps in
 * reverse and then always calls PreRefiningItemEx.
 */
using UnityEngine;

/// <summary>
/// A slot of the refining (smelting) window: it takes an item from the bag, greys the bag icon and
/// asks the window for a new price.
/// </summary>
public class DHRefiningSlot : DHUIItemSlot
{
    protected override DHBaseItem observedItem
    {
        get { return null; }
    }

    public override bool Replace(DHUIItemSlot slot)
    {
        return Put(slot, false);
    }

    public bool CustomReplace(DHUIItemSlot slot)
    {
        return Put(slot, true);
    }

    private bool Put(DHUIItemSlot slot, bool ignorePreItem)
    {
        if (slot == null)
        {
            // A null source counts as success, although nothing changes.
            return true;
        }
        // Rejects an empty source slot, the same item, or an item the refining window already
        // holds.
        if (slot.Item == null || IsSameItem(slot) || DHRefiningWindow.ItemIsExistEx(slot))
        {
            return false;
        }
        BagItemEx bagItem = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
        if (bagItem == null)
        {
            return false;
        }
        bagItem.isInUsed = true;
        CreateIconSetEx(bagItem, false);
        Messenger.Broadcast<long, bool>("GreyIconSet", bagItem.ser_id, true);
        // With CustomReplace this is skipped, so the caller must trigger the repricing itself.
        if (!ignorePreItem)
        {
            DHRefiningWindow.PreRefiningItemEx();
        }
        return true;
    }

    public override void DoubleClickHandler()
    {
        if (Item != null && Item.m_bagItem != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            Clear();
            DHRefiningWindow.PreRefiningItemEx();
        }
    }
}
