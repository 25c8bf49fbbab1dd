/*
 * Slot in the synthesis equipment grid that holds one bag item. While the item sits here, its bag
 * entry is flagged in use, and "GreyIconSet" is broadcast with the item's ser_id and true (set) or
 * false (reset) so listeners can grey or restore the bag icon. Drops arrive through Replace, which
 * screens them and then either routes bag items to the panel via the
 * "AddPlanItem"/"AddMagicStoneItem" broadcasts or places them directly. Slot-driven placements and
 * removals ask DHSynthesisWindow to recompute the preview.
 */
using UnityEngine;

public class DHSynthesisEqSlotItem : DHUIItemSlot 
{
	public int mAmount = 0;

	public DHSynthesisEqSlotItem()
	{
		m_eSlotType = SlotType.E_SLOT_TYPE_SYNTHESIS_EQ;
	}

	protected override DHBaseItem observedItem { get { return null; } }

	/// <summary>
	/// Does nothing when m_IconSet is null; otherwise it ungreys the bag icon, releases the in-use
	/// flag, empties the slot and zeroes mAmount, in that order.
	/// </summary>
	public void Reset()
	{
		if( m_IconSet != null )
		{
			Messenger.Broadcast<long,bool>( "GreyIconSet",Item.m_bagItem.ser_id,false );

			Item.m_bagItem.isInUsed = false;
			Clear();
			mAmount = 0;
		}
	}

	public void ShowIconSet()
	{
		if( m_IconSet != null )
		{
			m_IconSet.SetActive( true );
		}
	}
	
	/// <summary>
	/// Ignored when the source slot is empty. Otherwise it resets first to release any previous
	/// occupant, looks the bag entry up by ser_id, flags it in use, greys its bag icon and
	/// refreshes the preview.
	/// </summary>
	public void GenGemSlot( DHUIItemSlot slot )
	{
		if( slot.Item != null )
		{
			Reset();
			BagItemEx pBagItem = DHMain.playerFunction.BagListFindItemById( slot.GetItemSerId() );

			pBagItem.isInUsed = true;
			CreateIconSetEx( pBagItem,false );
			Messenger.Broadcast<long,bool>( "GreyIconSet",slot.Item.m_bagItem.ser_id,true );

			DHSynthesisWindow.PreSynthesisEqEx();
		}
	}

	/// <summary>
	/// Fills the slot from a bag entry without flagging it in use, greying its icon or refreshing
	/// the preview.
	/// </summary>
	public void GenGemSlot( BagItemEx bagItem )
	{
		Reset();
		CreateIconSetEx( bagItem,false );
	}

	void SwapBySameType( DHUIItemSlot slot )
	{
		DHBaseItem pTemp = Item;

		Item = slot.Item;
		slot.Item = pTemp;
		
		slot.UpdateIconSet();
		UpdateIconSet();
	}

	/// <summary>
	/// When the bag amount has dropped to 0 or below, the slot is reset; otherwise only the amount
	/// text is redrawn.
	/// </summary>
	public void UpdateAmount()
	{
		if( Item != null )
		{
			mAmount = Item.m_bagItem.amount;
			if( mAmount > 0 )
			{
				UpdateAmountText();
			}
			else
			{
				Reset();
			}
		}
	}

	/// <summary>
	/// Returns false only for refusals (same item, already placed, or not synthesisable). It
	/// returns true otherwise, including when a hint popup replaces the placement or a broadcast
	/// hands the item to the panel.
	/// </summary>
	public override bool Replace( DHUIItemSlot slot )
	{
		if( slot != null )
		{
			if( IsSameItem( slot ) )
			{
				return false;
			}

			//判断物品是否已经存在一个相同的物品
			if( DHSynthesisEquipmentPanel.ItemIsExistEx( slot ) )
			{
				DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_TIP_EQ_EXIST" ) );
				return false;
			}
			
			// 判断该物品是否可装备
			if( !DHBagUtils.EqCanBeSynthesis( slot ) ) 
			{
				DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_TIP_UNEQUIPMENT" ) );
				return false;
			}
			
			// 判断是背包装备拖到该框
			if( slot.m_eSlotType == SlotType.E_SLOT_TYPE_BAG )
			{
				if( DHBagUtils.IsSynthesisPlan( slot ) )
				{
					Messenger.Broadcast<DHUIItemSlot>( "AddPlanItem",slot );
				}
				else if( DHSynthesisEquipmentPanel.PlanIsExistEx() )
				{
					if( DHBagUtils.IsMagicStone( slot ) )
					{
						Messenger.Broadcast<DHUIItemSlot>( "AddMagicStoneItem",slot );
					}
					else
					{
						// 替换魔符和魔索
						GenGemSlot( slot );
					}
				}
				else
				{
					DHUtils.OpenPopupWindow( Localization.instance.Get( "SYNTHESIS_HINTS_ADD_PLAN_FIRST" ) );
				}			
			}
			else	// 交换
			{
				// Drops from non-bag slots exchange items in place without touching in-use flags
				// or greying.
				SwapBySameType( slot );
			}
		}
		
		return true;
	}

	/// <summary>
	/// Clears the bag entry's in-use flag along with the slot.
	/// </summary>
	public override void DoubleClickHandler()
	{
		if( !IsEmpty() )
		{
			Messenger.Broadcast<long,bool>( "GreyIconSet",GetItemSerId(),false );
			Item.m_bagItem.isInUsed = false;
			Clear();
			DHSynthesisWindow.PreSynthesisEqEx();
		}
	}
}
