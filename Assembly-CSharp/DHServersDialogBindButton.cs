/*
 * Bind-account dialog button: a click looks up DHServersWindowMain on its root object and, if
 * found, gets the UIInput components of the username, password and confirm boxes.
 */
using UnityEngine;

public class DHServersDialogBindButton : MonoBehaviour
{
	
	public GameObject m_usernameInputBox;
	public GameObject m_passwordInputBox;
	public GameObject m_confirmPasswordInputBox;
	
	public GameObject m_tipLable;
	
	
	// Use this for initialization
	private void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	
	
	void OnClick(){
		// The as cast gives null rather than throwing when the root lacks DHServersWindowMain, and
		// the check below then skips the body.
		DHServersWindowMain mainWindow = gameObject.transform.root.
                                    GetComponent("DHServersWindowMain") as DHServersWindowMain;
		if(mainWindow != null)
		{
            if (mainWindow.m_bindDialogBindButton != null)
            {
            	
            }
            if (mainWindow.m_bindDialogBackButton != null)
            {
            	
            }
			
			UIInput usernameInput = (UIInput) m_usernameInputBox.GetComponent("UIInput");
			UIInput passwordInput = (UIInput) m_passwordInputBox.GetComponent("UIInput");
			UIInput confirmPasswordInput = (UIInput) m_confirmPasswordInputBox.GetComponent("UIInput");
		}
	}
}
