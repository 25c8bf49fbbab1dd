/*
 * Builds the rows of the chat window's system-message list from a message table, and links each
 * row's buttons to an operator object for that message kind. create clones the shared template and
 * picks a branch by type. Types 10, 30 and 21 attach a trade, friend or union-applier operator
 * while the message's process is NEW or Old, and otherwise disable the buttons. Type 50 gets a
 * text-only row, and any other type gets a blank row. The row's OnConfim and OnCancle disable both
 * buttons, then pass the call to the operator, which replies or updates social data and removes
 * the matching popup notice. OnOpenItem passes the call to open, which broadcasts a request to
 * show the sender's character.
 */
using UnityEngine;
using System.Collections;

public static class DHChatSystemCreator
{
	public static GameObject create(int pType, Hashtable pInfoTable)
	{
		if(pType == 10){
			GameObject _obj = GameObject.Instantiate(DHChatWindowController.instance.templateSystemTemplate) as GameObject;
			_obj.SetActive(true);
			DHChatSystemItemCtr _item = _obj.GetComponent<DHChatSystemItemCtr>();
			
			// A trade request expires 15 seconds after its stored "time", measured on the
			// real-time clock. For example, a request stored at 100 and shown at 116 gives 16,
			// which is at least 15, so it becomes CANCLE. The passed table itself is changed, so
			// the next check disables the buttons.
			if(Time.realtimeSinceStartup - (float)pInfoTable["time"] >= 15.0f)
			{pInfoTable["process"] = DHSocialDataController.MSG_PROCESS.CANCLE;}
			// Both sides are cast to int so that the boxed process value can be compared with the
			// enum members.
			if((int)pInfoTable["process"] == (int)DHSocialDataController.MSG_PROCESS.NEW ||
			   (int)pInfoTable["process"] == (int)DHSocialDataController.MSG_PROCESS.Old){
				// The trade operator is built with the requester's cid, which its replies and
				// open() use.
				ChatSystemTradeRequest _operator = ChatSystemTradeRequest.create((long)pInfoTable["cid"]);
				_item.msgOperator = _operator;
			}else{_item.SetDisableButton();}
			_item.labelOfContent.text = (string)pInfoTable["content"];
			// The same text also feeds the hidden tap label, so the row's content area opens the
			// sender's character.
			_item.setOpenCollider(_item.labelOfContent.text);
			return _obj;
		}
		else if(pType == 30){
			GameObject _obj = GameObject.Instantiate(DHChatWindowController.instance.templateSystemTemplate) as GameObject;
			_obj.SetActive(true);
			DHChatSystemItemCtr _item = _obj.GetComponent<DHChatSystemItemCtr>();
			
			if((int)pInfoTable["process"] == (int)DHSocialDataController.MSG_PROCESS.NEW ||
			   (int)pInfoTable["process"] == (int)DHSocialDataController.MSG_PROCESS.Old){
				ChatSystemFriendRequest _operator = ChatSystemFriendRequest.create((long)pInfoTable["cid"]);
				_item.msgOperator = _operator;
			}else{_item.SetDisableButton();}
			_item.labelOfContent.text = (string)pInfoTable["content"];
			_item.setOpenCollider(_item.labelOfContent.text);
			return _obj;
		}
		else if(pType == 21){
			GameObject _obj = GameObject.Instantiate(DHChatWindowController.instance.templateSystemTemplate) as GameObject;
			_obj.SetActive(true);
			DHChatSystemItemCtr _item = _obj.GetComponent<DHChatSystemItemCtr>();

			if((int)pInfoTable["process"] == (int)DHSocialDataController.MSG_PROCESS.NEW ||
			   (int)pInfoTable["process"] == (int)DHSocialDataController.MSG_PROCESS.Old){
				ChatSystemUnionApplierRequest _operator = ChatSystemUnionApplierRequest.create((long)pInfoTable["cid"]);
				_item.msgOperator = _operator;
			}else{_item.SetDisableButton();}
			_item.labelOfContent.text = (string)pInfoTable["content"];
			_item.setOpenCollider(_item.labelOfContent.text);
			return _obj;
		}
		else if(pType == 50){
			GameObject _obj = GameObject.Instantiate(DHChatWindowController.instance.templateSystemTemplate) as GameObject;
			_obj.SetActive(true);
			DHChatSystemItemCtr _item = _obj.GetComponent<DHChatSystemItemCtr>();
			// Type 50 rows only show text, with no operator and no tap collider. Hiding the
			// buttons frees room, so the label is widened to 740.
			_item.setStateNoButton();
			_item.labelOfContent.text = (string)pInfoTable["content"];
			return _obj;
		}
		else{
			GameObject _obj = GameObject.Instantiate(DHChatWindowController.instance.templateSystemTemplate) as GameObject;
			_obj.SetActive(true);
			DHChatSystemItemCtr _item = _obj.GetComponent<DHChatSystemItemCtr>();
			// Unknown types still return an object, but it shows nothing: the buttons are inactive
			// and the text and icon are not drawn.
			_item.setNull();
			return _obj;
		}
	}
}

