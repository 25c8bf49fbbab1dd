using UnityEngine;

public class DHCharSelectWindowBackButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	    DHUtils.SetButtonSoundName(this.gameObject,"click2");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// Goes back by switching the window into character selection mode.
		DHCharSelectWindowMain.SetCharactorSelecting(true);
	}
}
