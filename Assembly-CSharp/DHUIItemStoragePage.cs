/*
 * Builds one page of storage slots and keeps their items in step with the player's storage list.
 * Start creates a grid of slot prefabs and gives each a global 1-based index from PageNumber. It
 * also sets the per-row lock buttons from the usable row count and fills the slots whose index
 * matches a stored item. Later Update, Replace, Remove and Clear calls find slots by that index,
 * and dropping a bag item on the page sends a bag-to-storage swap request. PageNumber must be set
 * before Start, since the indices are fixed there.
 */
using UnityEngine;
using System.Collections;
using Cmd;

public class DHUIItemStoragePage : MonoBehaviour
{
    public int maxItemCount = 20;

    public int maxRows = 4;

    public int maxColumns = 5;

    /// <summary>
    /// Page position, used to offset slot indices and the row lock tests.
    /// </summary>
    private int pageNumber;

    public GameObject m_lockPanel;

    public GameObject m_lockBtn;

    public GameObject m_lockBtn2;

    public GameObject m_lockBtn3;

    public GameObject m_lockBtn4;

    public GameObject m_lockBtn5;

    public UILabel m_unlockLabel = null;

    /// <summary>
    /// Read at slot creation to mark new slots locked; LockPage(bool) also sets it.
    /// </summary>
    public bool m_pageIsLock = false;

    /// <summary>
    /// Slots created by Start in row-major order; every lookup scans this list.
    /// </summary>
    public System.Collections.ArrayList m_pageSlotList = new ArrayList();

