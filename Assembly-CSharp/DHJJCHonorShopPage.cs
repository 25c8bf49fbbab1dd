/*
 * Lays out one page of honor-shop slots and fills it with items. Start builds a grid of slot
 * prefabs and gives each a shop-wide Index from PageNumber and its row-major position. It keeps
 * the slots in m_pageSlotList and then passes every entry of the arena window's HonorList to
 * AddItem, which puts an item in the slot whose Index equals its bag_index. PageNumber must be set
 * before Start runs; the panel sets it right after instantiating each page. ClearAllItems empties
 * every slot before pages are torn down.
 */
using UnityEngine;
using System.Collections;
using Cmd;
using System;


public class DHJJCHonorShopPage : MonoBehaviour
{


    private Int32 pageNumber;

    public Int32 PageNumber
    {
        get { return this.pageNumber; }
        set { this.pageNumber = value; }
    }



    /// <summary>
    /// Each page's Awake overwrites this, so when there are several pages it points to the last one
    /// to wake; OnDestroy sets it back to null.
    /// </summary>
    public static DHJJCHonorShopPage self;
	public GameObject m_lockPanel;
	public GameObject m_lockBtn;
	public UILabel m_unlockLabel;

	public bool  m_pageIsLock = false;
	
	
	/// <summary>
	/// Start fills this in row-major order, and AddItem searches it linearly.
	/// </summary>
	public ArrayList m_pageSlotList = new ArrayList();
	void Update ()
	{
		
	}
    private void Awake()
    {
        self = this;
    }
	
    private void OnDestroy()
    {
        self = null;
    }

    void OnDisable() 
	{

	}
	
	void OnEnable()
	{
		
	}
	public int maxItemCount = 20;
	public int maxRows = 4;
	public int maxColumns = 5;

    void Start()
    {
        Int32 count = 0;
        for (Int32 i = 0; i < DHBagUtils.mStaHonorPanelRow; i++)
        {
            for (Int32 j = 0; j < DHBagUtils.mStaHonorPanelCol; j++)
            {
                GameObject go = NGUITools.AddChild(this.gameObject, (GameObject)Resources.Load("Prefabs/honorslot"));
                go.name = "HonorShopSlot" + count;
                go.transform.parent = this.transform;
                go.transform.localScale = new Vector3(1, 1, 1);
                // Each column is 90 units apart, starting at x = -182, so column 2 sits at x = -2;
                // rows step down by 90 as i grows.
                go.transform.localPosition = new Vector3(j * 90 - 182, (DHBagUtils.mStaStoragePanelRow - i - 2) * 90, 0);
                DHJJCHonorShopSlot bagItemSlot = (DHJJCHonorShopSlot)go.GetComponent("DHJJCHonorShopSlot");

                if (bagItemSlot != null)
                {
                    // For example, with 2 rows of 5 slots, the slot at row 1, column 2 of page 1
                    // has count 7 and gets Index 1 × 10 + 7 = 17.
                    bagItemSlot.Index = this.PageNumber * DHBagUtils.mStaHonorPanelRow * DHBagUtils.mStaHonorPanelCol + count;
                    this.m_pageSlotList.Add(bagItemSlot);
                    bagItemSlot.mPageObj = this.gameObject;
                    bagItemSlot.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_HONORSHOP;
                    bagItemSlot.fg.enabled = false;
                }
                count++;
            }
        }
        foreach (BagItem e in DHJJCWindowCtrl.Self.HonorList)
        {
            this.AddItem( e );
        }
    }

    public void AddItem(BagItem bagItem)
    {
        foreach (DHJJCHonorShopSlot honorSlot in m_pageSlotList)
        {
            // Only the first matching slot is used. An item whose bag_index belongs to another
            // page matches no slot here and is skipped.
            if (bagItem.bag_index == honorSlot.Index)
            {
                honorSlot.CreateIconSet(bagItem);
                break;
            }
        }
    }

    public void ClearAllItems()
    {
        foreach (DHJJCHonorShopSlot honorSlot in this.m_pageSlotList)
        {
            honorSlot.DestroyIconSet();
            honorSlot.Item = null;
            honorSlot.m_part = -1;
        }
    }
}
