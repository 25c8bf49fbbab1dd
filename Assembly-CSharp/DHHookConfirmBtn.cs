/*
 * Implements a toggle button that starts or stops the hook loop. m_checked first mirrors
 * DHHookLoop.IsStarted. After that it follows the "StartHookLoop" message, which also swaps the
 * sprite and label. When that message reports a start, it also closes the setting and buy dialogs
 * and opens the hook show dialog. A click while unchecked sends a start request and waits;
 * NetworkProc then starts the loop on success, opens the buy-time dialog when no time remains, or
 * shows a localized error.
 */
using UnityEngine;

public class DHHookConfirmBtn : MonoBehaviour 
{
	public UISprite m_buttonSprite;
	public UILabel m_buttonLabel;
	
	private bool m_checked = false;
	private bool m_sendMsg = false;
	
	private string m_normalSpringName;
	private string m_highlightSpringName;
	
	private void Awake()
	{
		m_normalSpringName = m_buttonSprite.spriteName;
		// Derives the highlight sprite by suffix: "btn" becomes "btn_hilited".
		m_highlightSpringName = m_normalSpringName + "_hilited";
		
		// Matches the button to a loop that is already running when the button is created.
		m_checked = DHHookLoop.IsStarted;
		if(m_checked == true)
		{
			m_buttonSprite.spriteName = m_highlightSpringName;
			m_buttonLabel.text = Localization.GetValue("ADVANCE_HOOK_STOP");
		}
	}
	
	private void OnEnable()
	{
		Messenger.AddListener<bool>("StartHookLoop", onStartHookLoop);
		Messenger.AddListener<MsgNode>("Network", NetworkProc);
	}
	
	private void OnDisable()
	{
		Messenger.RemoveListener<bool>("StartHookLoop", onStartHookLoop);
		Messenger.RemoveListener<MsgNode>("Network", NetworkProc);
		DHUtils.CloseHalfWaitingWindow();
	}
	
	private void onStartHookLoop(bool state)
	{
		m_checked = state;
		if(state == true)
		{
			m_buttonSprite.spriteName = m_highlightSpringName;
			m_buttonLabel.text = Localization.GetValue("ADVANCE_HOOK_STOP");
			
			DHHookSettingMain.CloseHookSettingDialog();
			DHHookBuyTimeDlg.CloseBuyHookTimeDialog();
                DHHookWindow.OpenHookShowDialog();
		}
		else
		{
			m_buttonSprite.spriteName = m_normalSpringName;
			m_buttonLabel.text = Localization.GetValue("ADVANCE_HOOK_START");
		}
	}

	//Click事件
	private void OnClick()
	{
		if(enabled == true)
		{
			if(m_checked == false)	// 开始挂机
			{
				Cmd.StartHook req = new Cmd.StartHook();
				DHMain.App.SendNetworkMsg<Cmd.StartHook>(MsgNode.E_CMD.E_LC_MSG_REQ_START_HOOK, req);
				
				DHUtils.OpenHalfWaitingWindow(Localization.GetValue("COMMON_WAITING"));
				m_sendMsg = true;
			}
			else
			{
				// 停止挂机
				DHHookLoop.StopHookLoop();
			}
		}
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
		switch(e_cmd)
		{
		// DHHookBuyTimeDlg listens for this same response type; each handler acts only while its
		// own m_sendMsg is set.
		case MsgNode.E_CMD.E_LC_MSG_RSP_UPDATE_HOOK_REMAIN_TIME:
			if(m_sendMsg == true)
			{
				DHUtils.CloseHalfWaitingWindow();
				m_sendMsg = false;
			}
		{
			Cmd.RspUpdateHookTime rsp = new Cmd.RspUpdateHookTime();
			DHAppManager.ProtoBufDeserialize<Cmd.RspUpdateHookTime>(rsp, node.msg);
			if( rsp.msg == null || rsp.msg.code == Cmd.MsgCode.CODE_START_HOOK_OK )
			{
				// Only m_checked changes here; the sprite and label change only when
				// onStartHookLoop runs.
				if( DHHookLoop.StartHookLoop() )
				{
					m_checked = true;
				}
			}
			else if(rsp.msg.code == Cmd.MsgCode.CODE_START_NO_HOOK_TIME)
			{
				DHHookBuyTimeDlg.OpenBuyHookTimeDialog();
			}
			else if(rsp.msg.code == Cmd.MsgCode.CODE_HOOK_MODE_ERROR_BATTLETYPE)
			{
                DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_BATTLETYPE_TIP"), true);
			}
			else if(rsp.msg.code == Cmd.MsgCode.CODE_HOOK_SET_ROOMTYPE_INVALID)
			{
                DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_ROOMMODE_TIP"), true);
			}
			else if(rsp.msg.code == Cmd.MsgCode.CODE_HOOK_SET_TEAMTYPE_INVALID)
			{
                DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("ADVANCE_HOOK_TEAMMODE_TIP"), true);
			}
			else
			{
                // Any other code shows the text of one fixed key rather than a key built from the
                // code.
                DHUtils.OpenQueryWindow(null, null, null, Localization.GetValue("943"), true);
			}
		}
			break;
		}			
	}
	
	private void OnPress(bool pressed)
	{
		// Press feedback applies only while unchecked; once checked, the sprite stays highlighted
		// through presses and releases.
		if(pressed == true)
		{
			if(m_checked == false)
			{
				m_buttonSprite.spriteName = m_highlightSpringName;
			}
		}
		else
		{
			if(m_checked == false)
			{
				m_buttonSprite.spriteName = m_normalSpringName;
			}
		}
	}
}