public class ChatSystemTradeRequest : IChatSystem
{
	/// <summary>
	/// Character id of the message's sender. It is set only through create, and every reply,
	/// removal and open call uses it.
	/// </summary>
	private long cid;
	
	private ChatSystemTradeRequest(){}
	
	public static ChatSystemTradeRequest create(long pCid)
	{
		ChatSystemTradeRequest _result = new ChatSystemTradeRequest();
		_result.cid = pCid;
		return _result;
	}
	
	/// <summary>
	/// Accepting sends result 1, then opens the half waiting window for the reply. It marks the
	/// message CONFIM in social data and drops the trade notice from the popup.
	/// </summary>
	public void confim()
	{
		{//交易请求信息回复
			Cmd.TradeConfirm _p = new Cmd.TradeConfirm();
			_p.cid = this.cid;
			_p.result = 1;	///0:取消  1:接受
			DHMain.App.SendNetworkMsg<Cmd.TradeConfirm>((MsgNode.E_CMD)7040, _p);
		}
		DHUtils.OpenHalfWaitingWindow();
		
		DHSocialDataController.instance.completeSystemMsg_TradeRequest(DHSocialDataController.MSG_PROCESS.CONFIM, this.cid);
		DHSocialPopupWindowCtr.instance.removeTradeNotice(this.cid);
		
	}
	
	/// <summary>
	/// Declining sends result 0, with no waiting window, then records CANCLE and removes the
	/// notice.
	/// </summary>
	public void cancle()
	{
		{//交易请求信息回复
			Cmd.TradeConfirm _p = new Cmd.TradeConfirm();
			_p.cid = this.cid;
			_p.result = 0;	///0:取消  1:接受
			DHMain.App.SendNetworkMsg<Cmd.TradeConfirm>((MsgNode.E_CMD)7040, _p);
		}
		
		DHSocialDataController.instance.completeSystemMsg_TradeRequest(DHSocialDataController.MSG_PROCESS.CANCLE, this.cid);
		DHSocialPopupWindowCtr.instance.removeTradeNotice(this.cid);
	}
	
	public void open()
	{
		// A cid of 0 means there is no character to show.
		if(this.cid == 0) return;
		// The friend list is searched first, then the online list. If neither has the cid, a
		// record holding only the cid is sent, so relation stays at its default and the broadcast
		// flag depends on relation > 0.
		Cmd.CharAttention _info = DHSocialDataController.instance.getFriendInfoByCID(this.cid);
		if(_info == null){
			_info = DHSocialDataController.instance.getOnlineInfoByCid(this.cid);
		}
		if(_info == null){
			_info = new Cmd.CharAttention();
			_info.cid = this.cid;
		}
		if(_info != null){
			Messenger.Broadcast<bool, Cmd.CharAttention>("DelegateShowOtherCharacter", _info.relation > 0 ? true : false, _info);
		}
	}
}

public class ChatSystemFriendRequest : IChatSystem
{
	private long cid;
	
	private ChatSystemFriendRequest(){}
	
	public static ChatSystemFriendRequest create(long pCid)
	{
		ChatSystemFriendRequest _result = new ChatSystemFriendRequest();
		_result.cid = pCid;
		return _result;
	}
	
	public void confim()
	{
		// Adding a friend goes through an open selection window found in the scene. If there is
		// none, no friend is added and social data is left alone, but the popup entry is still
		// removed.
		DHSocialSelectionWindowController _window = GameObject.FindObjectOfType(typeof(DHSocialSelectionWindowController)) as DHSocialSelectionWindowController;
		if(_window != null){
			Cmd.CharAttention info = new Cmd.CharAttention();
			info.cid = this.cid;
			_window.setCurrentAttention(info);
			_window.OnAddFriend();
			DHSocialDataController.instance.completeSystemMsg_NewFriendRequest(DHSocialDataController.MSG_PROCESS.CONFIM, this.cid);
		}
		DHSocialPopupWindowCtr.instance.removeFriendRequest(this.cid);
	}
	
	public void cancle()
	{
		// Declining sends nothing to the server. The message is marked CANCLE only when the
		// selection window exists.
		DHSocialSelectionWindowController _window = GameObject.FindObjectOfType(typeof(DHSocialSelectionWindowController)) as DHSocialSelectionWindowController;
		if(_window != null){
			DHSocialDataController.instance.completeSystemMsg_NewFriendRequest(DHSocialDataController.MSG_PROCESS.CANCLE, this.cid);
		}
		DHSocialPopupWindowCtr.instance.removeFriendRequest(this.cid);
	}
	
