/*
 * Holds one store list as a fixed set of page prefabs created once, each tagged with its page
 * number and the list's ListType before its slots are made. Adds go to the first page and bump an
 * item counter, while lookups and updates walk the pages in order. Clearing empties the slots but
 * keeps the pages, so CreatePages is only needed when none exist.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHUIStoreDragPanel : MonoBehaviour {

    /// <summary>
    /// Values run from 0 to 5 in declaration order; the chosen value is handed to each page as
    /// mParentType.
    /// </summary>
    public enum ListType
    {
        E_TYPE_NONE = 0,
        E_TYPE_EQUIPMENT,
        E_TYPE_HOT,
        E_TYPE_BUY_BACK,
        E_TYPE_ITEM,
        E_TYPE_MAX,
    }

    public ListType mListType;
    private int currPage;
    public UIAtlas atlas;
    public GameObject mPageLabelObj;
    /// <summary>
    /// Counts successful adds since the last StoreClear.
    /// </summary>
    int mItemCount;
    private List<UISprite> sprites = new List<UISprite>();
    public List<DHUIItemStorePage> mStorePageList = new List<DHUIItemStorePage>();
    public int maxPageCount = 4;
    private Vector3 mOrgPos = Vector3.zero;
    private bool mIsFirstComing = true;
    // Use this for initialization
    void Awake()
    {
        // Pages are built as soon as the object wakes, before any item arrives.
        mOrgPos = this.transform.localPosition;
        CreatePages();
    }

    void Start()
    {
    }

    void OnEnable()
    {
        mIsFirstComing = true;
    }

    /// <summary>
    /// Builds maxPageCount pages, taken from DHBagUtils.mStaMaxStorePageCount, but only while the
    /// list is empty, so repeated calls from the store window have no effect.
    /// </summary>
    public void CreatePages()
    {
        if (mStorePageList.Count == 0)
        {
            int i = 0;
            maxPageCount = DHBagUtils.mStaMaxStorePageCount;
            if (maxPageCount <= 1)
            {
            }
            
            for (; i < maxPageCount; i++)
            {
                GameObject pageObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/ItemStorePage"));
                pageObj.name = "StorePage" + i;
                pageObj.transform.parent = transform;
                pageObj.transform.localPosition = new Vector3(0, 0, 0);
                pageObj.transform.localScale = new Vector3(1, 1, 1);
                DHUIItemStorePage cs = pageObj.GetComponent<DHUIItemStorePage>();

                if (cs != null)
                {
                    cs.PageNumber = i;
                    cs.mParentType = mListType;
                    // PageNumber and mParentType are set before the page's slots are created.
                    cs.CreateSlots();
                    mStorePageList.Add(cs);
                }
            }
            UIGrid grid = (UIGrid)(gameObject.GetComponent("UIGrid"));
            if (grid != null)
            {
                // Lines the new pages up on the grid's next update.
                grid.repositionNow = true;
            }
        }
    }

    /// <summary>
    /// Every item goes to page 0, whose AddItem chooses the slot; returns false only when there are
    /// no pages or page 0 is null.
    /// </summary>
    public bool StoreAddItem(BagItemEx bagItem,bool isEffect)
    {
        int pageNum = 0;

        if (pageNum >= 0 && pageNum < maxPageCount && mStorePageList.Count > 0)
        {
            DHUIItemStorePage pageBagObj = mStorePageList[pageNum];
            if (pageBagObj != null)
            {
                pageBagObj.AddItem(bagItem,isEffect);
                mItemCount++;
                return true;
            }
        }

        return false;
    }

    public void StoreRemoveItem(Cmd.BagItem bagItem)
    {
        // Slot indices start at 1, so with 25 slots per page index 25 maps to page 0 and index
        // 26 to page 1.
        int pageNum = (bagItem.bag_index - 1) / (DHBagUtils.mStaStorePanelRow * DHBagUtils.mStaStorePanelCol);
        if (pageNum < maxPageCount)
        {
            DHUIItemStorePage pageBagObj = mStorePageList[pageNum];
            if (pageBagObj != null)
            {
                pageBagObj.RemoveItem(bagItem);
            }
        }
    }

    /// <summary>
    /// Always removes through page 0.
    /// </summary>
    public void StoreRemoveItem(int bagIndex)
    {
        int pageNum = 0;
        if (pageNum < maxPageCount)
        {
            DHUIItemStorePage pageBagObj = mStorePageList[pageNum];
            if (pageBagObj != null)
            {
                pageBagObj.RemoveItem(bagIndex);
            }
        }
    }

    /// <summary>
    /// Keeps the pages and resets the item counter.
    /// </summary>
    public void StoreClear()
    {
        foreach (DHUIItemStorePage pageBagObj in mStorePageList)
        {
            pageBagObj.ClearAllItems();
        }

        mItemCount = 0;
    }

    public DHUIStoreSlot FindStoreItem(int bag_index)
    {
        foreach (DHUIItemStorePage pageBagObj in mStorePageList)
        {
            foreach (DHUIStoreSlot slotObj in pageBagObj.m_pageSlotList)
            {
                if (slotObj.Index == bag_index)
                {
                    return slotObj;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// First slot holding an item, scanning pages then slots in order; null when all are empty.
    /// </summary>
    public GameObject FindStoreFirstItem()
    {
        foreach (DHUIItemStorePage pageBagObj in mStorePageList)
        {
            foreach (DHUIStoreSlot slotObj in pageBagObj.m_pageSlotList)
            {
                if (slotObj.Item != null)
                {
                    return slotObj.gameObject;
                }

            }
        }
        return null;
    }
    
    /// <summary>
    /// Stops at the first page that reports handling the item.
    /// </summary>
    public void UpdateBagItem(Cmd.BagItem bagItem)
    {
        foreach (DHUIItemStorePage pageBagObj in mStorePageList)
        {
            if (pageBagObj.UpdateItem(bagItem))
                break;
        }
    }

    public void UpdateBagItem(List<Cmd.BagItem> itemArr)
    {
        foreach (Cmd.BagItem item in itemArr)
        {
            UpdateBagItem(item);
        }
    }

    public void UpdateBagItem(ArrayList itemArr)
    {
        foreach (Cmd.BagItem item in itemArr)
        {
            UpdateBagItem(item);
        }
    }

    public void RefreshStore()
    {

    }
}
