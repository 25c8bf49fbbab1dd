/*
 * Shows the player's earlier feedback questions with their answers, and sends new feedback in the
 * category chosen by the checkboxes. Enabling the panel adds a network listener and requests the
 * list. NetworkMsgProc turns both the list reply and the send reply into a rebuild through
 * ShowFeedbackList. The static mSelf, set in Start and cleared in OnDestroy, lets
 * DHSSBugReportCheckBox report the chosen category without holding a reference to this panel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DHSSBugReportPanel : MonoBehaviour 
{
	class QuestionLog
	{
		public string mQuestion = string.Empty;
		public string mAnswer = string.Empty;
	}

	public GameObject mSendBtn;
	public UIInput mInput;
	public GameObject mTableRoot;
	
	/// <summary>
	/// Stays E_TYPE_NONE (0) until a checkbox is activated, and that value is what gets sent.
	/// </summary>
	DHSSBugReportCheckBox.CheckBoxType mCurrCheckBoxType;
	static DHSSBugReportPanel mSelf = null;

	/// <summary>
	/// Rows created by ShowFeedbackList; they are destroyed at once on each rebuild and on disable.
	/// </summary>
	List<GameObject> mDynamicGoList = new List<GameObject>();

	void OnDestroy()
	{
		mSelf = null;
	}

	void OnEnable()
	{
		Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
		
		// NetworkMsgProc closes this when the list reply arrives.
		DHUtils.OpenHalfWaitingWindow( string.Empty );
		Cmd.SystemGetFeedbackList data = new Cmd.SystemGetFeedbackList();
		DHMain.App.SendNetworkMsg( MsgNode.E_CMD.E_CL_MSG_SYSTEM_GET_FEEDBACK_LIST_9320, data );
	}
	
	void OnDisable()
	{
		DHUtils.DestroyGameObjectsImmediate( mDynamicGoList );
		
		Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
	}
	
	void Start() 
	{
		mSelf = this;

		mInput.maxChars = 200;

		DHUtils.SetUIButtonMessageCB( gameObject, mSendBtn, "SendFeedback" );
		DHUtils.SetButtonSoundName( mSendBtn, "click1" );
	}

	/// <summary>
	/// Runs 0.06 seconds after each ShowFeedbackList call and asks the table to lay out again after
	/// the rows created in that frame.
	/// </summary>
	void LateReposition()
	{
		UITable tabel = mTableRoot.GetComponent<UITable>();
		tabel.repositionNow = true;
	}
	
	void ShowFeedbackList( string content )
	{
		if( !string.IsNullOrEmpty( content ) )
		{
			DHUtils.DestroyGameObjectsImmediate( mDynamicGoList );
			
			ArrayList list = new ArrayList();
			TBXML tbxml = new TBXML( content );
			TBXML.TBXMLElement root = tbxml.GetRootXMLElement();
			TBXML.TBXMLElement ele = null;
			if( root != null )
			{
				// Every sibling from the first "ql" child onward is read as an entry, following
				// nextSibling until null; a missing q or a attribute leaves an empty string.
				ele = tbxml.childElement( "ql", root );
				if( ele != null )
				{
					while( true )
					{
						QuestionLog log = new QuestionLog();
						
						string attrValue = tbxml.valueOfAttributeForElement( "q", ele );
						if( attrValue != null )
						{
							log.mQuestion = attrValue;
						}
						
						attrValue = tbxml.valueOfAttributeForElement( "a", ele );
						if( attrValue != null )
						{
							log.mAnswer = attrValue;
						}
						
						list.Add( log );
						
						TBXML.TBXMLElement temp = ele.nextSibling;
						if( temp == null )
						{
							break;
						}
						else
						{
							ele = temp;
						}
					}
				}
			}
			
			int k = 0;
			
			foreach( QuestionLog log in list )
			{
				GameObject titleObj = Instantiate( Resources.Load("Prefabs/SystemSetting/QuestionLogItem", typeof(GameObject)) ) as GameObject;
				titleObj.transform.parent = mTableRoot.transform;
				// Zero-padded five-digit names keep string order the same as list order up to
				// 99999 rows; for example, k = 3 gives "00003".
				titleObj.name = string.Format( "{0:D5}", k );
				titleObj.transform.localScale = new Vector3( 1.0f, 1.0f, 1.0f );
				titleObj.transform.localPosition = new Vector3( 0.0f, 0.0f, -1.0f );
				
				DHQuestionLogItem logItem = titleObj.GetComponent<DHQuestionLogItem>();
				logItem.mQuestionLabel.text = log.mQuestion;
				logItem.mAnswerLabel.text = log.mAnswer;
				
				UITable tabel = titleObj.GetComponent<UITable>();
				tabel.repositionNow = true;
				
				mDynamicGoList.Add( titleObj );

				k++;
			}

			UITable tableSelf = mTableRoot.GetComponent<UITable>();
			tableSelf.repositionNow = true;
		}
		
		// Scheduled even for empty content, in which case the existing rows are left as they are.
		Invoke( "LateReposition", 0.06f );
	}
	
	void SendFeedback() 
	{
		if( string.IsNullOrEmpty( mInput.text ) )
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get("SS_TIP_FEEDBACK_EMPTY") );
		}
		else
		{
			DHUtils.OpenHalfWaitingWindow( string.Empty );
			Cmd.SystemSendFeedback data = new Cmd.SystemSendFeedback();
			data.content = mInput.text;
			// The enum value is sent as an int: E_TYPE_BUG is 1 and E_TYPE_OTHER is 4.
			data.type = (int)mCurrCheckBoxType;
			DHMain.App.SendNetworkMsg( MsgNode.E_CMD.E_CL_MSG_SYSTEM_SEND_FEEDBACK_9340, data );
		}
	}

	void _ActiveCheckBoxType( DHSSBugReportCheckBox.CheckBoxType type, bool active )
	{
		// Deactivations are ignored, so the last activated checkbox wins.
		if( active )
		{
			mCurrCheckBoxType = type;
		}
	}
	
	public static void ActiveCheckBoxType( DHSSBugReportCheckBox.CheckBoxType type, bool active )
	{
		// Calls made before Start or after destruction are dropped.
		if (mSelf != null) 
		{
			mSelf._ActiveCheckBoxType( type, active );
		}
	}

	void NetworkMsgProc(MsgNode node)
	{
		switch( (MsgNode.E_CMD)node.msgType ) 
		{
		case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_FEEDBACK_LIST_9330:
		{
			DHUtils.CloseHalfWaitingWindow();
			
			Cmd.SystemRspForGetFeedbackList data = new Cmd.SystemRspForGetFeedbackList();
			DHAppManager.ProtoBufDeserialize( data, node.msg );
			ShowFeedbackList( data.content );
			
			break;
		}
		case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_SEND_FEEDBACK_LIST_9350:
		{
			DHUtils.CloseHalfWaitingWindow();
			
			Cmd.SystemRspForSendFeedback data = new Cmd.SystemRspForSendFeedback();
			DHAppManager.ProtoBufDeserialize( data, node.msg );
			// A returned list means the send succeeded, so the list is redrawn and the input
			// cleared; otherwise the message code number is shown.
			if( data.list != null )
			{
				ShowFeedbackList( data.list.content );
				mInput.text = string.Empty;
			}
			else if( data.msg != null )
			{
				DHUtils.OpenPopupWindow( data.msg.code.ToString() );
			}
			
			break;
		}
		default:
			break;
		}
	}
}
