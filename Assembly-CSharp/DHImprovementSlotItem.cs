/*
 * Target slot for the improvement item. Replace accepts a dragged slot only if it holds an
 * equipment item that is identified and not at max improvement level. GenImprSlot then clears any
 * earlier item, marks the new one in use, broadcasts "GreyIconSet" to grey its source icon, and
 * hands the slot to DHImprovementWindow. Double-clicking a filled slot undoes this and broadcasts
 * messages that clear the texts and the difference display.
 */
using UnityEngine;

using Cmd;

public class DHImprovementSlotItem : DHUIItemSlot
{
    public int mStorageType;
    public bool mIsMaxLv;

    //force reset field
    protected override DHBaseItem observedItem
    {
        // Always null, so this slot never tracks a backing item through the base class.
        get
        {
            return null;
        }
    }


    /// <summary>
    /// "HiliteSlotFg" is handled only while the slot is enabled.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<DHUIItemSlot, bool>("HiliteSlotFg", new Callback<DHUIItemSlot, bool>(ActiveFgSprite));
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DHUIItemSlot, bool>("HiliteSlotFg", new Callback<DHUIItemSlot, bool>(ActiveFgSprite));
    }

    // 激活装备框底色
    void ActiveFgSprite(DHUIItemSlot slot, bool isHilited)
    {
        // The foreground is toggled only when the highlighted slot holds equipment.
        if (DHBagUtils.IsEquipment(slot))
        {
            this.fg.enabled = isHilited;
        }
    }


    /// <summary>
    /// Releases the current item, if there is one: it un-greys the source icon, clears the in-use
    /// mark and empties the slot.
    /// </summary>
    void Reset()
    {
        mIsMaxLv = false;

        if (this.m_IconSet != null)
        {
            Messenger.Broadcast<long,bool>("GreyIconSet", this.Item.m_bagItem.ser_id, false);
            this.Item.m_bagItem.isInUsed = false;
            this.Clear();
        }
    }

    /// <summary>
    /// Slots without an item are ignored before Reset, so an empty drop keeps the current item.
    /// </summary>
    void GenImprSlot(DHUIItemSlot slot)
    {
        if(slot.Item == null)
        {
            return;
        }

        Reset();

        BagItemEx clickItemEx = null;
        // The item is looked up by server id in the equipment list or the bag list, depending on
        // where the dragged slot lives.
        if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT)
        {
            clickItemEx = DHMain.playerFunction.EquipListFindItemById(slot.GetItemSerId());
        }
        else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
        {
            clickItemEx = DHMain.playerFunction.BagListFindItemById(slot.GetItemSerId());
        }

        clickItemEx.isInUsed = true;
        CreateIconSetEx(clickItemEx, false);
        // The source slot type is kept as an int for later use.
        mStorageType = (int)slot.m_eSlotType;

        Messenger.Broadcast<long,bool>("GreyIconSet", slot.GetItemSerId(), true);



        // Runs after the slot is filled and the icon is greyed, so the window sees the new item.
        DHImprovementWindow.PreImprItemEx(slot);
    }


    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            // Dropping the same item again is refused without any popup.
            if (this.IsSameItem(slot))
            {
                return false;
            }

            if (!DHBagUtils.IsEquipment(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_UNEQUIPMENT"));
                return false;
            }

            if (DHBagUtils.ItemIsUnidentified(slot.Item.m_bagItem.attr))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_UNIDENTIFY_ITEM"));
                return false;
            }

            if (DHBagUtils.IsMaxImprLv(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_MAX_LV"));
                return false;
            }

            GenImprSlot(slot);
        }
        // A null slot is also reported as accepted.
        return true;
    }


    public override void DoubleClickHandler()
    {
        if (!this.IsEmpty())
        {
            // The sequence mirrors GenImprSlot in reverse: the icon is un-greyed and released,
            // then messages clear the texts and hide the difference display.
            Messenger.Broadcast<long,bool>("GreyIconSet", GetItemSerId(), false);
            this.Item.m_bagItem.isInUsed = false;
            Clear();
            Messenger.Broadcast("ClearImprAllTexts");
            Messenger.Broadcast<BagItemEx, bool>("ShowImpredDiff", null, false);
        }
    }
}
