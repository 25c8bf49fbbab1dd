using UnityEngine;

public class DHLoginWindowPlayButton : MonoBehaviour
{
	public GameObject m_loginTipLabel;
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
        // NGUI sends OnClick to this button; the login window component is looked up on the scene
        // root by name, and nothing happens if the root lacks it.
        DHLoginWindowMain loginMain = (DHLoginWindowMain)transform.root.gameObject.GetComponent("DHLoginWindowMain");
        if (loginMain != null)
            loginMain.Play();
    }
}
