/*
 * Shows one reward item as an icon slot with a "name X amount" label, or hides everything when
 * given null. The festival and other variants add drag-panel contents to the slot. When isNeed is
 * set, the festival variant shows owned/required counts, for example 3/5, and sets isEnough once
 * owned reaches required. isEnough is never cleared here.
 */
using Cmd;
using UnityEngine;

public class DHActMineItem : MonoBehaviour
{
	public DHUIBagSlot slot;

	public UILabel labelOfAmount;

	public GameObject money;

	public GameObject gold;

	[HideInInspector]
	public bool isEnough;

	public void setInfo(Cmd.BagItem pInfo)
	{
		if (pInfo != null)
		{
			BagItemEx ex = new BagItemEx(pInfo);
			ex.is_new = -1;
			gold.SetActive(false);
			money.SetActive(false);
			slot.gameObject.SetActive(true);
			slot.CreateIconSetEx(ex, false);
			labelOfAmount.text = DHBagUtils.GetCurrencyName(pInfo.part, pInfo.name) + " X" + pInfo.amount;
		}
		else
		{
			slot.gameObject.SetActive(false);
			labelOfAmount.text = string.Empty;
			money.SetActive(false);
			gold.SetActive(false);
		}
	}

	public void setFestivalInfo(Cmd.BagItem pInfo, bool isNeed)
	{
		setInfo(pInfo);
		slot.gameObject.AddComponent<UIDragPanelContents>();
		if (isNeed)
		{
			long amount = DHMain.playerFunction.CalculateItemsAmount(pInfo.part, pInfo.typeId, pInfo.quality);
			labelOfAmount.text = amount + "/" + pInfo.amount;
			if (amount >= pInfo.amount)
			{
				isEnough = true;
			}
		}
	}

	public void setFolliInfo(Cmd.BagItem pItem)
	{
		setInfo(pItem);
		slot.gameObject.AddComponent<UIDragPanelContents>();
	}
}
