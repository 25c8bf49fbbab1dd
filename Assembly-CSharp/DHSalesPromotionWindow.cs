/*
 * Shows the promotion shop popup. `ButtonClickReq` asks the server for shop data when no window
 * exists. `OnOpen` receives the answer and builds the window under the main battle panel in town;
 * elsewhere it parks the answer in `m_shopData` for `CheckShopData` to replay. `SetInfo` lays out
 * up to six `DHSalesItem` entries, or an expired state. `SalesItemExpired` asks the player to
 * confirm, and the confirm callback closes the window and may request a fresh shop. `Self` is read
 * by `DHSalesItem` for the sales id.
 */
using Cmd;
using System;
using System.Collections.Generic;
using UnityEngine;

public class DHSalesPromotionWindow : MonoBehaviour
{
	public UILabel m_titleLabel;

	public UILabel m_contentLabel;

	public GameObject templateItem;

	public GameObject grid;

	public DHRewardedReviewPanel m_rewardReviewPanel;

	public UILabel m_expiredLabel;

	public UISprite m_star1;

	public UISprite m_star2;

	[HideInInspector]
	public static OpenPromotionShopResponse m_shopData;

	private int m_salesID;

	private List<GameObject> m_itemGoList = new List<GameObject>();

	private bool m_hasNew;

	private bool m_expired;

	private static DHSalesPromotionWindow m_self = null;

	public static DHSalesPromotionWindow Self
	{
		get
		{
			return DHSalesPromotionWindow.m_self;
		}
	}

	private void Awake()
	{
		DHSalesPromotionWindow.m_self = this;
	}

	private void OnDestroy()
	{
		// Only clears the static if it still points here, so a newer window's registration
		// survives.
		if (DHSalesPromotionWindow.m_self == this)
		{
			DHSalesPromotionWindow.m_self = null;
		}
	}

