/*
 * Drives a paged inventory (bag) view built on NGUI: a draggable, clipped panel holds one page
 * object per configured page, with a row of indicator sprites under it that shows which page is
 * centered. Awake creates the pages, their slots, the indicator sprites and the row numbers of the
 * unlock buttons, and subscribes to the "Network" message channel for the object's whole lifetime.
 * OnEnable rebuilds every slot from the player's bag list, unless the static one-shot flag
 * suppresses that, and then snaps back to the first page. Server responses reach NetworkMsgProc,
 * which deserializes them and passes their item lists to UpdateItems; that method clears and
 * refills slots by serial id and bag index, reading each item's new state from the player's bag
 * list. LateUpdate keeps the clip offset's y at 80 and the panel's x position equal to minus the
 * clip offset's x. A static self reference lets static helpers reach the live instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Expects UIDraggablePanel, UIPanel and UICenterOnChild on the same GameObject; the generated
/// pages become its children, and the indicator sprites go on its parent.
/// </summary>
public class DHUIBagPanel : MonoBehaviour
{
    /// <summary>
    /// Set in Awake and OnEnable, cleared in OnDestroy. The static wrappers fall back to fixed
    /// answers while it is null: BagIsFull returns true and IsExistUnidentifyItem returns false.
    /// </summary>
    public static DHUIBagPanel mStaBagPanelSelf;
    /// <summary>
    /// Index of the centered page. It is 0 during Awake, so the first indicator sprite starts
    /// highlighted. SetCurrentPage and the centering callback update it later.
    /// </summary>
    private int currPage = 0;
    /// <summary>
    /// Overwritten in Awake from DHBagUtils.mStaMaxBagPageCount, so any value set in the Inspector
    /// has no effect. BagAddItem rejects page numbers at or above it.
    /// </summary>
    public int maxPageCount = 1;
    /// <summary>
    /// When this is null, Awake creates no indicator sprites and the sprites list stays empty, so
    /// the page-highlight code has nothing to update.
    /// </summary>
    public UIAtlas atlas;

    //-------------------------------------
    private bool mIsActive = false;
    /// <summary>
    /// One indicator per page, in creation order. A sprite's position in this list is compared with
    /// the page number to decide which one is highlighted.
    /// </summary>
    List<UISprite> sprites = new List<UISprite>();
    /// <summary>
    /// Holds DHUIItemBagPage components, cast back on every access. Entry i is the page built in
    /// iteration i of Awake, and it is added only if the prefab had that component.
    /// </summary>
    public ArrayList m_bagPageList = new ArrayList();
    /// <summary>
    /// Backing fields for the lazily resolved component properties below.
    /// </summary>
    UIDraggablePanel m_dragPanelCS;
    UIPanel m_uiPanel;
    UICenterOnChild m_centerCS;
    /// <summary>
    /// Taken in Awake before anything moves; RepositionBagPage puts the panel back to these values.
    /// </summary>
    Vector3 mOrgPos = Vector3.zero;
    Vector4 mOrgClipRange = Vector4.zero;
    bool mIsFirstComing = true;
    /// <summary>
    /// On first use, looks up the component on this GameObject and caches it. Unity's overloaded
    /// null check makes a destroyed component count as null, so it gets looked up again.
    /// </summary>
    public UIDraggablePanel dragPanelCS
    {
        get
        {
            if (m_dragPanelCS == null)
                m_dragPanelCS = gameObject.GetComponent<UIDraggablePanel>();
            return m_dragPanelCS;
        }
    }

    public UIPanel uiPanel
    {
        get
        {
            if (m_uiPanel == null)
                m_uiPanel = gameObject.GetComponent<UIPanel>();
            return m_uiPanel;
        }
    }

    public UICenterOnChild centerCS
    {
        get
        {
            if (m_centerCS == null)
                m_centerCS = GetComponent<UICenterOnChild>();
            return m_centerCS;
        }
    }

    // 静态变量
    public static bool mStaNeedRefresh = true;

    //-------------------------------------
    void OnDestroy()
    {
        // Clears the static reference so the static helpers stop touching a destroyed panel.
        mStaBagPanelSelf = null;
        // Builds a fresh Callback on the same method. Delegate equality compares target and
        // method, so this removes the listener that Awake added.
        Messenger.RemoveListener<MsgNode>("Network", new Callback<MsgNode>(NetworkMsgProc));
    }
    //------------------------------------

    void OnEnable()
    {
        // Re-registers as the live instance on every enable.
        mStaBagPanelSelf = this;
        DHUtils.CloseHalfWaitingWindow();
        // The static flag skips exactly one rebuild. Another script can set it to false before
        // re-enabling the panel; that enable keeps the current slots and sets the flag back, so
        // the next enable rebuilds again.
        if (mStaNeedRefresh)
        {
            RefreshBag();
        }
        else
        {
            mStaNeedRefresh = true;
        }
        // Requires at least one page. ArrayList throws if the list is empty, for example when the
        // configured page count is 0.
        DHUIItemBagPage page = (DHUIItemBagPage)m_bagPageList[0];
        centerCS.centeredObject = page.gameObject;
        // Restores the saved position and clip range and highlights the first indicator. The
        // currPage field is left for the centering callback to update.
        RepositionBagPage();
        mIsFirstComing = true;
        // Read by several network handlers, which skip UI updates or prompts while the panel is
        // disabled.
        mIsActive = true;
    }

    //------------------------------------------
    void RepositionBagPage()
    {
        // Makes the draggable panel recompute its clipping after the position and clip range are
        // reset by hand.
        dragPanelCS.repositionClipping = true;
        transform.localPosition = mOrgPos;
        transform.GetComponent<UIPanel>().clipRange = mOrgClipRange;
        RefreshPageSprite(0);
    }
    //------------------------------------------
    void OnDisable()
    {
        // Makes any slots that the pages had hidden visible again before the panel goes inactive.
        BagResetVisible();
        mIsActive = false;
    }

    void OnDragStarted()
    {
        // Any tooltip is hidden as soon as the player starts dragging pages.
        Messenger.Broadcast("HideTipControl");
    }

    void Awake()
    {
        // Subscribed here and not in OnEnable, so responses still arrive while the panel is
        // disabled. That is why some cases check mIsActive.
        Messenger.AddListener<MsgNode>("Network", new Callback<MsgNode>(NetworkMsgProc));

        // Both values must be captured before any page is created or the grid repositions
        // anything.
        mOrgPos = transform.localPosition;
        mOrgClipRange = transform.GetComponent<UIPanel>().clipRange;

        int i = 0;
        mStaBagPanelSelf = this;
        mStaNeedRefresh = true;
        // Hooks drag start so that open tooltips close.
        dragPanelCS.onDragStarted = OnDragStarted;
        // 计算最大包裹数
        maxPageCount = DHBagUtils.mStaMaxBagPageCount;
        // Builds one page per configured page count; i is both the page number and the indicator
        // index.
        for (; i < maxPageCount; i++)
        {
            // 创建背包格子
            var pageResource = Resources.Load("Prefabs/ItemBagPage");
            GameObject newObject = (GameObject)Instantiate(pageResource);
            newObject.name = "BagPage" + i;
            newObject.transform.parent = transform;
            // Temporary placement only; the UIGrid reposition requested after the loop lays the
            // pages out.
            newObject.transform.localPosition = new Vector3(0, -100, 0);
            newObject.transform.localScale = new Vector3(1, 1, 1);

            // Looked up by type name. If it returns null, the page object stays as a child but is
            // not added to m_bagPageList and gets no slots.
            DHUIItemBagPage bagPageScript = (DHUIItemBagPage)newObject.GetComponent("DHUIItemBagPage");

            if (atlas != null)
            {
                // 创建底部的页码背景
                UISprite sprite = NGUITools.AddSprite(transform.parent.gameObject, atlas, "page_label_bg");
                sprite.name = "page" + i;
                sprite.transform.localPosition = new Vector3(-78 + (i * 30), -210, 0);
                // Only the page matching currPage (0 at this point) starts with the highlighted
                // sprite.
                if (currPage == i)
                    sprite.spriteName = "page_label_hilited";
                sprite.MakePixelPerfect();
                sprites.Add(sprite);
            }
            if (bagPageScript != null)
            {
                // 创建背包格子
                bagPageScript.CreateSlots(i);
                m_bagPageList.Add(bagPageScript);
                DHStorageBagUnlockButton bt1 = bagPageScript.m_lockBtn.GetComponent<DHStorageBagUnlockButton>();
                // 设置背包行数，请注意row的值是从1开始的,是和配表一致的
                bt1.m_RowNum = i * DHBagUtils.mStaBagPanelRow + 1;

                DHStorageBagUnlockButton bt2 = bagPageScript.m_lockBtn2.GetComponent<DHStorageBagUnlockButton>();
                bt2.m_RowNum = i * DHBagUtils.mStaBagPanelRow + 2;

                DHStorageBagUnlockButton bt3 = bagPageScript.m_lockBtn3.GetComponent<DHStorageBagUnlockButton>();
                bt3.m_RowNum = i * DHBagUtils.mStaBagPanelRow + 3;

                DHStorageBagUnlockButton bt4 = bagPageScript.m_lockBtn4.GetComponent<DHStorageBagUnlockButton>();
                bt4.m_RowNum = i * DHBagUtils.mStaBagPanelRow + 4;

                DHStorageBagUnlockButton bt5 = bagPageScript.m_lockBtn5.GetComponent<DHStorageBagUnlockButton>();
                bt5.m_RowNum = i * DHBagUtils.mStaBagPanelRow + 5;
            }
        }

        // Found by type name. Setting repositionNow asks the grid to lay out all the page children
        // it now has.
        UIGrid grid = (UIGrid)GetComponent("UIGrid");
        if (grid != null)
            grid.repositionNow = true;
        // After each centering animation, the indicator row follows whichever page ended up
        // centered.
        centerCS.onFinished = RefreshPageNumberSprite;
    }

    // 居中结束后的回调，刷新页码
    void RefreshPageNumberSprite()
    {
        // Reads the page number from the page component on the centered object. Objects without
        // that component leave the indicators unchanged.
        DHUIItemBagPage panel = centerCS.centeredObject.GetComponent<DHUIItemBagPage>();
        if (panel == null)
            return;
        currPage = panel.PageNumber;
        // Passes the page number just stored in the field; the method's parameter has the same
        // name as the field and hides it.
        RefreshPageSprite(currPage);
    }
    //--页码小圆点显示状态--
    void RefreshPageSprite(int currPage)
    {
        // For each sprite, compares its list position with the requested page: exactly one sprite
        // is highlighted when the page is in range, and none otherwise. MakePixelPerfect resizes
        // the sprite to match its new sprite frame.
        foreach (UISprite s in sprites)
        {
            if (sprites.IndexOf(s) == currPage)
                s.spriteName = "page_label_hilited";
            else
                s.spriteName = "page_label_bg";
            s.MakePixelPerfect();
        }
    }
    //-------翻页到空页面时恢复到第一页------

    void RepositionWhenPageEmpty()
    {
        // Snaps back to the first page when the centered page can no longer hold any item.
        int pageNumber = 0;
        DHUIItemBagPage centeredObject = centerCS.centeredObject.GetComponent<DHUIItemBagPage>();
        if (centeredObject == null)
            return;
        pageNumber = centeredObject.PageNumber; //背包页编号

        // Page 0 is never snapped back.
        if (pageNumber > 0)
        {// 仓库首页不做处理
            // Slot capacity of one page. For example, with 25 slots per page and the centered page
            // 2, a total of 40 items is at most 50, so the view resets; 60 items would keep page 2
            // in view.
            int currPageItemCount = DHBagUtils.mStaBagPanelRow * DHBagUtils.mStaBagPanelCol;
            if (DHMain.playerFunction.mBagItemList.Count <= currPageItemCount * pageNumber)
            {
                RepositionBagPage();
            }
        }
    }

    //-------------------------------------
    void LateUpdate()
    {
        // 使UIPanel的Clip Offset的y保持为80
        if (uiPanel.clipRange.y != 80)
            m_uiPanel.clipRange = new Vector4(uiPanel.clipRange.x, 80, uiPanel.clipRange.z, uiPanel.clipRange.w);

        // 使UIPanel的localPosition和Clip Offset建立约束关系
        if (uiPanel.clipRange.x != -transform.localPosition.x)
            transform.localPosition = new Vector3(-uiPanel.clipRange.x, transform.localPosition.y, transform.localPosition.z);
    }

    /// <summary>
    /// Setting this property recenters the view through SetCurrentPage instead of only storing the
    /// index.
    /// </summary>
    public int CurrPage
    {
        get { return currPage; }
        set { SetCurrentPage(value); }
    }

    /// <summary>
    /// The bag counts as full when no unlocked slot is empty. Locked slots never count as free, and
    /// an empty page list counts as full.
    /// </summary>
    private bool _BagIsFull()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (!slot.m_lock && slot.Item == null)
                {
                    return false;
                }
            }
        }
        return true;
    }

    /// <summary>
    /// With no live panel the bag is reported as full.
    /// </summary>
    public static bool BagIsFull()
    {
        if (mStaBagPanelSelf != null)
        {
            return mStaBagPanelSelf._BagIsFull();
        }
        return true;
    }

    /// <summary>
    /// True when a non-locked page holds an unidentified item; see GetFirstUnidentifyItem.
    /// </summary>
    private bool _IsExistUnidentifyItem()
    {
        if (GetFirstUnidentifyItem() != null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// With no live panel this returns false.
    /// </summary>
    public static bool IsExistUnidentifyItem()
    {
        if (mStaBagPanelSelf != null)
        {
            return mStaBagPanelSelf._IsExistUnidentifyItem();
        }
        return false;
    }

    /// <summary>
    /// Bag indices start at 100, and positions are counted from there. Each page covers one block
    /// of rows times columns positions.
    /// </summary>
    private int GetPageNumByIndex(int index)
    {
        int itemNum = DHBagUtils.mStaBagPanelRow * DHBagUtils.mStaBagPanelCol;
        // Any index below 100 returns -9999, which BagAddItem's non-negative check rejects.
        int realIndex = index - 100;
        if (realIndex < 0)
        {
            return -9999;
        }
        int pageNum = 0;
        // Tests pages 0 to 4 only. For example, with 25 slots per page, index 160 gives position
        // 60, which falls in 50 to 74, so the result is page 2. A position beyond page 4 leaves
        // the loop with pageNum 5.
        do
        {
            if (realIndex >= itemNum * pageNum && realIndex < itemNum * (pageNum + 1))
            {
                break;
            }
            ++pageNum;
        }
        while (pageNum < 5);
        return pageNum;
    }

    /// <summary>
    /// Places one item on the page its bag_index maps to. Returns false for a null item, an
    /// out-of-range page or an empty page list; otherwise page.AddItem does the placement.
    /// </summary>
    public bool BagAddItem(BagItemEx bagItem)
    {
        if (bagItem == null)
        {
            return false;
        }
        int pageNum = GetPageNumByIndex(bagItem.bag_index);
        // A page number that is negative or not below maxPageCount is refused, which covers both
        // the -9999 marker and the value 5.
        if (pageNum >= 0 && pageNum < maxPageCount && m_bagPageList.Count > 0)
        {
            DHUIItemBagPage bagPage = (DHUIItemBagPage)m_bagPageList[pageNum];
            if (bagPage != null)
            {
                bagPage.AddItem(bagItem);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Removes the grey state from every grey slot, locked or not.
    /// </summary>
    public void BagUnGreyAllItems()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (slot.IsGrey())
                {
                    slot.GreyIconSet(false);
                }
            }
        }
    }

    /// <summary>
    /// Empties every page but, unlike RefreshBag, leaves their lock state alone.
    /// </summary>
    public void BagClear()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            page.ClearAllItems();
        }
    }

    /// <summary>
    /// Called from OnDisable, so items hidden while the panel was open show again next time.
    /// </summary>
    public void BagResetVisible()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            page.ResetAllItemsVisible();
        }
    }

    public void BagResetAllItemsStatus()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            page.ResetAllItemsStatus();
        }
    }

    /// <summary>
    /// Pages are asked in order, and the search stops at the first page that reports it found and
    /// restored the item.
    /// </summary>
    public void FindBagInvisibleItemReset(Int64 pSerId)
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            bool isFind = page.ResetItemVisible(pSerId);
            if (isFind)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Returns the first slot in page order whose Index equals the given value, or null if none
    /// matches.
    /// </summary>
    public DHUIBagSlot FindBagItem(int bag_index)
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (slot.Index == bag_index)
                {
                    return slot;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Matches by the item's server serial id; empty slots are skipped, and the result is null when
    /// no slot matches.
    /// </summary>
    public DHUIBagSlot FindBagItemBySerId(Int64 id)
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (slot.Item != null && slot.Item.m_bagItem.ser_id == id)
                {
                    return slot;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Collects the serial ids of items of quality q found in any slot, locked pages included. Each
    /// id is added at most once.
    /// </summary>
    public List<Int64> BagListFindEQSerIdsByQuality(int q)
    {
        List<Int64> list = new List<Int64>();
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                // Equipment qualifies only if it has no strength level, is not the SOCKET part and
                // has no gems. It must also be quality 1 or still unidentified.
                if (slot.Item != null && DHBagUtils.IsEquipment(slot.Item.m_bagItem) && slot.Item.m_bagItem.quality == q
                    && slot.Item.m_bagItem.strength_lv <= 0 && slot.Item.m_bagItem.part != (int)Cmd.EquipmentPart.SOCKET
                    && !DHBagUtils.EquipmentHasGem(slot.Item.m_bagItem))
                {
                    if (slot.Item.m_bagItem.quality == 1 || DHBagUtils.ItemIsUnidentified(slot.Item.m_bagItem.attr))
                    {
                        if (!list.Contains(slot.Item.m_bagItem.ser_id))
                        {
                            list.Add(slot.Item.m_bagItem.ser_id);
                        }
                    }
                }
                // Synthesis plans of the same quality qualify unless their iconId equals
                // THE_BUILD_COST_FREE, whatever their other attributes.
                if (slot.Item != null && DHBagUtils.IsSynthesisPlan(slot.Item.m_bagItem) && slot.Item.m_bagItem.quality == q)
                {
                    if (slot.Item.m_bagItem.iconId != (int)Cmd.PublicConst.THE_BUILD_COST_FREE && !list.Contains(slot.Item.m_bagItem.ser_id))
                    {
                        list.Add(slot.Item.m_bagItem.ser_id);
                    }
                }
            }
        }
        return list;
    }

    /// <summary>
    /// The index must lie in 0 to Count-1; the ArrayList indexer throws outside that range.
    /// </summary>
    public void SetCurrentPage(int index)
    {
        DHUIItemBagPage page = (DHUIItemBagPage)m_bagPageList[index];
        if (page != null)
        {
            currPage = index;
            // Sets the centered object first and then recenters on the page. The centering
            // callback then updates the indicator row.
            centerCS.centeredObject = page.gameObject;
            centerCS.RecenterConst(page.gameObject);
        }
    }

    /// <summary>
    /// Searches pages in list order and their slots in order, skipping locked pages; returns the
    /// first unidentified slot's GameObject, or null.
    /// </summary>
    public GameObject GetFirstUnidentifyItem()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (DHBagUtils.ItemIsUnidentified(slot))
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// pageIndex is set to each page's number as the search reaches it. On a match it names that
    /// page; with no match it holds the last page's number, or 0 if there are no pages.
    /// </summary>
    public GameObject GetFirstUnidentifyItem(out int pageIndex)
    {
        pageIndex = 0;
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            pageIndex = page.PageNumber;
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (DHBagUtils.ItemIsUnidentified(slot))
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first slot, on a non-locked page, whose item can be equipped, is not in use and
    /// is identified. pageIndex follows the same rule as above.
    /// </summary>
    public GameObject GetFirstImproveItem(out int pageIndex)
    {
        pageIndex = 0;
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            pageIndex = page.PageNumber;
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    // The && order keeps slot.Item from being read unless CanBeEquiped has already
                    // returned true.
                    if (DHBagUtils.CanBeEquiped(slot) && !slot.Item.m_bagItem.isInUsed && !DHBagUtils.ItemIsUnidentified(slot))
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Matches by the stored item's bag_index, not its serial id, and only on non-locked pages.
    /// </summary>
    public DHUIBagSlot GetSlotOfBagItem(Cmd.BagItem item, out int pageIndex)
    {
        pageIndex = 0;
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            pageIndex = page.PageNumber;
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (slot.Item != null && slot.Item.m_bagItem.bag_index == item.bag_index)
                    {
                        return slot;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first item on a non-locked page that is not marked as in use.
    /// </summary>
    public GameObject GetFirstItem()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (slot.Item != null && slot.Item.m_bagItem != null
                        && !slot.Item.m_bagItem.isInUsed)
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Unlike the other overload, this one returns the slot itself, and it picks the first item
    /// that DHBagUtils.CanOnStall accepts.
    /// </summary>
    public DHUIBagSlot GetFirstItem(out int pageIndex)
    {
        pageIndex = 0;
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            pageIndex = page.PageNumber;
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (slot.Item != null && DHBagUtils.CanOnStall(slot))
                    {
                        return slot;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first pet egg on a non-locked page, or null.
    /// </summary>
    public GameObject GetFirstPetEggItem()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (DHBagUtils.IsPetsEgg(slot))
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first pet on a non-locked page, or null.
    /// </summary>
    public GameObject GetFirstPetItem()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (DHBagUtils.IsPet(slot))
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first gem on a non-locked page, or null.
    /// </summary>
    public GameObject GetFirstGemItem()
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (DHBagUtils.IsGem(slot))
                    {
                        return slot.gameObject;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// pBagPageIndex is a position in m_bagPageList, not a page's PageNumber. Positions at or past
    /// Count return null.
    /// </summary>
    public GameObject GetFirstGemItemAtBagPage(int pBagPageIndex)
    {
        if (m_bagPageList.Count <= pBagPageIndex)
        {
            return null;
        }
        DHUIItemBagPage page = (DHUIItemBagPage)m_bagPageList[pBagPageIndex];
        if (!page.m_pageIsLock)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (DHBagUtils.IsGem(slot))
                {
                    return slot.gameObject;
                }
            }
        }
        return null;
    }

    //-------------------------------------
    private void UpdateItems(List<Cmd.BagItem> itemArr)
    {
        // The sign of amount chooses the action. In every branch the item's new state is read from
        // DHMain.playerFunction by serial id, never from the message.
        foreach (Cmd.BagItem item in itemArr)
        {
            // Negative amount: only the slot holding this serial id is cleared.
            if (item.amount < 0) //表示要移除某个物品到仓库
            {
                RemoveItem(item);
            }
            else if (item.amount > 0) //表示换个物品给物品，如常用药婆拿会回复药去兑换超级回复药
            {
                // Positive amount: the current bag entry is looked up first, the old slot is
                // cleared, and the item is placed again through its bag_index page. If the lookup
                // returns null, BagAddItem returns false and the slot stays empty.
                BagItemEx tempBagItem = DHMain.playerFunction.BagListFindItemById(item.ser_id);
                RemoveItem(item);
                BagAddItem(tempBagItem);
            }
            else //amount等于0,表示物品更新，如切换装备或者升级装备
            {
                // Zero amount: the old slot is cleared, then the slot whose index equals the
                // entry's bag_index is rebuilt. If the item moved, the old and new slots differ.
                RemoveItem(item);
                BagItemEx bagItemEx = DHMain.playerFunction.BagListFindItemById(item.ser_id);
                ReplaceItem(bagItemEx);
            }
        }
    }

    /// <summary>
    /// Clears the first slot whose m_slotIndex equals the item's bag_index and rebuilds its icon. A
    /// null item, or no matching slot, changes nothing.
    /// </summary>
    private void ReplaceItem(BagItemEx bagItemEx)
    {
        if (bagItemEx == null)
        {
            return;
        }
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (slot.m_slotIndex == bagItemEx.bag_index)
                {
                    slot.Clear();
                    slot.CreateIconSetEx(bagItemEx);
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Clears only the first slot, in page order, whose item has this serial id.
    /// </summary>
    private void RemoveItem(Cmd.BagItem bagItem)
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (slot.GetItemSerId() == bagItem.ser_id)
                {
                    slot.Clear();
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the icon in the slot at the item's bag_index without clearing it first. The
    /// identify animation plays only for parts up to and including FASHION, and only when
    /// isIdentifyEq is set.
    /// </summary>
    private void IdentifiedEq(BagItemEx bagItemEx, bool isIdentifyEq)
    {
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            foreach (DHUIBagSlot slot in page.m_pageSlotList)
            {
                if (slot.m_slotIndex == bagItemEx.bag_index)
                {
                    slot.CreateIconSetEx(bagItemEx);
                    if (slot.Item.m_bagItem.part <= (int)Cmd.EquipmentPart.FASHION && isIdentifyEq)
                    {
                        slot.PlayIdentifyAnimation();
                    }
                    // break leaves only the slot loop; the outer loop still goes through the
                    // remaining pages.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Handles identify responses. A non-empty attr marks an item as newly identified so that its
    /// animation plays.
    /// </summary>
    private void IdentifiedEq(List<Cmd.BagItem> itemArr)
    {
        foreach (Cmd.BagItem item in itemArr)
        {
            bool isIdentifyEq = false;
            if (item.attr.Length > 0)
            {
                isIdentifyEq = true;
            }
            // A negative amount is removed, as in UpdateItems; any other amount refreshes the icon
            // from the player's bag entry.
            if (item.amount < 0) //表示要移除某个物品到仓库
            {
                RemoveItem(item);
            }
            else
            {
                BagItemEx bagItemEx = DHMain.playerFunction.BagListFindItemById(item.ser_id);
                IdentifiedEq(bagItemEx, isIdentifyEq);
            }
        }
    }
    //-------------------------------------
    private void RefreshBag()
    {
        // 先清除整个背包
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            page.ClearAllItems();
            // LockPage is the same call that UnlockPage makes after a capacity expansion, so the
            // page lock state is applied again here.
            page.LockPage();
        }
        // 再创建并添加物品
        foreach (BagItemEx bagItem in DHMain.playerFunction.mBagItemList)
        {
            BagAddItem(bagItem);
        }
    }
    //---------播放鉴定特效--------------------
    public static void PlayIdentifyAnimation(List<Cmd.BagItem> itemArr)
    {
        // Static so callers don't need the panel; does nothing while no panel is live or the list
        // is null or empty.
        if (mStaBagPanelSelf != null)
        {
            // Collects the item slots under the panel. By default GetComponentsInChildren skips
            // inactive children.
            DHUIItemSlot[] allItemSlot = mStaBagPanelSelf.GetComponentsInChildren<DHUIItemSlot>();
            if (itemArr != null && itemArr.Count > 0)
            {
                foreach (Cmd.BagItem item in itemArr)
                {
                    foreach (DHUIItemSlot slot in allItemSlot)
                    {
                        // Parts strictly below FASHION qualify here, while the identify path in
                        // IdentifiedEq also accepts FASHION. The first matching slot for each
                        // serial id plays the animation.
                        if (slot.Item != null && slot.Item.m_bagItem.part < (int)Cmd.EquipmentPart.FASHION
                            && slot.Item.m_bagItem.ser_id == item.ser_id)
                        {
                            slot.PlayIdentifyAnimation();
                            break;
                        }
                    }
                }
            }
        }
    }

    //---------播放孵化特效--------------------
    public static void PlayHatchAnimation(List<Cmd.BagItem> itemArr)
    {
        // Same search as above, but matches pet slots by serial id. It plays the same slot
        // animation call.
        if (mStaBagPanelSelf != null)
        {
            DHUIItemSlot[] allItemSlot = mStaBagPanelSelf.GetComponentsInChildren<DHUIItemSlot>();
            if (itemArr != null && itemArr.Count > 0)
            {
                foreach (Cmd.BagItem item in itemArr)
                {
                    foreach (DHUIItemSlot slot in allItemSlot)
                    {
                        if (DHBagUtils.IsPet(slot)
                            && slot.Item.m_bagItem.ser_id == item.ser_id)
                        {
                            slot.PlayIdentifyAnimation();
                            break;
                        }
                    }
                }
            }
        }
    }
    //----------------------------------------
    public void UnlockPage()
    {
        // Runs LockPage on every page after the server reports a capacity expansion, so the pages
        // show their current lock state.
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            page.LockPage();
        }
    }

    // 获取第一个空位index
    public int GetEmptySlotIndex()
    {
        // Returns the index of the first empty slot on a non-locked page, or -1 when none is free.
        foreach (DHUIItemBagPage page in m_bagPageList)
        {
            if (!page.m_pageIsLock)
            {
                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                {
                    if (slot.Item == null)
                    {
                        return slot.m_slotIndex;
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Marks as in use every listed item whose amount is not exactly -1. This runs before
    /// UpdateItems redraws the slots.
    /// </summary>
    private void MarkItemsToInUsed(Cmd.HallRspForOpenBag bag)
    {
        foreach (Cmd.BagItem item in bag.item_arr)
        {
            if (item.amount != -1)
            {
                DHMain.playerFunction.BagListItemMarkToInUsed(item.ser_id);
            }
        }
    }

    /// <summary>
    /// Shows the success prompt, then one line per award in the form name, X and count. An empty
    /// list adds the box-empty prompt instead.
    /// </summary>
    private void PromptAwardItemString(List<Cmd.Award> itemArr, Cmd.Player player)
    {
        bool isHaveReward = false;
        string destDes = string.Empty;
        DHNewPrompt.AddPrompt(Localization.instance.Get("OPEN_TREASURE_BOX_SUCCESSFUL"));
        foreach (Cmd.Award award in itemArr)
        {
            isHaveReward = true;
            destDes = string.Format("{0}{1}", Localization.GetValue("PROMPT_YOU_GOT"), award.name) + string.Format("X{0}", award.count) + "\n";
            DHNewPrompt.AddPrompt(destDes);
        }
        if (!isHaveReward)
        {
            destDes = Localization.instance.Get("TREASURE_BOX_IS_EMPTY");
            DHNewPrompt.AddPrompt(destDes);
        }
    }

    /// <summary>
    /// Same layout as the treasure-box prompt, with a different heading; an empty list shows the
    /// NONE text.
    /// </summary>
    private void PromptAwardItemStringForConsumerableItem(List<Cmd.Award> itemArr, Cmd.Player player)
    {
        bool isHaveReward = false;
        string destDes = string.Empty;
        DHNewPrompt.AddPrompt(Localization.instance.Get("USE_CONSUMERABLE_ITEM_SUCC"));
        foreach (Cmd.Award award in itemArr)
        {
            isHaveReward = true;
            destDes = string.Format("{0}{1}", Localization.GetValue("PROMPT_YOU_GOT"), award.name) + string.Format("X{0}", award.count) + "\n";
            DHNewPrompt.AddPrompt(destDes);
        }
        if (!isHaveReward)
        {
            destDes = Localization.instance.Get("NONE");
            DHNewPrompt.AddPrompt(destDes);
        }
    }

    #region 网络消息处理

    /// <summary>
    /// Each case deserializes the response type for its command id and usually closes the
    /// half-screen waiting window. When the success condition holds and bag data is present, the
    /// case passes item_arr to UpdateItems.
    /// </summary>
    private void NetworkMsgProc(MsgNode node)
    {
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch (cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_CHAR_NAME:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.ChangeCharNameResponse msg = new Cmd.ChangeCharNameResponse();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    // Bag changes apply only when the response code is 960.
                    if (msg.msg.code == 960)
                    {
                        if (msg.bag != null)
                            UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_RSP_CHANGE_GUILD_NAME:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.ChangeGuildNameResponse msg = new Cmd.ChangeGuildNameResponse();
                    DHAppManager.ProtoBufDeserialize(msg, node.msg);
                    if (msg.msg.code == 960)
                    {
                        if (msg.bag != null)
                            UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SORT_STORAGE_BAG:
                {
                    Cmd.HallRspForSortStorageBag msg = new Cmd.HallRspForSortStorageBag();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSortStorageBag>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    // Only a target value of 1 runs the empty-page check after the sort.
                    if (msg.target == 1)
                    {
                        RepositionWhenPageEmpty();
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_DRESS_EQ:
                {
                    Cmd.HallRspForDressEq msg = new Cmd.HallRspForDressEq();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForDressEq>(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_STORAGE_BAG_SWAP_ITEM:
                {
                    Cmd.HallRspForStorageBagSwapItem msg = new Cmd.HallRspForStorageBagSwapItem();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForStorageBagSwapItem>(msg, node.msg);

                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.PublicConst.BAG_BLANK_NOT_ENOUGH)
                    {
                        DHUtils.OpenPopupWindow(Localization.instance.Get(((int)msg.msg.code).ToString()));//背包空位不足!
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_CHECK_EQ:
                {
                    Cmd.HallRspForCheckEq msg = new Cmd.HallRspForCheckEq();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForCheckEq>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    // An identify response with bag data plays the identify sound and runs the
                    // identify path. Any other response shows the localized code.
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eIdentify);
                        IdentifiedEq(msg.bag.item_arr);
                    }
                    else
                    {
                        // 鉴定失败，提示一下
                        DHUtils.OpenPopupWindow(Localization.instance.Get(((int)msg.msg.code).ToString()));
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY_BACK:
                {
                    Cmd.HallRspForBuyBack msg = new Cmd.HallRspForBuyBack();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForBuyBack>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        // Purchases made while the panel is disabled update no slots and show no
                        // prompt. The hint names only the first returned item, colored by quality
                        // with NGUI color markup.
                        if (mIsActive)
                        {
                            UpdateItems(msg.bag.item_arr);
                            BagItemEx bagItem = DHMain.playerFunction.BagListFindItemById(msg.bag.item_arr[0].ser_id);
                            if (bagItem != null)
                            {
                                string destDes = string.Format("[{0}]{1}[-]", DHBagUtils.GetItemNameColor(bagItem.quality), bagItem.name);
                                string hints = string.Format(Localization.GetValue("BUY_BACK_SUCC_HINTS"), destDes);
                                DHNewPrompt.AddPrompt(hints);
                            }
                        }
                    }
                    else if (msg.msg.code == (int)CharacterConst.CHAR_ENERGY_NOT_ENOUGH)
                    {
                        DHUtils.OpenPopupWindow(msg.msg.msg);
                    }
                    else
                    {
                        DHUtils.OpenPopupWindow(Localization.instance.Get(((int)msg.msg.code).ToString()));
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SELL_ITEM:
                {
                    Cmd.HallRspForSellItem msg = new Cmd.HallRspForSellItem();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSellItem>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    // Sell results are ignored while the panel is inactive.
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0 && mIsActive)
                    {
                        // The prompt must be built before UpdateItems, which clears the sold slot
                        // and takes the item's name and quality with it. isBreak stops the page
                        // scan once a serial id is found.
                        foreach (Cmd.BagItem item in msg.bag.item_arr)
                        {
                            foreach (DHUIItemBagPage page in m_bagPageList)
                            {
                                bool isBreak = false;
                                foreach (DHUIBagSlot slot in page.m_pageSlotList)
                                {
                                    if (slot.GetItemSerId() == item.ser_id)
                                    {
                                        string destDes = string.Format("[{0}]{1}[-]", DHBagUtils.GetItemNameColor(slot.Item.m_bagItem.quality), slot.Item.m_bagItem.name);
                                        string hints = string.Format(Localization.GetValue("SELL_SUCC_TIP"), destDes);
                                        DHNewPrompt.AddPrompt(hints);
                                        isBreak = true;
                                        DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eSell);
                                        break;
                                    }
                                }
                                if (isBreak)
                                {
                                    break;
                                }
                            }
                        }
                        UpdateItems(msg.bag.item_arr);
                    }

                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_BUY:
                {
                    Cmd.HallRspForBuy msg = new Cmd.HallRspForBuy();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForBuy>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        if (mIsActive)
                        {
                            UpdateItems(msg.bag.item_arr);
                            BagItemEx bagItem = DHMain.playerFunction.BagListFindItemById(msg.bag.item_arr[0].ser_id);
                            if (bagItem != null)
                            {
                                string destDes = string.Format("[{0}]{1}[-]", DHBagUtils.GetItemNameColor(bagItem.quality), bagItem.name);
                                string hints = string.Format(Localization.GetValue("BUY_SUCC_TIP"), destDes);//获得物品：XX
                                DHNewPrompt.AddPrompt(hints);
                            }
                        }
                    }
                    else if (msg.msg.code == (int)CharacterConst.CHAR_ENERGY_NOT_ENOUGH)
                    {
                        DHUtils.OpenPopupWindow(msg.msg.msg);
                    }
                    else
                    {
                        DHUtils.OpenPopupWindow(Localization.instance.Get(((int)msg.msg.code).ToString()));
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_EXPAND_STORAGE_BAG:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForExpandStorageBag msg = new Cmd.HallRspForExpandStorageBag();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForExpandStorageBag>(msg, node.msg);
                    // Any positive capacity in the returned player data refreshes the page lock
                    // state.
                    if (msg.player.bag_capacity > 0)
                    {
                        // 开启页面，并刷新页面状态
                        UnlockPage();
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_IMPR_EQUIPMENT:
                {
                    // 刷新装备锻造等级
                    Cmd.HallRspForImproveItem msg = new Cmd.HallRspForImproveItem();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForImproveItem>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_GEM_5610:
                {
                    Cmd.HallRspForSynthesisGem msg = new Cmd.HallRspForSynthesisGem();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSynthesisGem>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SYNTHESIS_EQ_5570:
                {
                    Cmd.HallRspForSynthesisEq msg = new Cmd.HallRspForSynthesisEq();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSynthesisEq>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        // Items are marked as in use before their slots are rebuilt, so the new
                        // icons reflect that state.
                        MarkItemsToInUsed(msg.bag);
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_INLAY_EQ_5670:
                {
                    Cmd.HallRspForInlayEq msg = new Cmd.HallRspForInlayEq();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForInlayEq>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_WITHDRAW_GEM_5690:
                {
                    Cmd.HallRspForWithdrawGem msg = new Cmd.HallRspForWithdrawGem();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForWithdrawGem>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_SWAP_ITEM:
                {
                    Cmd.StallRspForSwap msg = new Cmd.StallRspForSwap();
                    DHAppManager.ProtoBufDeserialize<Cmd.StallRspForSwap>(msg, node.msg);
                    // Stall swap results apply only with this success event code. msg.bag is then
                    // used without a null check.
                    if (msg.msg.code == (int)Cmd.GameEvents.EvtOj_UnlockPlayerStallSlot)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_CLEAR_STALL:
                {
                    Cmd.StallRspForClearItem msg = new Cmd.StallRspForClearItem();
                    DHAppManager.ProtoBufDeserialize<Cmd.StallRspForClearItem>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.msg.code == (int)Cmd.GameEvents.EvtOj_ClearPlayerStallSucc)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_STALL_RSP_BUY_STALL_ITEM:
                {
                    Cmd.StallRspForBuyItem msg = new Cmd.StallRspForBuyItem();
                    DHAppManager.ProtoBufDeserialize<Cmd.StallRspForBuyItem>(msg, node.msg);
                    DHUtils.CloseHalfWaitingWindow();
                    if (msg.msg.code == (int)Cmd.GameEvents.EvtOj_BuyOnStallItemSucc)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_HATCH_PET_EGG_5710:
                {
                    Cmd.HallRspForHatchPetsEgg msg = new Cmd.HallRspForHatchPetsEgg();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForHatchPetsEgg>(msg, node.msg);
                    //宠物蛋打开后，会合携带宠物项，故在先添加新宠物，再移除宠物蛋，替换绑定物品
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        // Slots are updated first, because the hatch animation then searches the
                        // slots for the new pet's serial id.
                        UpdateItems(msg.bag.item_arr);
                        PlayHatchAnimation(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_TREASURE_BOX_5730:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    // When inactive, only the waiting window is closed; the message is not even
                    // deserialized.
                    if (!mIsActive)
                    {
                        return;
                    }
                    Cmd.HallRspForOpenTreasureBox msg = new Cmd.HallRspForOpenTreasureBox();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForOpenTreasureBox>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                        // The chest animation window is used when the shared chest text exists and
                        // the effect flag is set; otherwise the awards appear as text prompts.
                        if (DHBagUtils.mCurrChestAttrText != null && DHBagUtils.m_NeedToPlayOpenChestEffect)
                        {
                            DHBagUtils.OpenChestAnimWindow(msg.itemArr);
                        }
                        else
                        {
                            PromptAwardItemString(msg.itemArr, msg.player);
                        }
                    }
                    else
                    {
                        // EvtItemNotUsed shows the server's message text; other codes are shown
                        // through localization.
                        if (msg.msg.code == (int)Cmd.GameEvents.EvtItemNotUsed)
                        {
                            DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                        }
                        else
                        {
                            DHUtils.CreateFadeOutPopupWindow(Localization.instance.Get(((int)msg.msg.code).ToString()));
                        }
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_BATTLE_RSP_ITEM_PICK_UP:
                {
                    Cmd.BattleRspForItemPickUp msg = new Cmd.BattleRspForItemPickUp();
                    DHAppManager.ProtoBufDeserialize<Cmd.BattleRspForItemPickUp>(msg, node.msg);
                    if (msg.bag != null && msg.bag.item_arr != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_SALVAGE_ITEM_5990:
                {
                    Cmd.HallRspForSalvageItem msg = new Cmd.HallRspForSalvageItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSalvageItem>(msg, node.msg);
                    // Salvage updates the bag only on SAVLAGE_COMMON_ITEM with at least one item.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.PublicConst.SAVLAGE_COMMON_ITEM && msg.bag != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }

            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_SAVE_CLEAN_ATTR_ITEM:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForSaveCleanAttr msg = new Cmd.HallRspForSaveCleanAttr();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForSaveCleanAttr>(msg, node.msg);
                    // A COMMON_SUCCESS code with bag data present is the only path to a slot
                    // update.
                    if (msg.msg.code == (int)Cmd.PublicConst.COMMON_SUCCESS && msg.bag != null)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_REFINING_ITEMS_5994:
                {
                    Cmd.HallRspRefiningItem msg = new Cmd.HallRspRefiningItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspRefiningItem>(msg, node.msg);
                    // Only REFINING_SUCCESS reaches UpdateItems.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.PublicConst.REFINING_SUCCESS)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_INHERIT_RSP_DO_INHERIT:
                {
                    Cmd.HallRspForInheritItem msg = new Cmd.HallRspForInheritItem();
                    DHUtils.CloseHalfWaitingWindow();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForInheritItem>(msg, node.msg);
                    // Inherit results update the bag on INHERIT_SUCCESS when the bag list is not
                    // empty.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.PublicConst.INHERIT_SUCCESS && msg.bag != null && msg.bag.item_arr.Count > 0)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_CARD_RESULT:
                {
                    Cmd.RspExchangeInfo msg = new Cmd.RspExchangeInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.RspExchangeInfo>(msg, node.msg);
                    // The listed result codes take no action here. The bag is updated only when
                    // none of them matched and an item was returned; a null msg.msg skips straight
                    // to that item check.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.RetCode.ejroTimesNoEnough)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_RealWardNotConfig)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.PublicConst.PACKAGE_NOT_ENOUGH)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgErrorMsg)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.ConfigErrorCode.EvtOj_ExchgNotLver)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgNeedLogin)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_RealwardOrderInlastTime)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_MoneyLackInBalance)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_UploadAccountFailed)
                    {
                    }
                    else if (msg.item != null)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_FESTIVAL_RESULT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspGetFestivalInfo msg = new Cmd.RspGetFestivalInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.RspGetFestivalInfo>(msg, node.msg);
                    // Same pattern: the success code and the listed errors take no action, and
                    // only the final branch, reached when an item is present, updates the bag.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.RetCode.yjroSuccess)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.RetCode.yjroAwardPackNotdone)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgErrorMsg)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.ConfigErrorCode.EvtOj_ExchgNotLver)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgNeedLogin)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_RealwardOrderInlastTime)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_MoneyLackInBalance)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_UploadAccountFailed)
                    {
                    }
                    else if (msg.item != null)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_MIND_RESULT:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspMineIncomeInfo msg = new Cmd.RspMineIncomeInfo();
                    DHAppManager.ProtoBufDeserialize<Cmd.RspMineIncomeInfo>(msg, node.msg);
                    // The listed codes take no action; the bag is updated only when none matched
                    // and an item came back.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.RetCode.ejroTimesNoEnough)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_RealWardNotConfig)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.PublicConst.PACKAGE_NOT_ENOUGH)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgErrorMsg)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.ConfigErrorCode.EvtOj_ExchgNotLver)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgNeedLogin)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_RealwardOrderInlastTime)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_UploadAccountFailed)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_MoneyLackInBalance)
                    {
                    }
                    else if (msg.item != null)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_ACTIVITY_RSP_GET_BATTLE_REWARD:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.GetCombatAwardRsp msg = new Cmd.GetCombatAwardRsp();
                    DHAppManager.ProtoBufDeserialize<Cmd.GetCombatAwardRsp>(msg, node.msg);
                    // None of the listed codes changes slots; any other result with bag data does.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgErrorMsg)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.ConfigErrorCode.EvtOj_ExchgNotLver)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ExchgNeedLogin)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_RealwardOrderInlastTime)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_BattleNotFinished)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_MoneyLackInBalance)
                    {
                    }
                    else if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_UploadAccountFailed)
                    {
                    }
                    else if (msg.bag != null)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HEROBATTLE_RSP_GET_REWARD://英雄殿领取奖励
                {
                    Cmd.HeroBattleGetRewardRsp msg = new Cmd.HeroBattleGetRewardRsp();
                    DHAppManager.ProtoBufDeserialize<Cmd.HeroBattleGetRewardRsp>(msg, node.msg);
                    // Hero battle rewards update the bag only on HEROBATTLE_GET_REWARD_OK with bag
                    // data.
                    if (msg != null && msg.msg.code == (int)Cmd.HeroBattleConstCode.HEROBATTLE_GET_REWARD_OK && msg.bag != null)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    break;
                }

            case MsgNode.E_CMD.E_LC_MSG_FOLLIS_RSP_GET_TARGET_REWARD:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.RspGetFolliReward msg = new Cmd.RspGetFolliReward();
                    DHAppManager.ProtoBufDeserialize<Cmd.RspGetFolliReward>(msg, node.msg);
                    if (msg != null && msg.msg != null)
                    {
                        // Only EvtGF_OK_GetFolliOk with bag data changes slots.
                        if (msg.msg.code == (int)Cmd.GameEvents.EvtGF_OK_GetFolliOk && msg.bag != null)
                        {
                            UpdateItems(msg.bag.item_arr);
                        }
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_RSP_FOR_USE_LUCKY_POTION_2850:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.AddActionPointFromItemRsp msg = new Cmd.AddActionPointFromItemRsp();
                    DHAppManager.ProtoBufDeserialize<Cmd.AddActionPointFromItemRsp>(msg, node.msg);
                    // On success the bag is updated; any other code shows the server's message as
                    // a fading popup.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtOj_ActionPtLuckyRet)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    else
                    {
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                    }
                    break;
                }
            // 使用沙漏道具回应
            case MsgNode.E_CMD.E_LC_MSG_USE_SANDGLASS_RSP_2940:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.UseSandglassPotionRsp msg = new Cmd.UseSandglassPotionRsp();
                    DHAppManager.ProtoBufDeserialize<Cmd.UseSandglassPotionRsp>(msg, node.msg);
                    // Only the HallEvtSUCCUsedHourGlass code updates the bag; anything else shows
                    // the server's text.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.HallEvent.HallEvtSUCCUsedHourGlass)
                    {
                        UpdateItems(msg.bag.item_arr);
                    }
                    else
                    {
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                    }
                    break;
                }

            case MsgNode.E_CMD.E_LC_MSG_HALL_USE_ITEM_RSP_5101:
                {
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallUseItemRsp msg = new Cmd.HallUseItemRsp();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallUseItemRsp>(msg, node.msg);
                    // After a successful use the slots are updated first, then each award is
                    // announced.
                    if (msg.msg != null && msg.msg.code == (int)Cmd.GameEvents.EvtUseConsumerableSucc)
                    {
                        UpdateItems(msg.bag.item_arr);
                        PromptAwardItemStringForConsumerableItem(msg.itemArr, msg.player);
                    }
                    else
                    {
                        DHUtils.CreateFadeOutPopupWindow(msg.msg.msg);
                    }
                    break;
                }
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_OPEN_BAG:
                {
                    Cmd.HallRspForOpenBag msg = new Cmd.HallRspForOpenBag();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForOpenBag>(msg, node.msg);
                    // The item list sits at the top of this response rather than inside a bag
                    // object. It is applied only while the panel is active, and the hint goes
                    // through m_promptManager using the first item's uncolored name.
                    if (msg.item_arr != null && msg.item_arr.Count > 0 && mIsActive)//收到
                    {
                        UpdateItems(msg.item_arr);
                        BagItemEx bagItem = DHMain.playerFunction.BagListFindItemById(msg.item_arr[0].ser_id);
                        if (bagItem != null)
                        {
                            string hints = string.Format(Localization.GetValue("BUY_SUCC_TIP"), bagItem.name);
                            DHMain.m_promptManager.AddPrompt(hints);
                        }
                    }
                    break;
                }
        }
    }
    #endregion
}
