using UnityEngine;
using Cmd;

public class TeamWindowKickButton : MonoBehaviour {
	
	public long m_index ;
	
	public GameObject m_kickBtn ;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Asks the team window on the root to kick the member stored in m_index, if the window is
	/// found.
	/// </summary>
	void OnClick()
	{
		TeamWindowMain AwardWindow = (TeamWindowMain)transform.root.gameObject.transform.root.GetComponent("TeamWindowMain") ;
		if(AwardWindow != null)
        {
			AwardWindow.KickTeamer( m_index);
        }
	}
}
