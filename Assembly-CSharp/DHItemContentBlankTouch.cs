using UnityEngine;

public class DHItemContentBlankTouch : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Clicking an empty area of the item content closes any open item tip through the shared
    /// "HideTipControl" message.
    /// </summary>
    void OnClick(){
        Messenger.Broadcast("HideTipControl");
    }
}
