/*
 * Connects the eight help-topic buttons to the settings window, so each click sends that window a
 * message naming the topic, and gives every button the same click sound.
 */
using UnityEngine;

public class DHSSHelpButtonsPanel : MonoBehaviour 
{
	public GameObject mBattleBtn;
	public GameObject mInstanceBtn;
	public GameObject mGuildBtn;
	public GameObject mEquipmentBtn;
	public GameObject mPetBtn;
	public GameObject mPvpBtn;
	public GameObject mSocialBtn;
	public GameObject mTradeBtn;

	void Start() 
	{
		// Looks for the DHSystemSettingWindow anywhere under this object's root. The handlers
		// named below are called on that object, not on this panel, and the component must exist
		// or pSetting is null.
		DHSystemSettingWindow pSetting = transform.root.GetComponentInChildren<DHSystemSettingWindow>();
		
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mBattleBtn, "EnterBattleDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mInstanceBtn, "EnterInstanceDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mGuildBtn, "EnterGuildDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mEquipmentBtn, "EnterEquipmentDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mPetBtn, "EnterPetDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mPvpBtn, "EnterPvpDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mSocialBtn, "EnterSocialDesc" );
		DHUtils.SetUIButtonMessageCB( pSetting.gameObject, mTradeBtn, "EnterTradeDesc" );

		DHUtils.SetButtonSoundName( mBattleBtn, "click1" );
		DHUtils.SetButtonSoundName( mInstanceBtn, "click1" );
		DHUtils.SetButtonSoundName( mGuildBtn, "click1" );
		DHUtils.SetButtonSoundName( mEquipmentBtn, "click1" );
		DHUtils.SetButtonSoundName( mPetBtn, "click1" );
		DHUtils.SetButtonSoundName( mPvpBtn, "click1" );
		DHUtils.SetButtonSoundName( mSocialBtn, "click1" );
		DHUtils.SetButtonSoundName( mTradeBtn, "click1" );
	}
}
