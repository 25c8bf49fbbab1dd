/*
 * Shows a bulletin panel. Both the confirm and close buttons call Confirm, which destroys the
 * window and broadcasts "ShowLoginRewardQueryWindow". While the window is enabled, it also listens
 * for network offline or failed game-server login, and destroys itself without that broadcast.
 */
using UnityEngine;

public class DHBulletinWindow : MonoBehaviour
{
    public UILabel mTitleLabel;
    public UILabel mContentLabel;
    public GameObject mConfirmBtn;
    public GameObject mCloseBtn;

    public UIGrid mTitleUIGrid;
    public GameObject mTitleTypePanel;

    void OnEnable()
    {
        // The add and remove are paired across enable and disable, so a disabled window never
        // reacts to network messages.
        Messenger.AddListener<MsgNode>("Network", NetworkProc);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<MsgNode>("Network", NetworkProc);
    }
    
	// Use this for initialization
	void Start () 
    {
        DHUtils.SetUIButtonMessageCB(gameObject, mConfirmBtn, "Confirm");
        DHUtils.SetButtonSoundName(mConfirmBtn, "click1");

        DHUtils.SetUIButtonMessageCB(gameObject, mCloseBtn, "Confirm");
        DHUtils.SetButtonSoundName(mCloseBtn, "click2"); 
	}
    
    void Confirm() 
    {
        Destroy(gameObject);
        // The broadcast still runs after the call to Destroy, because the object is only removed
        // at the end of the frame.
        Messenger.Broadcast("ShowLoginRewardQueryWindow");
    }
	
    private void NetworkProc(MsgNode node)
    { 
        MsgNode.E_CMD cmd = (MsgNode.E_CMD)node.msgType;
        switch(cmd)
        {
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_NETWORK_OFFLINE:
            case MsgNode.E_CMD.E_LC_MSG_SYSTEM_LOGIN_GAME_SERVER_FAILD:
            {
                Destroy(gameObject);
                break;
            }
        }
    }
}
