/*
 * Server list entry: Awake wires its button to EnterServer with a click sound, and a click logs in
 * with the stored ip, port, name and id, then opens a waiting window whose cancel closes the
 * network connection.
 */
using UnityEngine;
using DHScripts;
using Cmd;

public class DHServerItemControl : MonoBehaviour {
	public UILabel			mCharacterNumLabel;
	public UILabel			mStateLabel;
	public UILabel			mServerNameLabel;
	public GameObject		mButtonObj;

	public string			ip;
	public int				port;
	public string			serverName;
	public int				serverId;

	void Awake ()
	{
		DHUtils.SetUIButtonMessageCB(gameObject, mButtonObj, "EnterServer");
		DHUtils.SetButtonSoundName(mButtonObj, "click1");
	}

	public void	OnActivate(bool check)
	{
		if(check)
		{
		}
	}

	void EnterServer()
	{
		DHServersWindowMain.Login(ip, port, serverName, serverId);
		DHUtils.OpenHalfWaitingWindow(Localization.instance.Get("COMMON_WAITING"), 
			new WaitingWindow.OnCancel(DHMain.App.CloseLcNetwork), 8.0f);
	}
}
