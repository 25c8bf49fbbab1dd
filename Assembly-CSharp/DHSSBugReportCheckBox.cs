/*
 * Tags a feedback-category checkbox with its type and passes each activation change to the bug
 * report panel.
 */
using UnityEngine;

public class DHSSBugReportCheckBox : MonoBehaviour 
{
	public enum CheckBoxType
	{
		E_TYPE_NONE	= 0,
		E_TYPE_BUG,
		E_TYPE_COMPLAIN,
		E_TYPE_SUGGEST,
		E_TYPE_OTHER,
		E_TYPE_MAX,
	}
	
	public CheckBoxType mType;
	
	void Start() 
	{
		DHUtils.SetButtonSoundName( gameObject, "click1" );
	}

	void OnActivate( bool active )
	{
		DHSSBugReportPanel.ActiveCheckBoxType( mType, active );
	}
}
