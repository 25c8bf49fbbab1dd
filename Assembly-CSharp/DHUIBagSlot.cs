/*
 * Handles one inventory bag cell in the hall UI: what happens when another slot's item is dropped
 * onto it, and what a double-click on it does. Replace branches on the source slot's m_eSlotType.
 * Bag and storage drops become swap requests through DHBagNetworkUtils, and trade and stall drops
 * run their own checks. Crafting-panel drops go to a private ReplaceBy helper, and any other type
 * ends in an equip request through this cell. The helpers share one order: validate this cell's
 * item, undo the panel placement when the same item comes back, and otherwise update the panel
 * slot and send the swap or equip request. DoubleClickHandler picks its action from the static
 * HallWindowMain.m_staBagInWitchWindow.
 */
using System;
using Cmd;
using UnityEngine;
using Behave.Runtime;
using Behave.Editor;
using DHScripts;

/// <summary>
/// Declares no fields of its own; the item, visibility flag, slot type and slot index it uses are
/// inherited, and Index below exposes the inherited index.
/// </summary>
public class DHUIBagSlot : DHUIItemSlot
{
    public DHUIBagSlot()
        : base()
    {

    }

    /// <summary>
    /// Overridden to return null whatever the cell holds; the code in this class reads Item
    /// instead.
    /// </summary>
    override protected DHBaseItem observedItem
    {
        get { return null; }
    }

    /// <summary>
    /// Allows the move when the cell is empty or its item's part is 8 or below. For example, part 3
    /// gives true and part 12 gives false. The 8 matches the upper bound of the equipment-slot
    /// guard in Replace.
    /// </summary>
    bool CanReplaceBySynthesisSlot(DHUIItemSlot slot)
    {
        if (Item != null && Item.m_bagItem.part > 8)
        {
            return false;
        }
        return true;
    }


