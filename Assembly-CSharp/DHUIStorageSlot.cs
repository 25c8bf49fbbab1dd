/*
 * A storage slot whose drop and double-click handling turn item moves into swap requests to the
 * server. Replace accepts a bag or storage slot and sends that slot's item and this slot's item to
 * be swapped. A double click in the storage window sends this slot's item to the bag unless the
 * bag-full tip opens.
 */
using UnityEngine;
using Cmd;

/// <summary>
/// Storage item popupbutton的doubleclick方法和drag的drop方法
/// </summary>
public class DHUIStorageSlot : DHUIItemSlot
{
	/// <summary>
	/// Always null for storage slots.
	/// </summary>
	protected override DHBaseItem observedItem
	{
		get
        {
			return null;
		}
	}

    override public bool Replace(DHUIItemSlot slot)
    {
        if (slot == null)
        {
            return true;
        }

        // Parts 0 to 7 are checked. If the other slot has such a part and this slot's item has a
        // different part, for example part 2 against part 5, the other slot's foreground is hidden
        // and the swap is refused.
        if (null != mItem && slot.m_part >= 0 && slot.m_part <= 7/*具体的装备分类*/)
        {
            if (slot.m_part != mItem.m_bagItem.part)
            {
                slot.fg.enabled = false;
                return false;
            }
        }

        int iContainType1 = 0;//交换之前的背包种类
        int iContainType2 = 0;//交换之前的背包种类
        long iContainId1 = 0;//交换之前的物品id
        long iContainId2 = 0;//交换之前的物品id
        int iIndex1 = 0;//交换之前的位置
        int iIndex2 = 0;//交换之前的位置

        // A bag source uses containers 1 to 2 and a storage source 2 to 2; any other slot type
        // returns false without a request. This slot's serial id stays 0 when it is empty.
        if (DHUIItemSlot.SlotType.E_SLOT_TYPE_BAG == slot.m_eSlotType)
        {
            iIndex1 = slot.m_slotIndex;
            iIndex2 = this.m_slotIndex;

            iContainId1 = slot.Item.m_bagItem.ser_id;
            if (null != this.Item && null != this.Item.m_bagItem)
            {
                iContainId2 = Item.m_bagItem.ser_id;
            }

            iContainType1 = 1;
            iContainType2 = 2;
        }
        else if (DHUIItemSlot.SlotType.E_SLOT_TYPE_STORAGE == slot.m_eSlotType)
        {
            iIndex1 = slot.m_slotIndex;
            iIndex2 = this.m_slotIndex;

            iContainId1 = slot.Item.m_bagItem.ser_id;
            if (null != this.Item && null != this.Item.m_bagItem)
            {
                iContainId2 = Item.m_bagItem.ser_id;
            }
            iContainType1 = 2;
            iContainType2 = 2;
        }
        else
        {
            return false;
        }

        DHBagNetworkUtils.SwapStorageBagItem(iContainType1, iContainId1, iIndex1, iContainType2, iContainId2, iIndex2);//from,serid,fromindex,to,toserid,toindex
        
        return true;
    }

    public int Index
    {
        get { return m_slotIndex; }
        set { m_slotIndex = value; }
    }

    public override void DoubleClickHandler()
    {
        HallWindowMain.E_BagWindow tBagWindow = HallWindowMain.m_staBagInWitchWindow;

        switch (tBagWindow)
        {
            case HallWindowMain.E_BagWindow.E_BAG_STORAGE:
                if (Item != null)
                {
                    if (!DHBagUtils.OpenBagIsFullTip())
                    {
                        // The target id and index are both sent as 0.
                        DHBagNetworkUtils.SwapStorageBagItem(2, Item.m_bagItem.ser_id, m_slotIndex, 1, 0, 0);//来自，来自的serid，来自的次序，去，去的ser，去的次序
                    }
                }
                break;
            default:
                break;
        }
    }
}
