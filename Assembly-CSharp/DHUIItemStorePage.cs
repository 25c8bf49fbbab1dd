/*
 * Builds one page of shop slots and fills them in arrival order. CreateSlots makes the grid once
 * and gives each slot a 1-based global index from PageNumber. AddItem places each item at the next
 * index tracked by mItemCount rather than at the item's own bag index, and ClearAllItems empties
 * the slots and restarts that count. Dropping a bag item on the page in long-press mode sends a
 * sell request.
 */
using UnityEngine;
using System.Collections;
using Cmd;

public class DHUIItemStorePage : MonoBehaviour
{
    public int maxItemCount = 20;

    public int maxRows = 4;

    public int maxColumns = 5;
    
    /// <summary>
    /// Position within this page, counted from 1, of the next slot AddItem fills.
    /// </summary>
    private int mItemCount = 1;//物品栏中物品数量

    private int pageNumber;

    public GameObject m_lockPanel;

    public GameObject m_lockBtn;

    public UILabel m_unlockLabel = null;

    public bool m_pageIsLock = false;

    public System.Collections.ArrayList m_pageSlotList = new ArrayList();

    public DHUIStoreDragPanel.ListType mParentType;

    public int PageNumber
    {
        get { return pageNumber; }
        set { pageNumber = value; }
    }
    void Update()
    {
    }
    // Use this for initialization
    void Start()
    {
        CreateSlots();
    }

    public void CreateSlots()
    {
        // The empty-list check makes repeat calls, from Start or elsewhere, build the slots only
        // once.
        if (m_pageSlotList.Count == 0)
        {
            int iBagIndex = 1;
            for (int i = 0; i < DHBagUtils.mStaStorePanelRow; i++)
            {
                for (int j = 0; j < DHBagUtils.mStaStorePanelCol; ++j)
                {
                    GameObject storageSlotObj = NGUITools.AddChild(this.gameObject, (GameObject)Resources.Load("Prefabs/StoreSlot"));
                    storageSlotObj.name = "StoreSlot" + iBagIndex;
                    storageSlotObj.transform.parent = this.transform;
                    storageSlotObj.transform.localScale = new Vector3(1, 1, 1);

                    // Uses the same layout as the storage page: columns 90 apart starting at x
                    // -182, and rows 90 apart going down from y (rows - 2) * 90.
                    storageSlotObj.transform.localPosition = new Vector3(
                        j * 90 - 182, 
                        (DHBagUtils.mStaStorePanelRow - i - 2) * 90,
                        0);

                    DHUIStoreSlot storageSlot = (DHUIStoreSlot)storageSlotObj.GetComponent("DHUIStoreSlot");
                    if (storageSlot != null)
                    {
                        // With 4 rows and 5 columns, the first slot of page 2 gets index 41.
                        storageSlot.Index = PageNumber * DHBagUtils.mStaStorePanelRow * DHBagUtils.mStaStorePanelCol + iBagIndex;
                        m_pageSlotList.Add(storageSlot);
                        storageSlot.mPageObj = this.gameObject;
                        storageSlot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_STORE;
                        storageSlot.fg.enabled = false;
                        if (m_pageIsLock)
                        {
                            UISlicedSprite tSprite = storageSlot.bg.GetComponent<UISlicedSprite>();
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
        }
    }

    /// <summary>
    /// The target index is the page base plus mItemCount, so on page 0 the first call fills slot 1
    /// and the next fills slot 2. Once every slot is used no index matches, so the item is not
    /// shown and the count stops growing.
    /// </summary>
    public void AddItem(BagItemEx bagItem, bool isEffect)
    {
        int tIndex = -1;
        tIndex = PageNumber * DHBagUtils.mStaStorePanelRow * DHBagUtils.mStaStorePanelCol + mItemCount;
        foreach (DHUIStoreSlot itemSlot in m_pageSlotList)
        {
            if (tIndex == itemSlot.Index)
            {
                itemSlot.CreateIconSetEx(bagItem, false);
                // With isEffect true, HideIsNewSprite is called with false; with isEffect false it
                // is not called, and the sprite is left as it was.
                if (isEffect == true)
                {
                    itemSlot.HideIsNewSprite(!isEffect);
                }
                mItemCount++;//物品栏中物品数量
                break;
            }
        }
    }

    public bool UpdateItem(Cmd.BagItem bagItem)
    {
        return false;
    }

    public void ReplaceItem(Cmd.BagItem item)
    {
        ReplaceItem(item.bag_index);
    }

    /// <summary>
    /// Places an item with icon "a1" into the slot at the matching index.
    /// </summary>
    public void ReplaceItem(int bagPos)
    {
        foreach (DHUIStoreSlot itemSlot in m_pageSlotList)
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
    /// Clears the slot's item and part without DestroyIconSet, and leaves the fill counter
    /// unchanged.
    /// </summary>
    public void RemoveItem(int bagPos)
    {
        foreach (DHUIStoreSlot itemSlot in m_pageSlotList)
        {
            if (bagPos == itemSlot.Index)
            {
                itemSlot.Item = null;
                itemSlot.m_part = -1;
                break;
            }
        }
    }

    /// <summary>
    /// Resets the fill counter first, so the next AddItem starts at the page's first slot again,
    /// then destroys each slot's icon and hot effect.
    /// </summary>
    public void ClearAllItems()
    {
        mItemCount = 1;//物品栏中物品数量
        foreach (DHUIStoreSlot itemSlot in m_pageSlotList)
        {
            itemSlot.DestroyIconSet();
            itemSlot.DestroyHotItemEffect();//销毁hot特效
            itemSlot.Item = null;
            itemSlot.m_part = -1;
        }
    }

    /// <summary>
    /// Sets the lock flag, locks or unlocks every slot and shows or hides the lock panel.
    /// </summary>
    public void LockPage(bool isLock)
    {
        m_pageIsLock = isLock;
        foreach (DHUIStoreSlot itemSlot in m_pageSlotList)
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
    /// Only a bag-slot drop in long-press mode sells the dragged item by serial id; every other
    /// drop is ignored.
    /// </summary>
    void OnDrop(GameObject srcObj)
    {
        DHUIItemSlot tTargetSlot = (DHUIItemSlot)srcObj.GetComponent("DHUIItemSlot");
        if (tTargetSlot != null && DHUIItemSlot.longPressMode==true)
        {
            DHUIItemSlot.SlotType tType = tTargetSlot.m_eSlotType;
            if (tType == DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG)
            {
                DHBagNetworkUtils.SellItem(tTargetSlot.Item.m_bagItem.ser_id);//sell
            }
        }
    }
    void OnClick()
    {
        Messenger.Broadcast("HideTipControl");
    }
}
