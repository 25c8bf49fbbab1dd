/*
 * On click, opens a "DeleteCharacter" query window on the root's DHCharSelectWindowMain, showing
 * the current player's name and level; the button uses the "click1" sound.
 */
using UnityEngine;

public class DHCharSelectWindowDeleteButton : MonoBehaviour 
{	
	// Use this for initialization
	void Start() 
	{
		DHUtils.SetButtonSoundName(this.gameObject,"click1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{		
		DHCharSelectWindowMain windowMain = (DHCharSelectWindowMain)this.gameObject.transform.root.GetComponent("DHCharSelectWindowMain");
		if (windowMain != null)
		{
			DHUtils.OpenQueryWindow(windowMain.gameObject, "DeleteCharacter", Localization.instance.Get("TIP"), string.Format(Localization.instance.Get("TIP_DELETE_CHARACTER"), DHMain.playerFunction.characterName, DHMain.playerFunction.lv), false);
		}
	}
}
