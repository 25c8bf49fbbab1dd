using UnityEngine;

public class TeamWindowStartBattleButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick() {

		// Finds the main window on the root of this button's hierarchy.
		TeamWindowMain main = (TeamWindowMain)transform.root.GetComponent ("TeamWindowMain");
		if (main != null) {
			main.StartBattle();
		}
	}
}
