using UnityEngine;

public class DHCharSelectWindowCreateButton : MonoBehaviour 
{	
	// Use this for initialization
	void Awake() 
	{
		DHUtils.SetButtonSoundName(this.gameObject,"click1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{	
		// Character creation is handled by DHCharSelectWindowMain.
		DHCharSelectWindowMain.CreateCharacter();
    }
}
