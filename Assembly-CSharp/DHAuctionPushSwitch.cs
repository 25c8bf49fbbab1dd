/*
 * Toggles auction-house push notifications through a server round trip. A click sends a switch
 * request asking for the opposite of the shared static flag (0 on, -1 off). The network listener,
 * registered only while enabled, waits for the switch reply, then saves the new value per user,
 * flips the flag, and swaps the child sprite and popup text.
 */
using UnityEngine;

public class DHAuctionPushSwitch : MonoBehaviour {

	private bool isAuctionPush = false;
	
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
	
	private void AuctionPushButtonEvent()
	{
		// Set before sending so that only a click on this component makes the handler act on the
		// next switch reply.
		isAuctionPush = true;
		
		//可以拍卖行推送
		if(DHAppManager.mStaCanGCMAuctionPush == 0)
		{
			// Flag 0 means pushes are allowed, so the request asks for state false. The waiting
			// window stays open until the reply handler closes it.
			DHUtils.OpenHalfWaitingWindow(null);
			Cmd.OperateState message = new Cmd.OperateState();
			message.actionId = 2; // 拍卖行
			message.state = false;
			DHMain.App.SendNetworkMsg<Cmd.OperateState>((MsgNode.E_CMD)(short)MsgNode.E_CMD.E_LC_MSG_SET_GCM_SWITCH_5740, message);
		}
		
		//不可以拍卖行推送
		if(DHAppManager.mStaCanGCMAuctionPush == -1)
		{
			DHUtils.OpenHalfWaitingWindow(null);
			Cmd.OperateState message = new Cmd.OperateState();
			message.actionId = 2; // 拍卖行
			message.state = true;
			DHMain.App.SendNetworkMsg<Cmd.OperateState>((MsgNode.E_CMD)(short)MsgNode.E_CMD.E_LC_MSG_SET_GCM_SWITCH_5740, message);
		}
		
	}
	
	private void NetworkMsgProc(MsgNode node)
    {
		// After a click the flag waits for the switch reply alone; other messages leave it set.
		if(isAuctionPush)
		{
			MsgNode.E_CMD eMsgId = (MsgNode.E_CMD)node.msgType;
		
			switch(eMsgId)
			{
	    		case MsgNode.E_CMD.E_LC_MSG_RSP_SET_GCM_SWITCH:
				{
					isAuctionPush = false;
					DHUtils.CloseHalfWaitingWindow();
			
					Cmd.OperateRes message = new Cmd.OperateRes();
					DHAppManager.ProtoBufDeserialize<Cmd.OperateRes>(message, node.msg);
				
					if(message.result)
					{
						// The new state comes from re-reading the flag, not from the request. A
						// success reply with flag 0 turns the setting off (-1); any other value
						// turns it on (0).
						if(DHAppManager.mStaCanGCMAuctionPush == 0)
						{
							// The key is prefixed with the user id, so each account keeps its own
							// saved choice.
							PlayerPrefs.SetInt(DHMain.App.getUid().ToString()+"AuctionGCMSwitch", -1);
							DHAppManager.mStaCanGCMAuctionPush = -1;
							this.transform.GetComponentInChildren<UISprite>().spriteName = "auction_push_off_icon";
							DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GCM_SET_AUCTION_PUSH_OFF_SUCC"));
						}
						else
						{
							PlayerPrefs.SetInt(DHMain.App.getUid().ToString()+"AuctionGCMSwitch", 0);
							DHAppManager.mStaCanGCMAuctionPush = 0;
							this.transform.GetComponentInChildren<UISprite>().spriteName = "auction_push_on_icon";
							DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GCM_SET_AUCTION_PUSH_ON_SUCC"));
						}
					}
					else
					{
						DHUtils.CreateFadeOutPopupWindow(Localization.GetValue("GCM_SET_AUCTION_PUSH_FAILED"));
					}
				}
					break;
				default:
					break;
			}
		}
    }
}
