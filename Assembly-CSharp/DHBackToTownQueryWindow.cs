/*
 * Shows a confirm/cancel dialog with a title, tip text and an optional checkbox. Awake wires the
 * buttons through UIButtonMessage to Goback and Confirm. The caller then sets the text, the
 * checkbox state and the callbacks through SetDelegates. Either button destroys the dialog and
 * then runs the matching callback. The check callback runs after the confirm callback, and only
 * when the box is ticked.
 */
using UnityEngine;

public class DHBackToTownQueryWindow : MonoBehaviour
{
	public GameObject m_confirmBtn;
	public GameObject m_closeBtn;
	public GameObject m_cancelBtn;
	public GameObject mCheckBox;
	public UILabel m_titleLabel;
	public UILabel m_tipLabel;
	
	public delegate void OnConfirm();
	public OnConfirm mOnConfirm;
	
	public delegate void OnCancel();
	public OnCancel mOnCancel;
	
	public delegate void OnCheck();
	public OnCheck mOnCheck;
	
	private UICheckbox mCheckBoxCS;
	private UILabel mConfirmLabel;
	
	void Awake()
	{
		DHUtils.SetUIButtonMessageCB(gameObject, m_closeBtn, "Goback");
		DHUtils.SetUIButtonMessageCB(gameObject, m_cancelBtn, "Goback");
		DHUtils.SetUIButtonMessageCB(gameObject, m_confirmBtn, "Confirm");
		DHUtils.SetButtonSoundName(m_closeBtn, "click2");
		DHUtils.SetButtonSoundName(m_cancelBtn, "click2");
		DHUtils.SetButtonSoundName(m_confirmBtn, "click1");
		
		mCheckBoxCS = mCheckBox.GetComponent<UICheckbox>();
		mConfirmLabel = m_confirmBtn.GetComponentInChildren<UILabel>();
	}
	
	public void SetTipLabelText( string text, bool isAlignLeft) 
	{
		m_tipLabel.text = text;
		if (isAlignLeft)
		{
			m_tipLabel.pivot = UIWidget.Pivot.Left;
			// Left alignment also moves the label to x = -160, keeping its y and z.
			m_tipLabel.gameObject.transform.localPosition = new Vector3(-160f, m_tipLabel.gameObject.transform.localPosition.y, m_tipLabel.gameObject.transform.localPosition.z);
		}
	}
	
	public void SetTitleText(string text) 
	{
		m_titleLabel.text = text;
	}
	
	public void SetConfirmLabel(string text)
	{
		// A null or empty text keeps the button's current label.
		if (!string.IsNullOrEmpty(text))
		{
			mConfirmLabel.text = text;
		}
	}
	
	public void SetCheckBoxState(bool check, bool hide)
	{
		if (!hide)
		{
			// startsChecked only sets the initial state. Hiding deactivates the checkbox object
			// instead of changing its state.
			mCheckBoxCS.startsChecked = check;
		}
		else
		{
			mCheckBox.SetActive(false);	
		}
	}
	
	public void SetDelegates(OnCheck checkCb, OnConfirm confirmCb, OnCancel cancelCb)
	{
		mOnCheck = checkCb;
		mOnConfirm = confirmCb;
		mOnCancel = cancelCb;
	}
	
	void Goback()
	{
		// Destroy is deferred until the end of the frame, so the callbacks below still run with
		// this object intact.
		Destroy(gameObject);
		
		if (mOnCancel != null)
		{
			mOnCancel();
		}
	}
	
	void Confirm()
	{
		Destroy(gameObject);
		
		if (mOnConfirm != null)
		{
			mOnConfirm();
		}
		
		// The null checks let a dialog without a checkbox or without a check callback confirm
		// normally.
		if (mCheckBoxCS != null && mCheckBoxCS.isChecked && mOnCheck != null)
		{
			mOnCheck();
		}	
	}
}
