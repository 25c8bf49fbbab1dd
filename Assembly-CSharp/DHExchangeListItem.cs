/*
 * Builds one exchange row as a formula of slots: each required item with plus flags between them,
 * then an equal flag, then the reward items, all parented under one UITable. After building, the
 * row checks whether every required slot reports enough items. If so, it marks the selected model
 * button as exchangeable and records that in DHExchangeCtrl's shared state. Otherwise it disables
 * the exchange button. Pressing the button sends an exchange request for this row's exchangeId
 * under the current model's activity.
 */
using UnityEngine;
using System.Collections.Generic;

public class DHExchangeListItem : MonoBehaviour 
{	
	public UITable table;
	public GameObject templatePlusFlag;
	public GameObject templateEqualFlag;
	public GameObject templateSlot;
	public UIImageButton button;

	[HideInInspector]
	public int exchangeId = -1;
	private List<DHActMineItem> mNeedItemsCtrl = new List<DHActMineItem> ();

	void Start () 
	{
	}

	/** 1. set the icon info by the data
	 * 	need is the item required by the exchange action
	 */
	public void SetInfo(Cmd.ActivityExchangeInfo pInfo)
	{
		if (pInfo == null)
			return;
		transform.localPosition = Vector3.zero;

		exchangeId = pInfo.exchangeId;
		// index gives each created child a running name. For example, two needs and one target
		// give need 0, plus 1, need 2, equal 3, target 4.
		int index = 0;
		if (pInfo.needItems != null)
		{
			for (int i = 0; i < pInfo.needItems.Count; ++i)
			{
				mNeedItemsCtrl.Add( createItem(pInfo.needItems[i], table.transform, index, true) );
				index++;

				// No plus flag follows the last required item.
				if (i < pInfo.needItems.Count-1)
				{
					createPlusFlag(table.transform, index);
					index++;
				}
			}
		}

		createEqualFlag(table.transform, index);
		index++;

		if (pInfo.targetItems != null)
		{
			for (int j = 0; j < pInfo.targetItems.Count; ++j)
			{
				createItem(pInfo.targetItems[j], table.transform, index);
				index++;
			}
		}

		// Asks the table to lay out the newly created children.
		table.repositionNow = true;

		// Change the model btn state
		if (checkNeedsEnough())
		{
			var currModelBtn = DHExchangeModelBtn.m_current;
			if ((currModelBtn!=null) && (DHExchangeCtrl.Self!=null))
			{
				// This only ever sets true. DHExchangePageCtrl.RefreshData resets the button to
				// false before the rows are built, so any one affordable row marks the whole
				// model.
				currModelBtn.CanExchange = true;
				DHExchangeCtrl.Self.AddModelBtnStateBy(currModelBtn.m_data.activityId, true);
			}
		}
		else
		{
			DHUtils.SetUIImageButtonUsable(button.gameObject, false);
		}
	}

	/** 1. send protocol to exchange by exchange id
	 * 	2. show wait window
	 **/
	void OnExchanged()
	{
		// Affordability is checked again at click time, and an exchange id and a selected model
		// with data are also required before anything is sent.
		if (checkNeedsEnough() && exchangeId >= 0 && DHExchangeModelBtn.m_current != null && DHExchangeModelBtn.m_current.m_data != null)
		{
			Messenger.Broadcast("HideTipControl");

			if (DHBagUtils.OpenBagIsFullTip())
				return;
			
			DHUtils.OpenHalfWaitingWindow(null);
			var req = new Cmd.GetFestivalInfo();
		    req.activityId = DHExchangeModelBtn.m_current.m_data.activityId;
		    req.exchangeId = exchangeId;
			DHMain.App.SendNetworkMsg(MsgNode.E_CMD.EXCHANGE, req);
		}
	}

	private bool checkNeedsEnough()
	{
		// An empty need list counts as not enough, so a row with no requirements can never be
		// exchanged.
		if (mNeedItemsCtrl.Count <= 0)
		{
			return false;
		}

		for (int i = 0; i < mNeedItemsCtrl.Count; ++i)
		{
			if (!mNeedItemsCtrl[i].isEnough)
			{
				return false;
			}
		}

		return true;
	}

	GameObject createPlusFlag(Transform par, int index)
	{
		GameObject go = Instantiate(templatePlusFlag) as GameObject;
		go.transform.parent = par;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(22, 22, 1);
		go.name = string.Empty + index;
		go.SetActive(true);

		return go;
	}

	GameObject createEqualFlag(Transform par, int index)
	{
		GameObject go = Instantiate(templateEqualFlag) as GameObject;
		go.transform.parent = par;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = new Vector3(22, 22, 1);
		go.name = string.Empty + index;
		go.SetActive(true);

		return go;
	}

	DHActMineItem createItem(Cmd.BagItem pInfo, Transform par, int index, bool isNeed = false)
	{
		GameObject go = Instantiate(templateSlot) as GameObject;
		DHActMineItem item = go.GetComponent<DHActMineItem>();
		item.setFestivalInfo(pInfo, isNeed);
		go.transform.parent = par;
		go.transform.localPosition = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.name = string.Empty + index;
		go.SetActive(true);

		DHUtils.removeWidgetAt<UIPanel>(go);

		return item;

	}
}
