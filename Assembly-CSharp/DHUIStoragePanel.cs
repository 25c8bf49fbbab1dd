/*
 * Shows the player's storage as a row of swipeable pages. Awake builds them once, one prefab per
 * DHBagUtils.mStaMaxStoragePageCount, with an optional row of page-indicator sprites. Items from
 * DHMain.playerFunction.mStorageItemList are routed to a page by their bag_index. Network
 * responses for sorting, swapping and expanding storage patch single slots, while OnEnable does a
 * full rebuild. UICenterOnChild snaps the drag panel to a page and its finish callback moves the
 * indicator highlight, and LateUpdate pins the clip range so the scrolled content stays aligned
 * with its window.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class DHUIStoragePanel : MonoBehaviour {
    private int currPage;
    public UIAtlas atlas;
    /// <summary>
    /// Indicator sprites in page order; RefreshPageSprite relies on a sprite's list position
    /// matching its page number. Stays empty when atlas is unset.
    /// </summary>
    private List<UISprite> sprites = new List<UISprite>();
    /// <summary>
    /// Pages in creation order, so the index in this list equals each page's PageNumber; item
    /// routing indexes into it directly.
    /// </summary>
    public List<DHUIItemStoragePage> m_storagePageList = new List<DHUIItemStoragePage>();

    public static int m_staCurrMaxUsabelRowCount = 1;             //当前开启的仓库行数
    /// <summary>
    /// Set in Awake and cleared in OnDestroy, so static callers see null once the panel is gone.
    /// </summary>
    public static DHUIStoragePanel mStaStoragePanelSelf;
    private UIDraggablePanel m_dragPanelCS;
    /// <summary>
    /// Fetched lazily and cached on first access; dragPanelCS below works the same way.
    /// </summary>
    public UICenterOnChild centerCS
    {
        get
        {
            if (m_centerCS == null)
            {
                m_centerCS = this.GetComponent<UICenterOnChild>();
            }

            return m_centerCS;
        }
    }
    public UIDraggablePanel dragPanelCS 
    {
        get
        {
            if (m_dragPanelCS == null)
            {
                m_dragPanelCS = this.gameObject.GetComponent<UIDraggablePanel>();
            }

            return m_dragPanelCS;
        }
    }

    //当前符合条件的最大页数
    public int maxPageCount = 1;

    void OnDestroy()
    {
        mStaStoragePanelSelf = null;
    }

    void OnEnable()
    {
        // Added here and removed in OnDisable, so network updates reach the panel only while it is
        // enabled.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
        // Rebuilds every slot from the player's storage list before repositioning, so the first
        // page shows current contents.
        RefreshStorage();
        dragPanelCS.repositionClipping = true;
        // Restores the position and clip range captured in Awake, undoing any scroll left from the
        // last time the panel was open.
        this.transform.localPosition = mOrgPos;
        this.transform.GetComponent<UIPanel>().clipRange = mOrgClipRange;

        mIsFirstComing = true;
        // Needs Awake to have built at least one page; with an empty list this index throws.
        DHUIItemStoragePage firstPage = m_storagePageList[0];
        centerCS.centeredObject = firstPage.gameObject;
        RepositionStoragePage();
    }

    /// <summary>
    /// Snaps the panel back to its first page by restoring the Awake-time position and clip range,
    /// then highlights indicator 0. Used on enable and when the centered page no longer holds any
    /// item.
    /// </summary>
    private void RepositionStoragePage()
    {
        dragPanelCS.repositionClipping = true;
        this.transform.localPosition = mOrgPos;
        this.transform.GetComponent<UIPanel>().clipRange = mOrgClipRange;
        RefreshPageSprite(0);
    }

    void Awake()
    {
        // Captured before anything moves so OnEnable and RepositionStoragePage can return to this
        // exact state.
        mOrgPos = this.transform.localPosition;
        mUiPanelCS = this.transform.GetComponent<UIPanel>();
        mOrgClipRange = mUiPanelCS.clipRange;
        // Any drag broadcasts HideTipControl through OnDragStarted.
        dragPanelCS.onDragStarted = OnDragStarted;

        int i = 0;

        mStaStoragePanelSelf = this;

        // The page count is fixed here; later changes to the shared value do not add or remove
        // pages.
        maxPageCount = DHBagUtils.mStaMaxStoragePageCount;

        for (; i < maxPageCount; i++)
        {
            // Each page is a fresh prefab instance parented to this panel at origin and unit
            // scale; UIGrid spaces them out afterwards.
            GameObject pageObj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/ItemStoragePage"));
            pageObj.name = "StoragePage" + i;
            pageObj.transform.parent = transform;
            pageObj.transform.localPosition = new Vector3(0, 0, 0);
            pageObj.transform.localScale = new Vector3(1, 1, 1);
            DHUIItemStoragePage cs = (DHUIItemStoragePage)pageObj.GetComponent("DHUIItemStoragePage");

            if (atlas != null)
            {
                // Indicators go on the parent object rather than this one, so they stay put while
                // this panel's position changes as pages scroll.
                UISprite pageLabel = NGUITools.AddSprite(transform.parent.gameObject, atlas, "page_label_bg");
                pageLabel.name = "page" + i;
                // Indicators sit 30 units apart starting at x = -78; page 3, for example, lands at
                // -78 + 90 = 12.
                pageLabel.transform.localPosition = new Vector3(-78 + i * 30, -210, 0);
                // currPage is still 0 here, so only the first indicator starts highlighted.
                if (currPage == i)
                    pageLabel.spriteName = "page_label_hilited";

                pageLabel.MakePixelPerfect();
                sprites.Add(pageLabel);
            }

            if(cs != null)
            {
                // PageNumber is how RefreshPageNumberSprite and RepositionWhenPageEmpty learn
                // which page is centered.
                cs.PageNumber = i;
                m_storagePageList.Add(cs);

                // Each of the five unlock buttons gets a global row number: page index times rows
                // per page plus its position. With 5 rows per page, the third button on page 1
                // gets 1*5+3 = 8.
                DHStorageBagUnlockButton btnCs = cs.m_lockBtn.GetComponent<DHStorageBagUnlockButton>();
                btnCs.m_RowNum = i * DHBagUtils.mStaStoragePanelRow + 1;

                btnCs = cs.m_lockBtn2.GetComponent<DHStorageBagUnlockButton>();
                btnCs.m_RowNum = i * DHBagUtils.mStaStoragePanelRow + 2;

                btnCs = cs.m_lockBtn3.GetComponent<DHStorageBagUnlockButton>();
                btnCs.m_RowNum = i * DHBagUtils.mStaStoragePanelRow + 3;

                btnCs = cs.m_lockBtn4.GetComponent<DHStorageBagUnlockButton>();
                btnCs.m_RowNum = i * DHBagUtils.mStaStoragePanelRow + 4;

                btnCs = cs.m_lockBtn5.GetComponent<DHStorageBagUnlockButton>();
                btnCs.m_RowNum = i * DHBagUtils.mStaStoragePanelRow + 5;
            }
        }

        UIGrid grid = (UIGrid)gameObject.GetComponent("UIGrid");
        if (grid != null)
        {
            // Lays the newly added pages out side by side on the grid's next update.
            grid.repositionNow = true;
        }

        // Each time centering finishes, the indicator highlight follows the newly centered page.
        centerCS.onFinished = RefreshPageNumberSprite;
    }

    /// <summary>
    /// Reads the centered page's PageNumber into currPage and highlights that indicator; a centered
    /// object without a DHUIItemStoragePage is ignored.
    /// </summary>
    void RefreshPageNumberSprite()
    {
        DHUIItemStoragePage centeredObjCS = centerCS.centeredObject.GetComponent<DHUIItemStoragePage>();
        if (centeredObjCS == null)
        {
            return;
        }

        currPage = centeredObjCS.PageNumber;
        RefreshPageSprite(currPage);
    }

    private void RefreshPageSprite(int currPage)
    {
        foreach (UISprite sprite in sprites)
        {
            // Highlight is chosen by list position, which matches page number because sprites are
            // added in page order.
            if (sprites.IndexOf(sprite) == currPage)
                sprite.spriteName = "page_label_hilited";
            else
                sprite.spriteName = "page_label_bg";

            sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Jumps back to the first page when the stored item count fits in the pages before the
    /// centered one. With 20 slots per page and page 2 centered, 40 or fewer items trigger the
    /// reset; page 0 never does.
    /// </summary>
    void RepositionWhenPageEmpty()
    {
        int pageNum = 0;

        DHUIItemStoragePage centeredObjCS = centerCS.centeredObject.GetComponent<DHUIItemStoragePage>();
        if (centeredObjCS == null)
        {
            return;
        }

        pageNum = centeredObjCS.PageNumber;

        if (pageNum > 0)
        {
            int maxCount = DHBagUtils.mStaStoragePanelRow * DHBagUtils.mStaStoragePanelCol;

            if (DHMain.playerFunction.mStorageItemList.Count <= maxCount * pageNum)
            {
                RepositionStoragePage();
            }
        }
    }

    /// <summary>
    /// Maps a 1-based slot index to a 0-based page by testing the ranges (0, n], (n, 2n] and so on,
    /// where n is slots per page. With n = 20, index 20 gives page 0 and index 21 page 1. The scan
    /// stops after five pages, so an index of 0 or less, or one beyond five pages, comes back as 5.
    /// </summary>
    private int GetPageNumByIndex(int index)
    {
        int maxCount = DHBagUtils.mStaStoragePanelRow * DHBagUtils.mStaStoragePanelCol;

        int result = 0;

        do
        {
            //中间情况
            if (index > (maxCount * result) && index <= (maxCount * (result + 1)))
            {
                break;
            }

            ++result;
        } while (result < 5);

        return result;
    }

    /// <summary>
    /// Places an item on the page derived from its bag_index; the page's AddItem picks the slot.
    /// Returns false for null, for a page number outside the built range (after an error dialog) or
    /// for a null page entry.
    /// </summary>
    public bool StorageAddItem(BagItemEx bagItem)
    {
        if (bagItem == null)
        {
            return false;
        }

        int pageNum = GetPageNumByIndex(bagItem.bag_index);
        if (pageNum >= 0 && pageNum < maxPageCount && m_storagePageList.Count > 0)
        {
            DHUIItemStoragePage pageBagObj = m_storagePageList[pageNum];
            if (pageBagObj != null)
            {
                pageBagObj.AddItem(bagItem);
                return true;
            }
        }
        else
        {
            DHUtils.OpenCommonDialog("add storage item error!!");
        }

        return false;
    }

    /// <summary>
    /// Routes removal to the page computed from bag_index; the page's RemoveItem finds the slot.
    /// Nothing happens when the page number reaches maxPageCount.
    /// </summary>
    public void StorageRemoveItem(Cmd.BagItem bagItem)
    {
        int pageNum = GetPageNumByIndex(bagItem.bag_index);
        if (pageNum < maxPageCount)
        {
            DHUIItemStoragePage pageBagObj = m_storagePageList[pageNum];
            if (pageBagObj != null)
            {
                pageBagObj.RemoveItem(bagItem);
            }
        }
    }

    /// <summary>
    /// Same routing as the overload above, keyed by a raw slot index.
    /// </summary>
    public void StorageRemoveItem(int bagIndex)
    {
        int pageNum = GetPageNumByIndex(bagIndex);
        if (pageNum < maxPageCount)
        {
            DHUIItemStoragePage pageBagObj = m_storagePageList[pageNum];
            if (pageBagObj != null)
            {
                pageBagObj.RemoveItem(bagIndex);
            }
        }
    }

    /// <summary>
    /// Empties every page's slots without calling LockPage or touching the player's data;
    /// RefreshStorage does the full rebuild.
    /// </summary>
    public void StorageClear()
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            pageBagObj.ClearAllItems();
        }
    }

    /// <summary>
    /// Linear search over every page's slots by Index; returns the first match or null.
    /// </summary>
    public DHUIStorageSlot FindStorageItem(int bag_index)
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            foreach (DHUIStorageSlot slotObj in pageBagObj.m_pageSlotList)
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
    /// Offers the update to each page in order and stops at the first whose UpdateItem reports it
    /// handled the item; an item no page claims is dropped.
    /// </summary>
    public void UpdateBagItem(Cmd.BagItem bagItem)
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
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

    /// <summary>
    /// Every element must be a Cmd.BagItem; the foreach casts each one and throws on anything else.
    /// </summary>
    public void UpdateBagItem(ArrayList itemArr)
    {
        foreach (Cmd.BagItem item in itemArr)
        {
            UpdateBagItem(item);
        }
    }
    
    /// <summary>
    /// Full rebuild: clears each page and runs its LockPage, then re-adds every item the player
    /// holds in storage. Items whose bag_index maps outside the pages raise the add-error dialog.
    /// </summary>
    public void RefreshStorage()
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            pageBagObj.ClearAllItems();
            pageBagObj.LockPage();
        }

        foreach (BagItemEx item in DHMain.playerFunction.mStorageItemList)
        {
            StorageAddItem(item);
        }
    }

    /// <summary>
    /// Runs LockPage on every page, the same per-page step RefreshStorage uses; called when an
    /// expansion response reports a positive storage capacity.
    /// </summary>
    public void UnlockPage()
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            pageBagObj.LockPage();
        }
    }

    /// <summary>
    /// For each item, finds the first child DHUIItemSlot whose item has the same ser_id and a part
    /// below 8, and plays its identify animation. Null or empty lists do nothing.
    /// </summary>
    public void PlayIdentifyAnimation(List<Cmd.BagItem> itemArr)
    {
        DHUIItemSlot[] slotArr = GetComponentsInChildren<DHUIItemSlot>();

        if (itemArr != null && itemArr.Count > 0)
        {
            foreach (Cmd.BagItem item in itemArr)
            {
                foreach (DHUIItemSlot slot in slotArr)
                {
                    if (slot.Item != null && slot.Item.m_bagItem.part < 8 &&
                        slot.Item.m_bagItem.ser_id == item.ser_id)
                    {
                        slot.PlayIdentifyAnimation();
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies a batch of server changes by the sign of amount. Negative clears the slot holding
    /// that ser_id. Positive also re-adds the item from the player's storage list, so a moved item
    /// lands at its new bag_index. Zero clears it, then redraws the slot at the stored item's
    /// bag_index in place.
    /// </summary>
    void UpdateItems(List<Cmd.BagItem> itemArr)
    {
        foreach (Cmd.BagItem bagItem in itemArr)
        {
            if (bagItem.amount < 0)
            {
                RemoveItem(bagItem);
            }
            else if (bagItem.amount > 0)
            {
                // Looked up before removal; a null result makes StorageAddItem return false,
                // leaving the slot empty.
                BagItemEx newBagItemEx = DHMain.playerFunction.StorageListFindItemById(bagItem.ser_id);

                RemoveItem(bagItem);                                                            //先移除，再添加
                StorageAddItem(newBagItemEx);
            }
            else
            {
                RemoveItem(bagItem);
                BagItemEx newBagItemEx = DHMain.playerFunction.StorageListFindItemById(bagItem.ser_id);
                ReplaceItem(newBagItemEx);
            }
        }
    }

    /// <summary>
    /// Redraws the first slot whose m_slotIndex equals the item's bag_index; a null item or an
    /// unmatched index changes nothing.
    /// </summary>
    private void ReplaceItem(BagItemEx bagItemEx)
    {
        if (bagItemEx == null)
        {
            return;
        }

        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            foreach (DHUIStorageSlot slotObj in pageBagObj.m_pageSlotList)
            {
                if (slotObj.m_slotIndex == bagItemEx.bag_index)
                {
                    slotObj.Clear();
                    slotObj.CreateIconSetEx(bagItemEx, false);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clears the first slot on any page whose current item has this ser_id; matching by server id
    /// finds the item wherever it sat before the change.
    /// </summary>
    private void RemoveItem(Cmd.BagItem bagItem)
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            foreach (DHUIStorageSlot slotObj in pageBagObj.m_pageSlotList)
            {
                if (slotObj.GetItemSerId() == bagItem.ser_id)
                {
                    slotObj.Clear();
                    return;
                }
            }
        }
    }

    //遍历所有的页面的控件 看是否有未鉴定的装备
    private bool _IsExistUnidentifyItem()
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            // Locked pages are skipped, so their slots never count.
            if (!pageBagObj.m_pageIsLock)
            {
                foreach (DHUIStorageSlot slotObj1 in pageBagObj.m_pageSlotList)
                {
                    if (DHBagUtils.ItemIsUnidentified(slotObj1))
                    {
                        return true;
                    }
                }
            }
        }

        return false;
    }

    //静态判断是否有未鉴定装备
    public static bool IsExistUnidentifyItem()
    {
        // Returns false when no panel instance exists, such as before Awake or after OnDestroy.
        if (mStaStoragePanelSelf != null)
        {
            return mStaStoragePanelSelf._IsExistUnidentifyItem();
        }

        return false;
    }
    

    /// <summary>
    /// Redraws the slot at the item's bag_index and, when isIdentifyEq is set and the part is 8 or
    /// below, plays the identify animation. The break leaves only the current page's loop, so later
    /// pages are still scanned.
    /// </summary>
    private void IndentifiedEq(BagItemEx bagItemEx,bool isIdentifyEq)
    {
        foreach (DHUIItemStoragePage pageBagObj in m_storagePageList)
        {
            foreach (DHUIStorageSlot slotObj in pageBagObj.m_pageSlotList)
            {
                if (slotObj.m_slotIndex == bagItemEx.bag_index)
                {
                    slotObj.CreateIconSetEx(bagItemEx, false);

                    if (slotObj.Item.m_bagItem.part <= 8 && isIdentifyEq)//如果是装备 播放动画
                    {
                        slotObj.PlayIdentifyAnimation();
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// An item counts as newly identified when its attr array is non-empty. A negative amount
    /// clears its slot; any other amount redraws it from the player's storage list.
    /// </summary>
    private void IndentifiedEq(List<Cmd.BagItem> itemArr)
    {
        foreach (Cmd.BagItem bagItem in itemArr)
        {
            bool isIdentity = false;
            if (bagItem.attr.Length > 0)
            {
                isIdentity = true;
            }

            if (bagItem.amount < 0)
            {
                RemoveItem(bagItem);
            }
            else
            {
                BagItemEx newBagItemEx = DHMain.playerFunction.StorageListFindItemById(bagItem.ser_id);

                IndentifiedEq(newBagItemEx,isIdentity);
            }
        }
    }

    private void NetworkMsgProc(MsgNode node)
    {
        switch ((MsgNode.E_CMD)node.msgType)
        {
            // Sort result: patches the changed slots, then, when target is 2, may jump back to the
            // first page if the centered one has emptied.
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SORT_STORAGE_BAG:
                Cmd.HallRspForSortStorageBag rspObj = new Cmd.HallRspForSortStorageBag();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSortStorageBag>(rspObj, node.msg);

                if (rspObj.storage != null)
                {
                    if (rspObj.storage.itemArr != null && rspObj.storage.itemArr.Count > 0)
                    {
                        UpdateItems(rspObj.storage.itemArr);
                    }
                }

                if (rspObj.target == 2)
                {
                    RepositionWhenPageEmpty();
                }
                break;

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_STORAGE_BAG_SWAP_ITEM:
                Cmd.HallRspForStorageBagSwapItem swapItemObj = new Cmd.HallRspForStorageBagSwapItem();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForStorageBagSwapItem>(swapItemObj, node.msg);

                if (swapItemObj.storage != null && swapItemObj.storage.itemArr != null && swapItemObj.storage.itemArr.Count > 0)
                {
                    UpdateItems(swapItemObj.storage.itemArr);
                }
                else if (swapItemObj.msg != null && swapItemObj.msg.code == 222)
                {
                    DHUtils.OpenPopupWindow(Localization.instance.Get(swapItemObj.msg.code.ToString()));
                }
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_CHECK_EQ:
                break;
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_EXPAND_STORAGE_BAG:
                // The waiting window is closed before parsing, so it goes away whatever the
                // capacity turns out to be.
                DHUtils.CloseHalfWaitingWindow();
                Cmd.HallRspForExpandStorageBag rspForExtendPacketRspObj = new Cmd.HallRspForExpandStorageBag();
                DHAppManager.ProtoBufDeserialize<Cmd.HallRspForExpandStorageBag>(rspForExtendPacketRspObj, node.msg);

                // Only a positive capacity triggers UnlockPage; zero or less leaves the pages as
                // they are.
                if (rspForExtendPacketRspObj.player.storage_capacity > 0)
                {
                    UnlockPage();
                }
                else
                {
                    
                }
                break;
            default:
                break;
        }
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
        // Reset so the next enable starts with no recorded clip correction.
        mHaveSet = false;
    }

    void OnDragStarted()
    {
        Messenger.Broadcast("HideTipControl");
    }

    /// <summary>
    /// Position and clip range recorded in Awake and restored by OnEnable and
    /// RepositionStoragePage.
    /// </summary>
    private UnityEngine.Vector3 mOrgPos = UnityEngine.Vector3.zero;
    bool mHaveSet;
    UIPanel mUiPanelCS;
    private UnityEngine.Vector4 mOrgClipRange = UnityEngine.Vector4.zero;
    private bool mIsFirstComing = true;
    private UICenterOnChild m_centerCS;
    //在late内 解决 以下问题 没开启的列 背包点击有效 以及拖动时时效 拖时错位的问题；
    void LateUpdate()
    {
        // Any drift of the clip centre's y from 80 is snapped back every frame, keeping the
        // vertical window fixed.
        if (mUiPanelCS.clipRange.y != 80)
        {
            mHaveSet = true;
            mUiPanelCS.clipRange = new Vector4(mUiPanelCS.clipRange.x, 80, mUiPanelCS.clipRange.z, mUiPanelCS.clipRange.w);
        }

        // Keeps the panel offset equal to the negative clip x: a clip x of 120 puts the panel at x
        // = -120, so the two cancel and the visible window stays in the same place on screen.
        if (mUiPanelCS.clipRange.x != (-this.transform.localPosition.x))
        {
            this.transform.localPosition = new Vector3(-mUiPanelCS.clipRange.x, this.transform.localPosition.y, this.transform.localPosition.z );
        }
    }
}
