/*
 * Controls the bag panel's buttons. Awake hooks each button by name, through UIButtonMessage, to a
 * method on this object. OnEnable shows the store, quick-sell or quick-put-on button according to
 * which window the bag is shown in, and the open-window methods and RefreshButtons rerun it.
 * Identify-all checks scroll counts before asking for confirmation, and sort sends a request for
 * target 1. The quick-sell panel is reused both for bulk selling and for putting items into
 * refining.
 */
using System.Collections.Generic;
using UnityEngine;

public class DHBagPanelMain : MonoBehaviour
{
	public GameObject equipisIdentifyBtn;

	public GameObject equipisTidyBtn;

	public GameObject equipisSelectBtn;

	public GameObject mOpenStoreBtn;

	public GameObject mOpenQuickSellBtn;

	public GameObject mQuickPutonBtn;

	public DHOtherPanelControl.WindowType mWindowType;

	private int identifyAllTarget = 1;

	private HallWindowMain m_hallWindowCs;

	private GameObject m_queryWindow;

	private static GameObject prefabOfItemIconSet;

	/// <summary>
	/// Callbacks are wired by function name, so renaming IdentifyAllItemsInBag, BagSort or the
	/// Open*Window methods breaks the buttons.
	/// </summary>
	private void Awake()
	{
		if (this.equipisIdentifyBtn)
		{
			// Starts hidden; nothing in this class shows it again.
			this.equipisIdentifyBtn.SetActive(false);
			this.SetButtonMsgCB(this.equipisIdentifyBtn, "IdentifyAllItemsInBag");
		}
		if (this.equipisTidyBtn)
		{
			this.SetButtonMsgCB(this.equipisTidyBtn, "BagSort");
		}
		DHUtils.SetButtonSoundName(this.equipisIdentifyBtn, "click1");
		DHUtils.SetButtonSoundName(this.equipisTidyBtn, "cleanup");
		DHUtils.SetUIButtonMessageCB(base.gameObject, this.mOpenStoreBtn, "OpenStoreWindow");
		DHUtils.SetUIButtonMessageCB(base.gameObject, this.mOpenQuickSellBtn, "OpenQuickSellWindow");
		DHUtils.SetUIButtonMessageCB(base.gameObject, this.mQuickPutonBtn, "OpenQuickPutonWindow");
		DHUtils.SetButtonSoundName(this.mOpenStoreBtn, "click1");
		DHUtils.SetButtonSoundName(this.mOpenQuickSellBtn, "click1");
		DHUtils.SetButtonSoundName(this.mQuickPutonBtn, "click1");
	}

