/*
 * Mining activity page. On activation it shows the page if the cached activity data is valid;
 * otherwise it opens a waiting window and sends command 8580. RefreshUI fills the time,
 * free-count, description and button-price labels, then rebuilds a grid of reward items cloned
 * from templateItem. The mine action checks bag space and currency, then sends command 8600. The
 * items list owns the clones, which are destroyed on each rebuild and on deactivation.
 */
using System.Collections.Generic;
using Cmd;
using UnityEngine;

public class DHActMineCtrl : IActPageCtrl
{
	public GameObject templateItem;

	public UITable grid;

	public UILabel m_labelOfDesc;

	private List<GameObject> items = new List<GameObject>();

	private void Start()
	{
		if (labelOfDesc != null)
		{
			labelOfDesc.text = string.Empty;
		}
	}

	/// <summary>
	/// When no label is assigned, finds the child label named "Label_Tip" and removes its
	/// UILocalize so that component does not replace the text set from data. The result is cached;
	/// if no such label exists it returns null and searches again on the next access.
	/// </summary>
	private UILabel labelOfDesc
	{
		get
		{
			if (m_labelOfDesc == null)
			{
				UILabel[] labels = GetComponentsInChildren<UILabel>();
				for (int i = 0; i < labels.Length; i++)
				{
					if (labels[i].name == "Label_Tip")
					{
						UILocalize loc = labels[i].GetComponent<UILocalize>();
						if (loc != null)
						{
							Object.DestroyImmediate(loc);
						}
						labels[i].text = string.Empty;
						labels[i].pivot = UIWidget.Pivot.TopLeft;
						m_labelOfDesc = labels[i];
						return m_labelOfDesc;
					}
				}
			}
			return m_labelOfDesc;
		}
	}

	public override void OnActived(Cmd.RspActivityInfo.ActivityInfo pActInfo, bool isActived)
	{
		base.OnActived(pActInfo, isActived);
		if (isActived)
		{
			if (!DHActivityCtrl.Self.CheckIfPageDataValid(pActInfo))
			{
				DHUtils.OpenHalfWaitingWindow(string.Empty);
				DHMain.App.SendNetworkMsg((MsgNode.E_CMD)8580, 0);
				return;
			}
			RefreshUI(pActInfo);
			return;
		}
		clearItems();
		root.gameObject.SetActive(false);
	}

	public override void RefreshUI(Cmd.RspActivityInfo.ActivityInfo pActInfo)
	{
		root.gameObject.SetActive(true);
		base.RefreshUI(pActInfo);
		Cmd.RspMineInfo pageData = DHActivityCtrl.Self.GetPageData<Cmd.RspMineInfo>(pActInfo);
		Refresh(pageData);
	}

	private void Refresh(Cmd.RspMineInfo pInfo)
	{
		labelOfTime.text = string.Format(Localization.GetValue("ACT_COMMON_TIME"), pInfo.timeShow);
		labelOfContent.text = string.Format(Localization.GetValue("ACT_COMMON_FREE_TIMES"), pInfo.freeTota);
		labelOfDesc.text = pInfo.detail;
		// With no price, or a price of 0 or less, the button reads free. priceType 0 uses the gold
		// cost text and any other type uses the money text, so a price of 50 with type 0 formats
		// 50 into ACT_COMMON_COST_GOLD.
		if (pInfo.price == null || pInfo.price.price <= 0)
		{
			labelOfBtn.text = Localization.GetValue("ACT_COMMON_FREE");
		}
		else if (pInfo.price.priceType == 0)
		{
			labelOfBtn.text = string.Format(Localization.GetValue("ACT_COMMON_COST_GOLD"), pInfo.price.price);
		}
		else
		{
			labelOfBtn.text = string.Format(Localization.GetValue("ACT_COMMON_COST_MONEY"), pInfo.price.price);
		}
		// Clearing first keeps a refresh from stacking duplicate entries; Reposition runs only
		// after every clone is parented.
		clearItems();
		for (int i = 0; i < pInfo.item.Count; i++)
		{
			items.Add(createItem(pInfo.item[i]));
		}
		grid.Reposition();
	}

	private GameObject createItem(Cmd.BagItem pInfo)
	{
		GameObject obj = Object.Instantiate(templateItem) as GameObject;
		DHActMineItem mineItem = obj.GetComponent<DHActMineItem>();
		mineItem.setInfo(pInfo);
		// Parented after cloning, then local position and scale are reset so the table alone
		// decides the layout.
		obj.transform.parent = grid.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		return obj;
	}

	private void clearItems()
	{
		for (int i = 0; i < items.Count; i++)
		{
			// DestroyImmediate removes the clones at once, so a Reposition in the same frame no
			// longer lays them out.
			Object.DestroyImmediate(items[i]);
		}
		items.Clear();
	}

	private void GetMindReq()
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)8600, 0);
	}

	private void GetMindReqWithCrystal()
	{
		Cmd.RspMineInfo pageData = DHActivityCtrl.Self.GetPageData<Cmd.RspMineInfo>(DHActivityCtrl.Self.CurrentActInfo);
		// Sends the request only when OpenGoldNotEnoughTip returns false.
		if (!DHBagUtils.OpenGoldNotEnoughTip(pageData.price.price, pageData.price.priceType))
		{
			DHUtils.OpenHalfWaitingWindow(string.Empty);
			DHMain.App.SendNetworkMsg((MsgNode.E_CMD)8600, 0);
		}
	}

	private void OnMine()
	{
		Messenger.Broadcast("HideTipControl");
		// Stops if the bag-full tip opens. When page data has a price, it also stops if the
		// currency tip opens; without data or price it requests directly.
		if (!DHBagUtils.OpenBagIsFullTip())
		{
			Cmd.RspMineInfo pageData = DHActivityCtrl.Self.GetPageData<Cmd.RspMineInfo>(DHActivityCtrl.Self.CurrentActInfo);
			if (pageData != null && pageData.price != null)
			{
				if (!DHBagUtils.OpenGoldNotEnoughTip(pageData.price.price, pageData.price.priceType))
				{
					GetMindReq();
				}
			}
			else
			{
				GetMindReq();
			}
		}
	}
}
