using UnityEngine;

/// <summary>
/// Leaves the instance selection panel.
/// </summary>
public class IMWSelectedPanelBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		InstanceMapWindowMain.ExitSeletedPanel();
	}
}
