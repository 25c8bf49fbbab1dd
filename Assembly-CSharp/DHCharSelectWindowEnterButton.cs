using UnityEngine;

public class DHCharSelectWindowEnterButton : MonoBehaviour
{
    // Use this for initialization
    void Start()
        {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

    void OnClick()
    {
        DHCharSelectWindowMain obj = this.transform.root.GetComponentInChildren<DHCharSelectWindowMain>();
        // Entering is done through the static call, so the lookup result above is not used.
        DHCharSelectWindowMain.EnterGame();
    }
}
