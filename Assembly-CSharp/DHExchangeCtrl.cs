using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Drives the exchange screen: one model button per exchange activity, a shared content page, and
/// the result popups. Self exposes the single live instance.
/// </summary>
public class DHExchangeCtrl : MonoBehaviour 
{
	public DHRewardedReviewPanel m_rewardReviewPanel;
	public UIDraggablePanel m_draggablePanelModelButtons;
	public UITable m_tableModelButtons;
	public GameObject m_templateModelButton;

	[HideInInspector]
	private static DHExchangeCtrl m_self = null;

	private List<DHExchangeModelBtn> m_modelButtons = new List<DHExchangeModelBtn> ();

	/// <summary>
	/// Static, so the per-activity "can exchange" flags outlive this screen and are reused when it
	/// is opened again.
	/// </summary>
	private static Dictionary<int, bool> m_modelBtnStates = new Dictionary<int, bool> ();
	public DHExchangePageCtrl m_commonPage;

    public static DHExchangeCtrl Self
    {
		get { return m_self; }
		set { m_self = value; }
    }

	/** 1. value update
	 *	2. broadcast the vale changed event
	 **/
	private int mTotalNewAmount = 0;
	/// <summary>
	/// Every assignment broadcasts ExchangeAmountUpdate, even when the value is unchanged, so badge
	/// listeners always refresh.
	/// </summary>
	public int totalNewAmount
	{
		get
		{
			return mTotalNewAmount;
		}
		set
		{
			mTotalNewAmount = value;
			Messenger.Broadcast("ExchangeAmountUpdate");
		}
	}
   
	/** 1. find the self
	 **/
    void Awake() 
	{
        m_self = this;
    }

	/** 1. Set the self null
	 **/
    void OnDestroy()
    {
        m_self = null;
    }

	/** 1. necessary verify
	 * 	2. refresh the model info
	 **/
	public void OnOpen(Cmd.RspActivityInfo pInfo, int customId = -1)
	{
		if (pInfo == null)
			return;

		RefreshModelsByInfo (pInfo, customId);
	}

	/** 1. clear all children
	 **/
    private void ClearModelButtons() 
	{
		// DestroyImmediate removes the old buttons at once, so they are gone before new ones are
		// parented to the table in the same frame.
		for (int i = 0; i < m_modelButtons.Count; ++i) 
		{
			DestroyImmediate(m_modelButtons[i].gameObject);
		}
		// Clear all model buttons
		m_modelButtons.Clear();
    }

	/** 1. necessary verify
	 * 	2. clear all the model buttons
	 * 	3. create the new model buttons
	 *  4. select first model btn to select
	 * 	5. Do some resize the model table things
	 **/
	void RefreshModelsByInfo(Cmd.RspActivityInfo pInfo, int customId = -1)
	{
		if (pInfo == null)
			return;
		// Pages are cleared before the buttons, so the old list is gone before a new button
		// becomes active and requests its own list.
		ClearPages();
		ClearModelButtons ();

		if (pInfo == null || pInfo.activity == null || pInfo.activity.Count <= 0)
			return;

		// This is for selecting the first time selected btn
		DHExchangeModelBtn selectedBtn = null;
		for (int i = 0; i < pInfo.activity.Count; ++i) 
		{
			// Only activities of this type get a button. The button name keeps the index into
			// pInfo.activity, so names can skip numbers.
			if (pInfo.activity [i] == null || pInfo.activity [i].activityType != 8540)//节日兑换
				continue;
			GameObject btnGo = Instantiate (m_templateModelButton) as GameObject;
			btnGo.transform.parent = m_tableModelButtons.transform;
			btnGo.transform.localScale = Vector3.one;
			btnGo.transform.localPosition = Vector3.zero;
			btnGo.SetActive (true);
			btnGo.name = i.ToString ();
			DHExchangeModelBtn modelBtn = btnGo.GetComponent<DHExchangeModelBtn> ();
			if (modelBtn != null) 
			{
				// Update the model button title info
				modelBtn.SetInfo(pInfo.activity[i]);
				// Add to model buttons
				m_modelButtons.Add (modelBtn);
				// Its static, exchange state
				int curBtnId = pInfo.activity[i].activityId;
				// A known activity keeps its stored flag; an unseen one starts as false and is
				// recorded so list items can later set it.
				if (ModelBtnContain(curBtnId))
				{
					modelBtn.CanExchange = GetModelBtnStateBy(curBtnId);
				}
				else
				{
					modelBtn.CanExchange = false;
					AddModelBtnStateBy(curBtnId, false);
				}
				// Select the customId's page
				if (selectedBtn == null && curBtnId == customId)
				    selectedBtn = modelBtn;
			}
		}
		// Selected the first model as the deafult selcted
		if ((selectedBtn == null) && (m_modelButtons.Count > 0))
		    selectedBtn = m_modelButtons [0];

		// Using this implementation
		if (selectedBtn != null)
		    selectedBtn.Active ();
		// Do some resize now
		StartCoroutine(IEDelayResetClipping ());
    }

