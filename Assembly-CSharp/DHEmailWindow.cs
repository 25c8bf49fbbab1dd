/*
 * Shows the mail window and routes the server's mail replies to the list and content panels. One
 * instance is published through Self: Awake sets it only when none is set, and OnDestroy clears
 * it. While the window is enabled it listens for "Network" messages. NetworkMsgProc switches on
 * the command type, closes the half waiting window, deserializes the protobuf payload where the
 * case needs one, and calls DHEmailList or DHEmailContent. Closing hides the object, which runs
 * OnDisable; that unsubscribes, destroys the whole window object and unloads unused assets, so a
 * closed window is never shown again.
 */
using UnityEngine;

public class DHEmailWindow : MonoBehaviour {

	public enum EmailOperationType 
	{
		E_OP_NONE = 0,
		E_OP_DELETE = 1, 
		E_OP_RECEIVE = 2
	}

	public enum EmailStateType 
	{
		E_TYPE_DEFAULT = 0,
		E_TYPE_NOTHING = 1,
		E_TYPE_ALL_ATTACH = 2,
		E_TYPE_NON_ATTACH = 3,
		E_TYPE_OPEN = 4,
		E_TYPE_RECEIVE = 5,
		E_TYPE_RAPID_RECEIVE = 6,
		E_TYPE_DELETE = 7,
		E_TYPE_RAPID_DELETE = 8,
		E_TYPE_MAX = 9
	}
	
	/// <summary>
	/// Set to E_OP_DELETE or E_OP_RECEIVE when the matching single-mail reply arrives. Nothing in
	/// this class sets it back to E_OP_NONE.
	/// </summary>
	public EmailOperationType emailOperation = EmailOperationType.E_OP_NONE;
	public UILabel labelTitle = null;
	public GameObject root = null;
	public GameObject btnClose = null;
	public GameObject emailListPanel;
	public GameObject emailContentPanel;

	//Menssager Callback Name
	public const string CST_DLG_CLOSE_ALL_ITEM = "CloseAllItem";
	
	static public DHEmailWindow Self
	{
		get { return m_Self; }
	}
	static DHEmailWindow m_Self = null;

	void Awake() 
	{
		// The first instance to wake becomes Self. A later instance leaves Self pointing at the
		// earlier one.
		if(m_Self == null)
			m_Self = this;
		
		//Set button call back
		DHUtils.SetUIButtonMessageCB(gameObject, btnClose, "CloseWindow");
		DHUtils.SetButtonSoundName(btnClose, "click2");

		labelTitle.text = Localization.GetValue("EMAIL_TITLE");
	}

	/// <summary>
	/// Shows the list panel and root, then passes the whole reply to DHEmailList. The content panel
	/// is touched only when the list is empty.
	/// </summary>
	public void InitEmailWindow(Cmd.PlayerMails playerMails)
	{
		emailListPanel.SetActive(true);
		NGUITools.SetActive(root, true);
		
		int capacity = playerMails.capacity;
		
		// When there are no mails, the content panel is reset so that a mail opened earlier is not
		// left on screen.
		if (playerMails.emailInfo.Count == 0)
		{
			DHEmailContent emailContent = emailContentPanel.GetComponent<DHEmailContent>();

			if(emailContent != null)
			{
				emailContent.ResetEmailContentWindow();
			}
		}
		
		DHEmailList emailList = emailListPanel.GetComponent<DHEmailList>();
		
		if(emailList != null)
		{
			emailList.UpdateEmailList(playerMails);
		}
	}

	void OnEnable()
	{
		Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
	}

	void OnDisable()
	{
		Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
		
		// Any deactivation destroys the window, including one caused by a parent being hidden, not
		// just the close button. The listener is removed first so no message reaches a destroyed
		// object.
		Destroy(gameObject);
		Resources.UnloadUnusedAssets();
	}

	/// <summary>
	/// The close broadcasts go out before hiding, because hiding runs OnDisable, which destroys
	/// this object.
	/// </summary>
	void CloseWindow()
	{
		Messenger.Broadcast(CST_DLG_CLOSE_ALL_ITEM);
		
		Messenger.Broadcast("HideTipControl");
		
		gameObject.SetActive(false);
    }
	
	void OnDestroy()
	{
		m_Self = null;
	}
	
