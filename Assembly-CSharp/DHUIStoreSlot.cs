/*
 * A shop slot. Double-clicking it in the store window runs price, bag-space and buy-tip checks
 * before sending a buy request, and items with price type 5 go through a confirm window instead.
 * Dropping a bag slot onto it runs that bag slot's own double-click handler.
 */
using UnityEngine;
using Cmd;

/// <summary>
/// Store item popupbutton的doubleclick方法和drag的drop方法
/// </summary>
public class DHUIStoreSlot : DHUIItemSlot
{
    protected override DHBaseItem observedItem
    {
        get
        {
            return null;
        }
    }

    public int Index
    {
        get { return m_slotIndex; }
        set { m_slotIndex = value; }
    }
    
    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Only bag slots trigger anything, and the result is true in every case.
    /// </summary>
    override public bool Replace(DHUIItemSlot slot)
    {
        if (slot != null)
        {
            if (DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG == slot.m_eSlotType)
            {
                slot.DoubleClickHandler();
            }
        }

        return true;
    }

    //处理消费水晶的确认操作
    private void DHCostCrystalComfirm()
    {
        // Checks the full cost of the stack, price times amount (for example 10 × 3 = 30), and
        // then buys the whole amount.
        if (!DHBagUtils.OpenGoldNotEnoughTip(Item.m_bagItem.price * Item.m_bagItem.amount, Item.m_bagItem.priceType))
        {
            if(!DHBagUtils.OpenBagIsFullTip())
            {
                DHBagNetworkUtils.BuyItem(Item.m_bagItem.ser_id, Item.m_bagItem.amount, 0, Item.m_bagItem.priceType);
            }   
        }
    }

    //开启消费水晶提示
    private void OpenCostCrystalTip(long needPrice, string itemname, long itemcount)
    {
        DHUtils.OpenQueryCheckBoxWindow(DHCostCrystalComfirm, null, null,
           Localization.GetValue("TIP"),
           string.Format(Localization.GetValue("TIP_COST_CRYSTAL_BUY_TTEM"), needPrice, itemname, itemcount),
           false, false, true);
    }

    public override void DoubleClickHandler()
    {
        switch (HallWindowMain.m_staBagInWitchWindow)
        {
            case HallWindowMain.E_BagWindow.E_BAG_STORE:
                if (Item != null)
                {
                    // Price type 5 returns right after opening the confirm window;
                    // DHCostCrystalComfirm does the checks and the buy from there.
                    if (Item.m_bagItem.priceType == 5)//钻石
                    {
                        OpenCostCrystalTip(Item.m_bagItem.price, Item.m_bagItem.name, Item.m_bagItem.amount);
                        return; 
                    }

                    // Other price types check only the unit price, and buy a quantity of 1 once
                    // none of the tips has opened.
                    if (!DHBagUtils.OpenGoldNotEnoughTip(Item.m_bagItem.price, Item.m_bagItem.priceType))
                    {
                        //检验背包是否已满
                        if (!DHBagUtils.OpenBagIsFullTip())
                        {
                            if (!DHBagUtils.OpenBuyItemTip(Item.m_bagItem))
                            {
                                DHBagNetworkUtils.BuyItem(Item.m_bagItem.ser_id, 1, 0, Item.m_bagItem.priceType);
                            }
                        }
                    }
                }
                break;
            default:
                break;
        }
    }
   
}
