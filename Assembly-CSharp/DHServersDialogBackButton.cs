using UnityEngine;
using DHScripts;

/// <summary>
/// Back button on the server dialog. It only assigns the click sound.
/// </summary>
public class DHServersDialogBackButton : MonoBehaviour
{
	
	public GameObject m_bindAccountDialog;
	public GameObject m_changeAccountDialog;
	
	
	// Use this for initialization
	private void Awake ()
	{
		DHUtils.SetButtonSoundName(gameObject, "click1");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	

	void OnClick(){
	}
}
