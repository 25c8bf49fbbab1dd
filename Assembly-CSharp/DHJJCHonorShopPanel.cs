/*
 * Runs a horizontally paged honor shop inside a clipped, draggable NGUI panel. Awake saves the
 * panel's starting position and clip range, then creates one page prefab per honor page and
 * numbers it. When an atlas is set, it also adds a page-indicator sprite for each page. It then
 * asks the UIGrid to lay the pages out. Each time UICenterOnChild finishes centering,
 * RefreshPageNumberSprite reads the centered page's number and highlights the matching sprite.
 * OnEnable restores the saved position and clip range so the shop reopens at its first page, and
 * OnDestroy clears and destroys every page.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Cmd;


//商店界面

public class DHJJCHonorShopPanel : MonoBehaviour
{

    public static DHJJCHonorShopPanel mHonorShopPanelSelf = null;

    //界面UiPanel的中心点
    public UICenterOnChild centerCS
    {
        // Looked up on first use and cached, so Awake can hook onFinished through this getter.
        get
        {
            if (m_centerCS == null)
            {
                m_centerCS = this.GetComponent<UICenterOnChild>();
            }
            return m_centerCS;
        }
    }

    //界面拖动panel组件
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
    public UIAtlas atlas;

    /// <summary>
    /// Page whose indicator is highlighted. It is 0 during Awake, so the first sprite starts
    /// highlighted.
    /// </summary>
    int currPage = 0;
    //页码sprite
    List<UISprite> sprites = new List<UISprite>();

    /// <summary>
    /// Pages in PageNumber order, as Awake adds them. ShopClear empties the list.
    /// </summary>
    public List<DHJJCHonorShopPage> m_ShopPageList = new List<DHJJCHonorShopPage>();

    //页面最大数目
    public int maxPageCount = 4;
    private UIDraggablePanel m_dragPanelCS; 
	
	//储存初始的位置信息
	private Vector3 mOrgPos = Vector3.zero;
	private UIPanel mUiPanelCS;
	private Vector4 mOrgClipRange = Vector4.zero;
	private bool mIsFirstComing = true;
	private bool mHaveSet = false;
    

	//中心点
	UICenterOnChild m_centerCS;

    private void OnDestroy()
    {
        ShopClear();
        
        mHonorShopPanelSelf = null;
    }

    /// <summary>
    /// Awake runs before OnEnable on the same object, so the saved position and clip range already
    /// exist when they are restored here.
    /// </summary>
    void OnEnable()
    {
		RefreshShop();
		dragPanelCS.repositionClipping = true;
		base .transform.localPosition = mOrgPos;
		this.transform.GetComponent<UIPanel>().clipRange = mOrgClipRange;
		mIsFirstComing = true;
    }

    
    //回复到第一页
    private void RepositionStoragePage()
    {
        // Restores the saved position and clip range, then highlights indicator 0 to match.
        dragPanelCS.repositionClipping = true;
		base .transform.localPosition = mOrgPos;
		this.transform.GetComponent<UIPanel>().clipRange = mOrgClipRange;
        RefreshPageSprite(0);
    }
	
	void LateUpdate() 
	{
		// Runs after the frame's drag updates. It holds the clip range's vertical centre at 80 and
		// keeps its x, width and height, so only horizontal movement sticks. It depends on Awake
		// having found a UIPanel.
		if (mUiPanelCS.clipRange.y != 80)
		{
			mHaveSet = true;
			mUiPanelCS.clipRange = new Vector4(mUiPanelCS.clipRange.x,80,mUiPanelCS.clipRange.z,mUiPanelCS.clipRange.w);
		}
	}

    void OnDisable() 
	{
		mHaveSet = false;
	}

    void OnDragStarted() 
	{
		// Any open tip is hidden as soon as the player starts dragging between pages.
		Messenger.Broadcast("HideTipControl");
	}

    void Awake()  
    {
		// Both values are read before any page is created or dragged, because they serve as the
		// first-page baseline.
		mOrgPos = base.transform.localPosition; 
		
		mUiPanelCS = this.transform.GetComponent<UIPanel>();
		mOrgClipRange = mUiPanelCS.clipRange;
		
		
		dragPanelCS.onDragStarted = OnDragStarted;
		

        //创建pageSWitch标识
        Int32 index = 0;
		// The inspector value of maxPageCount is replaced here, so the page count always comes
		// from DHBagUtils.
		maxPageCount = DHBagUtils.mStaMaxHonorPageCount;
        for (; index < this.maxPageCount; index++)
        {
			GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/ItemHonorShopPage"));
			go.name = "StoragePage" + index;
			go.transform.parent = base.transform;
			go.transform.localPosition = new Vector3(0, 0, 0);
			go.transform.localScale = new Vector3(1, 1, 1);
            DHJJCHonorShopPage bagPage = go.GetComponent<DHJJCHonorShopPage>();
            if (atlas != null)
            {
				// The sprite is added under the panel's parent, not the panel itself, so it stays
				// in place while the panel's transform moves during a drag.
				UISprite sp = NGUITools.AddSprite(base.transform .parent .gameObject, atlas, "page_label_bg");
				sp.name = "page" + index ;
				// Indicators are 30 units apart, starting at x = -48: page 0 at -48 and page 3 at
				// 42.
				sp.transform.localPosition = new Vector3(-48 + index * 30, -210, 0);
                if (currPage == index)         
                {
                    sp.spriteName =  "page_label_hilited";
                }
                sp.MakePixelPerfect();
                sprites.Add(sp);
            }
            if (bagPage != null)
			{
                bagPage.PageNumber = index;
				m_ShopPageList.Add(bagPage);
			}
        }
        UIGrid mGridCS = (UIGrid)this.GetComponent("UIGrid");
        if (mGridCS != null)
        {
            // UIGrid arranges the stacked pages side by side on its next update.
            mGridCS.repositionNow = true;
        }
        // From here on, each finished centering updates the page indicators.
        centerCS.onFinished = RefreshPageNumberSprite;
    }

    /// <summary>
    /// 替换页面显示
    /// </summary>
    void RefreshPageNumberSprite() 
	{
        DHJJCHonorShopPage mPageCS = centerCS.centeredObject.GetComponent<DHJJCHonorShopPage>();
        if (mPageCS == null)
        {
            return;
        }
        currPage = mPageCS .PageNumber;
        RefreshPageSprite(currPage);
    }

    void RefreshPageSprite(int  currPage)
    {
        foreach (UISprite sp in sprites)
        {
            // A sprite's list position equals its page number because Awake adds sprites in page
            // order. If no atlas was set, the list is empty and nothing changes.
            if (sprites.IndexOf(sp) == currPage)
            {
                sp.spriteName = "page_label_hilited";
            }
            else
            {
                sp.spriteName = "page_label_bg";
            }
            sp.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Snaps back to the first page when the centered page would be empty. For example, with 20
    /// slots per page and page 2 centered, a storage count of 40 gives 40 ≤ 40, so the panel
    /// repositions. Page 0 is never moved.
    /// </summary>
    private void RepositionWhenPageEmpty()
    {
        int currPage = 0;
        DHJJCHonorShopPage mPageCS = centerCS.centeredObject.GetComponent<DHJJCHonorShopPage>();
        if (mPageCS == null)
        {
            return;
        }
        currPage = mPageCS .PageNumber;
        if (currPage > 0)
        {
            int maxCount = DHBagUtils.mStaStoragePanelRow * DHBagUtils.mStaStoragePanelCol;
            if (DHMain.playerFunction.mStorageItemList.Count <= maxCount * currPage)
            {
				RepositionStoragePage();
            }
        }
    }

    /// <summary>
    /// 通过index获取在第几页
    /// </summary>
    public Int32 GetPageNumByIndex(Int32 index)
    {
        // Integer division: with 20 slots per page, index 45 is on page 2 and index 19 is on page
        // 0.
        Int32 pageNum = index / (DHBagUtils.mStaHonorPanelRow * DHBagUtils.mStaHonorPanelCol);
 
        return pageNum;
    }

    public Boolean StorageAddItem(BagItemEx bagItem)
    {
        return false;

    }

    /// <summary>
    /// Storages the remove item.
    /// </summary>
    /// <param name="bagItem">Bag item.</param>
    public void StorageRemoveItem(Cmd.BagItem bagItem)
    {

    }

    /// <summary>
    /// Storages the remove item.
    /// </summary>
    /// <param name="bagIndex">Bag index.</param>
    public void StorageRemoveItem(int bagIndex)
    {
       
    }

    /// <summary>
    /// Storages the clear.
    /// </summary>
    public void ShopClear()
    {
        // Slots are reset before DestroyImmediate removes the page object within the same frame.
        // The list is cleared after the loop because removing entries during the foreach would
        // throw.
        foreach (DHJJCHonorShopPage storagePage in m_ShopPageList)
        {
            storagePage.ClearAllItems();
			GameObject.DestroyImmediate(storagePage .gameObject);
        }
        m_ShopPageList.Clear();
    }

    public DHUIStorageSlot FindStorageItem(Int32 bag_index)
    {
        return null;
    }

    public void UpdateBagItem(Cmd.BagItem bagItem)
    {

    }

    public void UpdateBagItem(List<Cmd.BagItem> itemArr)
    {
        foreach (Cmd.BagItem item in itemArr)
        {
            this.UpdateBagItem(item);
        }
    }

    public void UpdateBagItem(System.Collections.ArrayList itemArr)
    {
        // Each element is cast to BagItem, so an element of any other type throws
        // InvalidCastException.
        foreach (Cmd.BagItem item in itemArr)
        {
            this.UpdateBagItem(item);
        }
    }

    /// <summary>
    /// Refreshes the storage.
    /// </summary>
    public void RefreshShop()
    {
    }

    public void UnlockPage()
    {
    }
	
    public void PlayIdentifyAnimation(List<Cmd.BagItem> itemArr)
    {
		// Slots are collected once. For each item, only the first slot whose item has a part below
		// 8 and a matching ser_id plays the animation. A null or empty list does nothing.
		DHUIItemSlot[] slotCS = base.GetComponentsInChildren<DHUIItemSlot>();
		if (itemArr != null && itemArr.Count > 0)
		{
			foreach (Cmd.BagItem item in itemArr)
			{
				foreach (DHUIItemSlot slot in slotCS)
				{
					if ((slot.Item != null) && (slot.Item.m_bagItem.part < 8) && (slot.Item.m_bagItem.ser_id == item.ser_id))
                    {
						slot.PlayIdentifyAnimation();
						break;
                    }
				}
			}
			
		}
    }
	

	/// <summary>
	/// Updates the items.
	/// </summary>
	/// <param name="itemArr">Item arr.</param>
	private void UpdateItems(List<Cmd.BagItem> itemArr)
	{
		// The sign of amount selects the path. A negative amount removes the item. A positive
		// amount removes it, then re-adds the storage entry found by ser_id. Zero removes it, then
		// replaces it with that storage entry.
		foreach(Cmd.BagItem item in itemArr)
		{
			if (item.amount < 0)   //删除
			{
				RemoveItem(item);
			}
			else if (item.amount > 0)  //叠加
			{
				BagItemEx expItem = DHMain.playerFunction.StorageListFindItemById(item.ser_id);
				RemoveItem(item);
				StorageAddItem(expItem);
			}
			else
			{
				RemoveItem(item);

				BagItemEx expItem = DHMain.playerFunction.StorageListFindItemById(item.ser_id);
				ReplaceItem(expItem);
			}
		}
	}

	/// <summary>
	/// Replaces the item.
	/// </summary>
	/// <param name="bagItemEx">Bag item ex.</param>
	private void ReplaceItem(BagItemEx bagItemEx) 
	{
		if (bagItemEx == null)
		{
			return;
		}
	}
	
	/// <summary>
	/// Removes the item.
	/// </summary>
	/// <param name="bagItem">Bag item.</param>
	private void RemoveItem(Cmd.BagItem bagItem)  
    {
	}
	
	/// <summary>
	/// Existunidentifies the item.
	/// </summary>
	/// <returns><c>true</c>, if unidentify item was existuned, <c>false</c> otherwise.</returns>
	private Boolean _IsExistUnidentifyItem()
	{
		return false;
	}

    /// <summary>
    /// Existunidentifies the item.
    /// </summary>
    /// <returns><c>true</c>, if unidentify item was existuned, <c>false</c> otherwise.</returns>
    public static Boolean IsExistUnidentifyItem()
    {
        // Returns false when no instance is registered.
        if (mHonorShopPanelSelf != null)
        {
            return mHonorShopPanelSelf._IsExistUnidentifyItem();
        }
        return false;
    }
	
	/// <summary>
	/// Indentifieds the eq.
	/// </summary>
	/// <param name="bagItemEx">Bag item ex.</param>
	private void IndentifiedEq(BagItemEx bagItemEx, Boolean isIdentifyEq)
	{
	}
	
	/// <summary>
	/// Indentifieds the eq.
	/// </summary>
	/// <param name="itemArr">Item arr.</param>
	private void IndentifiedEq(List<Cmd.BagItem> itemArr)
	{
		foreach(Cmd.BagItem item in itemArr)
		{
			Boolean isIdentifyEq = false;
			// The item counts as identified when its attr array has at least one entry.
			if(item.attr.Length>0)
			{
				isIdentifyEq = true;
			}
			
			// A negative amount removes the item. Any other amount looks up the storage entry by
			// ser_id and passes it on with the identified flag.
			if (item.amount < 0)   //删除
			{
				RemoveItem(item);
			}
			else
			{
				BagItemEx expItem = DHMain.playerFunction.StorageListFindItemById(item.ser_id);
				IndentifiedEq(expItem,isIdentifyEq);
			}
			
		}
	}
}
