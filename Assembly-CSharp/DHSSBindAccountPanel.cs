/*
 * A Unity panel that lets an anonymous player bind their session to a named account, or shows the
 * already bound name. Awake wires the buttons and input callbacks. OnEnable picks which sub-panel
 * to show and clears both inputs. BindAccount validates the inputs and sends an HTTP request, and
 * httpDataResponse reads the XML reply. On success, the panel, the shared DHMain.App credentials
 * and the anonymous flag are updated. BindSucc does the same update when a "BindAccountSucc"
 * message arrives.
 */
using UnityEngine;

public class DHSSBindAccountPanel : MonoBehaviour 
{
	
	
	public GameObject mBindingPanel;
	public GameObject mBindedPanel;

	public GameObject mBindBtn;
	public GameObject mConfirmBtn;

	public UIInput mIdInput;
	public UIInput mPwInput;
	
	public UILabel mBindedAccountLabel;

	public GameObject m_bindProtocolBtn;

	/// <summary>
	/// These are resolved in Awake, which Unity runs before OnEnable, so OnEnable can clear them.
	/// </summary>
	private UIInput mPasswordInputCS;
	private UIInput mUserNameInputCS;

	private string m_userNameText;
	private string m_passwordText;

	/// <summary>
	/// Turns the label white again as the user edits, clearing the red mark AccountIsValid puts on
	/// a rejected field.
	/// </summary>
	void UserNameOnUpdate(string text)
	{
		mUserNameInputCS.label.color = Color.white;
	}

	void PasswordOnUpdate(string text)
	{
		mPasswordInputCS.label.color = Color.white;
	}

	void OnEnable()
	{
		if( DHMain.App.m_isAnonymousUser )
		{
			mBindingPanel.SetActive( true );
			mBindedPanel.SetActive( false );
		}
		else
		{
			mBindedAccountLabel.text = DHMain.App.getUserName();
			mBindedPanel.SetActive( true );
			mBindingPanel.SetActive( false );
		}

		// Both inputs are emptied every time the panel opens, so a reopened form starts blank.
		mUserNameInputCS.text = string.Empty;
		mPasswordInputCS.text = string.Empty;

		// This listener is added on each enable and removed in OnDisable, so BindSucc only fires
		// while the panel is active.
		Messenger.AddListener("BindAccountSucc", BindSucc);
	}

	void OnDisable()
	{
		Messenger.RemoveListener("BindAccountSucc", BindSucc);
	}

	void Awake()
	{
		DHUtils.SetUIButtonMessageCB( gameObject, mBindBtn, "BindAccount" );
		DHUtils.SetButtonSoundName( mBindBtn, "click1" );
		
		// GetComponentInChildren returns null if no DHSystemSettingWindow exists under this root,
		// and the next line would then throw.
		DHSystemSettingWindow pSetting = transform.root.GetComponentInChildren<DHSystemSettingWindow>();
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mConfirmBtn, "CloseCurrPanel" );
		DHUtils.SetButtonSoundName( mConfirmBtn, "click2" );

		mPasswordInputCS = (UIInput)mPwInput.GetComponent("UIInput");
		mUserNameInputCS = (UIInput)mIdInput.GetComponent("UIInput");

