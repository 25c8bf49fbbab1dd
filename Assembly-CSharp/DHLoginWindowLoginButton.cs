using UnityEngine;

public class DHLoginWindowLoginButton : MonoBehaviour {
    public DHLoginWindowLoginButton() {
    }
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnClick()
    {
		// Looks the window up on the root object, so the button must sit under the same root as
		// DHLoginWindowMain.
		DHLoginWindowMain loginWin = (DHLoginWindowMain)transform.root.GetComponent("DHLoginWindowMain");
		
		if (loginWin != null)
		{
			loginWin.EnterLoginDialog();
		}
    }
}
