/*
 * A store slot that turns a double click into a purchase of one unit of its item. The purchase is
 * sent only while the bag is marked as opened from the guild window and the slot is not locked.
 * observedItem always yields null for this slot type.
 */
using UnityEngine;

public class DHGuildStoreSlot : DHUIItemSlot
{

    protected override DHBaseItem observedItem
    {
        get { return null; }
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
    ///  公会仓库双击购买save到背包
    /// </summary>
    public override void DoubleClickHandler()
    {
        HallWindowMain.E_BagWindow tempWindow = HallWindowMain.m_staBagInWitchWindow;
        // DHGuildWindowMain.OpenGuild sets this mark to E_GUILD. Opened from any other window, a
        // double click does nothing.
        if (tempWindow != HallWindowMain.E_BagWindow.E_GUILD)
            return;
  
        if (Item != null)
        {
            Debug.Log("DoubleClickHandler, Buy Item...." + "itemSerId=" + Item.m_bagItem.ser_id);

            if (m_lock)
            {
                DHNewPrompt.AddPrompt(Localization.GetValue("GUILD_STORE_LEVEL_IS_LOW"));
                return;
            }

            // The buy request is sent only when both OpenGoldNotEnoughTip and OpenBagIsFullTip
            // return false, and it always asks for a quantity of 1.
            if (!DHBagUtils.OpenGoldNotEnoughTip(Item.m_bagItem.price, Item.m_bagItem.priceType) && !DHBagUtils.OpenBagIsFullTip())
            {
                DHBagNetworkUtils.BuyItem(Item.m_bagItem.ser_id, 1, 0, Item.m_bagItem.priceType);
            }
            
               
        }
    }

}
