/*
 * Toggles game push notifications by asking the server to flip them. The request's state is the
 * inverse of the shared static flag, where 0 is on and -1 is off. A click marks the request
 * pending. While the object is enabled, the network listener ignores everything until the switch
 * reply arrives. It then stores the outcome under a per-user key, updates the flag, and changes
 * the icon and message.
 */
using UnityEngine;

public class DHGamePushSwitch : MonoBehaviour {

	private bool isGamePush = false;
	
	void Start () {
		DHUtils.SetButtonSoundName(this.gameObject, "click1");
	}
	
	void OnEnable()
	{
        Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
	}
	
	void OnDisable()
	{
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
	}
	
	private void GamePushButtonEvent()
	{
		// Pending marker checked by NetworkMsgProc; it is cleared only when the switch reply comes
		// back.
		isGamePush = true;
		
		//可以游戏推送
		if(DHAppManager.mStaCanGCMGamePush == 0)
		{
			// With pushes on (flag 0), the request asks for state false; with the flag -1, the
			// next block asks for true.
			DHUtils.OpenHalfWaitingWindow(null);
			Cmd.OperateState message = new Cmd.OperateState();
			message.actionId = 1; // 游戏
			message.state = false;
			DHMain.App.SendNetworkMsg<Cmd.OperateState>((MsgNode.E_CMD)(short)MsgNode.E_CMD.E_LC_MSG_SET_GCM_SWITCH_5740, message);
		}
		
		//不可以游戏推送
		if(DHAppManager.mStaCanGCMGamePush == -1)
		{
			DHUtils.OpenHalfWaitingWindow(null);
			Cmd.OperateState message = new Cmd.OperateState();
			message.actionId = 1; // 游戏
			message.state = true;
			DHMain.App.SendNetworkMsg<Cmd.OperateState>((MsgNode.E_CMD)(short)MsgNode.E_CMD.E_LC_MSG_SET_GCM_SWITCH_5740, message);
		}
	}
	
	private void NetworkMsgProc(MsgNode node)
    {
		// After a click the flag waits for the switch reply alone; other messages leave it set.
		if(isGamePush)
		{
			MsgNode.E_CMD eMsgId = (MsgNode.E_CMD)node.msgType;
		
			switch(eMsgId)
			{
	    		case MsgNode.E_CMD.E_LC_MSG_RSP_SET_GCM_SWITCH:
				{
					isGamePush = false;
					DHUtils.CloseHalfWaitingWindow();
			
					Cmd.OperateRes message = new Cmd.OperateRes();
					DHAppManager.ProtoBufDeserialize<Cmd.OperateRes>(message, node.msg);
				
					if(message.result)
					{
						// Direction is decided by the flag's value at reply time: 0 becomes -1
						// (off icon), anything else becomes 0 (on icon).
						if(DHAppManager.mStaCanGCMGamePush == 0)
						{
							PlayerPrefs.SetInt(DHMain.App.getUid().ToString()+"GameGCMSwitch", -1);
							DHAppManager.mStaCanGCMGamePush = -1;
							this.transform.GetComponentInChildren<UISprite>().spriteName = "game_push_off_icon";
							DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GCM_SET_GAME_PUSH_OFF_SUCC"));
						}
						else
						{
							PlayerPrefs.SetInt(DHMain.App.getUid().ToString()+"GameGCMSwitch", 0);
							DHAppManager.mStaCanGCMGamePush = 0;
							this.transform.GetComponentInChildren<UISprite>().spriteName = "game_push_on_icon";
							DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GCM_SET_GAME_PUSH_ON_SUCC"));
						}
					}
					else
					{
						// A failed reply leaves the flag, saved value and icon unchanged.
						DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GCM_SET_GAME_PUSH_FAILED"));
					}
				}
					break;
				default:
					break;
			}
		}
    }
}
