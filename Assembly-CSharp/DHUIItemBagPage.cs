/*
 * One page of the bag grid. CreateSlots clones a cached slot prefab into a grid of DHUIBagSlot
 * children. It gives each slot a global bag index and keeps the slots in m_pageSlotList in
 * creation order, so it has to run before any other method that searches that list. Item methods
 * find a slot by comparing an item's bag_index or server id with each slot, then build, replace or
 * clear the slot's item and icon. AddItem and UpdateItem report whether this page held a match.
 * The per-row lock buttons show which rows lie beyond the usable row count, and LockPage(bool)
 * locks or unlocks every slot. Long-press drops from equipment, storage or store slots are turned
 * into that slot's double-click action.
 */
using System;
using UnityEngine;
using DHScripts;
using System.Runtime.CompilerServices;
using Cmd;

public class DHUIItemBagPage : MonoBehaviour
{
    public int maxItemCount = 20;
    public int maxRows = 5;
    public int maxColumns = 5;
    /// <summary>
    /// Filled only by CreateSlots in row-major order, so list position equals the slot's local
    /// number; getSlotByIndex relies on this.
    /// </summary>
    public System.Collections.ArrayList m_pageSlotList = new System.Collections.ArrayList();

    // Lock panel
    public GameObject m_lockPanel;
    /// <summary>
    /// m_lockBtn through m_lockBtn5 belong to rows 0 to 4 of the page and are toggled by
    /// LockPage(int).
    /// </summary>
    public GameObject m_lockBtn;
    public GameObject m_lockBtn2;
    public GameObject m_lockBtn3;
    public GameObject m_lockBtn4;
    public GameObject m_lockBtn5;
    /// <summary>
    /// Read by CreateSlots, so it only affects slots created after it is set.
    /// </summary>
    public bool m_pageIsLock;

    private int pageNumber = 0;
    public int PageNumber
    {
        get { return pageNumber; }
        set { pageNumber = value; }
    }

    void Awake()
    {
    }

    /// <summary>
    /// PageNumber is set first because LockPage(row) and the slot indices depend on it; a second
    /// call appends another full set of slots to the list.
    /// </summary>
    public void CreateSlots(int pageNum)
    {
        int i = 0;
        PageNumber = pageNum;
        DHStorageBagUnlockButton unlockBtn = m_lockBtn.GetComponent<DHStorageBagUnlockButton>();
        unlockBtn.m_targetType = DHBagUtils.TargetType.E_TYPE_BAG;
        // Create the bag slot
        for (var row = 0; row < DHBagUtils.mStaBagPanelRow; ++row)
        {
            // Each row's lock button is refreshed as the row is built; rows past 4 have no button.
            LockPage(row);
            for (var col = 0; col < DHBagUtils.mStaBagPanelCol; ++col)
            {
                // Add the slot
                var slot = NGUITools.AddChild(gameObject, getPrefabOfBagSlot());

                slot.SetActive(true);
                slot.name = "BagSlot" + i;
                slot.transform.parent = transform;
                slot.transform.localScale = new Vector3(1, 1, 1);
                // Example with 5 rows: col 0 sits at x = -182 and col 4 at x = 178, while row 0
                // sits at y = (5-0-2)*90 = 270 and row 4 at y = -90.
                slot.transform.localPosition = new Vector3(col * 90 - 182, (DHBagUtils.mStaBagPanelRow - row - 2) * 90, 0);

                // Set the item slot as the outside children slot
                DHUIBagSlot bagSlot = (DHUIBagSlot)slot.GetComponent("DHUIBagSlot");
                if (bagSlot != null)
                {
                    // Example with a 5x5 grid: slot i = 3 on page 1 gets 1*25 + 3 +
                    // mStaBagIndexStartOffset, that is 28 plus the offset.
                    bagSlot.Index = pageNum * DHBagUtils.mStaBagPanelRow * DHBagUtils.mStaBagPanelCol + i + DHBagUtils.mStaBagIndexStartOffset;
                    m_pageSlotList.Add(bagSlot); 
                    bagSlot.mPageObj = gameObject;
                    bagSlot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG;

                    // On a locked page a slot is marked locked only if its background has a
                    // UISprite; either way it starts empty.
                    if (m_pageIsLock)
                    {
                        UISprite bgSprite = bagSlot.bg.GetComponent<UISprite>();
                        if (bgSprite != null)
                        {
                            bagSlot.m_lock = true;
                            bagSlot.Item = null;
                        }
                    }
                    else
                    {
                        bagSlot.Item = null;
                    }
                }
                ++i;
            }
        }
    }

