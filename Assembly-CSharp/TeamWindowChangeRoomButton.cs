using UnityEngine;

public class TeamWindowChangeRoomButton : MonoBehaviour
{
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {

	}
	
	void OnClick()
	{
		// Finds TeamWindowMain on the root of this hierarchy and does nothing if it is not there.
		TeamWindowMain AwardWindow = (TeamWindowMain)transform.root.gameObject.transform.root.GetComponent("TeamWindowMain");
		if (AwardWindow != null)
		{
			AwardWindow.ChangeRoom();
		}
	}
}
