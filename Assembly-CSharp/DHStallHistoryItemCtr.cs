/*
 * Fills one row of a stall sale history with an item icon, an "x" count and a content text whose
 * price has the stall fee removed. When given no item it hides the row's widgets. GetItemSellPrice
 * is the static helper that takes the fee off a price. The IDynamicDraggableItem members expose
 * the row's data index and objects to a scrolling list.
 */
using UnityEngine;
using Cmd;
using DHScripts;

public class DHStallHistoryItemCtr : MonoBehaviour, IDynamicDraggableItem {

	public UILabel labelOfCount;
	public UILabel labelOfContent;
	public DHSocialStallItemSlot slotCtr;
	private int m_DataIndex;
	
	public void setInfo(BagItem pInfo , int pDataIndex)
	{
		m_DataIndex = pDataIndex;
		// The slot type is set before the null check, so it applies to both filled and empty rows.
		slotCtr.m_eSlotType = DHUIItemSlot.SlotType.E_SLOT_TYPE_HISTORY;
		if(pInfo != null)
		{
			this.labelOfCount.enabled = true;
			// Keeps the label's x and y and moves it to z -5. The content label below gets the
			// same z.
			this.labelOfCount.transform.localPosition =new Vector3( labelOfCount.transform.localPosition.x, labelOfCount.transform.localPosition.y,-5);
			this.labelOfContent.enabled = true;
			this.labelOfContent.transform.localPosition = new Vector3( labelOfContent.transform.localPosition.x, labelOfContent.transform.localPosition.y,-5);
			this.slotCtr.gameObject.SetActive(true);
			
			this.labelOfCount.text = "x" + pInfo.amount;
			// A priceType of 0 uses the Stall_History_Content text; any other value uses the Money
			// variant.
			if (pInfo.priceType == 0)
            	this.labelOfContent.text = Localization.instance.Get("Stall_History_Content") + GetItemSellPrice(pInfo.price);
			else	
				this.labelOfContent.text = Localization.instance.Get("Stall_History_Content_Money") + GetItemSellPrice(pInfo.price);
			pInfo.is_new = -1;//挂在个人摊上，设置为-1
			// The item is wrapped in a BagItemEx after is_new is set, so the icon sees the -1
			// value.
			this.slotCtr.CreateIconSetEx(new BagItemEx(pInfo),false);
		}
		else
		{
			this.labelOfCount.enabled = false;
			this.labelOfContent.enabled = false;
			this.slotCtr.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
    /// 卖出的东西要缴纳手续费，价格要去掉手续费
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    public static long GetItemSellPrice(long price)
    {
        // Example: if m_StallRate times 100 truncates to 5, then removeRate is 95, d is 0.95, and
        // a price of 200 gives 190.
        int _rate = (int)(DHMain.m_StallRate * 100);
        int  removeRate = 100 - _rate;
        double d = removeRate * 0.01;
        double _ret = price * d;
        long ret = (long)_ret;
        // The result is never below 1, so a price of 1 (0.95 truncated to 0) still returns 1.
        return ret > 0 ? ret : 1; 
    } 
	
	#region implement IDynamicDraggableItem
    public int IGetDataIndex()
    {
        return m_DataIndex;
    }

    public Transform IGetTran()
    {
        return transform;
    }

    public GameObject IGetGameObject()
    {
        return gameObject;
    }
    #endregion
}
