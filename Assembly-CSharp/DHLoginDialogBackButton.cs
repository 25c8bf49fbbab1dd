/*
 * Back button for the login dialog: a click finds DHLoginWindowMain on the root object and exits
 * its register and login dialogs.
 */
using UnityEngine;

public class DHLoginDialogBackButton : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	private void OnClick()
	{
		DHLoginWindowMain window = (DHLoginWindowMain)gameObject.transform.root.GetComponent("DHLoginWindowMain");
		if( window != null)
		{
			window.ExitRegDialog();
			window.ExitLoginDialog();
		}
	}
}
