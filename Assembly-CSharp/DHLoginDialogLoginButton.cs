/*
 * Checks a typed account name and password and, when both pass, sends a login request to the login
 * server. AccountIsValid trims the name, accepts it as numeric if IsQQ agrees or otherwise as an
 * email, and length-checks the password before replacing it with its DHUtils.GetMD5 value.
 * httpDataResponse closes the waiting window, then on success stores the credentials and loads
 * "serversWindow" asynchronously. A LoginOpServerFin message, heard only while the component is
 * enabled, stores the same fields and calls ExitRegDialog.
 */
using UnityEngine;

public class DHLoginDialogLoginButton : MonoBehaviour 
{
	public GameObject m_userNameInputBox;
	public GameObject m_passwordInputBox;
	private string m_userNameText;
	private string m_passwordText;
	private UIInput mPasswordInputCS;
	private UIInput mUserNameInputCS;
	/// <summary>
	/// Awake runs before this, so both cached inputs are set. Clearing the boxes does not clear
	/// m_userNameText or m_passwordText.
	/// </summary>
	private void OnEnable()
	{
		mUserNameInputCS.text = string.Empty;
		mPasswordInputCS.text = string.Empty;
		Messenger.AddListener("LoginOpServerFin", LoginOpServerFin);
	}
	
	private void OnDisable()
	{
		Messenger.RemoveListener("LoginOpServerFin", LoginOpServerFin);
	}
	
	private void Awake()
	{
		mPasswordInputCS = (UIInput)m_passwordInputBox.GetComponent("UIInput");
		mUserNameInputCS = (UIInput)m_userNameInputBox.GetComponent("UIInput");
		mPasswordInputCS.onUpdateLabel = PasswordOnUpdate;
		mUserNameInputCS.onUpdateLabel = UserNameOnUpdate;
	}
	
	/// <summary>
	/// Resets the red error colour as soon as the label changes.
	/// </summary>
	private void UserNameOnUpdate(string text)
	{
		mUserNameInputCS.label.color = Color.white;
	}
	private void PasswordOnUpdate(string text)
	{
		mPasswordInputCS.label.color = Color.white;
	}
	
	/// <summary>
	/// Any state other than download finished counts as a network failure and shows the localized
	/// failure popup. The null check only skips storing the credentials when no validation has
	/// filled the fields.
	/// </summary>
	private void httpDataResponse(byte[] data, Http.HttpState state)
	{
		if(state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED)
		{
			DHUtils.CloseHalfWaitingWindow();
			DHLoginWindowMain.LoginServerResultCode result = DHLoginWindowMain.loginXmlParser(data);
			if( result == DHLoginWindowMain.LoginServerResultCode.E_SUCC )
			{
				if( m_userNameText != null && m_passwordText != null)
				{
					DHMain.App.setUserName(m_userNameText);
					DHMain.App.setPassword(m_passwordText);
				}
				DHMain.App.switchToSceneByAsync("serversWindow");
			}
			else if( result == DHLoginWindowMain.LoginServerResultCode.E_UPDATE )
			{
				DHLoginWindowMain.OpenUpdateDialog();
			}
			else
			{
				
			}
		}
		else
		{
			DHUtils.CloseHalfWaitingWindow();
			DHUtils.OpenPopupWindow(Localization.instance.Get("LOGIN_TIP_NETWORK_FAILED"));
		}
	}
	
	/// <summary>
	/// Both the name and password checks run even if the first fails, so either or both labels can
	/// turn red.
	/// </summary>
	private bool AccountIsValid()
	{
		bool isAccIdValid = true;
		bool isPwdValid = true;
		m_userNameText = mUserNameInputCS.text;
		m_userNameText = m_userNameText.Trim();
		m_passwordText = mPasswordInputCS.text;
		
		if (m_userNameText.Length >= 5)
		{
			if (DHUtils.IsNumeric(m_userNameText))
			{
				if (DHUtils.IsQQ(m_userNameText))
				{
					mUserNameInputCS.text = m_userNameText;
				}
				else
				{
					mUserNameInputCS.label.color = Color.red;
					isAccIdValid = false;
					
				}
			}
			else if (!DHUtils.IsEmail(m_userNameText))
			{
				mUserNameInputCS.label.color = Color.red;
				isAccIdValid = false;
			}
		}
		else
		{
			mUserNameInputCS.label.color = Color.red;
			isAccIdValid = false;
		}
		
		
		// Passwords of 6 to 8 characters pass this range check. There is no confirm box here, so
		// only DHUtils.IsNumericAndEn decides the content.
		if (m_passwordText.Length >= 6 && m_passwordText.Length <= 8)
		{
			if (DHUtils.IsNumericAndEn(m_passwordText))
			{
				m_passwordText = DHUtils.GetMD5(m_passwordText);
			}
			else
			{
				mPasswordInputCS.label.color = Color.red;
				isPwdValid = false;
			}
		}
		else
		{
			mPasswordInputCS.label.color = Color.red;
			isPwdValid = false;
		}
		
		return isPwdValid && isAccIdValid;
	}
	
	/// <summary>
	/// Unlike the register buttons, this does not check whether the input boxes are assigned. The
	/// name is URI-escaped, while the password goes into the URL as the hash AccountIsValid
	/// produced. The login server info is serialized to JSON and passed along as the request
	/// parameter.
	/// </summary>
	private void OnClick()
	{
		if( AccountIsValid() )
		{
			string url = string.Format("{0}?username={1}&password={2}",
			                           DHLoginWindowMain.mStaLoginServerUrl,
			                           System.Uri.EscapeDataString(m_userNameText),
			                           m_passwordText);
			string param = DHUtils.JsonSerialize<DHAppInfo.LoginServerInfo>(DHAppInfo.GetLoginServerInfoInstance());
			DHMain.App.httpRequest(url, httpDataResponse, param);
			DHUtils.OpenHalfWaitingWindow(null);
		}
		else
		{
			DHSoundEffect.PlaySoundEffectClip(DHScripts.DHSoundClipType.eError1, 0);
			DHUtils.OpenPopupWindow(Localization.instance.Get("ACCOUNT_TIP_ERROR"));
		}
	}

	/// <summary>
	/// Uses the credentials from the last validation and looks up DHLoginWindowMain on the root
	/// transform to close the dialog.
	/// </summary>
	void LoginOpServerFin()
	{
		DHMain.App.setUserName(m_userNameText);
		DHMain.App.setPassword(m_passwordText);
		DHLoginWindowMain window = transform.root.GetComponent<DHLoginWindowMain>();
		window.ExitRegDialog();
	}
}