	/// <summary>
	/// One layout per window: store shows only quick sell, refining only quick put-on, JJC shows
	/// none, and any other window shows only the store button.
	/// </summary>
	private void OnEnable()
	{
		if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_BAG_STORE)
		{
			DHUtils.SetGameObjectActive(this.mOpenStoreBtn, false);
			DHUtils.SetGameObjectActive(this.mOpenQuickSellBtn, true);
			DHUtils.SetGameObjectActive(this.mQuickPutonBtn, false);
		}
		else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_REFINING)
		{
			DHUtils.SetGameObjectActive(this.mQuickPutonBtn, true);
			DHUtils.SetGameObjectActive(this.mOpenStoreBtn, false);
			DHUtils.SetGameObjectActive(this.mOpenQuickSellBtn, false);
		}
		else if (HallWindowMain.m_staBagInWitchWindow == HallWindowMain.E_BagWindow.E_JJC)
		{
			DHUtils.SetGameObjectActive(this.mQuickPutonBtn, false);
			DHUtils.SetGameObjectActive(this.mOpenQuickSellBtn, false);
			DHUtils.SetGameObjectActive(this.mOpenStoreBtn, false);
		}
		else
		{
			DHUtils.SetGameObjectActive(this.mQuickPutonBtn, false);
			DHUtils.SetGameObjectActive(this.mOpenStoreBtn, true);
			DHUtils.SetGameObjectActive(this.mOpenQuickSellBtn, false);
		}
	}

	/// <summary>
	/// With no store NPC in the scene, a notice is shown instead and the buttons stay as they are.
	/// </summary>
	private void OpenStoreWindow()
	{
		DHNpc storeNPC = DHNpcManager.getStoreNPC();
		Messenger.Broadcast("HideTipControl");
		if (storeNPC != null)
		{
			DHBattleMainPanel.instance.ShowStoreBagWindow(storeNPC.CurNpcInfo);
			// Reruns the layout check after switching windows.
			this.OnEnable();
		}
		else
		{
			DHUtils.OpenQueryWindow(null, null, Localization.GetValue("TIP"), Localization.GetValue("SCENE_NO_STORE_HINTS"), true);
		}
	}

	private void OpenBagWindow()
	{
		Messenger.Broadcast("HideTipControl");
		DHBattleMainPanel.instance.ShowCharacterBagWindow();
		this.OnEnable();
	}

	public void RefreshButtons()
	{
		this.OnEnable();
	}

	/// <summary>
	/// Example: 3 scrolls owned and 5 needed gives num = -2, so the easy-buy tip opens for 2
	/// scrolls. Owning 5 with 5 needed gives 0 and goes to the confirmation.
	/// </summary>
	private void IdentifyAllItemsInBag()
	{
		if (DHBagUtils.BagIsExistedUnidentifyItem())
		{
			int bagIdentifyScrollAmount = DHMain.playerFunction.GetBagIdentifyScrollAmount();
			int bagAllItemsNeedScrollAmount = DHMain.playerFunction.GetBagAllItemsNeedScrollAmount();
			int num = bagIdentifyScrollAmount - bagAllItemsNeedScrollAmount;
			if (num >= 0)
			{
				// The confirm button calls IdentifyAllInBagReq on this object by name.
				DHUtils.OpenQueryWindow(base.gameObject, "IdentifyAllInBagReq", Localization.instance.Get("TIP"), Localization.instance.Get("IDENTIFY_TIP_IDENTIFY_ALL"), false);
			}
			else
			{
				DHBagUtils.OpenIdentifyScrollEasyBuyTips(-num);
			}
		}
		else
		{
			DHUtils.OpenPopupWindow(Localization.instance.Get("IDENTIFY_TIP_NO_ITEM"));
		}
	}

	private void IdentifyAllInBagReq()
	{
		// Opened here because IdentifyAllItems does not open one.
		DHUtils.OpenHalfWaitingWindow(null);
		DHBagNetworkUtils.IdentifyAllItems(1);
		this.CloseQueryWindow();
	}

	private void OpenQuickSellWindow()
	{
		DHBagQuickSellPanel.Self.Open(new Callback<List<long>>(this.CallbackQuickSellResult), Localization.GetValue("STORE_QUICK_SELL"), Localization.GetValue("SELL"));
	}

	private void OpenQuickPutonWindow()
	{
		DHBagQuickSellPanel.Self.Open(new Callback<List<long>>(this.CallbackQuickPutOnRefin), Localization.GetValue("QUICK_PUT_ON"), Localization.GetValue("PUT_INTO_1"));
	}

	/// <summary>
	/// Sells every chosen serial id in a single HallSellMultiItem request.
	/// </summary>
	private void CallbackQuickSellResult(List<long> ids)
	{
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.HallSellMultiItem hallSellMultiItem = new Cmd.HallSellMultiItem();
		hallSellMultiItem.serId.AddRange(ids);
		DHMain.App.SendNetworkMsg((MsgNode.E_CMD)5285, hallSellMultiItem);
	}

	/// <summary>
	/// Does nothing when the refining window is not open.
	/// </summary>
	private void CallbackQuickPutOnRefin(List<long> ids)
	{
		if (DHRefiningWindow.Self != null)
		{
			DHRefiningWindow.Self.QuickPutOn(ids);
		}
	}

	private void CloseQueryWindow()
	{
		DHUtils.CloseQueryWindow();
	}

	public void BagSort()
	{
		Messenger.Broadcast("HideTipControl");
		DHBagNetworkUtils.StorageBagSort(1);
	}

	/// <summary>
	/// Does nothing when the button has no UIButtonMessage.
	/// </summary>
	private void SetButtonMsgCB(GameObject btnObj, string CallbackName)
	{
		UIButtonMessage component = btnObj.GetComponent<UIButtonMessage>();
		if (component != null)
		{
			component.target = base.gameObject;
			component.functionName = CallbackName;
		}
	}

	/// <summary>
	/// Takes the ItemIconSet prefab registered in the Bag pool and spawns an instance from that
	/// pool.
	/// </summary>
	public static GameObject getNewItemIconSet()
	{
		Transform prefab = PoolManager.Pools["Bag"].prefabs["ItemIconSet"];
		Transform transform = PoolManager.Pools["Bag"].Spawn(prefab);
		return transform.gameObject;
	}
}
