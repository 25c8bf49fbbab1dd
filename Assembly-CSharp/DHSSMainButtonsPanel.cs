/*
 * Wires the main settings page. Each button is set to send a named message to the
 * DHSystemSettingWindow object under the same root, most buttons get the click1 sound, the
 * joystick checkbox starts from the saved mode, and a fixed set of buttons is shown or hidden.
 */
using UnityEngine;

public class DHSSMainButtonsPanel : MonoBehaviour 
{
	public GameObject mAboutBtn;
	public GameObject mBindAccountBtn;
	public GameObject mModifyPasswordBtn;
	public GameObject mBugReportBtn;
	public GameObject mChangeAccountBtn;
	public GameObject mLogoutBtn;
	public GameObject mForumBtn;
	public GameObject mHelpBtn;
	public GameObject mChangeCharBtn;
	public GameObject mUserCenterBtn;
	public UICheckbox mJoyStickCB;
	public GameObject mYouXiDuoBtn;
	public GameObject mBaiDuTieBaBtn;
	public GameObject mGoogleGcmBtn;
	public GameObject mSoundSetBtn;
	
	/// <summary>
	/// The settings window object that every button message goes to; it is found once in Start.
	/// </summary>
	GameObject mRootWindowObj;

	void Start() 
	{
		// Requires a DHSystemSettingWindow under this object's root, and the message names below
		// must match methods on it.
		DHSystemSettingWindow pSetting = transform.root.GetComponentInChildren<DHSystemSettingWindow>();
		mRootWindowObj = pSetting.gameObject;

		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mAboutBtn, "EnterAboutPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mBindAccountBtn, "EnterBindAccountPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mModifyPasswordBtn, "EnterModifyPasswordPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mSoundSetBtn, "EnterSoundSetPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mGoogleGcmBtn, "EnterGoogleGcmPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mBugReportBtn, "EnterBugReportPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mChangeAccountBtn, "EnterChangeAccountPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mLogoutBtn, "LogoutAccount" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mForumBtn, "EnterForumPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mHelpBtn, "EnterHelpPanel" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mChangeCharBtn, "ChangeCharacter" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mUserCenterBtn, "EnterUserCenter" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mBaiDuTieBaBtn, "EnterBaiDuTieBa" );
		DHUtils.SetUIButtonMessageCB( mRootWindowObj, mYouXiDuoBtn, "EnterYouXiDuo" );

		DHUtils.SetButtonSoundName( mAboutBtn, "click1" );
		DHUtils.SetButtonSoundName( mBindAccountBtn, "click1" );
		DHUtils.SetButtonSoundName( mModifyPasswordBtn, "click1" );
		DHUtils.SetButtonSoundName( mBugReportBtn, "click1" );
		DHUtils.SetButtonSoundName( mChangeAccountBtn, "click1" );
		DHUtils.SetButtonSoundName( mForumBtn, "click1" );
		DHUtils.SetButtonSoundName( mHelpBtn, "click1" );
		DHUtils.SetButtonSoundName( mChangeCharBtn, "click1" );
		DHUtils.SetButtonSoundName( mUserCenterBtn, "click1" );
		DHUtils.SetButtonSoundName( mLogoutBtn, "click1" );
		DHUtils.SetButtonSoundName( mBaiDuTieBaBtn, "click1" );
		DHUtils.SetButtonSoundName( mYouXiDuoBtn, "click1" );

		// Mode 0 is the checked state, matching DHSSJoyStickSwitch, which writes 0 when checked
		// and -1 when unchecked.
		if( DHAppManager.mStaJoyStickMode == 0 )
		{
			mJoyStickCB.startsChecked = true;
		}
		else
		{
			mJoyStickCB.startsChecked = false;
		}
		
		// Fixed visibility: bind account, change account and about are always hidden here, and
		// logout, change character and forum are always shown, whatever their wiring above.
		mBindAccountBtn.SetActive( false );
		mLogoutBtn.SetActive( true );
		
		mChangeAccountBtn.SetActive( false );
		mChangeCharBtn.SetActive( true );
		
		mAboutBtn.SetActive( false );
		
		mForumBtn.SetActive( true );
	}

	public void SetModifyPasswordButton()
	{
	}
}
