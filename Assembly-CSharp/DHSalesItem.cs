/*
 * Fills one promotion shop entry from a `BagItem`: icon, name, stack count, currency sprite,
 * current and struck-through list price, discount badge and remaining stock. `OnBuy` sends a
 * one-unit purchase request and stores this entry in a static field. `UpdateItemNumber` later uses
 * that field to refresh the entry's remaining-stock label, and it is the one that gets the new
 * count.
 */
using Cmd;
using UnityEngine;

public class DHSalesItem : MonoBehaviour
{
	public DHUIBagSlot slot;

	public UILabel m_labelOfAmount;

	public UILabel m_priceLabel;

	public UILabel m_offLabel;

	public UISprite m_offSprite;

	public UILabel m_itemName;

	public UILabel m_priceNow;

	public UISprite m_priceSprite;

	public UISprite m_deleteLineSprite;

	public UILabel m_itemAmount;

	private BagItem m_itemAttr;

	/// <summary>
	/// Entry whose purchase was sent last; `UpdateItemNumber` writes the server's remaining count
	/// into it.
	/// </summary>
	private static DHSalesItem m_currItem = null;

	public void setInfo(BagItem pInfo)
	{
		if (pInfo != null)
		{
			// Discount shown in tenths of the list price, with 10 meaning no discount. Price 70
			// against list 100 rounds to 7, which shows a "7" badge.
			int num = 10;
			if (pInfo.price > 0L && pInfo.list_price > 0)
			{
				num = Mathf.RoundToInt((float)pInfo.price * 10f / (float)pInfo.list_price);
			}
			this.slot.gameObject.SetActive(true);
			this.slot.CreateIconSetEx(new BagItemEx(pInfo), true);
			this.slot.m_salesItem = this;
			this.m_itemName.text = pInfo.name;
			if (pInfo.amount > 1)
			{
				this.m_itemAmount.text = pInfo.amount.ToString();
			}
			else
			{
				this.m_itemAmount.text = string.Empty;
			}
			// Only currency types 0, 1 and 5 set a sprite; any other value keeps whatever sprite
			// the widget already had.
			if (pInfo.priceType == 0)
			{
				this.m_priceSprite.spriteName = "gold_icon";
			}
			else if (pInfo.priceType == 1)
			{
				this.m_priceSprite.spriteName = "bound_little_crystal";
			}
			else if (pInfo.priceType == 5)
			{
				this.m_priceSprite.spriteName = "crystal";
			}
			this.m_priceNow.text = pInfo.price.ToString();
			this.m_priceLabel.text = pInfo.list_price.ToString();
			Vector3 localScale = this.m_deleteLineSprite.transform.localScale;
			// Strike-through length is the list-price label's printed width plus 10, so the line
			// overhangs the digits.
			localScale.x = this.m_priceLabel.relativeSize.x * this.m_priceLabel.transform.localScale.x + 10f;
			this.m_deleteLineSprite.transform.localScale = localScale;
			// The badge shows only for 1..9. A price at or above list, or one that rounds to 0,
			// hides it.
			if (num > 0 && num < 10)
			{
				this.m_offLabel.text = num.ToString();
				this.m_offSprite.enabled = true;
			}
			else
			{
				this.m_offLabel.text = string.Empty;
				this.m_offSprite.enabled = false;
			}
			if (pInfo.remain_amount > 0)
			{
				this.m_labelOfAmount.text = string.Format(Localization.GetValue("SALES_ITEM_LIMIT"), pInfo.remain_amount);
			}
			else
			{
				this.m_labelOfAmount.text = Localization.GetValue("SALES_ITEM_NONE");
			}
		}
		else
		{
			this.slot.gameObject.SetActive(false);
			this.m_itemName.text = string.Empty;
		}
		// Stored even when null, so `OnBuy` does nothing for an emptied entry.
		this.m_itemAttr = pInfo;
	}

	public void OnBuy()
	{
		if (this.m_itemAttr != null && DHSalesPromotionWindow.Self != null)
		{
			// When `OpenGoldNotEnoughTip` returns true, no request is sent and the promotion
			// window is closed instead.
			if (!DHBagUtils.OpenGoldNotEnoughTip(this.m_itemAttr.price, this.m_itemAttr.priceType))
			{
				BuyPromotionRequest buyPromotionRequest = new BuyPromotionRequest();
				buyPromotionRequest.id = DHSalesPromotionWindow.Self.SalesID;
				buyPromotionRequest.goods_id = (int)this.m_itemAttr.ser_id;
				buyPromotionRequest.amount = 1;
				DHMain.App.SendNetworkMsg<BuyPromotionRequest>(MsgNode.E_CMD.BuyPromotionRequest, buyPromotionRequest);
				// The waiting overlay stays up until the server's answer is handled elsewhere.
				DHUtils.OpenHalfWaitingWindow(null);
				DHSalesItem.m_currItem = this;
			}
			else
			{
				DHSalesPromotionWindow.Self.OnClose();
			}
		}
	}

	public static void UpdateItemNumber(int num)
	{
		if (DHSalesItem.m_currItem != null)
		{
			// Also writes the count into the stored item, so the data matches the label.
			DHSalesItem.m_currItem.m_itemAttr.remain_amount = num;
			if (num > 0)
			{
				DHSalesItem.m_currItem.m_labelOfAmount.text = string.Format(Localization.GetValue("SALES_ITEM_LIMIT"), num);
			}
			else
			{
				DHSalesItem.m_currItem.m_labelOfAmount.text = Localization.GetValue("SALES_ITEM_NONE");
			}
		}
	}
}
