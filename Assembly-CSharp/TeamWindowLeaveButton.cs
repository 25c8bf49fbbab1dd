using UnityEngine;

public class TeamWindowLeaveButton : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Asks the team window on the root to leave the team; does nothing if it is not found.
	/// </summary>
	void OnClick()
	{
		TeamWindowMain AwardWindow = (TeamWindowMain)transform.root.gameObject.transform.root.GetComponent("TeamWindowMain") ;
		if(AwardWindow != null)
        {
			AwardWindow.LeaveTeam();
        }
	}
}