    // 交换slot内容.必须是同种类的slot replace时，调用此方法slot为目标slot this 为发起slot
    public override bool Replace(DHUIItemSlot slot)
    {
        // A null slot skips every branch and reaches the final return true. The requests below
        // take slot as the source (its index and ser_id fill the from fields) and this cell as the
        // destination.
        if (slot != null)
        {
            // 背景框不相等, 交换
            bool inv = isInvisible;
            isInvisible = slot.isInvisible;
            if (slot.m_eSlotType != DHUIItemSlot.SlotType.E_SLOT_TYPE_TRADE)
                slot.isInvisible = inv;

            if (mItem != null)
            {
                // Guard for drops from an equipment slot whose part is 1 to 8. If that part
                // differs from the part of the item this cell holds, the drop is refused and the
                // source foreground is turned off. Example: equipment slot part 2 onto a bag item
                // with part 5 returns false. A slot part of 0, or an empty cell, skips the guard.
                if (slot.m_part > 0 && slot.m_part <= 8 && slot.m_part != mItem.m_bagItem.part && slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT)
                {
                    slot.fg.enabled = false;
                    return false;
                }
            }

            // Clears the highlight that LongPressed put on the source slot before any branch runs,
            // including branches that later return false.
            Messenger.Broadcast<DHUIItemSlot, bool>("HiliteSlotFg", slot, false);

            // All ids and indices start at 0. send_to_id stays 0 when this cell is empty, and that
            // 0 is what the request carries for an empty destination.
            int send_source_type = 0;
            int send_target_type = 0;
            long send_from_id = 0;
            long send_to_id = 0;
            int send_from_index = 0;
            int send_to_index = 0;

            // bag
            if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
            {
                // Bag to bag: the source cell's own index and item go out as from, and this cell's
                // index and item, if any, go out as to, in one SwapItemInBag call.
                send_from_index = slot.m_slotIndex;
                send_to_index = m_slotIndex;
                send_from_id = slot.Item.m_bagItem.ser_id;
                if (Item != null && Item.m_bagItem != null)
                {
                    send_to_id = Item.m_bagItem.ser_id;
                }
                // do swap
                DHBagNetworkUtils.SwapItemInBag(send_from_id, send_from_index, send_to_id, send_to_index);
            }
            // storage
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_STORAGE)
            {
                send_from_index = slot.m_slotIndex;
                send_to_index = m_slotIndex;
                send_from_id = slot.Item.m_bagItem.ser_id;
                if (Item != null && Item.m_bagItem != null)
                {
                    send_to_id = Item.m_bagItem.ser_id;
                }
                // Type codes are 2 for the storage source and 1 for this bag cell. The storage
                // case of DoubleClickHandler sends the same codes the other way round: 1 from a
                // bag cell, 2 into storage.
                send_source_type = 2;
                send_target_type = 1;
                // do swap
                DHBagNetworkUtils.SwapStorageBagItem(send_source_type, send_from_id, send_from_index, send_target_type, send_to_id, send_to_index);
            }
            // store
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_STORE)
            {
                // Dropping a store item onto the bag runs the store slot's own double-click
                // handling instead of sending a swap request.
                slot.DoubleClickHandler();
            }
            // trade
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_TRADE)
            {
                // Direct cast, so a slot typed E_SLOT_TYPE_TRADE that is not a
                // DHSocialTradeItemSlot throws InvalidCastException.
                DHSocialTradeItemSlot ts = (DHSocialTradeItemSlot)slot;
                // The swap path runs when this cell is empty or holds an item other than the trade
                // slot's. Dragging the trade item back onto the bag cell it came from goes to the
                // else branch.
                if (Item == null || Item.m_bagItem == null || slot.Item.m_bagItem.ser_id != Item.m_bagItem.ser_id)
                {
                    Cmd.HallStorageBagSwapItem cmd = new Cmd.HallStorageBagSwapItem();
                    // The source index is the trade item's bag_index, its position in the bag, not
                    // the trade slot's index. Both type codes are 1, so the request moves the item
                    // between two bag positions.
                    send_from_index = ts.Item.m_bagItem.bag_index;
                    send_to_index = m_slotIndex;
                    send_from_id = ts.Item.m_bagItem.ser_id;
                    if (Item != null && Item.m_bagItem != null)
                    {
                        // When this cell's item has is_boe of 1 or more, the exchange is refused
                        // with the text under key 289 before any request is sent.
                        if (Item.m_bagItem.is_boe >= 1)
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("289"));
                            return false;
                        }
                        send_to_id = Item.m_bagItem.ser_id;
                    }

                    send_source_type = 1;
                    send_target_type = 1;
                    DHBagNetworkUtils.SwapStorageBagItem(send_source_type, send_from_id, send_from_index, send_target_type, send_to_id, send_to_index);

                    // The trade slot is reset in both cases. When this cell held an item the trade
                    // window does not already contain, that item then takes the freed trade slot
                    // and gets its icon built, so the drop works as an exchange.
                    if (Item == null || Item.m_bagItem == null)
                    {
                        ts.Reset();
                    }
                    else
                    {
                        ts.Reset();
                        bool hasTrade = DHSocialTradeWindowCtr.shared().checkIfContainBagItem(Item.m_bagItem.ser_id);
                        if (!hasTrade)
                        {
                            ts.Item = Item;
                            ts.CreateIconSet();
                        }
                    }
                }
                else
                {
                    // The same item came back. This undoes what the trade case of
                    // DoubleClickHandler did (set isInvisible and destroyed the icon): the cell is
                    // shown again and its icon rebuilt, then the trade slot is emptied. No request
                    // is sent.
                    isInvisible = false;
                    CreateIconSet();
                    ts.Reset();
                }
            }

            // synthesis_eq
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_SYNTHESIS_EQ)
            {
                // Each ReplaceBy helper returns a bool, but Replace does not read it and returns
                // true after any of them.
                ReplaceBySynthesisEqSlot(slot);
            }

            // synthesis_gem
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_SYNTHESIS_GEM)
            {
                ReplaceBySynthesisGemSlot(slot);
            }

            // improvement
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_IMPROVEMENT)
            {
                ReplaceByImprSlot(slot);
            }

            // inlay_eq
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INLAY_EQ)
            {
                ReplaceByInlayEqSlot(slot);
            }

            // inlay_gem
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INLAY_GEM)
            {
                ReplaceByInlayGemSlot(slot);
            }
            //salvage
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_SALVAGE)
            {
                ReplaceBySalvageSlot(slot);
            }
            //inherit
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_INHERIT)
            {
                ReplaceByInheritSlot(slot);
            }
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_REFINING)
            {
                ReplaceByRefiningSlot(slot);
            }
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_CLEAN_ATTR)
            {
                ReplaceByCleanAttrSlot(slot);
            }
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_SYNTHESIS_MS)
            {
                ReplaceByMagicStoneSlot(slot);
            }
            //stall
            else if (slot.m_eSlotType == DHUIItemSlot.SlotType.E_SLOT_TYPE_STALL)
            {
                // Direct cast as in the trade branch. A stall slot not marked isPlayerUsed opens
                // the buy confirmation for that stall slot; otherwise the listing checks below
                // run.
                DHSocialStallItemSlot sSlot = (DHSocialStallItemSlot)slot;
                if (!sSlot.isPlayerUsed)
                {
                    DHStallWindowController.instance.OpenBuyItemConfimWindow(sSlot);
                }
                else
                {
                    // When this bag slot already holds an item, the checks run on this slot's
                    // item, which is the one that would be offered on the stall.
                    if (Item != null && Item.m_bagItem != null)
                    {
                        // Checks run in this order, and the first failure shows its hint and
                        // refuses the drop: is_boe, bound item, socketed gems, strengthened
                        // equipment, then CanOnStall. Only after all pass does the add-item window
                        // open with both this cell and the stall slot.
                        if (Item.m_bagItem.is_boe >= 1)
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("289"));
                            return false;
                        }
                        if (DHBagUtils.ItemIsBound(this))
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_2"));
                            return false;
                        }
                        if (DHBagUtils.EquipmentHasGem(this))
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_3"));
                            return false;
                        }
                        if (DHBagUtils.IsEquipment(this) && Item.m_bagItem.strength_lv > 0)
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_6"));
                            return false;
                        }
                        if (!DHBagUtils.CanOnStall(this))
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_4"));
                            return false;
                        }
                        DHStallWindowController.instance.OpenStallAddItemWindow(this, slot);
                    }
                    else
                    {
                        // When this cell is empty, a StallSwap is sent directly, with no checks or
                        // add-item window. targetId is 0 because the cell holds nothing, and
                        // targetIndex is this cell's index.
                        Cmd.StallSwap stallSwap = new Cmd.StallSwap();
                        stallSwap.from = 4;
                        stallSwap.fromId = slot.Item.m_bagItem.ser_id;
                        stallSwap.fromIndex = slot.m_slotIndex;
                        stallSwap.target = 1;
                        stallSwap.targetId = 0;
                        stallSwap.targetIndex = m_slotIndex;
                        DHMain.App.SendNetworkMsg<Cmd.StallSwap>((MsgNode.E_CMD)(short)7720, stallSwap);
                    }
                }
            }
            else
            {
                // EQUIP
                bool is_unidentified = DHBagUtils.ItemIsUnidentified(this);
                // Every slot type not matched above, an equipment slot among them, ends here. The
                // unidentified test looks at this cell's item, while EquipItem gets the source
                // slot's item part and this cell's index. An unidentified item blocks the request
                // with a popup.
                if (!is_unidentified)
                {
                    DHBagNetworkUtils.EquipItem(this, slot.Item.m_bagItem.part, m_slotIndex);
                    return true;
                }
                else
                {
                    DHUtils.OpenPopupWindow(Localization.GetValue("EQUIP_TIP_UNIDENTIFY"));
                    return false;
                }
            }
        }

        // Reached for a null slot and for every branch that did not return early.
        return true;
    }

    /// <summary>
    /// Handles a drop from the equipment synthesis panel. The check applies only when this cell
    /// holds an item, which must then pass EqCanBeSynthesis.
    /// </summary>
    private bool ReplaceBySynthesisEqSlot(DHUIItemSlot slot)
    {
        long ser_id = 0;
        long p_ser_id = 0;
        int source_index = 0;
        int target_index = 0;
        if (!IsEmpty() && !DHBagUtils.EqCanBeSynthesis(this))
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_UNEQUIPMENT"));
            return false;
        }
        //same slot
        if (IsSameItem(slot))
        {
            // The panel item came back onto the cell it occupies. The panel slot is cleared, this
            // cell's icon ungreyed and the preview recomputed, with no swap sent. This helper
            // returns true here, unlike the later helpers.
            slot.Clear();
            GreyIconSet(false);
            DHSynthesisWindow.PreSynthesisEqEx();
            return true;
        }

        // Indices and ids are read before slot.Replace or slot.Clear runs, so the final swap
        // request carries the values from before the drop. p_ser_id is this cell's item id.
        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.Item.m_bagItem.ser_id;
        p_ser_id = GetItemSerId();
        if (!IsEmpty())
        {
            // When this cell holds a plan and the panel item is also a plan, AddPlanItem is
            // broadcast for this cell and nothing is swapped. When the panel item is not a plan,
            // the panel's existing plan slot decides. A different plan there also leads to
            // AddPlanItem. The same plan falls through to the swap with no panel update. No plan
            // slot lets the panel slot take this cell's item, and the preview is refreshed.
            if (DHBagUtils.IsSynthesisPlan(this))
            {
                if (DHBagUtils.IsSynthesisPlan(slot))
                {
                    Messenger.Broadcast<DHUIItemSlot>("AddPlanItem", this);
                    return false;
                }
                else
                {
                    DHSynthesisEqSlotItem planSlot = DHSynthesisEquipmentPanel.FindExistPlanSlotEx();
                    if (planSlot != null)
                    {
                        if (!planSlot.IsSameItem(this))
                        {
                            Messenger.Broadcast<DHUIItemSlot>("AddPlanItem", this);
                            return false;
                        }
                    }
                    else
                    {
                        slot.Replace(this);
                        DHSynthesisWindow.PreSynthesisEqEx();
                    }
                }
            }
            else if (DHBagUtils.IsMagicStone(this))
            {
                // Magic stones work the same way. When both this cell and the panel slot hold one,
                // AddMagicStoneItem is broadcast and nothing is swapped; otherwise the panel slot
                // takes this cell's item.
                if (DHBagUtils.IsMagicStone(slot))
                {
                    Messenger.Broadcast<DHUIItemSlot>("AddMagicStoneItem", this);
                    return false;
                }
                else
                {
                    slot.Replace(this);
                }
            }
                       
            else
            {
                slot.Replace(this);
            }
			
        }
        else
        {
            // Empty cell: the dragged item just leaves the panel. Its bag icon is ungreyed by
            // ser_id, the panel slot is cleared and the preview recomputed.
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
            DHSynthesisWindow.PreSynthesisEqEx();
        }
        // Sent on every path that did not return, moving the item from its bag_index to this
        // cell's index to match the UI change.
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }

    /// <summary>
    /// Gem synthesis counterpart of ReplaceBySynthesisEqSlot. It accepts only an empty cell or a
    /// gem. The same-item case also clears the texts and refreshes the gem button state, and it
    /// returns false.
    /// </summary>
    private bool ReplaceBySynthesisGemSlot(DHUIItemSlot slot)
    {
        long ser_id = 0;
        long p_ser_id = 0;
        int source_index = 0;
        int target_index = 0;
        if (!IsEmpty() && !DHBagUtils.IsGem(this))
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("SYNTHESIS_TIP_UNGEM"));
            return false;
        }
        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            Messenger.Broadcast("ClearImprAllTexts");
            Messenger.Broadcast("UpdateSynthesisGemButtonStatus");
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        // The id comes from GetItemSerId here, while the grey broadcast below reads
        // Item.m_bagItem.ser_id directly.
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        if (!IsEmpty())
        {
            slot.Replace(this);       
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
            // Emptying the panel slot also clears the gem panel texts and refreshes the synthesis
            // button.
            DHSynthesisGemPanel.ClearTextsEx();
            Messenger.Broadcast("UpdateSynthesisGemButtonStatus");
        }
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }



    /// <summary>
    /// Handles a drop from the improvement panel. The item part is read up front, because when
    /// mStorageType is not 1 the request is EquipItem with that part rather than a bag swap.
    /// </summary>
    private bool ReplaceByImprSlot(DHUIItemSlot slot)
    {
        int source_index = 0;
        int target_index = 0;
        long ser_id = 0;
        long p_ser_id = 0;
        int source_type = 0;
        int target_type = 0;
        int part = slot.Item.m_bagItem.part;

        // Cast before any check; Replace calls this only for E_SLOT_TYPE_IMPROVEMENT slots.
        DHImprovementSlotItem imprSlot = ((DHImprovementSlotItem)slot);

        // Only an occupied cell is validated: its item must be identified equipment.
        if (!IsEmpty())
        {
            if (!DHBagUtils.IsEquipment(this))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_UNEQUIPMENT"));
                return false;
            }
            if (DHBagUtils.ItemIsUnidentified(this))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_UNIDENTIFY_ITEM"));
                return false;
            }
        }

        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            Messenger.Broadcast("ClearImprAllTexts");
            return false;
        }

        // Checked after the same-item case, so taking an item off the panel is handled first. A
        // max-level item in this cell is refused.
        if (DHBagUtils.IsMaxImprLv(this))
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("IMPR_TIP_MAX_LV"));
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        source_type = 0;
        target_type = 0;
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
        }
        // mStorageType 1 swaps the items within the bag. Any other value sends EquipItem with the
        // saved part and this cell's index.
        if (imprSlot.mStorageType == 1)
        {
            DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        }
        else
        {
            DHBagNetworkUtils.EquipItem(this, part, m_slotIndex);
        }
        // The improvement texts are cleared after every completed drop, not only when the panel
        // slot is emptied.
        Messenger.Broadcast("ClearImprAllTexts");
        return true;
    }

    /// <summary>
    /// Inlay-equipment counterpart. It accepts an empty cell or an item passing EqCanBeInlayed, and
    /// resets the inlay window when the panel slot is emptied. Like the improvement helper, it uses
    /// mStorageType to choose between a bag swap and EquipItem.
    /// </summary>
    private bool ReplaceByInlayEqSlot(DHUIItemSlot slot)
    {
        int source_index = 0;
        int target_index = 0;
        long ser_id = 0;
        long p_ser_id = 0;
        int source_type = 0;
        int target_type = 0;

        int part = slot.Item.m_bagItem.part;

        DHInlayEqSlotItem inlaySlot = ((DHInlayEqSlotItem)slot);

        if (!IsEmpty() && !DHBagUtils.EqCanBeInlayed(this))
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_UNEQUIPMENT"));
            return false;
        }

        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        source_type = 0;
        target_type = 0;
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.GetItemSerId(), false);
            slot.Clear();
            DHInlayWindow.Reset();
        }
        if (inlaySlot.mStorageType == 1)
        {
            DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        }
        else
        {
            DHBagNetworkUtils.EquipItem(this, part, m_slotIndex);
        }
        return true;
    }

    /// <summary>
    /// Here the same-item test runs before the gem check, so taking a gem back out of the panel
    /// never reaches the INLAY_TIP_UNGEM popup.
    /// </summary>
    private bool ReplaceByInlayGemSlot(DHUIItemSlot slot)
    {
        int source_index = 0;
        int target_index = 0;
        long ser_id = 0;
        long p_ser_id = 0;
        int source_type = 0;
        int target_type = 0;
        int part = slot.Item.m_bagItem.part;

        DHInlayGemSlotItem inlaySlot = ((DHInlayGemSlotItem)slot);

        //same slot
        if (IsSameItem(slot))
        {
            // Asked before Clear, so the query still sees this socket's gem. When the query
            // reports a match, GreyIconSet(true) keeps this cell's icon grey; otherwise the icon
            // is ungreyed.
            bool hasRepeatInlay = DHInlayWindow.IsSameGemInOtherSlotEx(slot);
            slot.Clear();
            if (!hasRepeatInlay)
            {
                GreyIconSet(false);
            }
            else
            {
                GreyIconSet(true);
            }

            DHInlayWindow.PreInlayEqEx();
            // A null item with the socket index tells listeners to clear that socket's attribute
            // display. slot.m_slotIndex is read after Clear.
            Messenger.Broadcast<BagItemEx, int>("UpdateInlayGemSocketAttr", null, slot.m_slotIndex);
            return false;
        }

        if (!IsEmpty() && !DHBagUtils.IsGem(this))
        {
            DHUtils.OpenPopupWindow(Localization.instance.Get("INLAY_TIP_UNGEM"));
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        source_type = 0;
        target_type = 0;
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            // The same query as above decides whether the dragged gem's bag icon is ungreyed
            // before the socket is cleared.
            if (!DHInlayWindow.IsSameGemInOtherSlotEx(slot))
            {
                Messenger.Broadcast<long, bool>("GreyIconSet", slot.GetItemSerId(), false);
            }
            slot.Clear();
            Messenger.Broadcast<BagItemEx, int>("UpdateInlayGemSocketAttr", null, slot.m_slotIndex);
            DHInlayWindow.PreInlayEqEx();
        }
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }
    /// <summary>
    /// Salvage drop. An occupied cell must be identified, salvageable and free of gems. The checks
    /// run in that order, so the first rule that fails picks the popup.
    /// </summary>
    private bool ReplaceBySalvageSlot(DHUIItemSlot slot)
    {
        long ser_id = 0;
        long p_ser_id = 0;
        int source_index = 0;
        int target_index = 0;

        if (!IsEmpty())
        {
            if (DHBagUtils.ItemIsUnidentified(this))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SALVAGE_UNIDENTIFY"));
                return false;
            }
            if (!DHBagUtils.CanBeSalvaged(this))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("SALVAGE_FORBIDDEN"));
                return false;
            }
            if (DHBagUtils.EquipmentHasGem(this))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("SALVAGE_FORBIDDEN_WITH_GEM"));
                return false;
            }
        }
        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            Messenger.Broadcast("ClearImprAllTexts");
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
            Messenger.Broadcast("ClearImprAllTexts");
        }
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }

    // 替换精炼物品
    private bool ReplaceByRefiningSlot(DHUIItemSlot slot)
    {
        // Follows the salvage flow but accepts only equipment without gems. The panel takes this
        // cell's item through DHRefiningSlot.CustomReplace rather than Replace. The as-cast leaves
        // the panel untouched for other slot types, while the swap below is sent either way.
        long ser_id = 0;
        long p_ser_id = 0;
        int source_index = 0;
        int target_index = 0;

        if (!IsEmpty())
        {
            if (!DHBagUtils.IsEquipment(this))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("Refining_Only_Equip"));
                return false;
            }
            if (DHBagUtils.EquipmentHasGem(this))
            {
                DHUtils.OpenPopupWindow(Localization.GetValue("Refining_Gem_Tip"));
                return false;
            }
        }
        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            Messenger.Broadcast("ClearImprAllTexts");
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        if (!IsEmpty())
        {
            DHRefiningSlot refiningSlot = slot as DHRefiningSlot;
            if(refiningSlot!= null)
                refiningSlot.CustomReplace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
            Messenger.Broadcast("ClearImprAllTexts");
        }
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }
    /// <summary>
    /// Follows the salvage flow. For an occupied cell, the IsCanCleanAttr call decides whether the
    /// drop continues, then the same-item case clears the panel, and otherwise the panel is updated
    /// and the swap sent.
    /// </summary>
    private bool ReplaceByCleanAttrSlot(DHUIItemSlot slot)
    {
        long ser_id = 0;
        long p_ser_id = 0;
        int source_index = 0;
        int target_index = 0;
        if (!IsEmpty())
        {
            if (DHBagUtils.IsCanCleanAttr(this, true))
            {
                return false;
            }
        }
        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            Messenger.Broadcast("ClearImprAllTexts");
            return false;
        }
        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
            Messenger.Broadcast("ClearImprAllTexts");
        }
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }
    private bool ReplaceByMagicStoneSlot(DHUIItemSlot slot)
    {
        long ser_id = 0;
        long p_ser_id = 0;
        int source_index = 0;
        int target_index = 0;
        // Only a magic stone that MagicStoneIsMatchEx rejects is refused; other items and empty
        // cells pass on to the swap.
        if (!IsEmpty() && DHBagUtils.IsMagicStone(this) && !DHSynthesisEquipmentPanel.MagicStoneIsMatchEx(this))
        {
            DHUtils.OpenPopupWindow(Localization.GetValue("SYNTHESIS_HINTS_MAGIC_STONE_NOT_MATCH"));
            return false;
        }
        //same slot
        if (IsSameItem(slot))
        {
            slot.Clear();
            GreyIconSet(false);
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            slot.Clear();
        }
        DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        return true;
    }

    /// <summary>
    /// Inheritance drop. An occupied cell needs identified equipment. The panel slot is emptied
    /// through RemoveInherit(false) instead of Clear, and mStorageType chooses a bag swap or
    /// EquipItem as in the improvement helper.
    /// </summary>
    private bool ReplaceByInheritSlot(DHUIItemSlot slot)
    {
        int source_index = 0;
        int target_index = 0;
        long ser_id = 0;
        long p_ser_id = 0;
        int source_type = 0;
        int target_type = 0;
        int part = slot.Item.m_bagItem.part;

        DHInheritSlotItem inheritSlot = ((DHInheritSlotItem)slot);

        if (!IsEmpty())
        {
            if (!DHBagUtils.IsEquipment(this))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("INHERIT_ERROR_NOT_EQ"));
                return false;
            }
            if (DHBagUtils.ItemIsUnidentified(this))
            {
                DHUtils.OpenPopupWindow(Localization.instance.Get("INHERIT_ERROR_NOT_IDENTIFY"));
                return false;
            }
        }

        //same slot
        if (IsSameItem(slot))
        {
            inheritSlot.RemoveInherit(false);
            GreyIconSet(false);
            return false;
        }

        source_index = slot.Item.m_bagItem.bag_index;
        target_index = m_slotIndex;
        ser_id = slot.GetItemSerId();
        p_ser_id = GetItemSerId();
        source_type = 0;
        target_type = 0;
        if (!IsEmpty())
        {
            slot.Replace(this);
        }
        else
        {
            Messenger.Broadcast<long, bool>("GreyIconSet", slot.Item.m_bagItem.ser_id, false);
            inheritSlot.RemoveInherit(false);
        }
        if (inheritSlot.mStorageType == 1)
        {
            DHBagNetworkUtils.SwapItemInBag(ser_id, source_index, p_ser_id, target_index);
        }
        else
        {
            DHBagNetworkUtils.EquipItem(this, part, m_slotIndex);
        }
        return true;
    }

    /// <summary>
    /// Reads and writes m_slotIndex directly, the value every request above sends as this cell's
    /// index.
    /// </summary>
    public int Index
    {
        get { return m_slotIndex; }
        set { m_slotIndex = value; }
    }

    /// <summary>
    /// Highlights or unhighlights the pressed slot's foreground; Replace sends the same message
    /// with false when the drop lands.
    /// </summary>
    public override void LongPressed(DHUIItemSlot slot, bool isHilited)
    {
        Messenger.Broadcast<DHUIItemSlot, bool>("HiliteSlotFg", slot, isHilited);
    }

    /// <summary>
    /// Paid hatch: the third argument is 1 here and 0 in FreeHatchPetEgg, and the slot type is sent
    /// as an int. A half waiting window opens after the request.
    /// </summary>
    private void CostHatchPetEgg()
    {
        DHBagNetworkUtils.HatchPetsEgg(GetItemSerId(), (int)m_eSlotType, 1);
        DHUtils.OpenHalfWaitingWindow();
    }

    private void PreCostHatchPetEgg()
    {
        // The cost is computed from the egg's attr. The paid hatch runs only when
        // OpenGoldNotEnoughTip returns false, so a true result stops it.
        if (!DHBagUtils.OpenGoldNotEnoughTip(DHBagUtils.GetPetEggHatchCost(Item.m_bagItem.attr), 0))
        {
            CostHatchPetEgg();
        }
    }

    private void FreeHatchPetEgg()
    {
        DHBagNetworkUtils.HatchPetsEgg(GetItemSerId(), (int)m_eSlotType, 0);
        DHUtils.OpenHalfWaitingWindow();
    }

    private void UseItem()
    {
        DHBagNetworkUtils.UseItem(this);
    }


    /// <summary>
    /// The action depends on which window the bag is shown in, read from a static on
    /// HallWindowMain. Window states without a case do nothing, and most cases do nothing when the
    /// cell is empty.
    /// </summary>
    public override void DoubleClickHandler()
    {

        switch (HallWindowMain.m_staBagInWitchWindow)
        {
            case HallWindowMain.E_BagWindow.E_BAG_CHARACTER:
                // do equip
                if (Item != null)
                {

                    // The chain tries, in order: identify, equipment, pet or rune, treasure box,
                    // pet egg, the two rename parts, consumable use. Anything left plays the error
                    // sound with COMMON_CAN_NOT_USE.
                    bool is_unidentified = DHBagUtils.ItemIsUnidentified(Item.m_bagItem.attr);

                    if (is_unidentified)
                    {
                        DHBagUtils.IdentifyOnDoubleClick(this);
                    }
                    else if (DHBagUtils.IsEquipment(this))
                    {

                        // Equipment must pass two checks: EquipmentCantUse must be false and
                        // EquipmentIsFixPlayer true. Either failure plays the error sound and
                        // shows CAN_NOT_EQUIP. On success the item's own part and bag_index are
                        // passed.
                        if (!DHBagUtils.EquipmentCantUse(this))
                        {
                            if (DHBagUtils.EquipmentIsFixPlayer(this))
                            {
                                DHBagNetworkUtils.EquipItem(this, Item.m_bagItem.part, Item.m_bagItem.bag_index);
                            }
                            else
                            {
                                DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eError1);
                                DHUtils.OpenPopupWindow(Localization.instance.Get("CAN_NOT_EQUIP"));
                            }
                        }
                        else
                        {
                            DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eError1);
                            DHUtils.OpenPopupWindow(Localization.instance.Get("CAN_NOT_EQUIP"));
                        }
                    }
                    else if (DHBagUtils.IsPet(this) || DHBagUtils.IsRune(this))
                    {
                        DHBagNetworkUtils.EquipItem(this, Item.m_bagItem.part, Item.m_bagItem.bag_index);
                    }
                    else if (DHBagUtils.IsTreasureBox(this))
                    {

                        // Part code 4602 opens a selection dialog. Other boxes store attr and
                        // effect in static DHBagUtils fields before the open request is sent.
                        if (GetItemPart() == 4602)
                        {
                            DHBagUtils.OpenSelectableChest(Item.m_bagItem);
                        }
                        else
                        {
                            DHBagUtils.mCurrChestAttrText = Item.m_bagItem.attr;
                            DHBagUtils.m_NeedToPlayOpenChestEffect = Item.m_bagItem.effect;
                            DHBagNetworkUtils.OpenTreasureBox(GetItemSerId());
                        }

                    }
                    else if (DHBagUtils.IsPetsEgg(this))
                    {
                        // canHatch gives a free hatch. Otherwise OpenHatchPetEggHints receives
                        // CostHatchPetEgg as a callback, and when it returns false,
                        // PreCostHatchPetEgg checks gold and pays directly.
                        if (Item.m_bagItem.canHatch)
                        {
                            FreeHatchPetEgg();
                        }
                        else if (!DHBagUtils.OpenHatchPetEggHints(this, CostHatchPetEgg))
                        {
                            PreCostHatchPetEgg();
                        }
                    }
                    else if (GetItemPart() == 5601)
                    {
                        // Part codes 5601 and 5602 open the rename window for the character and
                        // for the guild, passing the item's ser_id.
                        DHUtils.OpenChangeNameWindow(ChangeType.ChangeCharName, GetItemSerId());
                    }
                    else if (GetItemPart() == 5602)
                    {
                        DHUtils.OpenChangeNameWindow(ChangeType.ChangeGuildName, GetItemSerId());
                    }
					else if(DHBagUtils.CanUseConsumerableItem(this))
					{
						UseItem();
					}
                    else
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eError1);
                        DHUtils.OpenPopupWindow(Localization.instance.Get("COMMON_CAN_NOT_USE"));
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_STORAGE:
                // move to bag
                if(Item != null && !DHBagUtils.OpenStorageIsFullHints())
                {
                    // Bag to storage: type 1 with this cell's index as source, type 2 as target
                    // with id and index 0. Skipped when OpenStorageIsFullHints returns true.
                    DHBagNetworkUtils.SwapStorageBagItem(1, Item.m_bagItem.ser_id, m_slotIndex, 2, 0, 0);
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_STORE:

                // sell

                if (Item != null)
                {
                    // The sell request goes out only when OpenSellItemTip returns false.
                    if (!DHBagUtils.OpenSellItemTip(Item.m_bagItem))
                    {
                        DHBagNetworkUtils.SellItem(Item.m_bagItem.ser_id);
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_IMPROVEMENT:
                if (Item != null)
                {
                    if (DHBagUtils.ItemIsUnidentified(Item.m_bagItem.attr))
                    {
                        DHBagUtils.IdentifyOnDoubleClick(this);
                    }
                    else
                    {
                        DHImprovementWindow.SetImprSlotEx(this);
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_SYNTHESIS:
                if (Item != null)
                {
                    DHSynthesisWindow.PreSynthesis(this);
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_TRADE:
                //sell item to other players
                if (Item != null && !isInvisible)
                {
                    // Invisible cells are already in the trade and are ignored. When
                    // wannaTradeSomething reports the item added, the cell is hidden and its icon
                    // destroyed; the trade branch of Replace reverses this.
                    if (Item.m_bagItem.is_boe >= 1)
                    {
                        DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("289"));
                        return;
                    }
                    bool hasAdd = DHSocialTradeWindowCtr.shared().wannaTradeSomething(-1, this);
                    if (hasAdd)
                    {
                        isInvisible = true;
                        DestroyIconSet();
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_INLAY:
                if (Item != null)
                {
                    if (DHBagUtils.ItemIsUnidentified(Item.m_bagItem.attr))
                    {
                        DHBagUtils.IdentifyOnDoubleClick(this);
                    }
                    else
                    {
                        if (DHBagUtils.IsGem(this))
                        {
                            // Gems go to a socket, and any other item becomes the inlay equipment.
                            DHInlayWindow.AddGemToInlayEx(this);
                        }
                        else
                        {
                            DHInlayWindow.ReplaceEqSlotEx(this);
                        }
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_SALVAGE:
                if (Item != null)
                {
                    if (DHBagUtils.ItemIsUnidentified(Item.m_bagItem.attr))
                    {
                        DHBagUtils.IdentifyOnDoubleClick(this);
                    }
                    else
                    {
                        DHSalvageWindow.SetSalvageSlotEx(this);
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_REFINING:
                if (Item != null)
                {
                    // Unlike most panel windows here, refining has no unidentified check before
                    // the slot is set.
                    DHRefiningWindow.SetRefinSlotEx(this, false);
                }
                break;
            case HallWindowMain.E_BagWindow.E_CLEAN_ATTR:
                if (Item != null)
                {
                    if (DHBagUtils.ItemIsUnidentified(Item.m_bagItem.attr))
                    {
                        DHBagUtils.IdentifyOnDoubleClick(this);
                    }
                    else
                    {
                        DHCleanAttrWindow.SetCleanAttrSlotEx(this, false);
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_INHERIT:
                if (Item != null)
                {
                    if (DHBagUtils.ItemIsUnidentified(Item.m_bagItem.attr))
                    {
                        DHBagUtils.IdentifyOnDoubleClick(this);
                    }
                    else
                    {
                        DHInheritWindow.SetFromOrToSlotEx(this);
                    }
                }
                break;
            case HallWindowMain.E_BagWindow.E_BAG_STALL:
                //announce
                if (Item == null || Item.m_bagItem == null) return;
                if (!DHStallWindowController.instance.CheckIfMyStallPage()) return;
                if (DHBagUtils.ItemIsBound(this))
                {
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_2"));
                    return;
                }
                if (DHBagUtils.EquipmentHasGem(this))
                {
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_3"));
                    return;
                }
                if (DHBagUtils.IsEquipment(this) && Item.m_bagItem.strength_lv > 0)
                {
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_6"));
                    return;
                }

                if (!DHBagUtils.CanOnStall(this))
                {
                    DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("STALL_HINTS_4"));
                    return;
                }
                if (!DHStallWindowController.instance.CheckIfEnoughStallSpace())
                {
                    DHSoundEffect.PlaySoundEffectClip(DHSoundClipType.eError1);
                    string mSpaceNotEnoughHint = Localization.instance.Get("Stall_Space_Not_Enough");
                    // Without space, the error sound plays and a warning is shown under the stall
                    // window's parent instead of a popup.
                    DHUtils.showHallWarning(DHStallWindowController.instance.transform.parent, new Vector3(0, 0, -100), mSpaceNotEnoughHint, Color.black, 2f);
                    return;
                }
                // The target slot is null because no stall slot was dropped on. The item sound
                // plays after the add-item window opens.
                DHStallWindowController.instance.OpenStallAddItemWindow(this, null);
                DHBagUtils.PlayItemSEOnDoubleClick(this);
                break;
            case HallWindowMain.E_BagWindow.HALL:
                // Acts only when the promotion window exists and this cell has a sales item; Item
                // itself is not checked.
                if (DHSalesPromotionWindow.Self != null && m_salesItem != null)
                {
                    m_salesItem.OnBuy();
                }
                break;
            case HallWindowMain.E_BagWindow.E_JJC:
                // In this window a double-click never sells; it only shows a hint.
                DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("JJC_HONOR_SHOP_CANT_SELL"));
                break;
        }
    }
}
