using UnityEngine;

public class DHLoginWindowRegButton : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void OnClick()
	{
        // The registration dialog is opened through the login window component found on the root
        // object; a missing component makes the click do nothing.
        DHLoginWindowMain loginMain = (DHLoginWindowMain)transform.root.gameObject.GetComponent("DHLoginWindowMain");
        if (loginMain != null)
            loginMain.EnterRegDialog();
	}
}