    public int PageNumber
    {
        get { return pageNumber; }
        set { pageNumber = value; }
    }
    // Use this for initialization
    void Start()
    {
        int iBagIndex = 1;
        // Only the first lock button is given the storage target type.
        DHStorageBagUnlockButton tBagUnlockBtn = m_lockBtn.GetComponent<DHStorageBagUnlockButton>();
        tBagUnlockBtn.m_targetType = DHBagUtils.TargetType.E_TYPE_STORAGE;
        // Rows and columns come from DHBagUtils, not from maxRows and maxColumns.
        for (int i = 0; i < DHBagUtils.mStaStoragePanelRow; i++)
        {
            // Each row's lock button is set before that row's slots are built.
            LockPage(i);

            for (int j = 0; j < DHBagUtils.mStaStoragePanelCol; ++j)
            {
                GameObject storageSlotObj = NGUITools.AddChild(this.gameObject, (GameObject)Resources.Load("Prefabs/StorageSlot"));
                storageSlotObj.name = "StorageSlot" + iBagIndex;
                storageSlotObj.transform.parent = this.transform;
                storageSlotObj.transform.localScale = new Vector3(1, 1, 1);

                // x steps by 90 from -182, so column 0 sits at -182 and column 4 at 178. y is
                // (rows - i - 2) * 90, so with 4 rows, row 0 sits at 180 and row 3 at -90.
                storageSlotObj.transform.localPosition = new Vector3(
                    j * 90 - 182,
                    (DHBagUtils.mStaStoragePanelRow - i - 2) * 90,
                    0);

                DHUIStorageSlot storageSlot = (DHUIStorageSlot)storageSlotObj.GetComponent("DHUIStorageSlot");
                if (storageSlot != null)
                {
                    // Index is PageNumber * rows * cols plus the 1-based position; on a 4x5 grid,
                    // the first slot of page 1 is 21.
                    storageSlot.Index = PageNumber * DHBagUtils.mStaStoragePanelRow * DHBagUtils.mStaStoragePanelCol + iBagIndex;
                    m_pageSlotList.Add(storageSlot);
                    storageSlot.mPageObj = this.gameObject;
                    storageSlot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_STORAGE;
                    storageSlot.fg.enabled = false;
                    // On a locked page, a slot is marked locked only when its background has a
                    // UISprite; either way it starts empty.
                    if (m_pageIsLock)
                    {
                        UISprite tSprite = storageSlot.bg.GetComponent<UISprite>();
                        if (tSprite != null)
                        {
                            storageSlot.m_lock = true;
                            storageSlot.Item = null;
                        }
                    }
                    else
                    {
                        storageSlot.Item = null;
                    }
                }

                iBagIndex++;
            }
        }



        //===========add items according game client data=====
        foreach (BagItemEx tStorageItem in DHMain.playerFunction.mStorageItemList)
        {
            AddItem(tStorageItem);
        }
    }
    /// <summary>
    /// Shows the item in the slot whose index equals its bag index, unless that slot is locked; the
    /// first match ends the scan.
    /// </summary>
    public void AddItem(BagItemEx bagItem)
    {
        foreach (DHUIStorageSlot itemSlot in m_pageSlotList)
        {
            if (bagItem.bag_index == itemSlot.Index)
            {
                if (!itemSlot.m_lock)
                {
                    itemSlot.CreateIconSetEx(bagItem, false);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Matches a slot by bag index or by the serial id of the item it holds. A negative amount
    /// clears the slot; otherwise the slot's item is rebuilt from the storage list entry with that
    /// serial id. Returns true on the first match and false when no slot on this page matches.
    /// </summary>
    public bool UpdateItem(Cmd.BagItem bagItem)
    {
        foreach (DHUIStorageSlot itemSlot in m_pageSlotList)
        {
            if ((bagItem.bag_index == itemSlot.Index) ||
                 ((null != itemSlot.Item) && (bagItem.ser_id == itemSlot.Item.m_bagItem.ser_id)))
            {
                if (bagItem.amount < 0)
                {
                    //物品的数量小于0了 删除该物品
                    itemSlot.DestroyIconSet();
                    itemSlot.Item = null;
                }
                else
                {
                    DHBaseItem tItem = new DHBaseItem();
                    tItem.m_bagPos = bagItem.bag_index;
                    tItem.m_bagItem = DHMain.playerFunction.StorageListFindItemById(bagItem.ser_id);
                    // Parts above 8 use the gem atlas and a fixed icon. Other parts use the
                    // equipment atlas and a part-based icon, so part 3 gives "Warrior_T1_3".
                    if (tItem.m_bagItem.part > 8)
                    {
                        tItem.iconAtlas = HallWindowMain.m_staGemAtlas;
                        tItem.iconName = "jewel_purple_lv_1";
                    }
                    else
                    {
                        tItem.iconAtlas = DHBagUtils.GetEquipmentIconAtlas(tItem.m_bagItem);
                        tItem.iconName = "Warrior_T1_" + tItem.m_bagItem.part;
                    }
                    itemSlot.Item = tItem;
                    itemSlot.CreateIconSet();
                }

                return true;
            }
        }
        return false;
    }

    public void ReplaceItem(Cmd.BagItem item)
    {
        ReplaceItem(item.bag_index);
    }

    /// <summary>
    /// Puts a new item with icon "a1" and the given position into the matching slot; its m_bagItem
    /// is left unset.
    /// </summary>
    public void ReplaceItem(int bagPos)
    {
        foreach (DHUIStorageSlot itemSlot in m_pageSlotList)
        {
            if (bagPos == itemSlot.Index)
            {
                DHBaseItem tItem = new DHBaseItem();
                tItem.m_bagPos = bagPos;
                tItem.iconName = "a1";
                itemSlot.Item = tItem;
                break;
            }
        }
    }

    public void RemoveItem(Cmd.BagItem item)
    {
        RemoveItem(item.bag_index);
    }

    /// <summary>
    /// Clears the slot's item and part without calling DestroyIconSet, unlike ClearAllItems.
    /// </summary>
    public void RemoveItem(int bagPos)
    {
        foreach (DHUIStorageSlot itemSlot in m_pageSlotList)
        {
            if (bagPos == itemSlot.Index)
            {
                itemSlot.Item = null;
                itemSlot.m_part = -1;
                break;
            }
        }
    }

    public void ClearAllItems()
    {
        foreach (DHUIStorageSlot itemSlot in m_pageSlotList)
        {
            itemSlot.DestroyIconSet();
            itemSlot.Item = null;
            itemSlot.m_part = -1;
        }
    }

    /// <summary>
    /// Reapplies the lock button of every row using the current usable row count.
    /// </summary>
    public void LockPage()
    {

        for (int i = 0; i < DHBagUtils.mStaStoragePanelRow; i++)
        {
            LockPage(i);
        }
    }

    /// <summary>
    /// Row i is locked when its global row number, i + PageNumber * rows, is not below
    /// DHUIStoragePanel.m_staCurrMaxUsabelRowCount. With 4 rows per page and 5 usable rows, page 1
    /// row 0 (global 4) hides its button and row 1 (global 5) shows it. Only rows 0 to 4 have
    /// buttons; any other row is ignored.
    /// </summary>
    public void LockPage(int i)
    {
        switch (i)
        {
            case 0:
                if (i + PageNumber * DHBagUtils.mStaStoragePanelRow < (DHUIStoragePanel.m_staCurrMaxUsabelRowCount))
                {
                    m_lockBtn.SetActive(false);
                }
                else
                {
                    m_lockBtn.SetActive(true);
                }
                break;
            case 1:
                if (i + PageNumber * DHBagUtils.mStaStoragePanelRow < (DHUIStoragePanel.m_staCurrMaxUsabelRowCount))
                {
                    m_lockBtn2.SetActive(false);
                }
                else
                {
                    m_lockBtn2.SetActive(true);
                }
                break;
            case 2:
                if (i + PageNumber * DHBagUtils.mStaStoragePanelRow < (DHUIStoragePanel.m_staCurrMaxUsabelRowCount))
                {
                    m_lockBtn3.SetActive(false);
                }
                else
                {
                    m_lockBtn3.SetActive(true);
                }
                break;
            case 3:
                if (i + PageNumber * DHBagUtils.mStaStoragePanelRow < (DHUIStoragePanel.m_staCurrMaxUsabelRowCount))
                {
                    m_lockBtn4.SetActive(false);
                }
                else
                {
                    m_lockBtn4.SetActive(true);
                }
                break;
            case 4:
                if (i + PageNumber * DHBagUtils.mStaStoragePanelRow < (DHUIStoragePanel.m_staCurrMaxUsabelRowCount))
                {
                    m_lockBtn5.SetActive(false);
                }
                else
                {
                    m_lockBtn5.SetActive(true);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Sets the page-wide lock flag, locks or unlocks every slot, and shows or hides the lock panel
    /// to match.
    /// </summary>
    public void LockPage(bool isLock)
    {
        m_pageIsLock = isLock;
        foreach (DHUIStorageSlot itemSlot in m_pageSlotList)
        {
            if (isLock)
            {
                itemSlot.Lock();
            }
            else
            {
                itemSlot.Unlock();
            }
        }
        m_lockPanel.SetActive(isLock);
    }

    /// <summary>
    /// Acts only in long-press mode and only for a drop from a bag slot. It requests a move from
    /// container 1 to container 2 with target id and index 0, using the same 1 and 2 that
    /// DHUIStorageSlot.Replace uses for bag and storage.
    /// </summary>
    void OnDrop(GameObject srcObj)
    {
        DHUIItemSlot tTargetSlot = (DHUIItemSlot)srcObj.GetComponent("DHUIItemSlot");
        if (tTargetSlot != null && DHUIItemSlot.longPressMode==true)
        {
            DHUIItemSlot.SlotType tType = tTargetSlot.m_eSlotType;
            if (tType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
            {
                DHBagNetworkUtils.SwapStorageBagItem(1, tTargetSlot.Item.m_bagItem.ser_id, tTargetSlot.m_slotIndex, 2, 0, 0);//from, item_ser_id, from_index, to, to_id, toindex
            }
        }
    }
    /// <summary>
    /// Clicking the page hides any open item tip.
    /// </summary>
    void OnClick() 
    {
        Messenger.Broadcast("HideTipControl");
    }
}
