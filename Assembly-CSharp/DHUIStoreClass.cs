/*
 * Drives an NPC store window with four product lists (hot, equipment, consumable and buy-back),
 * each a child object carrying a DHUIStoreDragPanel that holds its pages and slots. ActiveList
 * shows one list and its page label while hiding the rest, and switching to buy-back also asks the
 * server for that list. RefreshStore rebuilds the sale lists from the current store NPC's sell
 * items, routing each by its type, while the buy-back list is refilled when the network reply
 * arrives. The static mStaIsInBuyBackList tells other code whether buy-back is on show.
 */
using UnityEngine;
using System.Collections;
using System;


public class DHUIStoreClass : MonoBehaviour
{
    public GameObject mEquipmentItemListObj;                           //装备商品列表
    ArrayList mEquipmentItemGoList = new ArrayList();
    public GameObject mHotItemListObj;                                 //热销商品列表
    ArrayList mHotItemGoList = new ArrayList();
    public GameObject mConsumableItemListObj;                          //消耗品商品列表
    ArrayList mConsumabelItemGoList = new ArrayList();
    public GameObject mBuyBackListObj;                                 //回购列表
    /// <summary>
    /// Objects that StoreClearBuyBack destroys and then forgets.
    /// </summary>
    ArrayList mBuyBackItemGoList = new ArrayList();
    public GameObject mBuyBackPageLabelObj;                           //回购页码标签
    /// <summary>
    /// True only while the last ActiveList call showed the buy-back list; every ActiveList call
    /// clears it first.
    /// </summary>
    public static bool mStaIsInBuyBackList = false;
    public GameObject mEquipmentPageLabelObj;                         //装备页码标签
    public GameObject mHotPageLabelObj;                               //热卖页码标签
    public GameObject mItemPageLabelObj;                              //物品页码标签
	public UICheckbox mHotPageCheckBoxCS;							//初始页码（默认的）
    [HideInInspector]
    public int mNpcCid;

    void OnEnable()
    {
        // The listener is held only while enabled; OnDisable removes it.
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
		// Each time the window opens the hot tab is checked again.
		mHotPageCheckBoxCS.isChecked = true;
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
    }

