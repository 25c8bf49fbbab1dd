using UnityEngine;

/// <summary>
/// Switches to the team-play waiting scene.
/// </summary>
public class IMWSelectedPanelEnterButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick () {
		DHMain.App.switchToScene("teamPlayWaitingWindow");
	}
}
