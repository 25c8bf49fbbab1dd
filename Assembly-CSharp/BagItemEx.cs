/*
 * Extends BagItem with client-side flags: an in-use mark that MarkToInUsed sets and ResetStatus
 * clears, and pet-egg state that is worked out when fields are copied from a BagItem.
 */
using UnityEngine;
using Cmd;

public class BagItemEx : BagItem
{
	public bool isInUsed;
	public bool isPetEgg;
	public bool canHatch;
	public int countDown;
	public int rechargeId;
	public string productId = string.Empty;
	public string purchaseDesc = string.Empty;

	public BagItemEx()
	{
	}

	public BagItemEx(BagItem bagItem)
	{
		SetBagItemEx(bagItem);
	}

	/// <summary>
	/// Copies each listed field from the source item. isPetEgg and canHatch are only ever set to
	/// true here and are never cleared.
	/// </summary>
	public void SetBagItemEx(BagItem bagItem)
	{
		ser_id = bagItem.ser_id;
		part = bagItem.part;
		name = bagItem.name;
		is_boe = bagItem.is_boe;
		attr = bagItem.attr;
		quality = bagItem.quality;
		meshId = bagItem.meshId;
		matId = bagItem.matId;
		iconId = bagItem.iconId;
		bag_index = bagItem.bag_index;
		price = bagItem.price;
		amount = bagItem.amount;
		rqr_lv = bagItem.rqr_lv;
		is_new = bagItem.is_new;
		strength_lv = bagItem.strength_lv;
		priceType = bagItem.priceType;
		professionLimit = bagItem.professionLimit;
		itemLv = bagItem.itemLv;
		remain_amount = bagItem.remain_amount;
		list_price = bagItem.list_price;
		typeId = bagItem.typeId;
		combatPower = bagItem.combatPower;
		effect = bagItem.effect;

		// When part is 4500, the item is flagged as an egg and its countdown is read from attr. A
		// countdown of zero or less sets canHatch.
		if (part == 4500)
		{
			isPetEgg = true;
			countDown = DHBagUtils.GetPetEggCountDown(attr);
			if (countDown <= 0)
			{
				canHatch = true;
			}
		}
	}

	public void ResetStatus()
	{
		isInUsed = false;
	}

	public void MarkToInUsed()
	{
		isInUsed = true;
	}

	public bool IsPetEgg()
	{
		return isPetEgg;
	}
}
