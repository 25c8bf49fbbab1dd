/*
 * Runs a single-instance Unity dialog for buying hook time. SetHookTimePrice stores a static price
 * list sorted by time. Each time the dialog is enabled, that list fills the price rows. The static
 * open and close methods create and destroy one prefab instance, held in a static field. A
 * purchase sends the selected item's id and sets m_sendMsg. While that flag is set, NetworkProc
 * handles the remain-time response: on success it updates player data and closes the dialog,
 * otherwise it shows the localized error.
 */
using UnityEngine;
using System.Collections.Generic;
using Cmd;

public class DHHookBuyTimeDlg : MonoBehaviour 
{
	// buy hook time dialog ------------------------------------------------------
	private static GameObject m_buyHookTimeDlg = null;
	public List<DHHookTimePrice> m_priceList;
	
	private static DHHookBuyTimeDlg m_self = null;
	
	private static List<HookTimeItem> HookTimePrice = new List<HookTimeItem>();	// 挂机时间的价格
	
	private int m_currentItem = 0;	// 当前选项，今后可扩展，暂时只有一项
	private bool m_sendMsg = false;
	
	void Awake()
	{
		// Only one instance is kept: a newer Awake destroys the previous instance's object before
		// taking over m_self.
		if(m_self != null && m_self.gameObject != null)
		{
			Destroy(m_self.gameObject);
		}
		m_self = this;
	}
	
	private void CloseDialag()
	{
		CloseBuyHookTimeDialog();
	}

	// buy hook time
	private void BuyHookTimeReq()
	{
		// An out-of-range selection sends nothing and leaves no waiting window open.
		if(m_currentItem < HookTimePrice.Count)
		{
			DHUtils.OpenHalfWaitingWindow(Localization.GetValue("COMMON_WAITING"));
			// Marks a pending request; NetworkProc ignores every network message while this is
			// false.
			m_sendMsg = true;
			
			BuyHookTime req = new BuyHookTime();
			req.itemid = HookTimePrice[m_currentItem].id;
			
			Debug.Log("current index = " + m_currentItem + ", id = " + HookTimePrice[m_currentItem].id);
			DHMain.App.SendNetworkMsg<BuyHookTime>(MsgNode.E_CMD.E_LC_MSG_REQ_BUY_HOOK_TIME, req);
		}
	}
	
	void OnEnable()
	{
		Messenger.AddListener<MsgNode>("Network", NetworkProc);
		updatePriceShow();
	}
	
	void OnDisable()
	{
		Messenger.RemoveListener<MsgNode>("Network", NetworkProc);
		// Closing here keeps the waiting window from outliving a dialog that is disabled or
		// destroyed mid-request.
		DHUtils.CloseHalfWaitingWindow();
	}

	void OnDestroy()
	{
		// Clearing the static handle lets OpenBuyHookTimeDialog instantiate again however the
		// object was destroyed.
		m_buyHookTimeDlg = null;
		m_self = null;
	}
	
	private void NetworkProc(MsgNode node)
	{
		if(enabled == false )
		{
			return;
		}
		if(node == null)
		{
			return;
		}
		if(m_sendMsg == false)
		{
			return;
		}
		MsgNode.E_CMD e_cmd = (MsgNode.E_CMD)node.msgType;
		switch( e_cmd )
		{
		case MsgNode.E_CMD.E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME:	// buy hook time rsp
			// The earlier guard already proved the flag true, so this always closes the waiting
			// window before the result is read.
			if(m_sendMsg == true)
			{
				DHUtils.CloseHalfWaitingWindow();
				m_sendMsg = false;
			}
		{
			RspUpdateHookTime rsp = new RspUpdateHookTime();
			DHAppManager.ProtoBufDeserialize<RspUpdateHookTime>(rsp, node.msg);
			// A response without msg counts as success.
			if(rsp.msg == null || rsp.msg.code == MsgCode.CODE_BUYHOOKTIME_OK)
			{
				if(null != DHMain.playerFunction)
				{
					DHMain.playerFunction.UpdatePlayerData(rsp.player);
				}
				
				CloseDialag();
			}
			else
			{
                // The error code's enum name doubles as the localization key.
                DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue(rsp.msg.code.ToString()), true);
			}
		}
			break;
		}			
	}
	
	// 对话框内容 -------------------------------------------------
	void OnRadioSelect(int index)
	{
		m_currentItem = index;
	}
	
	private void updatePriceShow()
	{
		int length = m_priceList.Count;
		// Rows map to the sorted list by index and surplus rows are hidden; with 3 rows and 2
		// prices, rows 0 and 1 show and row 2 hides.
		for (int index = 0; index < length; index++)
		{
			if(index < HookTimePrice.Count)
			{
				m_priceList[index].gameObject.SetActive(true);
				m_priceList[index].SetPrice(HookTimePrice[index].time, HookTimePrice[index].price);
			}
			else
			{
				m_priceList[index].gameObject.SetActive(false);
			}
		}
	}
	
	// 静态方法 -------------------------------------------------
	public static void OpenBuyHookTimeDialog()
	{
		// Repeated calls while the dialog exists do nothing.
		if(m_buyHookTimeDlg == null)
		{
			m_buyHookTimeDlg = Instantiate(Resources.Load("Prefabs/HookSetting/BuyHookTimeDialag")) as GameObject;
		}
	}
	
	public static void CloseBuyHookTimeDialog()
	{
		if(m_buyHookTimeDlg != null)
		{
			GameObject.Destroy(m_buyHookTimeDlg);
			m_buyHookTimeDlg = null;
		}
	}
	
	static private int CompareItemPrice(HookTimeItem item1, HookTimeItem item2)
	{
		// Orders by time ascending; for times 30 and 60 it returns -1, so 30 comes first.
		if(item1.time < item2.time)
		{
			return -1;
		}
		else if(item1.time > item2.time)
		{
			return 1;
		}
		return 0;
	}
	
	static public void SetHookTimePrice(List<HookTimeItem> hookPriceList)
	{
		// The caller's own list is stored and sorted in place, so its order changes too; a null
		// list is stored as null.
		HookTimePrice = hookPriceList;
		if(HookTimePrice != null) 
		{
			HookTimePrice.Sort(CompareItemPrice);
		}
	}
}