	/** 1. Add or change the button state
	 **/
	public void AddModelBtnStateBy(int id, bool state)
	{
		if (m_modelBtnStates.ContainsKey(id))
		{
			m_modelBtnStates[id] = state;
		}
		else
		{
			m_modelBtnStates.Add(id, state);
		}
	}

	/** 1. Get the modle button state by id
	 */
	public bool GetModelBtnStateBy(int id)
	{
		var state = false;
		if (m_modelBtnStates.ContainsKey(id))
		{
			state = m_modelBtnStates[id];
		}

		return state;
	}

	/** 1. Is the model button states contains the id
	 */
	public bool ModelBtnContain(int id)
	{
		return m_modelBtnStates.ContainsKey(id);
	}

	/** 1. Do the resize logic
	 **/
	IEnumerator IEDelayResetClipping()
	{
		// Waits one frame so the new buttons exist in the layout before the table and clip region
		// are reset.
		yield return null;
		m_tableModelButtons.Reposition ();
		m_draggablePanelModelButtons.ResetPosition ();
		m_draggablePanelModelButtons.repositionClipping = true;
	}
	
	/** 1. necessary verify
	 * 	2. refresh the page by info
	 * 	3. refresh the new amount number
	 **/
	public void RefreshContentByInfo(Cmd.RspFestivalInfo pInfo)
	{
		if (pInfo == null)
			return;
		m_commonPage.RefreshData (pInfo);
		// Counts flagged buttons after the page refresh, because the page's list items set the
		// current button's flag.
		int amount = 0;
		foreach (var btn in m_modelButtons)
		{
			if (btn != null&&btn.CanExchange)
			{
				amount++;
			}
		}
		totalNewAmount = amount;
	}

	/** 1. necessary verify
	 *	2. the code behaviour
	 */
	public void ExchangeResult(Cmd.RspGetFestivalInfo pAward)
	{
		//兑换的物品不足
		if (pAward.msg != null && pAward.msg.code == 850)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 850));
		}
		//兑换的物品不足
		else if (pAward.msg != null && pAward.msg.code == 851)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 851));
		}
		//礼券不足
		else if (pAward.msg != null && pAward.msg.code == 226)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue(string.Empty + 226));
		}
		//背包满
		else if (pAward.msg != null && pAward.msg.code == 276)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("276"));
		}
		//已经领取
		else if (pAward.msg != null && pAward.msg.code == 856)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("856"));
		}
		//太晚了
		else if (pAward.msg != null && pAward.msg.code == 857)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("857"));
		}
		//元宝不足
		else if (pAward.msg != null && pAward.msg.code == 288)
		{
			DHUtils.CreateFadeOutPopupWindow(pAward.msg.msg);
		}	
		//活动未开启
		else if (pAward.msg != null && pAward.msg.code == 859)
		{
			DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("859"));
		}
		else
		{
			// On success: shows rewards if any, updates bag and player, then requests the current
			// activity's list again so rows and flags refresh.
			if (pAward.item != null)
			{
				m_rewardReviewPanel.Show(pAward.item, Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_TITLE"), Localization.GetValue("RECEIVE_REWARD_SUCCESSFUL_DESC"));
			}
				
			DHMain.playerFunction.BagPlayerListUpdate(pAward.bag, pAward.player);

			if (DHExchangeModelBtn.m_current != null)
			{
				DHExchangeModelBtn.m_current.UpdateReq ();
			}
		}
	}

	/** 1. close the page
	 **/
	public void OnClosed()
	{

		DHBattleMainPanel.instance.DestroyExchangeWindow();
	}

	/** 1. clear model buttons page behaviour
	 **/
	void ClearPages()
	{
		m_commonPage.ClearAll ();
	}
	
}