	public void OnClose()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void OnEnable()
	{
		Messenger.AddListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(this.OnClose));
	}

	private void OnDisable()
	{
		// A new `Callback` removes the one added in `OnEnable` because delegate equality compares
		// target and method.
		Messenger.RemoveListener("DELEGATE_NAME_CLOSE_ALL_WINDOW", new Callback(this.OnClose));
	}

	public static void OnOpen(OpenPromotionShopResponse info)
	{
		if (info != null)
		{
			if (DHBattleMainPanel.instance != null && DHMain.currentSceneType == DHSceneType.eTown)
			{
				// If a window already exists the new response is not applied to it, but movement
				// is still stopped and the parked data dropped.
				if (DHSalesPromotionWindow.Self == null)
				{
					GameObject windowObject = UnityEngine.Object.Instantiate(Resources.Load("Prefabs/CommonUI/SalesPromotionWindow")) as GameObject;
					if (windowObject != null)
					{
						windowObject.transform.parent = DHBattleMainPanel.instance.transform;
						// z of -50 places the popup in front of the main panel's content.
						windowObject.transform.localPosition = new Vector3(0f, 0f, -50f);
						windowObject.transform.localScale = Vector3.one;
						DHSalesPromotionWindow component = windowObject.GetComponent<DHSalesPromotionWindow>();
						if (component != null)
						{
							component.SetInfo(info);
						}
					}
				}
				DHMain.playerFunction.StopMoveByJoystick();
				DHMain.playerFunction.IsTaskNavi = false;
				DHSalesPromotionWindow.m_shopData = null;
			}
			else
			{
				DHSalesPromotionWindow.m_shopData = info;
			}
		}
	}

	public static void CheckShopData()
	{
		if (DHSalesPromotionWindow.m_shopData != null)
		{
			DHSalesPromotionWindow.OnOpen(DHSalesPromotionWindow.m_shopData);
		}
	}

	public int SalesID
	{
		get
		{
			return this.m_salesID;
		}
	}

	public void SetInfo(OpenPromotionShopResponse info)
	{
		if (info == null)
		{
			return;
		}
		this.m_salesID = info.id;
		// Runs before either branch so repeated calls never stack old entries.
		this.clearItems();
		// Response code 965 is handled as an expired promotion: text and stars are hidden, and the
		// hall's sales button is turned off.
		if (info.msg != null && info.msg.code == 965)
		{
			this.m_titleLabel.text = string.Empty;
			this.m_contentLabel.text = string.Empty;
			this.m_star1.enabled = false;
			this.m_star2.enabled = false;
			this.m_expiredLabel.text = Localization.GetValue("SALES_EXPIRED_HINT");
			this.m_expiredLabel.enabled = true;
			this.m_expired = true;
			DHMain.m_showSalesBtn = false;
			if (DHBattleHallUI.shared() != null)
			{
				DHBattleHallUI.shared().ShowSalesBtn(DHMain.m_showSalesBtn);
			}
		}
		else
		{
			this.m_titleLabel.text = info.title;
			this.m_contentLabel.text = info.description;
			this.m_star1.enabled = true;
			this.m_star2.enabled = true;
			this.m_expiredLabel.enabled = false;
			this.m_expired = false;
			// At most six entries are built, and null items are skipped without leaving a gap.
			for (int i = 0; i < info.item.Count && i < 6; i++)
			{
				if (info.item[i] != null)
				{
					this.m_itemGoList.Add(this.createItem(info.item[i]));
				}
			}
			int count = this.m_itemGoList.Count;
			// Centers the row at 110-unit spacing. For 3 items, firstX is -110, giving x positions
			// -110, 0 and 110.
			float firstX = (float)(count - 1) * 110f / -2f;
			for (int j = 0; j < count; j++)
			{
				this.m_itemGoList[j].transform.localPosition = new Vector3(firstX + (float)j * 110f, 0f, 0f);
			}
			float x = this.m_titleLabel.transform.localPosition.x;
			// Stars sit either side of the title at half its printed width plus 20.
			float starOffset = this.m_titleLabel.relativeSize.x * this.m_titleLabel.transform.localScale.x / 2f + 20f;
			this.m_star1.transform.localPosition = new Vector3(x - starOffset, this.m_titleLabel.transform.localPosition.y, 0f);
			this.m_star2.transform.localPosition = new Vector3(x + starOffset, this.m_titleLabel.transform.localPosition.y, 0f);
		}
	}

	public static void ButtonClickReq()
	{
		// Only sends when no window exists; the waiting overlay covers the round trip.
		if (DHSalesPromotionWindow.m_self == null)
		{
			DHUtils.OpenHalfWaitingWindow(null);
			OpenPromotionShopRequest obj = new OpenPromotionShopRequest();
			DHMain.App.SendNetworkMsg<OpenPromotionShopRequest>(MsgNode.E_CMD.OpenPromotionShopRequest, obj);
		}
	}

	private void BgColliderOnClick()
	{
	}

	private GameObject createItem(BagItem pInfo)
	{
		GameObject item = UnityEngine.Object.Instantiate(this.templateItem) as GameObject;
		DHSalesItem component = item.GetComponent<DHSalesItem>();
		component.setInfo(pInfo);
		item.transform.parent = this.grid.transform;
		item.transform.localScale = Vector3.one;
		return item;
	}

	private void clearItems()
	{
		for (int i = 0; i < this.m_itemGoList.Count; i++)
		{
			UnityEngine.Object.DestroyImmediate(this.m_itemGoList[i]);
		}
		this.m_itemGoList.Clear();
	}

	public void SalesItemExpired(bool hasNew, string text)
	{
		this.m_hasNew = hasNew;
		// Its last argument names the method the query window calls on this object when confirmed.
		DHUtils.OpenQueryWindow(base.gameObject, "SalesItemExpiredConfirmFunction", Localization.GetValue("TIP"), text, true);
		DHMain.m_showSalesBtn = this.m_hasNew;
		if (DHBattleHallUI.shared() != null)
		{
			DHBattleHallUI.shared().ShowSalesBtn(DHMain.m_showSalesBtn);
		}
	}

	private void SalesItemExpiredConfirmFunction()
	{
		this.OnClose();
		// `Destroy` is deferred to the end of the frame and `OnDestroy` has not yet run. The
		// static is cleared here so that `ButtonClickReq` sees no window and sends the request.
		if (DHSalesPromotionWindow.m_self == this)
		{
			DHSalesPromotionWindow.m_self = null;
		}
		if (this.m_hasNew)
		{
			DHSalesPromotionWindow.ButtonClickReq();
		}
		this.m_hasNew = false;
	}
}