		mPasswordInputCS.onUpdateLabel = PasswordOnUpdate;
		mUserNameInputCS.onUpdateLabel = UserNameOnUpdate;
	}

	/// <summary>
	/// Checks both fields, marking each failing one red, and leaves the trimmed name and the hashed
	/// password in fields for BindAccount to use.
	/// </summary>
	private bool AccountIsValid()
	{
		bool isUsernameValid = true;
		bool isPasswordValid = true;

		m_userNameText = mUserNameInputCS.text;
		m_userNameText = m_userNameText.Trim();
		
		m_passwordText = mPasswordInputCS.text;

		// "abcd" fails on length. "12345" is all digits, so it must pass IsQQ. "abc@d" must pass
		// IsEmail.
		if( m_userNameText.Length >= 5 )
		{
			if( DHUtils.IsNumeric( m_userNameText ) )
			{
				if( DHUtils.IsQQ( m_userNameText ) )
				{
					mUserNameInputCS.text = m_userNameText;
				}
				else
				{
					mUserNameInputCS.label.color = Color.red;
					isUsernameValid = false;
				}
			}
			else if ( !DHUtils.IsEmail( m_userNameText ) )
			{
				mUserNameInputCS.label.color = Color.red;
				isUsernameValid = false;
			}
		}
		else
		{
			mUserNameInputCS.label.color = Color.red;
			isUsernameValid = false;
		}
		
		// A password of 6 to 8 letters or digits passes, so a 9-character one is rejected.
		if( m_passwordText.Length >= 6 && m_passwordText.Length <= 8 )
		{
			if( DHUtils.IsNumericAndEn( m_passwordText ) )
			{
				// After this line the field holds the MD5 hash, not the typed text, and it is sent
				// as newpwd.
				m_passwordText = DHUtils.GetMD5( m_passwordText );
			}
			else
			{
				mPasswordInputCS.label.color = Color.red;
				isPasswordValid = false;
			}
		}
		else
		{
			mPasswordInputCS.label.color = Color.red;
			isPasswordValid = false;
		}

		return isPasswordValid && isUsernameValid;
	}

	void BindAccount() 
	{
		if( AccountIsValid() )
		{
			string url = string.Format( "http://login.game.example:18081//istorm_login/modify.jsp?username={0}&password={1}&newname={2}&newpwd={3}&version={4}",
			                           System.Uri.EscapeDataString( DHMain.App.getUserName() ), DHMain.App.getPassword(), System.Uri.EscapeDataString( m_userNameText ), m_passwordText, "1.8.0" );
			
			DHMain.App.httpRequest( url, httpDataResponse );
			
			// The waiting window stays open until httpDataResponse closes it.
			DHUtils.OpenHalfWaitingWindow( null );
		}
		else 
		{
			DHUtils.OpenPopupWindow( Localization.instance.Get("ACCOUNT_TIP_ERROR") );
		}
	}

	void httpDataResponse( byte[] data, Http.HttpState state )
	{
		// The waiting window is closed first, whatever the request state.
		DHUtils.CloseHalfWaitingWindow();

		if ( state == Http.HttpState.E_HTTP_STATE_DOWNLOAD_FINISHED )
		{
			bool success = false;
			
			string retString = System.Text.Encoding.UTF8.GetString( data );
			TBXML tbxml = new TBXML( retString );
			TBXML.TBXMLElement root = tbxml.GetRootXMLElement();
			TBXML.TBXMLElement ele = null;
			if ( root == null ) 
			{
				DHUtils.OpenPopupWindow( Localization.instance.Get("LOGIN_TIP_SERVER_NO_ANSWER") );
				return;
			}
			
			ele = tbxml.childElement( "result", root );
			if ( ele != null ) 
			{
				string result = tbxml.textForElement( ele );
				
				if ( result != null ) 
				{
					// Only the text "1" counts as success. int.Parse throws if the text is not an
					// integer.
					int code = int.Parse( result );
					if ( 1 == code ) 
					{
						success = true;
					}
					else 
					{
						// unknown code
					}
				}
			}
			
			if ( !success ) 
			{
				// If the bind fails, the server's "msg" text is shown when it is present.
				ele = tbxml.childElement( "msg", root );
				if ( ele != null ) 
				{
					string result = tbxml.textForElement( ele );
					if ( result != null ) 
					{
						DHUtils.OpenPopupWindow( result );
					}
				}
			}
			else 
				// 绑定成功
			{
				mBindingPanel.SetActive( false );
				mBindedPanel.SetActive( true );
				mBindedAccountLabel.text = mIdInput.text;
				DHMain.App.setUserName( mIdInput.text );
				// The stored password is the MD5 of the raw input, which matches the hash that was
				// sent.
				DHMain.App.setPassword( DHUtils.GetMD5( mPwInput.text ) );
				
				DHMain.App.m_isAnonymousUser = false;

				DHUtils.CreateFadeOutPopupWindow( Localization.instance.Get("LOGIN_TIP_BIND_SUCCESS") );
			}			
		}
		else 
		{
			DHUtils.OpenCommonDialog( Localization.instance.Get("NETWORK_TIP_CAN_NOT_CONNECT") );
		}
	}
	
	/// <summary>
	/// This is the same state change as the success branch, triggered by the "BindAccountSucc"
	/// message.
	/// </summary>
	void BindSucc()
	{
		mBindingPanel.SetActive( false );
		mBindedPanel.SetActive( true );
		mBindedAccountLabel.text = mIdInput.text;
		DHMain.App.setUserName( mIdInput.text );
		DHMain.App.setPassword( DHUtils.GetMD5( mPwInput.text ) );
		DHMain.App.m_isAnonymousUser = false;

		DHUtils.CreateFadeOutPopupWindow( Localization.instance.Get("LOGIN_TIP_BIND_SUCCESS") );
	}
}