    void Awake()
    {
        // Starts on the hot list, with every other list and label hidden.
        ActiveList(DHStoreCheckBox.CheckBoxType.E_TYPE_HOT, true);

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Routes an item to a list by type: 1 goes to hot, 2 to equipment, anything else to
    /// consumable. Always returns true, whatever the panel does with the item.
    /// </summary>
    public bool StoreAddItem(BagItemEx bagItem, int type, bool isEffect, int priceType)
    {
        if (type == 1)
        {
            DHUIStoreDragPanel storeCS = mHotItemListObj.GetComponent<DHUIStoreDragPanel>();
            storeCS.StoreAddItem(bagItem,isEffect);
        }
        else if (type == 2)
        {
            DHUIStoreDragPanel storeCS = mEquipmentItemListObj.GetComponent<DHUIStoreDragPanel>();
            storeCS.StoreAddItem(bagItem, isEffect);
        }
        else
        {
            DHUIStoreDragPanel storeCS = mConsumableItemListObj.GetComponent<DHUIStoreDragPanel>();
            storeCS.StoreAddItem(bagItem, isEffect);
        }

        return true;
    }
	/// <summary>
	/// Returns the first filled slot's GameObject in whichever sale list is active, checked as hot,
	/// equipment, then consumable. When none of them is active, as on the buy-back list, the result
	/// is null.
	/// </summary>
	public GameObject GetFirstItemAtCurrentPage()
	{
		GameObject gameObj = null;
		if (mHotItemListObj.gameObject.activeSelf)
		{
			DHUIStoreDragPanel storeCS = mHotItemListObj.GetComponent<DHUIStoreDragPanel>();
			gameObj = storeCS.FindStoreFirstItem();
		}
		else if (mEquipmentItemListObj.activeSelf)
		{
			DHUIStoreDragPanel storeCS = mEquipmentItemListObj.GetComponent<DHUIStoreDragPanel>();
			gameObj = storeCS.FindStoreFirstItem();
		}
		else if (mConsumableItemListObj.activeSelf)
		{
			DHUIStoreDragPanel storeCS = mConsumableItemListObj.GetComponent<DHUIStoreDragPanel>();
			gameObj = storeCS.FindStoreFirstItem();
		}
		else//购物清单
		{
			
		}
		return gameObj ;
	} 
    public void StoreRemoveItem(Cmd.BagItem bagItem)
    {

    }

    public void StoreRemoveItem(int bagIndex)
    {

    }

    /// <summary>
    /// Empties all four lists and builds pages for any list that has none yet, so each is ready for
    /// fresh items.
    /// </summary>
    public void StoreClearAll()
    {
        DHUIStoreDragPanel storeCS = mHotItemListObj.GetComponent<DHUIStoreDragPanel>();
        storeCS.StoreClear();
        if (storeCS.mStorePageList.Count == 0)
        {
            storeCS.CreatePages();
        }

        DHUIStoreDragPanel storeCS2 = mEquipmentItemListObj.GetComponent<DHUIStoreDragPanel>();
        storeCS2.StoreClear();
        if (storeCS2.mStorePageList.Count == 0)
        {
            storeCS2.CreatePages();
        }

        DHUIStoreDragPanel storeCS3 = mConsumableItemListObj.GetComponent<DHUIStoreDragPanel>();
        storeCS3.StoreClear();
        if (storeCS3.mStorePageList.Count == 0)
        {
            storeCS3.CreatePages();
        }

        DHUIStoreDragPanel buyBackCS = mBuyBackListObj.GetComponent<DHUIStoreDragPanel>();
        buyBackCS.StoreClear();
        if (buyBackCS.mStorePageList.Count == 0)
        {
            buyBackCS.CreatePages();
        }
    }

    /// <summary>
    /// Destroys every object in mBuyBackItemGoList and empties it; the buy-back drag panel's own
    /// slots are not touched.
    /// </summary>
    public void StoreClearBuyBack() 
    { 
        foreach (UnityEngine.GameObject obj in mBuyBackItemGoList)
        {
            UnityEngine.Object.Destroy(obj);
        }

        mBuyBackItemGoList.Clear();
    }

    public DHUIStoreSlot FindStoreItem(int bag_index)
    {
        return null;
    }

    public bool UpdateStoreItem(Cmd.BagItem bagItem)
    {
        return false;
    }

    /// <summary>
    /// Clears every list, buy-back included, then wraps each sell item in a BagItemEx and places it
    /// by its type and effect flag.
    /// </summary>
    public void RefreshStore(System.Collections.Generic.List<Cmd.PNPC.SellItem> itemArr)
    {
        StoreClearAll();
        foreach (Cmd.PNPC.SellItem item in itemArr)
        {
            BagItemEx bagItem = new BagItemEx( item.item);
            StoreAddItem(bagItem, item.type, item.effect,0);
        }
    }

    /// <summary>
    /// Does nothing when no store NPC is available.
    /// </summary>
    public void RefreshStore()
    {
        DHNpc npcCs = DHNpcManager.getStoreNPC();
        if (npcCs != null)
        {
            RefreshStore(npcCs.CurNpcInfo.itemArr);
        }
    }

    /// <summary>
    /// Clears the buy-back panel and adds every item with no effect; CreatePages builds only when
    /// the panel has no pages.
    /// </summary>
    public void RefreshStoreBuyBackList(System.Collections.Generic.List<Cmd.BagItem> itemArr)
    {
		DHUIStoreDragPanel buyBackCS = mBuyBackListObj.GetComponent<DHUIStoreDragPanel>();
		buyBackCS.StoreClear();
		buyBackCS.CreatePages();
        foreach (Cmd.BagItem item in itemArr)
        {
            BagItemEx bagItem = new BagItemEx(item);
            buyBackCS.StoreAddItem(bagItem, false);
        }
    }

    /// <summary>
    /// Shows the chosen list and its page label and hides the other three pairs. Choosing material,
    /// or any call with active false, changes no objects but still clears mStaIsInBuyBackList.
    /// </summary>
    public void ActiveList(DHStoreCheckBox.CheckBoxType eType, bool active)
    {
        mStaIsInBuyBackList = false;

        if (active)
        {
            switch (eType)
            {
                case DHStoreCheckBox.CheckBoxType.E_TYPE_EQUIPMENT:
                    mEquipmentItemListObj.SetActive(active);
                    mEquipmentPageLabelObj.SetActive(active);

                    mBuyBackListObj.SetActive(!active);
                    mBuyBackPageLabelObj.SetActive(!active);
                    mConsumableItemListObj.SetActive(!active);
                    mItemPageLabelObj.SetActive(!active);
                    mHotItemListObj.SetActive(!active);
                    mHotPageLabelObj.SetActive(!active);
                    break;
                case DHStoreCheckBox.CheckBoxType.E_TYPE_BUY_BACK:
                    mStaIsInBuyBackList = true;
                    
                    mBuyBackListObj.SetActive(active);
                    mBuyBackPageLabelObj.SetActive(active);
                    mEquipmentItemListObj.SetActive(!active);
                    mEquipmentPageLabelObj.SetActive(!active);
                    mConsumableItemListObj.SetActive(!active);
                    mItemPageLabelObj.SetActive(!active);
                    mHotItemListObj.SetActive(!active);
                    mHotPageLabelObj.SetActive(!active);

			        // Asks the server for the buy-back list; NetworkMsgProc fills the panel when
			        // the reply comes.
			        HallWindowMain.GetBuyBackListReq();
                    break;
                case DHStoreCheckBox.CheckBoxType.E_TYPE_MATERIAL:
                    break;
                case DHStoreCheckBox.CheckBoxType.E_TYPE_CONSUMABLE:
                    mConsumableItemListObj.SetActive(active);
                    mItemPageLabelObj.SetActive(active);
                    mEquipmentItemListObj.SetActive(!active);
                    mEquipmentPageLabelObj.SetActive(!active);
                    mBuyBackListObj.SetActive(!active);
                    mBuyBackPageLabelObj.SetActive(!active);
                    mHotItemListObj.SetActive(!active);
                    mHotPageLabelObj.SetActive(!active);
                    break;
                case DHStoreCheckBox.CheckBoxType.E_TYPE_HOT:
                    mHotItemListObj.SetActive(active);
                    mHotPageLabelObj.SetActive(active);
                    mEquipmentItemListObj.SetActive(!active);
                    mEquipmentPageLabelObj.SetActive(!active);
                    mBuyBackListObj.SetActive(!active);
                    mBuyBackPageLabelObj.SetActive(!active);
                    mConsumableItemListObj.SetActive(!active);
                    mItemPageLabelObj.SetActive(!active);
                    break;
                default:
                    break;
            }
        }
    }

    void NetworkMsgProc(MsgNode node)
    {
        switch ((MsgNode.E_CMD)node.msgType)
        {
            case MsgNode.E_CMD.E_LC_MSG_HALL_RSP_FOR_GET_BUY_BACK_LIST:
                {
                    // Closes the waiting window first, then refills the buy-back panel only when
                    // the reply carries an item array.
                    DHUtils.CloseHalfWaitingWindow();
                    Cmd.HallRspForGetBuyBackList buyBackObj = new Cmd.HallRspForGetBuyBackList();
                    DHAppManager.ProtoBufDeserialize<Cmd.HallRspForGetBuyBackList>(buyBackObj, node.msg);

                    if (buyBackObj.itemArr != null)
                    {
                        RefreshStoreBuyBackList(buyBackObj.itemArr);
                    }
                }
                break;
            default:
                break;
        }
    }
}
