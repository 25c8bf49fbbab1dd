/*
 * Shows QQ group numbers fetched from the server each time the panel is enabled. Enabling
 * subscribes to network messages, blanks the six labels, opens a waiting window and sends the
 * request. The reply handler closes the window and writes each nonzero group id into the label
 * matching its position. Awake hides the forum and website entries and shows the new panel instead
 * of the old one.
 */
using UnityEngine;

public class DHSSAboutPanel : MonoBehaviour {

	public UILabel mQQ1Label;
	public UILabel mQQ2Label;
	public UILabel mQQ3Label;
	public UILabel mQQ4Label;
	public UILabel mQQ5Label;
	public UILabel mQQ6Label;
	
	public GameObject mEmail;
	public GameObject mForum;
	public GameObject mWebsite;
	
	public GameObject mOldAboutPanel;
	public GameObject mNewAboutPanel;

	void OnEnable()
    {
       Messenger.AddListener<MsgNode>("Network", NetworkMsgProc);
	   
		// Labels must be emptied here because the handler appends ids to their current text;
		// without this a second opening would concatenate old and new numbers.
		mQQ1Label.text = string.Empty;
		mQQ2Label.text = string.Empty;
		mQQ3Label.text = string.Empty;
		mQQ4Label.text = string.Empty;
		mQQ5Label.text = string.Empty;
		mQQ6Label.text = string.Empty;
	   
		DHUtils.OpenHalfWaitingWindow(string.Empty);
		Cmd.SystemGetQQGroups message = new Cmd.SystemGetQQGroups();
	   DHMain.App.SendNetworkMsg<Cmd.SystemGetQQGroups>((MsgNode.E_CMD)(short)MsgNode.E_CMD.E_LC_MSG_SYSTEM_GET_QQ_GROUPS_9300, message);
    }
	
	void OnDisable()
	{
        Messenger.RemoveListener<MsgNode>("Network", NetworkMsgProc);
	}
	
	void Awake () {
		mForum.SetActive(false);
		mWebsite.SetActive(false);
		
		mOldAboutPanel.SetActive(false);
		mNewAboutPanel.SetActive(true);
	}

	private void NetworkMsgProc(MsgNode node)
    {
		MsgNode.E_CMD eMsgId = (MsgNode.E_CMD)node.msgType;
		
		switch(eMsgId)
		{
			//收到QQ群响应
			case MsgNode.E_CMD.E_LC_MSG_SYSTEM_RSP_FOR_GET_QQ_GROUPS_9310:
			{
				DHUtils.CloseHalfWaitingWindow();
			
				Cmd.SystemRspForGetQQGroups message = new Cmd.SystemRspForGetQQGroups();
				DHAppManager.ProtoBufDeserialize<Cmd.SystemRspForGetQQGroups>(message, node.msg);
				
				int count=0;
				
				foreach(int groupId in message.groups)
				{
					// Count advances before the zero check, so a zero id leaves its label blank
					// without shifting later ids. For example, ids 0,123 put 123 in the second
					// label. Ids past the sixth are dropped.
					count++;
					if(groupId==0)
						continue;
					
					switch(count)
					{
						case 1:
							mQQ1Label.text=mQQ1Label.text+groupId.ToString();
							break;
						case 2:
							mQQ2Label.text=mQQ2Label.text+groupId.ToString();
							break;
						case 3:
							mQQ3Label.text=mQQ3Label.text+groupId.ToString();
							break;
						case 4:
							mQQ4Label.text=mQQ4Label.text+groupId.ToString();
							break;
						case 5:
							mQQ5Label.text=mQQ5Label.text+groupId.ToString();
							break;
						case 6:
							mQQ6Label.text=mQQ6Label.text+groupId.ToString();
							break;
						default:
							break;
					}
				}
			}
				break;
			default:
				break;
		}
    }
}
