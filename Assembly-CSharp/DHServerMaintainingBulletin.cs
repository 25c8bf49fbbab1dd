/*
 * Confirmation popup: SetContent fills the label, SetConfirmDlg stores an optional callback, and
 * Confirm runs that callback if one is set, then destroys the popup.
 */
using UnityEngine;

public class DHServerMaintainingBulletin : MonoBehaviour {
	
	public GameObject m_ConfirmBtn;
	public UILabel m_Content;
	
	public delegate void OnConfirmDlg();
	OnConfirmDlg	m_OnConfirm;
	
	void Start () {
		DHUtils.SetUIButtonMessageCB(gameObject, m_ConfirmBtn, "Confirm");
		DHUtils.SetButtonSoundName(m_ConfirmBtn, "click1");
	}
	
	public void SetContent(string content) {
		m_Content.text = content;
	}
	
	public void SetConfirmDlg(OnConfirmDlg onConfirm){
		m_OnConfirm = onConfirm;
	}
	
	void Confirm(){
		if(m_OnConfirm != null)
			m_OnConfirm();
		Destroy(gameObject);
	}
}
