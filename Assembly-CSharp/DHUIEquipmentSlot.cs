/*
 * Equipment slot that handles items dropped or long-pressed onto it and double clicks on it,
 * routing each by where the item came from or which bag window is open. Replace branches on the
 * source slot's type. A bag item is equipped over the network when its part matches and it is
 * identified. When the same item comes back from an improvement, inherit, clean-attribute or inlay
 * slot, it is cleared from that slot and this slot's icon is un-greyed. A different item of the
 * same part from the improvement, inherit or clean-attribute slot is equipped in its place.
 * DoubleClickHandler reads the static open-window state: in the character window it unequips, and
 * in the other windows it hands this slot to that window.
 */
using System;
using UnityEngine;
using DHScripts;
using System.Runtime.CompilerServices;
using Cmd;

public class DHUIEquipmentSlot : DHUIItemSlot
{
	protected override DHBaseItem observedItem
	{
		get
		{
			return null;
		}
	}

    /// <summary>
    /// Paths that refuse the drop return false; the final return true is reached by bag drops that
    /// pass the part check, by inherit or clean-attribute drops whose own Replace returns false,
    /// and by slot types not listed here.
    /// </summary>
    public override bool Replace(DHUIItemSlot slot)
    {
        // The source slot's highlight is cleared before any branch, so a refused drop is
        // unhighlighted too.
        Messenger.Broadcast("HiliteSlotFg", slot, false);

		// If the dragged item is from the bag
		if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
		{
            // A part mismatch hides the source slot's foreground and refuses the drop.
            if (slot.Item.m_bagItem.part != this.m_part)
            {
                slot.fg.enabled = false;
                return false;
            }

            if (IsSamePart(slot)) 
            {
                // Unidentified items are never equipped; the player gets a localized popup
                // instead.
                if (!DHBagUtils.ItemIsUnidentified(slot))
                {
                    // Bag drops pass the source slot's own index, while the other branches pass
                    // the item's bag_index.
                    DHBagNetworkUtils.EquipItem(slot, m_part, slot.m_slotIndex);
                }
                else
                {
                    DHUtils.OpenPopupWindow(Localization.GetValue("EQUIP_TIP_UNIDENTIFY"));
                    return false;
                }
			}
		}
		else if (slot.m_eSlotType == SlotType.E_SLOT_TYPE_IMPROVEMENT)
		{
            if(IsSameItem(slot))
            {
                // When the same item is dropped back, it is removed from the improvement slot,
                // this slot's icon is un-greyed and the improvement texts are cleared.
                slot.Clear();
                GreyIconSet(false);
                Messenger.Broadcast("ClearImprAllTexts");
                return true;
            }
            else if (IsSamePart(slot))
            {
                // The level limit is checked on this slot's equipped item before it is swapped.
                if (DHBagUtils.IsMaxImprLv(this))
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_MAX_LV"));
                    return false;
                }

                // Before the swap, the dragged item's icon, found by its server id, is un-greyed
                // wherever it is shown.
                Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
                DHBagNetworkUtils.EquipItem(slot, m_part, slot.Item.m_bagItem.bag_index);
                return true;
            }
            else
            {
                return false;
            }
        }
        else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INHERIT)
        {
            // The cast assumes every slot of this type is a DHInheritSlotItem; any other class
            // would throw InvalidCastException.
            DHInheritSlotItem inheritSlot = (DHInheritSlotItem)slot;
            if (IsSameItem(slot))
            {
                inheritSlot.RemoveInherit(false);
                GreyIconSet(false);
                return true;
            }
            else if (IsSamePart(slot))
            {
                // The equip is sent only when the inherit slot accepts this slot in exchange.
                if (inheritSlot.Replace(this))
                {
                    Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
                    DHBagNetworkUtils.EquipItem(slot, m_part, slot.Item.m_bagItem.bag_index);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_CLEAN_ATTR)
        {
            // Same cast assumption as the inherit branch, for DHCleanAttrSlot.
            DHCleanAttrSlot cleanSlot = (DHCleanAttrSlot)slot;
            if (IsSameItem(slot))
            {
                // The clean slot's own double-click handler is used to take back the item that is
                // already equipped here.
                cleanSlot.DoubleClickHandler();
                GreyIconSet(false);
                return true;
            }
            else if (IsSamePart(slot))
            {
                if (cleanSlot.Replace(this))
                {
                    Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
                    DHBagNetworkUtils.EquipItem(slot, m_part, slot.Item.m_bagItem.bag_index);
                    return true;
                }
            }
            else
            {
                return false;
            }
        }
        else if (slot.m_eSlotType == SlotType.E_SLOT_TYPE_INLAY_EQ)
        {
            if(IsSameItem(slot))
            {
                slot.Clear();
                GreyIconSet(false);
                // After the inlay slot is emptied, the inlay window's static state is reset.
                DHInlayWindow.Reset();
                return true;
            }
            else
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Highlight changes are broadcast only in the four crafting-style windows; in any other window
    /// a long press does nothing here.
    /// </summary>
    public override void LongPressed(DHUIItemSlot slot, bool isHilited)
    {
        if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT ||
           HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_INLAY ||
           HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_INHERIT ||
           HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_CLEAN_ATTR)
        {
            Messenger.Broadcast("HiliteSlotFg", slot, isHilited);
        }
    }

	public int Index
	{
        get { return m_slotIndex; }
        set { m_slotIndex = value; }
	}

    public override void DoubleClickHandler()
    {
        // Empty slots ignore double clicks, so the inner Item checks below always pass.
        if(Item == null)
        {
            return;
        }

		// A locked slot ignores double clicks.
		if (m_lock == false)
		{
            switch (HallWindowMain.m_staBagInWitchWindow)
            {
                case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                {
                    if(Item != null)
                    {
                        // In the character window, unequipping is abandoned when OpenBagIsFullTip
                        // returns true.
                        if(DHBagUtils.OpenBagIsFullTip())
                        {
                            return;
                        }
                    }

                    // A null source with index 0 asks the server to take off whatever is worn in
                    // this item's part.
                    DHBagNetworkUtils.EquipItem(null, Item.m_bagItem.part, 0);
                }
                    break;

                case HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT:
                    DHImprovementWindow.SetImprSlotEx(this);
                    break;

                case HallWindowMain.E_BagWindow.E_BAG_INLAY:
                    DHInlayWindow.ReplaceEqSlotEx(this);
                    break;

                case HallWindowMain.E_BagWindow.E_BAG_INHERIT:
                    if (Item != null)
                    {
                        DHInheritWindow.SetFromOrToSlotEx(this);
                    }
                    break;

                case HallWindowMain.E_BagWindow.E_CLEAN_ATTR:
                    if (Item != null)
                    {
                        // The slot is passed with false as the second argument.
                        DHCleanAttrWindow.SetCleanAttrSlotEx(this, false);
                    }
                    break;

                default:
                    break;
            }
		}
    }
}