	public void open()
	{
		if(this.cid == 0) return;
		Cmd.CharAttention _info = DHSocialDataController.instance.getFriendInfoByCID(this.cid);
		if(_info == null){
			_info = DHSocialDataController.instance.getOnlineInfoByCid(this.cid);
		}
		if(_info == null){
			_info = new Cmd.CharAttention();
			_info.cid = this.cid;
		}
		if(_info != null){
			Messenger.Broadcast<bool, Cmd.CharAttention>("DelegateShowOtherCharacter", _info.relation > 0 ? true : false, _info);
		}
	}
}

public class ChatSystemUnionApplierRequest : IChatSystem
{
	private long cid;
	
	private ChatSystemUnionApplierRequest(){}
	
	public static ChatSystemUnionApplierRequest create(long pCid)
	{
		ChatSystemUnionApplierRequest _result = new ChatSystemUnionApplierRequest();
		_result.cid = pCid;
		return _result;
	}
	
	public void confim()
	{
		// Only acceptance sends a network message, carrying the applier's cid. cancle below only
		// updates local state.
		Cmd.GuildAddMemberAgree _p = new Cmd.GuildAddMemberAgree();
		_p.cid = this.cid;
		DHMain.App.SendNetworkMsg<Cmd.GuildAddMemberAgree>((MsgNode.E_CMD)6580, _p);
		DHSocialDataController.instance.completeSystemMsg_NewUnionApplier(DHSocialDataController.MSG_PROCESS.CONFIM, this.cid);
		DHSocialPopupWindowCtr.instance.removeUnionApplier(this.cid);
	}
	
	public void cancle()
	{
		DHSocialDataController.instance.completeSystemMsg_NewUnionApplier(DHSocialDataController.MSG_PROCESS.CANCLE, this.cid);
		DHSocialPopupWindowCtr.instance.removeUnionApplier(this.cid);
	}
	
	public void open()
	{
		if(this.cid == 0) return;
		Cmd.CharAttention _info = DHSocialDataController.instance.getFriendInfoByCID(this.cid);
		if(_info == null){
			_info = DHSocialDataController.instance.getOnlineInfoByCid(this.cid);
		}
		if(_info == null){
			_info = new Cmd.CharAttention();
			_info.cid = this.cid;
		}
		if(_info != null){
			Messenger.Broadcast<bool, Cmd.CharAttention>("DelegateShowOtherCharacter", _info.relation > 0 ? true : false, _info);
		}
	}
}


public class DHChatSystemItemCtr : MonoBehaviour
{
	public UISprite icon;
	public UILabel labelOfContent;
	public GameObject buttonOfConfim;
	public GameObject buttonOfCancle;
	/// <summary>
	/// Set only for types 10, 30 and 21 while the request is still open. In every other case it
	/// stays null.
	/// </summary>
	public IChatSystem msgOperator;
	
	public UILabel labelOfBagItem;
	
	
	/// <summary>
	/// Both buttons are disabled before the operator runs, so a second tap cannot send a second
	/// reply.
	/// </summary>
	private void OnConfim()
	{
		SetDisableButton();
		msgOperator.confim();
	}
	
	private void OnCancle()
	{
		SetDisableButton();
		msgOperator.cancle();
	}
	
	public void SetDisableButton()
	{
		// The collider is turned off to stop input, and the usable flag greys out the image.
		buttonOfCancle.collider.enabled = false;
		DHUtils.SetUIImageButtonUsable(buttonOfCancle, false);
		
		buttonOfConfim.collider.enabled = false;
		DHUtils.SetUIImageButtonUsable(buttonOfConfim, false);
	}
	
	public void setNull()
	{
		buttonOfConfim.SetActive(false);
		buttonOfCancle.SetActive(false);
		
		labelOfContent.enabled = false;
		icon.enabled = false;
	}
	
	public void setStateNoButton()
	{
		this.buttonOfConfim.SetActive(false);
		this.buttonOfCancle.SetActive(false);
		this.labelOfContent.lineWidth = 740;
	}
	
	/// <summary>
	/// The label is activated with the row's text so that NGUI sizes a widget collider to that
	/// text. The label is then hidden, so only the collider remains as a tap target over the
	/// visible content. The box height is then fixed at 4, while the x and z sizes are kept.
	/// </summary>
	public void setOpenCollider(string pStr)
	{
		labelOfBagItem.gameObject.SetActive(true);
		labelOfBagItem.text = pStr;
		NGUITools.AddWidgetCollider(labelOfBagItem.gameObject);
		labelOfBagItem.enabled = false;
		
		(labelOfBagItem.collider as BoxCollider).size = new Vector3((labelOfBagItem.collider as BoxCollider).size.x, 4.0f, (labelOfBagItem.collider as BoxCollider).size.z);
	}
	
	private void OnOpenItem()
	{
		// Rows built without an operator ignore taps.
		if(this.msgOperator != null){this.msgOperator.open();}
	}
}