    // Add an item into the bag slot
    public bool AddItem(BagItemEx bagItem)
    {
        // Only the first slot whose Index equals bag_index is used. A locked slot shows an error
        // dialog and returns false. False with no dialog means no slot on this page matched.
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            if (bagItem.bag_index == slot.Index)
            {
                if (slot.m_lock == false)
                {
                    slot.CreateIconSetEx(bagItem, false);
                    return true;
                }
                else
                {
                    DHUtils.OpenCommonDialog(string.Format("ERROR: add item out of range, index={0}", slot.Index));
                    return false;
                }
            }
        }
        return false;
    }

    public bool UpdateItem(Cmd.BagItem bagItem)
    {
        bool result = false;
        // This bag-list lookup by server id is made once and is used only by the branch for
        // bag_index 0 or below.
        var _BagItem = DHMain.playerFunction.BagListFindItemById(bagItem.ser_id);
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            // A positive bag_index is matched by slot position; otherwise the slot is matched by
            // the server id it holds.
            if (bagItem.bag_index > 0)
            {
                if (bagItem.bag_index == slot.Index)
                {
                    // A negative amount empties the slot; an amount of zero still rebuilds the
                    // item.
                    if (bagItem.amount < 0)
                    {
                        slot.DestroyIconSet();
                        slot.Item = null;
                    }
                    else
                    {
                        DHBaseItem item = new DHBaseItem();
                        item.m_bagPos = bagItem.bag_index;
                        // The item has to be in the player's bag list already, because .part is
                        // read from this lookup.
                        item.m_bagItem = DHMain.playerFunction.BagListFindItemById(bagItem.ser_id);
                        // Parts above 8 get the gem atlas and a fixed gem icon; any other part
                        // builds its icon name, e.g. part 3 becomes "Warrior_T1_3".
                        if (item.m_bagItem.part > 8)
                        {
                            item.iconAtlas = HallWindowMain.m_staGemAtlas;
                            item.iconName = "jewel_purple_lv_1";
                        }
                        else
                        {
                            item.iconAtlas = DHBagUtils.GetEquipmentIconAtlas(item.m_bagItem);
                            item.iconName = "Warrior_T1_" + item.m_bagItem.part;
                        }
                        slot.Item = item;
                        slot.CreateIconSet();
                    }
                    result = true;
                    break;
                }
            }
            else
            {
                // A slot holding the same server id as the bag-list entry is rebuilt or emptied by
                // the same amount rule.
                if (_BagItem != null && slot.Item != null && _BagItem.ser_id == slot.Item.m_bagItem.ser_id)
                {
                    if (bagItem.amount < 0)
                    {
                        slot.DestroyIconSet();
                        slot.Item = null;
                    }
                    else
                    {
                        DHBaseItem item = new DHBaseItem();
                        item.m_bagPos = bagItem.bag_index;
                        item.m_bagItem = DHMain.playerFunction.BagListFindItemById(bagItem.ser_id);
                        if (item.m_bagItem.part > 8)
                        {
                            item.iconAtlas = HallWindowMain.m_staGemAtlas;
                            item.iconName = "jewel_purple_lv_1";
                        }
                        else
                        {
                            item.iconAtlas = DHBagUtils.GetEquipmentIconAtlas(item.m_bagItem);
                            item.iconName = "Warrior_T1_" + item.m_bagItem.part;
                        }
                        slot.Item = item;
                        slot.CreateIconSet();
                    }
                    result = true;
                    break;
                }
                else if (slot.Item != null && bagItem.ser_id == slot.Item.m_bagItem.ser_id)
                {
                    slot.DestroyIconSet();
                    slot.Item = null;
                    result = true;
                    break;
                }
            }
        }
        // True when one slot was changed; the loop stops at the first match.
        return result;
    }

    public void ReplaceItem(Cmd.BagItem item)
    {
        ReplaceItem(item.bag_index);
    }

    // Replace an item from the bag
    public void ReplaceItem(int bagPos)
    {
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            // Found it
            if (bagPos == slot.Index)
            {
                DHBaseItem item = new DHBaseItem();
                item.m_bagPos = bagPos;
                item.iconName = "a1";
                slot.Item = item;
                break;
            }
        }
    }

    public void RemoveItem(Cmd.BagItem item)
    {
        RemoveItem(item.bag_index);
    }

    // Remove an item from the bag
    public void RemoveItem(int bagPos)
    {
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            // Found it
            if (bagPos == slot.Index)
            {
                slot.Item = null;
                slot.m_part = -1;
                break;
            }
        }
    }

    /// <summary>
    /// Every slot on the page loses its icon, item and part; the slots themselves remain in the
    /// list.
    /// </summary>
    public void ClearAllItems()
    {
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            slot.DestroyIconSet();
            slot.Item = null;
            slot.m_part = -1;
        }
    }

    public void ResetAllItemsVisible()
    {
        foreach(DHUIBagSlot slot in m_pageSlotList)
        {
            slot.isInvisible = false;
        }
    }

    /// <summary>
    /// Only the first slot holding that server id is shown again and gets its icon rebuilt; false
    /// means this page has none.
    /// </summary>
    public bool ResetItemVisible(long pSerId)
    {
        foreach(DHUIBagSlot slot in m_pageSlotList)
        {
            if(slot.Item != null && slot.Item.m_bagItem.ser_id == pSerId)
            {
                slot.isInvisible = false;
                slot.CreateIconSet();
                return true;
            }
        }

        return false;
    }

    public void ResetAllItemsStatus()
    {
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            slot.ResetStatus();
        }
    }

    /// <summary>
    /// Refreshes every row's lock button, for example after the usable row count changes.
    /// </summary>
    public void LockPage()
    {
        for (var row = 0; row < DHBagUtils.mStaBagPanelRow; ++row)
        {
            LockPage(row);
        }
    }

    public void LockPage(int i)
    {
        switch(i)
        {
            case 0:
                // Example: page 1 of 5 rows, row 2 is global row 7; if the usable row count is 6,
                // then 7 < 6 fails and the button is shown.
                if(i + PageNumber*DHBagUtils.mStaBagPanelRow < DHBagUtils.m_staCurrMaxUsableBagRowCount)
                {
                    m_lockBtn.SetActive(false);
                }
                else
                {
                    m_lockBtn.SetActive(true);
                }
                break;
            case 1:
                if (i + PageNumber * DHBagUtils.mStaBagPanelRow < DHBagUtils.m_staCurrMaxUsableBagRowCount)
                {
                    m_lockBtn2.SetActive(false);
                }
                else
                {
                    m_lockBtn2.SetActive(true);
                }
                break;
            case 2:
                if (i + PageNumber * DHBagUtils.mStaBagPanelRow < DHBagUtils.m_staCurrMaxUsableBagRowCount)
                {
                    m_lockBtn3.SetActive(false);
                }
                else
                {
                    m_lockBtn3.SetActive(true);
                }
                break;
            case 3:
                if (i + PageNumber * DHBagUtils.mStaBagPanelRow < DHBagUtils.m_staCurrMaxUsableBagRowCount)
                {
                    m_lockBtn4.SetActive(false);
                }
                else
                {
                    m_lockBtn4.SetActive(true);
                }
                break;
            case 4:
                if (i + PageNumber * DHBagUtils.mStaBagPanelRow < DHBagUtils.m_staCurrMaxUsableBagRowCount)
                {
                    m_lockBtn5.SetActive(false);
                }
                else
                {
                    m_lockBtn5.SetActive(true);
                }
                break;
        }
    }

    /// <summary>
    /// The flag is set before the slots change, so CreateSlots sees the same state later; the lock
    /// panel follows isLock.
    /// </summary>
    public void LockPage(bool isLock)
    {
        // Lock the bag page
        m_pageIsLock = isLock;
        foreach (DHUIBagSlot slot in m_pageSlotList)
        {
            if (isLock)
            {
                slot.Lock();
            }
            else
            {
                slot.Unlock();
            }
        }
        m_lockPanel.SetActive(isLock);
    }

    private void OnDrop(GameObject srcObj)
    {
        // Components are looked up by type name; a dropped object without an item slot gives null
        // and is ignored.
        DHUIItemSlot slot = (DHUIItemSlot)srcObj.GetComponent("DHUIItemSlot");

        // Drops are acted on only in long-press mode, and the three accepted source types are
        // handled alike.
        if (slot != null && DHUIItemSlot.longPressMode)
        {
            switch (slot.m_eSlotType)
            {
                case DHUIItemSlot.SlotType.E_SLOT_TYPE_EQUIPMENT:
                    slot.DoubleClickHandler();
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eEquip, 0.0f);
                    break;
                case DHUIItemSlot.SlotType.E_SLOT_TYPE_STORAGE:
                    slot.DoubleClickHandler();
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eEquip, 0.0f);
                    break;
                case DHUIItemSlot.SlotType.E_SLOT_TYPE_STORE:
                    slot.DoubleClickHandler();
                    DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eEquip, 0.0f);
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// pIndex is the position in this page's list, starting at 0, not the slot's bag Index; a
    /// negative value would make the list access throw.
    /// </summary>
    public DHUIItemSlot getSlotByIndex(int pIndex)
    {
        if(m_pageSlotList.Count - 1 >= pIndex)
        {
            return (DHUIItemSlot)m_pageSlotList[pIndex];
        }

        return null;
    }

    /// <summary>
    /// Static, so the prefab is loaded and prepared once and shared by every page.
    /// </summary>
    private static GameObject prefabOfBagSlot;
    private GameObject getPrefabOfBagSlot()
    {
        if (prefabOfBagSlot == null)
        {
            // The loaded prefab itself has its UIPanel removed and is deactivated, so every clone
            // starts inactive until CreateSlots activates it.
            prefabOfBagSlot = (GameObject)Resources.Load("Prefabs/BagSlot");
            DHUtils.removeWidgetAt<UIPanel>(prefabOfBagSlot);
            prefabOfBagSlot.SetActive(false);
            prefabOfBagSlot.transform.localScale = new Vector3(1, 1, 1);
            prefabOfBagSlot.transform.localPosition = new Vector3(0, 0, -2);
        }
        return prefabOfBagSlot;
    }

    /// <summary>
    /// Clicking on the page hides the equipment tooltip.
    /// </summary>
    private void OnClick()
    {
        // Hide the equipment tooltip window
        Messenger.Broadcast("HideTipControl");
    }
}