	void NetworkMsgProc(MsgNode node)
	{
		// The raw msgType is cast to the command enum. Commands not listed fall to default and are
		// ignored.
		MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
		switch (cmd) {

		case MsgNode.E_CMD.E_LC_MSG_EMAIL_LIST:
		{
			DHUtils.CloseHalfWaitingWindow();
			Cmd.PlayerMails playerMails = new Cmd.PlayerMails();
			DHAppManager.ProtoBufDeserialize(playerMails, node.msg);
			InitEmailWindow(playerMails);
			break;
		}

		//open email
		case MsgNode.E_CMD.E_LC_MSG_EMAIL_OPEN:
		{
			DHUtils.CloseHalfWaitingWindow();
		
			Cmd.OperateMailOpenResponse operateEmailResponse = new Cmd.OperateMailOpenResponse();
			DHAppManager.ProtoBufDeserialize(operateEmailResponse, node.msg);
		
			DHEmailContent emailContent = emailContentPanel.GetComponent<DHEmailContent>();
			if(emailContent != null)
			{
				// A reply without emailContent counts as a failure, and the server's msg text is
				// passed to the failure handler.
				if(operateEmailResponse.emailContent != null)
				{
					emailContent.OpenEmailSuccHandler(operateEmailResponse);
				}
				else
				{
					emailContent.OperationEmailFailedHandler(operateEmailResponse.msg);
				}
			}
			
			break;
		}
			
		//delete email
		case MsgNode.E_CMD.E_LC_MSG_EMAIL_DELETE:
		{
			DHUtils.CloseHalfWaitingWindow();
			// A delete reply carries no payload that is read here. Only the flag is set and the
			// content panel is notified.
			emailOperation = EmailOperationType.E_OP_DELETE;
		
		
			DHEmailContent emailContent = emailContentPanel.GetComponent<DHEmailContent>();
			if(emailContent != null)
			{
				emailContent.DeleteEmailSuccHandler();
			}
			
			break;
		}
		
		//receive attachment succ
		case MsgNode.E_CMD.E_LC_MSG_EMAIL_RECEIVE:
		{
			DHUtils.CloseHalfWaitingWindow();
			emailOperation = EmailOperationType.E_OP_RECEIVE;
		
		
			Cmd.OperateMailReceiveRewardResponse operateEmailResponse = new Cmd.OperateMailReceiveRewardResponse();
			DHAppManager.ProtoBufDeserialize(operateEmailResponse, node.msg);
			
			DHEmailContent emailContent = emailContentPanel.GetComponent<DHEmailContent>();
			if(emailContent != null)
			{
				if(operateEmailResponse.emailContent != null)
				{
					emailContent.ReceiveAttachSuccHandler(operateEmailResponse.emailContent.bagItem);
				}
				else
				{
					emailContent.OperationEmailFailedHandler(operateEmailResponse.msg);
				}
			}
			
			// The bag and player update runs whether or not the mail succeeded and even if the
			// content panel is missing, whenever the reply carries a bag.
			if (operateEmailResponse.bag != null)
			{
				DHMain.playerFunction.BagPlayerListUpdate(operateEmailResponse.bag, operateEmailResponse.player);
			}
			
			break;
		}
		
		case MsgNode.E_CMD.E_LC_MSG_EMAIL_RAPID_DELETE:
        {
			DHUtils.CloseHalfWaitingWindow();
		
		    DHEmailList emailList = emailListPanel.GetComponent<DHEmailList>();
			if(emailList != null)
			{
				// Bulk deletion is handled by the list panel, not the content panel.
				emailList.RapidDeleteEmailSuccHandler();
			}
		    break;
        }

		case MsgNode.E_CMD.E_LC_MSG_EMAIL_RAPID_RECEIVE:
        {
			DHUtils.CloseHalfWaitingWindow();

			Cmd.OperateMailReceiveRewardResponse operateEmailResponse = new Cmd.OperateMailReceiveRewardResponse();
			DHAppManager.ProtoBufDeserialize(operateEmailResponse, node.msg);

			DHEmailList emailList = emailListPanel.GetComponent<DHEmailList>();
			if(emailList != null)
			{
				if(operateEmailResponse.emailContent != null)
				{
					// A bulk receive reports its rewards to the list panel, using the same success
					// and failure split as a single receive.
					emailList.RapidReceiveEmailSuccHandler(operateEmailResponse.emailContent.bagItem);
				}
				else
				{
					emailList.OperationEmailFailedHandler(operateEmailResponse.msg);
				}
			}
			
			if (operateEmailResponse.bag != null)
			{
				DHMain.playerFunction.BagPlayerListUpdate(operateEmailResponse.bag, operateEmailResponse.player);
			}
			
		    break;
        }
		
		default:
			break;
		}
	}
}
