using System;
using UnityEngine;

/// <summary>
/// A slot of the trade window. The player's own slots take items from the bag (GenSlot) and tell
/// the window through DelegateChanged; the other side's slots only show what the notices send.
/// </summary>
public class DHSocialTradeItemSlot : DHUIItemSlot
{
    public Action DelegateChanged;

    protected override DHBaseItem observedItem
    {
        get { return null; }
    }

    public void GenSlot(DHUIItemSlot slot)
    {
        if (slot == null || slot.Item == null || slot.Item.m_bagItem == null)
        {
            return;
        }
        DHBaseItem item = new DHBaseItem();
        item.m_bagItem = slot.Item.m_bagItem;
        item.iconAtlas = slot.Item.iconAtlas;
        item.iconName = slot.Item.iconName;
        item.m_bagPos = slot.Item.m_bagPos;
        Item = item;
        CreateIconSetEx(item.m_bagItem, false);
        Messenger.Broadcast<long, bool>("GreyIconSet", item.m_bagItem.ser_id, true);
        if (DelegateChanged != null)
        {
            DelegateChanged();
        }
    }

    public void Reset()
    {
        if (Item != null && Item.m_bagItem != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", Item.m_bagItem.ser_id, false);
        }
        Clear();
        // Clear leaves the slot's own icon as it was: it goes blank too, so that the next item (the other
        // side's, built without an atlas) takes the icon afresh
        if (icon != null)
        {
            icon.atlas = null;
            icon.enabled = false;
        }
    }

    public override void DoubleClickHandler()
    {
        if (m_lock || Item == null)
        {
            return;
        }
        Reset();
        if (DelegateChanged != null)
        {
            DelegateChanged();
        }
    }
}
