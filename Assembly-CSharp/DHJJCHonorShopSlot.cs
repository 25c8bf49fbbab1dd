/*
 * A shop slot that exposes the base slot index as Index, reports no observed item and refuses
 * swaps. A double-click while the bag is in the arena window buys one of the shown item.
 */
using UnityEngine;
using System;
using Cmd;

public class DHJJCHonorShopSlot : DHUIItemSlot
{
	protected override DHBaseItem observedItem 
	{
		get { return null; }
	}
	
	public override Boolean Replace(DHUIItemSlot slot)
	{
		return false;
	}

    public Int32 Index
    {
        get { return base.m_slotIndex; }
        set { base.m_slotIndex = value; }
    }

	public override void DoubleClickHandler()
	{
        HallWindowMain.E_BagWindow windowType = HallWindowMain.m_staBagInWitchWindow;
		if (HallWindowMain.E_BagWindow.E_JJC != windowType)
		{
			return;
		}
		if (Item != null)
		{
            // All three checks must return false. Because && stops at the first check that returns
            // true, later tips are not opened.
            if (DHBagUtils.OpenGoldNotEnoughTip(Item.m_bagItem.price, Item.m_bagItem.priceType) == false &&      //do we have enough price?
                DHBagUtils.OpenBagIsFullTip() == false && 
                DHBagUtils.OpenBuyItemTip(Item.m_bagItem) == false)
            {
                DHBagNetworkUtils.BuyItem(Item.m_bagItem.ser_id, 1, 0, Item.m_bagItem.priceType);
            }
		}
	}

    public override void ClickHandler()
    {
        base.ClickHandler();
    }

}
