/*
 * Login dialog button that, on click, reads the username and password UIInput components and tests
 * their lengths.
 */
using UnityEngine;

public class DHServersDialogLoginButton : MonoBehaviour
{
	
	public GameObject m_userNameInputBox;
	public GameObject m_passwordInputBox;
	
	// Use this for initialization
	private void Start ()
	{
		
	}
	
	// Update is called once per frame
	private void Update ()
	{
		
	}
	
	private void OnClick(){
		if(m_userNameInputBox != null && m_passwordInputBox != null){
			UIInput usernameInput = (UIInput) m_userNameInputBox.GetComponent("UIInput");
			UIInput passwordInput = (UIInput) m_passwordInputBox.GetComponent("UIInput");
			if(usernameInput != null && passwordInput != null){
				// Username needs more than 5 characters and password at least 6, so "abcde" fails
				// and "abcdef" passes.
				if(usernameInput.text.Length > 5 && passwordInput.text.Length >= 6){
				}
				else{
				}					
			}
		}
	}
}
