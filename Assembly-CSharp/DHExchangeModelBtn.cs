/*
 * One tab in the exchange model list. It holds an activity's data and title, shows a badge that
 * follows CanExchange, and keeps a static m_current for the last activated tab. Active checks its
 * checkbox. OnActivate with true requests that activity's exchange list and makes this tab
 * m_current.
 */
using UnityEngine;

public class DHExchangeModelBtn : MonoBehaviour 
{
    public UICheckbox m_cb;
	public UILabel m_labelOfTitle;
    public DHButtonItemAmountSet m_amountNew;

	[HideInInspector]
	public static DHExchangeModelBtn m_current = null;
    public Cmd.RspActivityInfo.ActivityInfo m_data;

	void Start () 
	{
		
	}
	
	/** 1. Update the title info
	 **/
	public void SetInfo(Cmd.RspActivityInfo.ActivityInfo pData)
	{
		m_data = pData;
		m_labelOfTitle.text = pData.title;
	}
	
	bool m_canExchange = false;
	public bool CanExchange
	{
		set 
		{
			m_canExchange = value;
			m_amountNew.gameObject.SetActive(m_canExchange);
		}
		get
		{
			return m_canExchange;
		}
	}

	/** 1. do select the model
     */
	public void Active()
	{
		m_cb.isChecked = true;
	}

	/** 1. necessary verify
	 * 	2. set the current model as new
	 **/
	public void OnActivate(bool isActive)
	{
		if (isActive && m_data != null)
		{
			UpdateReq();
			// DHExchangeListItem and DHExchangePageCtrl read m_current when the exchange rows are
			// built.
			m_current = this;
		}
	}
	
	/** 1. update the page
	 * 	2. send protocol
	 **/
	public void UpdateReq()
	{
		Cmd.FestivalInfo req = new Cmd.FestivalInfo();
		req.activityId = m_data.activityId;
        DHUtils.OpenHalfWaitingWindow(null);
		DHMain.App.SendNetworkMsg(MsgNode.E_CMD.BATTLE_EXCHANCE_LIST_REQ, req);
	}
}
