/*
 * Builds and manages one page of stall item slots. Start creates maxRows × maxColumns copies of a
 * shared slot prefab, numbers them from 1 and lays them out on a 90-unit grid. Items are then
 * matched to slots by comparing their bag_index with those numbers. The update, remove and clear
 * calls change slot contents. setPlayerUsed(false) runs the search-filter highlight using the
 * current search settings held by DHStallWindowController.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHSocialStallItemPage : MonoBehaviour
{
    int pageNumber = 0;
    public int PageNumber
    {
        get { return pageNumber; }
        set { pageNumber = value; }
    }
    /// <summary>
    /// Start creates maxRows × maxColumns slots, which is 4 × 5 = 20 by default.
    /// </summary>
    public int maxItemCount = 20;
    public int maxRows = 4;
    public int maxColumns = 5;
    
    /// <summary>
    /// Filled by Start in row-major order. Only copies that carry a DHSocialStallItemSlot are
    /// added.
    /// </summary>
    public List<DHSocialStallItemSlot> m_pageSlotList = new List<DHSocialStallItemSlot>();



    /// <summary>
    /// Shared by all pages and loaded once in getStallItemSlotPrefab.
    /// </summary>
    static GameObject prefabOfStallItemSlot = null;
    
    /// <summary>
    /// Slot numbers start at 1 in row-major order, so with 5 columns row 1, column 0 is Stall6. x
    /// is j*90-180, placing columns at -180 to 180. y is (maxRows-i-2)*90, so with 4 rows the rows
    /// sit at 180, 90, 0 and -90.
    /// </summary>
    void Start()
    {
        int nSlotIndex = (1);

        for (int i = 0; i < maxRows; i++)
        {
            for (int j = 0; j < maxColumns; j++)
            {
                GameObject slot = NGUITools.AddChild(gameObject, DHSocialStallItemPage.getStallItemSlotPrefab());
                slot.SetActive(true);
                slot.name = "Stall" + nSlotIndex; 
                slot.transform.parent = this.transform;
                slot.transform.localScale = new Vector3(1, 1, 1);
                slot.transform.localPosition = new Vector3((j * 90 - 180), ((maxRows - i - 2) * 90), 0);
                DHSocialStallItemSlot tempItem = slot.GetComponent<DHSocialStallItemSlot>();
                if (tempItem != null)
                {
                    tempItem.m_slotIndex = nSlotIndex;
                    m_pageSlotList.Add(tempItem);
                    tempItem.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_STALL;
                    // Each new slot starts empty with its foreground off.
                    tempItem.fg.enabled = false;
                    tempItem.Item = null;
                }
                nSlotIndex++;
            }
        }
    }

    /// <summary>
    /// Puts bagItem into the first slot whose number equals its bag_index. An index with no
    /// matching slot is dropped without notice.
    /// </summary>
    public void AddItem(BagItemEx bagItem)
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            if (bagItem.bag_index == slot.m_slotIndex)
            {
                slot.CreateIconSetEx(bagItem, false);
                break;
            }
        }
    }

    /// <summary>
    /// Matches a slot by bag_index, or by the ser_id of the item it already holds. A negative
    /// amount clears the slot; otherwise a new DHBaseItem is built into it. Returns true as soon as
    /// one slot matches, and false when none does.
    /// </summary>
    public bool UpdateItem(Cmd.BagItem bagItem)
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            if ((bagItem.bag_index == slot.m_slotIndex) 
                 || (slot.Item != null && bagItem.ser_id == slot.Item.m_bagItem.ser_id))
            {
                if (bagItem.amount < 0)
                {
                    slot.DestroyIconSet();
                    slot.Item = null;
                }
                else
                {
                    DHBaseItem tempItem = new DHBaseItem();
                    tempItem.m_bagPos = bagItem.bag_index;
                    tempItem.m_bagItem = new BagItemEx(bagItem);
                    // Parts above 8 get a fixed gem icon. Other parts get the equipment atlas and
                    // an icon named from the part, for example part 3 gives Warrior_T1_3.
                    if (tempItem.m_bagItem.part > 8)
                    {
                        tempItem.iconAtlas = HallWindowMain.m_staGemAtlas;
                        tempItem.iconName = "jewel_purple_lv_1";
                    }
                    else
                    {
                        tempItem.iconAtlas = DHBagUtils.GetEquipmentIconAtlas(tempItem.m_bagItem);
                        tempItem.iconName = "Warrior_T1_" + tempItem.m_bagItem.part;
                    }
                    slot.Item = tempItem;
                    slot.CreateIconSet();
                }
                return true;
            }
        }
        return false;
    }

    public void ReplaceItem(Cmd.BagItem item)
    {
    }

    public void ReplaceItem(int bagPos)
    {
    }

    public void RemoveItem(Cmd.BagItem item)
    {
        RemoveItem(item.bag_index);
    }

    /// <summary>
    /// Clears the first slot numbered bagPos and also resets m_part to -1.
    /// </summary>
    public void RemoveItem(int bagPos)
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            if (bagPos == slot.m_slotIndex)
            {
                slot.DestroyIconSet();
                slot.Item = null;
                slot.m_part = -1;
                break;
            }
        }
    }

    public void ClearAllItems()
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            slot.DestroyIconSet();
            slot.Item = null;
            slot.m_part = -1;
        }
    }

     /// <summary>
     /// Acts only when all four search filters are 0. For an item tied to the player and not above
     /// the player's level, nSub is rqr_lv minus the decrease. Its band [10k+1, 10k+9] is searched
     /// for k from 1 to 199. The frame shows when the player's level lies in the same band: nSub 25
     /// gives 21–29, so a level 23 player sees it. If no band matches, as for 20 or 5, the default
     /// 1–9 is used.
     /// </summary>
     void PreHilitedFixedItem(DHSocialStallItemSlot slot)
    {
        if (slot.Item == null || slot.Item.m_bagItem == null)
        {
            return;
        }
        if (DHStallWindowController.Self.curSearchPid ==0
            && DHStallWindowController.Self.curSearchLv == 0
            && DHStallWindowController.Self.curSearchPart == 0
            && DHStallWindowController.Self.curSearchQuality == 0)
        {
            // low job can not use high job's equipment, when high level high job open low job and log same player.
            // far from 10 levels can not use high level equipment, when high level high job open low job and log same player.

            if (DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem) && (!DHBagUtils.ItemRqrLvLargerThanPlayer(slot.Item.m_bagItem)))
            {
                int nTempValue = DHBagUtils.GetDecreasedRqrLvValue(slot.Item.m_bagItem);
                int nLevelLimit = slot.Item.m_bagItem.rqr_lv;
                int nSub = nLevelLimit - nTempValue;
                int nFirstTen = 1;
                int nTenMinValue = 1;
                int nTenMaxValue = 9;
                do
                {
                    if (nSub >= 1 + nFirstTen * 10 && nSub <= 9 + nFirstTen * 10)
                    {
                        nTenMinValue = 1 + nFirstTen * 10;
                        nTenMaxValue = 9 + nFirstTen * 10;
                        break;
                    }
                    nFirstTen += 1;

                } while (nFirstTen < 200);
                if (DHPlayer.GetLvEx() >= nTenMinValue && DHPlayer.GetLvEx() <= nTenMaxValue)
                {
                    slot.ShowLightFrame();
                }

            }
        }
    }
    /// <summary>
    /// Frames the slot only when level, quality, part and player all pass. Quality and part pass
    /// when their filter is 0 or equals the item's value. With a level filter, nSub must fall in
    /// that filter's decade, so filter 35 accepts 30–39. Without one, searching my own pid needs
    /// both nSub and my level in my level's decade, while another pid accepts any level.
    /// </summary>
    void HilitedFixedItem(DHSocialStallItemSlot slot)
    {
        if (slot.IsEmpty())
        {
            return;
        }
        // level, part, is fixed player
        bool bIfFixedPlayer = DHBagUtils.EquipmentIsFixPlayer(slot.Item.m_bagItem, DHStallWindowController.Self.curSearchPid);
        bool bIfLevelOk = false;
        bool bIfQualityOk = false;
        bool bIfPartOk = false;

        int nTempValue = DHBagUtils.GetDecreasedRqrLvValue(slot.Item.m_bagItem);
        int nLevelLimit = slot.Item.m_bagItem.rqr_lv;

        int nSub = nLevelLimit - nTempValue;
        int nTenValue = 0;
        // caclulate search level
        if (DHStallWindowController.Self.curSearchLv == 0)
        {
            // need compare players
            if (DHStallWindowController.Self.curSearchPid == DHMain.playerFunction.pid)
            {

                // default search level
                nTenValue = (int)(DHPlayer.GetLvEx() / 10);
                int searchMinValue = 10 * nTenValue;
                int searchMaxValue = 9 + 10 * nTenValue;
                if (nSub >= searchMinValue && nSub <= searchMaxValue
                    && DHPlayer.GetLvEx() >= searchMinValue && DHPlayer.GetLvEx() <= searchMaxValue)
                {
                    bIfLevelOk = true;
                }

            }
            else
            {
                bIfLevelOk = true;
            }
        }
        else
        {
            nTenValue = (int)(DHStallWindowController.Self.curSearchLv / 10);
            if (nSub >= (10 * nTenValue) && nSub <= (9 + 10 * nTenValue))
            {
                bIfLevelOk = true;
            }
        }
        


        if (DHStallWindowController.Self.curSearchQuality == 0)
        {
            bIfQualityOk = true;
        }
        else if (DHStallWindowController.Self.curSearchQuality == slot.Item.m_bagItem.quality)
        {
            bIfQualityOk = true;
        }

        if (DHStallWindowController.Self.curSearchPart == 0)
        {
            bIfPartOk = true;
        }
        else if (DHStallWindowController.Self.curSearchPart == slot.GetItemPart())
        {
            bIfPartOk = true;
        }

        if (bIfLevelOk && bIfPartOk && bIfFixedPlayer && bIfQualityOk)
        {
            slot.ShowLightFrame();
        }
    }

    public void changeSlotCanPlayerUsed(bool isCanUse)
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            slot.isPlayerUsed = isCanUse;
        }
    }

    /// <summary>
    /// Returns the first slot in list order, the lowest number, that holds no item, or null when
    /// every slot is filled.
    /// </summary>
    public DHSocialStallItemSlot getNearestEmptySlot()
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            if (slot.Item == null)
            {
                return slot;
            }
        }
        return null;
    }

    public bool checkIfHasStallItem()
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            if (slot.Item != null && slot.Item.m_bagItem != null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Get Stall Item Count. 
    /// </summary>
    public int getStallItemCount()
    {
        int nTempValue = 0;
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            if (slot.Item != null && slot.Item.m_bagItem != null)
            {
                nTempValue++;
            }
        }

        return nTempValue;
    }

    /// <summary>
    /// Passing false also runs the search highlight on each slot, and empty slots return at once.
    /// Passing true only sets the flag.
    /// </summary>
    public void setPlayerUsed(bool isPlayer)
    {
        foreach (DHSocialStallItemSlot slot in m_pageSlotList)
        {
            slot.isPlayerUsed = isPlayer;
            if (isPlayer == false)
            {
                HilitedFixedItem(slot);
            }
        }
    }

    void OnDrop(GameObject srcObj)
    {
    }

    /// <summary>
    /// On the first call, loads the prefab, removes its UIPanel and deactivates it with unit scale
    /// and z of -2. Start activates each copy made from it.
    /// </summary>
    public static GameObject getStallItemSlotPrefab()
    {
        if (prefabOfStallItemSlot == null)
        {
            prefabOfStallItemSlot = Resources.Load("Prefabs/StallItemSlot") as GameObject;
            DHUtils.removeWidgetAt<UIPanel>(prefabOfStallItemSlot);
            prefabOfStallItemSlot.SetActive(false);
            prefabOfStallItemSlot.transform.localScale = new Vector3(1, 1, 1);
            prefabOfStallItemSlot.transform.localPosition = new Vector3(0, 0, -2);
        }
        return prefabOfStallItemSlot;
    }
}
