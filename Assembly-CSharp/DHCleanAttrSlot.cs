/*
 * Slot that holds the item chosen for cleaning. Replace and CustomReplace accept a different,
 * cleanable item; they differ only in the flag passed to IsCanCleanAttr. GenSlot then looks the
 * item up in the equipment or bag list and marks it in use. It also creates the icon, greys the
 * item in the bag through the GreyIconSet message and calls DHCleanAttrWindow.PreCleanAttrItemEx.
 * Reset and a double click undo the marking. While enabled, the slot follows the HiliteSlotFg
 * message.
 */
using UnityEngine;

public class DHCleanAttrSlot : DHUIItemSlot
{
    #region Field And Layout
    public int mStorageType;

    /// <summary>
    /// Always null for this slot type.
    /// </summary>
    protected override DHBaseItem observedItem //获取正在观察的物品
    {
        get
        {
            return null;
        }
    }
    #endregion

    #region Method
    void OnEnable()
    {
        Messenger.AddListener< DHUIItemSlot, bool >("HiliteSlotFg", new Callback< DHUIItemSlot, bool >(ActiveFgSprite));   
    }
    void OnDisable()
    {
        // A new Callback on the same method compares equal to the one added in OnEnable, so the
        // listener is removed.
        Messenger.RemoveListener< DHUIItemSlot, bool >("HiliteSlotFg", new Callback< DHUIItemSlot, bool >(ActiveFgSprite));  
    }

    void ActiveFgSprite(DHUIItemSlot slot, bool isHilited)
    {
        // The foreground sprite follows the highlight only when the broadcast slot holds
        // equipment.
        if (DHBagUtils.IsEquipment(slot))
        {
            fg.enabled = isHilited;
        }
    }

    // 重置槽位
    void Reset()
    {
        // Runs only when an icon set exists. It ungreys and releases the previous item before a
        // new one takes its place.
        if (m_IconSet != null)
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", Item.m_bagItem.ser_id, false);
            Item.m_bagItem.isInUsed = false;
            Clear();
        }
    }

    void GenSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            Reset();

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

            CreateIconSetEx(bagItem, false);
            // Records whether the item came from equipment or the bag, as the enum's integer
            // value.
            mStorageType = (int)slot.m_eSlotType;

            //把该背包中的相应装备置灰
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.GetItemSerId(), true);

            //判断该装备能否被洗练
            DHCleanAttrWindow.PreCleanAttrItemEx();
        }
    }

    // 重载父类
    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (IsSameItem(slot) ||
                !DHBagUtils.IsCanCleanAttr(slot, true))
            {
                return false;
            }

            GenSlot(slot);
        }

        // A null slot leaves the slot unchanged and still reports true.
        return true;
    }

    public bool CustomReplace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (IsSameItem(slot) || 
                !DHBagUtils.IsCanCleanAttr(slot, false))
            {
                return false;
            }

            GenSlot(slot);
        }

        return true;
    }

    // 双击清空该槽位
    public override void DoubleClickHandler()
    {
        if (!IsEmpty())
        {
            // Ungreys and releases the item, empties the slot and tells listeners to clear their
            // texts.
            Messenger.Broadcast<long, bool>("GreyIconSet", GetItemSerId(), false);
            Item.m_bagItem.isInUsed = false;
            Clear();
            Messenger.Broadcast("ClearImprAllTexts");
        }
    }
    #endregion
}
