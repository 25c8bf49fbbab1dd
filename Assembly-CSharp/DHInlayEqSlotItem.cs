/*
 * Holds the equipment piece chosen for gem inlay. A drop goes through Replace, which refuses
 * pieces that DHBagUtils.EqCanBeInlayed rejects, then GenEqSlot releases the previous piece, sets
 * mEqType from the part, reloads the item from the player's equip or bag list by serial id, marks
 * it in use, greys its bag icon and broadcasts UpdateInlayGemSlots. Double-click undoes that
 * marking and resets DHInlayWindow.
 */
using UnityEngine;

/// <summary>
/// Slot holding the piece whose gem sockets are edited; mEqType records its broad category.
/// </summary>
public class DHInlayEqSlotItem : DHUIItemSlot
{
    /// <summary>
    /// Holds the source slot's type cast to int, set in GenEqSlot, recording whether the piece came
    /// from the equipped list or the bag.
    /// </summary>
    public int mStorageType = 0;
    public EqType mEqType = EqType.E_TYPE_NONE;

    override protected DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }
    /// <summary>
    /// Listening only while enabled, paired with the removal in OnDisable, keeps a hidden slot from
    /// reacting to highlight broadcasts.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<DHUIItemSlot, bool>("HiliteSlotFg", ActiveFgSprite);
    }

    /// <summary>
    /// Every equipment piece is highlighted or unhighlighted as asked, with no level filtering;
    /// other items are ignored.
    /// </summary>
    void ActiveFgSprite(DHUIItemSlot slot, bool isHilited)
    {
        if (DHBagUtils.IsEquipment(slot))
        {
            fg.enabled = isHilited;
        }
    }

    /// <summary>
    /// Runs only when an icon is shown; it ungreys the old piece in the bag and clears its in-use
    /// flag before the slot is refilled.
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

    private void GenEqSlot(DHUIItemSlot slot)
    {
        if (slot.Item != null)
        {
            this.Reset();
            // Parts not listed keep the category of the previously held piece.
            switch (slot.GetItemPart())
            {
                case Cmd.EquipmentPart.PART_WEAPON:
                    mEqType = EqType.E_TYPE_WEAPON;
                    break;
                case Cmd.EquipmentPart.PART_HAT:
                case Cmd.EquipmentPart.PART_COAT:
                case Cmd.EquipmentPart.PART_TROUSERS:
                case Cmd.EquipmentPart.PART_SHOES:
                    mEqType = EqType.E_TYPE_ARMOR;
                    break;
                case Cmd.EquipmentPart.PART_WING:
                    mEqType = EqType.E_TYPE_WING;
                    break;
                case Cmd.EquipmentPart.PART_NECKLACE:
                case Cmd.EquipmentPart.PART_RING:
                    mEqType = EqType.E_TYPE_JEWELRY;
                    break;
            }

            // The item comes from the player lists by serial id rather than the dragged slot's
            // copy.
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
            mStorageType = (int)slot.m_eSlotType;
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, true);

            // Gem slots rebuild from the newly chosen piece.
            Messenger.Broadcast("UpdateInlayGemSlots");
        }
    }

    public bool hadInlayedGem()
    {
        return false;

    }

    public override bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            // Pieces that cannot take gems are refused with a popup rather than a fading prompt.
            if (!DHBagUtils.EqCanBeInlayed(slot))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_UNEQUIPMENT"));
                return false;
            }

            GenEqSlot(slot);
        }
        // A null slot is ignored but still reports true.
        return true;
    }

    public override void DoubleClickHandler()
    {
        if (!IsEmpty())
        {
            // The old item is released before Clear, because Item is no longer available
            // afterwards.
            Messenger.Broadcast<long, bool>("GreyIconSet", GetItemSerId(), false);
            Item.m_bagItem.isInUsed = false;
            this.Clear();
            DHInlayWindow.Reset();
        }
    }

    /// <summary>
    /// Categories set by GenEqSlot; E_TYPE_NONE stays until a listed part is placed.
    /// </summary>
    public enum EqType
    {
        E_TYPE_NONE = 0,
        E_TYPE_WEAPON = 1,
        E_TYPE_ARMOR = 2,
        E_TYPE_JEWELRY = 3,
        E_TYPE_WING = 4,
        E_TYPE_MAX = 5,
    }
}
